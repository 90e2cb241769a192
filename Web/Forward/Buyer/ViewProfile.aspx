<%@ Page Language="C#" Inherits="Forward_Buyer_ViewProfile" MasterPageFile="~/Forward/Buyer/BuyerMaster.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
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
    <tr><td>PAN</td><td><asp:Label ID="lblPAN" runat="server" /></td></tr>
    <tr><td>GST</td><td><asp:Label ID="lblGst" runat="server" /></td></tr>
    <tr><td>Designation</td><td><asp:Label ID="lblDesignation" runat="server" /></td></tr>
    <tr><td>Department</td><td><asp:Label ID="lblDepartment" runat="server" /></td></tr>
  </table>
  <asp:ImageButton ID="ibtnUpdate" runat="server" AlternateText="Update" ImageUrl="~/Images/blank.gif" OnClick="ibtnUpdate_Click" />
  <asp:ImageButton ID="ibtnBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ibtnBack_Click" />
  <asp:ImageButton ID="ibtnSave" runat="server" AlternateText="Save" ImageUrl="~/Images/blank.gif" OnClick="ibtnSave_Click" Visible="false" />
  <asp:Button ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" Visible="false" />
</asp:Content>
