<%@ Page Language="C#" Inherits="Forward_Admin_ChangePassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Change password</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Change password</h2>
    <asp:Label ID="lblMessage" runat="server" />
    <table>
      <tr><td>Login ID</td><td><asp:TextBox ID="txtloginid" runat="server" /></td></tr>
      <tr><td>Current password</td><td><asp:TextBox ID="txtcurrpass" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="rfvcurrpass" runat="server" ControlToValidate="txtcurrpass" ErrorMessage="Enter current password" /></td></tr>
      <tr><td>New password</td><td><asp:TextBox ID="txtnewpass" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="rfvnewpass" runat="server" ControlToValidate="txtnewpass" ErrorMessage="Enter new password" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" CausesValidation="false" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
