<%@ Page Language="C#" Inherits="UserChangePassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Change password</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Change password</h2>
    <table>
      <tr><td>User name</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
      <tr><td>Old password</td><td><asp:TextBox ID="txtOldPassword" runat="server" TextMode="Password" /></td></tr>
      <tr><td>New password</td><td><asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
  </form>
</body>
</html>
