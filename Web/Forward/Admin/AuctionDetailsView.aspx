<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_AuctionDetailsView" Title="Auction Details" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Auction Details</h2>
  <table>
    <tr><td>Auction Id</td><td><asp:Label ID="lblAuctionID" runat="server" /></td></tr>
    <tr><td>Auction type</td><td><asp:Label ID="lblAuctionType" runat="server" /></td></tr>
    <tr><td>Start</td><td><asp:Label ID="lblStartDate" runat="server" /></td></tr>
    <tr><td>End</td><td><asp:Label ID="lblEndDateTime" runat="server" /></td></tr>
    <tr><td>Bidders' deposit</td><td><asp:Label ID="lblBiddersDeposite" runat="server" /></td></tr>
    <tr><td>Transaction fee</td><td><asp:Label ID="lblTransactionFee" runat="server" /></td></tr>
    <tr><td>Reserve price</td><td><asp:Label ID="lblReserverPrice" runat="server" /></td></tr>
    <tr><td>Opening price</td><td><asp:Label ID="lblOpeningPrice" runat="server" /></td></tr>
    <tr><td>Bid increment</td><td><asp:Label ID="lblBidncreament" runat="server" /></td></tr>
    <tr><td>Payment</td><td><asp:Label ID="lblPayment" runat="server" /></td></tr>
    <tr><td>Payment terms</td><td><asp:Label ID="lblPaymentTerms" runat="server" /></td></tr>
    <tr><td>Bidder registration cut-off</td><td><asp:Label ID="lblBuyerRegCutOffDates" runat="server" /></td></tr>
    <tr><td>Forum cut-off</td><td><asp:Label ID="lblForumCutOffDate" runat="server" /></td></tr>
    <tr><td>Prebid cut-off</td><td><asp:Label ID="lblPreBidCutOffDate" runat="server" /></td></tr>
    <tr><td>On-site inspection</td><td><asp:Label ID="lblOnSiteInspection" runat="server" /></td></tr>
    <tr><td>On-site date and time</td><td><asp:Label ID="lblOnSiteDateTime" runat="server" /></td></tr>
    <tr><td>Item</td><td><asp:Label ID="lblItemName" runat="server" /></td></tr>
    <tr><td>Description</td><td><asp:TextBox ID="lblItemDesc" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr>
    <tr><td>HS code</td><td><asp:Label ID="lblHSCode" runat="server" /></td></tr>
    <tr><td>UNSPSC code</td><td><asp:Label ID="lblUNSPSCCode" runat="server" /></td></tr>
    <tr><td>Use of item</td><td><asp:Label ID="lblItemUse" runat="server" /></td></tr>
    <tr><td>Manufacturer</td><td><asp:Label ID="lblManufacturer" runat="server" /></td></tr>
    <tr><td>Model no.</td><td><asp:Label ID="lblModelNo" runat="server" /></td></tr>
    <tr><td>Year of manufacture</td><td><asp:Label ID="lblManufacturerYear" runat="server" /></td></tr>
    <tr><td>Warranty</td><td><asp:Label ID="lblWarranty" runat="server" /></td></tr>
    <tr><td>Location</td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
    <tr><td>Size</td><td><asp:Label ID="lblSize" runat="server" /></td></tr>
    <tr><td>Weight</td><td><asp:Label ID="lblWt" runat="server" /></td></tr>
    <tr><td>Quantity</td><td><asp:Label ID="lblQty" runat="server" /></td></tr>
    <tr><td>Unit</td><td><asp:Label ID="lblUOM" runat="server" /></td></tr>
    <tr><td>Samples</td><td><asp:Label ID="lblSample" runat="server" /></td></tr>
    <tr><td>Search keywords</td><td><asp:Label ID="lblSearchKeyword" runat="server" /></td></tr>
    <tr><td>Condition</td><td><asp:Label ID="lblCondition" runat="server" /></td></tr>
    <tr><td>Clear title</td><td><asp:Label ID="lblClearTitle" runat="server" /></td></tr>
    <tr><td>Unclear title details</td><td><asp:Label ID="lblUnClearTitle" runat="server" /></td></tr>
    <tr><td>Valued</td><td><asp:Label ID="lblValued" runat="server" /></td></tr>
    <tr><td>Valuation date</td><td><asp:Label ID="lblValuationDate" runat="server" /></td></tr>
    <tr><td>Valuation agency</td><td><asp:Label ID="lblValuationAency" runat="server" /></td></tr>
    <tr><td>Transport / shipping</td><td><asp:Label ID="lblTransportShipping" runat="server" /></td></tr>
    <tr><td>Insurance</td><td><asp:Label ID="lblInsurance" runat="server" /></td></tr>
    <tr><td>Any other</td><td><asp:Label ID="lblAnyOther" runat="server" /></td></tr>
    <tr><td>Special requirements</td><td><asp:Label ID="lblSpecialReq" runat="server" /></td></tr>
    <tr><td>Standard packing</td><td><asp:Label ID="lblStandardPacking" runat="server" /></td></tr>
    <tr><td>Export packing</td><td><asp:Label ID="lblExportPacking" runat="server" /></td></tr>
    <tr id="TR1" runat="server"><td colspan="2"></td></tr>
    <tr id="TR2" runat="server"><td colspan="2"></td></tr>
    <tr id="TR3" runat="server"><td colspan="2"></td></tr>
    <tr><td>Photograph</td><td><img src="<%= GetFilePath() %>" alt="photograph" width="120" />
      <asp:LinkButton ID="lbtnPhotoGraph" runat="server" Text="View photographs" OnClick="lbtnPhotoGraph_Click" /></td></tr>
  </table>
</asp:Content>
