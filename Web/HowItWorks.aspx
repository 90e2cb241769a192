<%@ Page Language="C#" Inherits="HowItWorks" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>How it works</title></head>
<body>
  <form id="form1" runat="server">
    <h2>How it works</h2>
    <ol>
      <li>Register your company on the <a href="Forward/Registration.aspx">registration page</a>, as buyer or seller; your login details come by e-mail.</li>
      <li>Sign in and accept the agreement.</li>
      <li>Sellers put up their lots for auction; buyers register for the auctions they want and bid while they run.</li>
      <li>When an auction closes, the seller and the winning buyer are informed.</li>
    </ol>
  </form>
</body>
</html>
