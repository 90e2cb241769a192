<%@ Page Language="C#" Inherits="forgotPassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Forgot password</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Forgot password</h2>
    <table>
      <tr><td>Login name</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
      <tr><td>E-mail ID</td><td><asp:TextBox ID="txtEmailId" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnRetrive" runat="server" AlternateText="Retrieve" ImageUrl="~/Images/blank.gif" OnClick="ibtnRetrive_Click" />
    <asp:ImageButton ID="ibtnback" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ibtnback_Click" />
  </form>
</body>
</html>
