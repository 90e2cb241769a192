<%@ Page Language="C#" Inherits="Index" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign in</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Member sign-in</h2>
    <asp:Label ID="lblMessage" runat="server" />
    <table>
      <tr><td>User Name</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
      <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click" />
    <a href="forgotPassword.aspx">Forgot password?</a>
  </form>
</body>
</html>
