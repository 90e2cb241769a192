<%@ Page Language="C#" Inherits="Forward_PGLogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Purchasing Group Login</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Purchasing Group Login</h2>
    <asp:Label ID="lblmessage" runat="server" />
    <table>
      <tr><td><asp:Label ID="Label1" runat="server" Text="User Name" /></td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
      <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:ImageButton ID="IbtnLogin" runat="server" AlternateText="Login" ImageUrl="~/Images/login.gif" OnClick="IbtnLogin_Click" />
  </form>
</body>
</html>
