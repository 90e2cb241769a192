<%@ Page Language="C#" Inherits="Forward_Buyer_RegistrationThankyou" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Registration complete</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Thank you for registering as a buyer</h2>
    <p>Your login details have been sent to your e-mail address.</p>
    <asp:LinkButton ID="lnkDash" runat="server" Text="Go to the login page" OnClick="lnkDash_Click" />
  </form>
</body>
</html>
