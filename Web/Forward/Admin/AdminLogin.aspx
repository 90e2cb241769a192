<%@ Page Language="C#" Inherits="Forward_Admin_AdminLogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Admin Login</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Admin Login</h2>
    <asp:Label ID="lblmessage" runat="server" />
    <table>
      <tr><td>User Name</td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
      <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
      <tr><td><img src="../CaptchaImage.aspx" alt="captcha" /></td><td><asp:TextBox ID="txtCaptcha" runat="server" /></td></tr>
    </table>
    <asp:HiddenField ID="hdnFldId" runat="server" />
    <asp:ImageButton ID="IbtnLogin" runat="server" AlternateText="Login" ImageUrl="~/Images/login.gif" OnClick="IbtnLogin_Click" />
  </form>
</body>
</html>
