<%@ Page Language="C#" Inherits="Forward_Supplier_SupplierProfile" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Profile</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Profile</h2>
    <table>
      <tr><td>Company</td><td><asp:Label ID="lblCompanyname" runat="server" /></td></tr>
      <tr><td>Group of</td><td><asp:Label ID="lblCompanyOf" runat="server" /></td></tr>
      <tr><td>E-mail</td><td><asp:Label ID="lblEmailAddress" runat="server" /></td></tr>
      <tr><td>Address</td><td><asp:Label ID="lblAddressLine1" runat="server" /> <asp:Label ID="lblAddressLine2" runat="server" /></td></tr>
      <tr><td>City</td><td><asp:Label ID="lblCity" runat="server" /> <asp:Label ID="lblPincode" runat="server" /></td></tr>
      <tr><td>State</td><td><asp:Label ID="lblState" runat="server" /></td></tr>
      <tr><td>Country</td><td><asp:Label ID="lblCountry" runat="server" /></td></tr>
      <tr><td>Phone</td><td><asp:Label ID="lblPhoneNo" runat="server" /></td></tr>
      <tr><td>Fax</td><td><asp:Label ID="lblFax" runat="server" /></td></tr>
      <tr><td>Mobile</td><td><asp:Label ID="lblMobileNo" runat="server" /></td></tr>
      <tr><td>Major product range</td><td><asp:Label ID="lblMajorProductRange" runat="server" /></td></tr>
      <tr><td>Annual turnover</td><td><asp:Label ID="lblAnnualTurnover" runat="server" /></td></tr>
      <tr><td>Currency</td><td><asp:Label ID="lblCurrency" runat="server" /></td></tr>
      <tr><td>Employees</td><td><asp:Label ID="lblNoofEmployees" runat="server" /></td></tr>
      <tr><td>Company profile</td><td><asp:Label ID="lblCompanyProfile" runat="server" /></td></tr>
      <tr><td>Major customers</td><td><asp:Label ID="lblMajorCutomers" runat="server" /></td></tr>
      <tr><td>Major awards</td><td><asp:Label ID="lblMajorAwards" runat="server" /></td></tr>
      <tr><td>Bankers</td><td><asp:Label ID="lblBankers" runat="server" /></td></tr>
      <tr><td>Designation</td><td><asp:Label ID="lblDesignation" runat="server" /></td></tr>
      <tr><td>Department</td><td><asp:Label ID="lblDepartment" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ibtnBack_Click" />
    <asp:Button ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />
  </form>
</body>
</html>
