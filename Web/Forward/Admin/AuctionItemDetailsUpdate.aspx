<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_AuctionItemDetailsUpdate" Title="Update Auction Item" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Update auction item <asp:Label ID="lblAuctionId" runat="server" /></h2>
  <table>
    <tr><td>Item name</td><td><asp:TextBox ID="txtItemName" runat="server" /></td></tr>
    <tr><td>Description</td><td><asp:TextBox ID="txtItemDesc" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>Use of item</td><td><asp:TextBox ID="txtItemUse" runat="server" /></td></tr>
    <tr><td>Additional information</td><td><asp:RadioButtonList ID="rdbRequiredNotRequired" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Required</asp:ListItem><asp:ListItem>Not Required</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>Manufacturer</td><td><asp:TextBox ID="txtManufacture" runat="server" /></td></tr>
    <tr><td>Location</td><td><asp:TextBox ID="txtLocation" runat="server" /></td></tr>
    <tr><td>Size</td><td><asp:TextBox ID="txtSize" runat="server" /></td></tr>
    <tr><td>Weight</td><td><asp:TextBox ID="txtWeight" runat="server" /></td></tr>
    <tr><td>Quantity</td><td><asp:TextBox ID="txtQuantity" runat="server" /> Unit <asp:TextBox ID="txtUnitOfMeasurement" runat="server" /></td></tr>
    <tr><td>Present condition</td><td><asp:DropDownList ID="ddlPresentCondition" runat="server" /></td></tr>
    <tr><td>Samples on chargeable basis</td><td><asp:RadioButtonList ID="rbBuyersChargeableBasis" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Yes</asp:ListItem><asp:ListItem>No</asp:ListItem></asp:RadioButtonList></td></tr>
    <tr><td>On-site inspection</td><td><asp:RadioButtonList ID="rbOnsiteInspection" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Yes</asp:ListItem><asp:ListItem>No</asp:ListItem></asp:RadioButtonList>
      Preferred date and time <asp:TextBox ID="txtPreferredDateTime" runat="server" /></td></tr>
    <tr><td>Reserve price</td><td><asp:TextBox ID="txtReservePrice" runat="server" /> <asp:DropDownList ID="ddlReservePrice" runat="server"><asp:ListItem>Value</asp:ListItem><asp:ListItem>%</asp:ListItem></asp:DropDownList></td></tr>
    <tr><td>Opening price</td><td><asp:TextBox ID="txtOpeningPrice" runat="server" /> <asp:DropDownList ID="ddlOpeningPrice" runat="server"><asp:ListItem>Value</asp:ListItem><asp:ListItem>%</asp:ListItem></asp:DropDownList></td></tr>
    <tr><td>Minimum bid increment</td><td><asp:TextBox ID="txtMinimumBidIncrement" runat="server" /> <asp:DropDownList ID="ddlMinimumBidIncrement" runat="server"><asp:ListItem>Value</asp:ListItem><asp:ListItem>%</asp:ListItem></asp:DropDownList></td></tr>
    <tr><td>Payment type</td><td><asp:RadioButtonList ID="rblPaymentType" runat="server" RepeatDirection="Horizontal" /></td></tr>
    <tr><td>Payment terms</td><td><asp:TextBox ID="txtPaymentTerms" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>Taxes</td><td><table id="myNewTable" runat="server">
      <tr><td>Excise duty</td><td><asp:UpdatePanel ID="updatepanel" runat="server"><ContentTemplate>
        <asp:DropDownList ID="ddlExcise" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlExcise_SelectedIndexChanged"><asp:ListItem>Not Applicable</asp:ListItem><asp:ListItem>Applicable</asp:ListItem><asp:ListItem>Specific</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="txtExcise" runat="server" Visible="false" /></ContentTemplate></asp:UpdatePanel></td></tr>
      <tr><td>Sales tax</td><td><asp:UpdatePanel ID="updatepanel1" runat="server"><ContentTemplate>
        <asp:DropDownList ID="ddlSalesTax" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSalesTax_SelectedIndexChanged"><asp:ListItem>Not Applicable</asp:ListItem><asp:ListItem>Applicable</asp:ListItem><asp:ListItem>Specific</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="txtSalesTax" runat="server" Visible="false" /></ContentTemplate></asp:UpdatePanel></td></tr>
      <tr><td>Octroi</td><td><asp:UpdatePanel ID="updatepanel2" runat="server"><ContentTemplate>
        <asp:DropDownList ID="ddlOctoroi" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOctoroi_SelectedIndexChanged"><asp:ListItem>Not Applicable</asp:ListItem><asp:ListItem>Applicable</asp:ListItem><asp:ListItem>Specific</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="txtoctroi" runat="server" Visible="false" /></ContentTemplate></asp:UpdatePanel></td></tr>
    </table></td></tr>
    <tr><td>Any other</td><td><asp:TextBox ID="txtAnyOther1" runat="server" /> % <asp:TextBox ID="txtAnyOther2" runat="server" /></td></tr>
    <tr><td>Search keywords</td><td><asp:TextBox ID="txtSearchKeywords" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblemd" runat="server" Text="Bidders' deposit (EMD)" /></td><td><asp:TextBox ID="txtemd" runat="server" /></td></tr>
  </table>
  <asp:ImageButton ID="btnBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="btnBack_Click" />
  <asp:ImageButton ID="btnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="btnSubmit_Click1" />
</asp:Content>
