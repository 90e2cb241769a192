<%@ Page Language="C#" Inherits="Forward_Admin_UpdateVLogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Update View Login</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Update View Login</h2>
    <table>
      <tr><td>View Login</td><td><asp:TextBox ID="txtLogin" runat="server" /></td></tr>
      <tr><td>View Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  </form>
</body>
</html>
