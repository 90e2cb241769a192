<%@ Page Language="C#" Inherits="Forward_ProductRegistrationForm" MasterPageFile="~/MasterPage/Registrationmaster.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Product registration</h2>
  <asp:Label ID="lblCompany" runat="server" />
  <table>
    <tr><td>Main category</td><td><asp:DropDownList ID="ddlMainCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMainCategory_SelectedIndexChanged" /></td></tr>
    <tr><td>Sub-category</td><td><asp:DropDownList ID="ddlSubCategory" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblTypeOfSupplier" runat="server" Text="Type of supplier" /></td><td>
      <asp:DropDownList ID="ddlTypeOfSupplier" runat="server">
        <asp:ListItem Text="Manufacturer" />
        <asp:ListItem Text="Trader" />
        <asp:ListItem Text="Dealer" />
        <asp:ListItem Text="Service provider" />
      </asp:DropDownList></td></tr>
    <tr><td>Product description</td><td><asp:TextBox ID="txtProductDesc" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>Collaboration partner</td><td><asp:TextBox ID="txtCollaborationPartnar" runat="server" /></td></tr>
    <tr><td>Brand / model</td><td><asp:TextBox ID="txtBrandModal" runat="server" /></td></tr>
    <tr><td>Specifications</td><td><asp:TextBox ID="txtSpecifications" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>Location of plant</td><td><asp:TextBox ID="txtLocationOfPlant" runat="server" /></td></tr>
    <tr><td>Production capacity</td><td><asp:TextBox ID="txtProductionCapacity" runat="server" /></td></tr>
    <tr><td>Product approvals</td><td><asp:TextBox ID="txtProductApprovals" runat="server" /></td></tr>
    <tr><td>Standard delivery terms</td><td><asp:TextBox ID="txtStandaredDeliveryTerms" runat="server" /></td></tr>
    <tr><td>Standard payment terms</td><td><asp:TextBox ID="txtStandardPaymentTerms" runat="server" /></td></tr>
    <tr><td>Key material inputs</td><td><asp:TextBox ID="txtKeyMaterialInputs" runat="server" /></td></tr>
    <tr><td>Key suppliers</td><td><asp:TextBox ID="txtKeySuppliers" runat="server" /></td></tr>
    <tr><td>Major customers</td><td><asp:TextBox ID="txtMajorCustomers" runat="server" /></td></tr>
    <tr><td>Dealer coverage</td><td><asp:CheckBoxList ID="chkDealerCoverage" runat="server" RepeatDirection="Horizontal" />
      Except: <asp:TextBox ID="txtDealerCoverageException" runat="server" /></td></tr>
    <tr><td>Service coverage</td><td><asp:CheckBoxList ID="chkServiceCoverage" runat="server" RepeatDirection="Horizontal" />
      Except: <asp:TextBox ID="txtServiceCoverageException" runat="server" /></td></tr>
    <tr><td>Exporter / importer</td><td>
      <asp:RadioButtonList ID="rbExporterImportar" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Text="Yes" Value="Y" />
        <asp:ListItem Text="No" Value="N" Selected="True" />
      </asp:RadioButtonList></td></tr>
    <tr><td>Import/export number</td><td><asp:TextBox ID="txtIeNumber" runat="server" /></td></tr>
    <tr><td>HS codes</td><td><asp:CheckBoxList ID="chkHSCode" runat="server" RepeatDirection="Horizontal" /></td></tr>
    <tr><td>Contact person</td><td><asp:TextBox ID="txtContactPerson" runat="server" /></td></tr>
    <tr><td>Designation</td><td><asp:DropDownList ID="ddlDesignation" runat="server" /></td></tr>
    <tr><td>E-mail for communication</td><td><asp:TextBox ID="txtEmailCommunication" runat="server" /></td></tr>
    <tr><td>Marketing chief</td><td><asp:TextBox ID="txtMarketingChief" runat="server" /></td></tr>
    <tr><td>His designation</td><td><asp:DropDownList ID="ddlHisDesignation" runat="server" /></td></tr>
    <tr><td>Direct phone</td><td><asp:TextBox ID="txtDirectPhone" runat="server" /></td></tr>
    <tr><td>Keywords</td><td><asp:TextBox ID="txtKeywords" runat="server" /></td></tr>
    <tr><td>Additional information</td><td><asp:TextBox ID="txtAdditionalInformation" runat="server" TextMode="MultiLine" /></td></tr>
  </table>
  <asp:ImageButton ID="imgbtnSumbmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="imgbtnSumbmit_Click" />
</asp:Content>
