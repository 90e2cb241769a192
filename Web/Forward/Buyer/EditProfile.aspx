<%@ Page Language="C#" Inherits="Forward_Buyer_EditProfile" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Edit Profile</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Edit Profile</h2>
    <p><asp:LinkButton ID="lbtnEditBuyerProfile" runat="server" OnClick="lbtnEditBuyerProfile_Click">Edit Profile</asp:LinkButton>
      <asp:LinkButton ID="lbtnChangePassword" runat="server" OnClick="lbtnChangePassword_Click">Change Password</asp:LinkButton></p>
    <table>
      <tr><td>Registered as</td><td><asp:Label ID="lblRegisterAs" runat="server" /></td></tr>
      <tr><td>Login id</td><td><asp:Label ID="lblLoginId" runat="server" /></td></tr>
      <tr><td>Company</td><td><asp:Label ID="lblCompanyName" runat="server" /></td></tr>
      <tr><td>Group of</td><td><asp:TextBox ID="txtGroupOf" runat="server" /></td></tr>
      <tr><td>E-mail</td><td><asp:TextBox ID="txtEmailAddress" runat="server" OnTextChanged="txtEmailAddress_TextChanged" /></td></tr>
      <tr><td>Address 1</td><td><asp:TextBox ID="txtAddress1" runat="server" OnTextChanged="txtAddress1_TextChanged" /></td></tr>
      <tr><td>Address 2</td><td><asp:TextBox ID="txtAddress2" runat="server" OnTextChanged="txtAddress2_TextChanged" /></td></tr>
      <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
      <tr><td>PIN</td><td><asp:TextBox ID="txtpincode" runat="server" /></td></tr>
      <tr><td>Country</td><td><asp:DropDownList ID="ddlCounrty" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCounrty_SelectedIndexChanged" /></td></tr>
      <tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" /></td></tr>
      <tr><td>Phone</td><td><asp:TextBox ID="txtphoneno" runat="server" /></td></tr>
      <tr><td>Fax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
      <tr><td>Mobile</td><td><asp:TextBox ID="txtmobileNo" runat="server" OnTextChanged="txtmobileNo_TextChanged" /></td></tr>
      <tr><td>Your name</td><td><asp:TextBox ID="txtYourName" runat="server" /></td></tr>
      <tr><td>Designation</td><td><asp:DropDownList ID="ddlDesignation" runat="server" /></td></tr>
      <tr><td>Department</td><td><asp:TextBox ID="txtDepartment" runat="server" /></td></tr>
      <tr><td>PAN</td><td><asp:TextBox ID="txtPan" runat="server" OnTextChanged="txtPan_TextChanged" /></td></tr>
      <tr><td>GST</td><td><asp:TextBox ID="txtGSTNo" runat="server" OnTextChanged="txtGst_TextChanged" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnSave" runat="server" AlternateText="Save" ImageUrl="~/Images/blank.gif" OnClick="ibtnSave_Click" />
    <asp:ImageButton ID="ibtnPrview" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ibtnPrview_Click" />
    <asp:Panel ID="pnlExport" runat="server">
      <h3>Change Password</h3>
      <p>Login name: <asp:Label ID="lblLoginName" runat="server" /></p>
      <p>Old password: <asp:TextBox ID="txtOldPassword" runat="server" TextMode="Password" /></p>
      <p>New password: <asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" /></p>
      <asp:ImageButton ID="ibtnChangePassword" runat="server" AlternateText="Change Password" ImageUrl="~/Images/blank.gif" OnClick="ibtnChangePassword_Click" />
      <asp:Label ID="lblPasswordMessage" runat="server" />
    </asp:Panel>
  </form>
</body>
</html>
