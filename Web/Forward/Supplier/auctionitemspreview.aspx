<%@ Page Language="C#" Inherits="Forward_Supplier_auctionitemspreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Item Preview</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Auction Item Preview</h2>
    <table>
      <tr><td>Auction Id</td><td><asp:Label ID="lblAuctionId" runat="server" /></td></tr>
      <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /> <asp:TextBox ID="TxtDescription" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="3" Columns="50" /></td></tr>
      <tr><td>Item Category</td><td><asp:Label ID="lblItemCategory" runat="server" /></td></tr>
      <tr><td>Use of Item</td><td><asp:Label ID="lblUseOfItem" runat="server" /></td></tr>
      <tr><td>Additional Description</td><td><asp:Label ID="lblAdditionalDescription" runat="server" /> <asp:HyperLink ID="hlViewFile" runat="server" Text="View File" /></td></tr>
      <tr><td>Technical Report</td><td><asp:HyperLink ID="hlclickhere" runat="server" Text="Click here" /> <asp:Label ID="lblTechnicalReport" runat="server" /></td></tr>
      <tr><td>Photographs</td><td><asp:Label ID="lblPhotographs" runat="server" /> <asp:HyperLink ID="hlClickHere1" runat="server" Text="View Photos" /></td></tr>
      <tr><td>Manufacturer</td><td><asp:Label ID="lblManufacturer" runat="server" /></td></tr>
      <tr><td>Model Number</td><td><asp:Label ID="lblModelNumber" runat="server" /></td></tr>
      <tr><td>Year of Manufacture</td><td><asp:Label ID="lblYearOfManufacture" runat="server" /></td></tr>
      <tr><td>HS Code</td><td><asp:Label ID="lblHSCode" runat="server" /></td></tr>
      <tr><td>UNSPSC Code</td><td><asp:Label ID="lblUNSPSCCode" runat="server" /></td></tr>
      <tr><td>Warranty / Guarantee</td><td><asp:Label ID="lblWarranty" runat="server" /></td></tr>
      <tr><td>Location</td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
      <tr><td>Size</td><td><asp:Label ID="lblSize" runat="server" /></td></tr>
      <tr><td>Weight</td><td><asp:Label ID="lblWeight" runat="server" /></td></tr>
      <tr><td>Quantity</td><td><asp:Label ID="lblQuantity" runat="server" /></td></tr>
      <tr><td>Unit of Measurement</td><td><asp:Label ID="lblUnitOfMeasurement" runat="server" /></td></tr>
      <tr><td>Present Condition</td><td><asp:Label ID="lblPresentCondition" runat="server" /></td></tr>
      <tr><td>Samples Available</td><td><asp:Label ID="lblSamplesAvailable" runat="server" /></td></tr>
      <tr><td>Onsite Inspection</td><td><asp:Label ID="lblInspection" runat="server" /></td></tr>
      <tr><td>Clear Title</td><td><asp:Label ID="lblClearTitle" runat="server" /></td></tr>
      <tr><td>Valued</td><td><asp:Label ID="lblValued" runat="server" /></td></tr>
      <tr><td>Valuation Date</td><td><asp:Label ID="lblValuationDate" runat="server" /></td></tr>
      <tr><td>Valuation Agency</td><td><asp:Label ID="lblValuationAgency" runat="server" /></td></tr>
      <tr><td>Valuation through Partners</td><td><asp:Label ID="lblValuationThroughPartners" runat="server" /></td></tr>
      <tr><td>Reserve Price</td><td><asp:Label ID="lblReservePrice" runat="server" /></td></tr>
      <tr><td>Opening Bid</td><td><asp:Label ID="lblOpeningBid" runat="server" /></td></tr>
      <tr><td>Bid Increment</td><td><asp:Label ID="lblBidIncrement" runat="server" /></td></tr>
      <tr><td>Payment Method</td><td><asp:Label ID="lblPaymentMethod" runat="server" /></td></tr>
      <tr><td>Payment Terms</td><td><asp:Label ID="lblPaymentTerms" runat="server" /></td></tr>
      <tr><td>Any Other</td><td><asp:Label ID="lblAnyOther" runat="server" /></td></tr>
      <tr><td>Any Other Amount</td><td><asp:Label ID="lblAnyOtherAmount" runat="server" /></td></tr>
      <tr><td>Transportation / Shipping</td><td><asp:Label ID="lblTransportation" runat="server" /></td></tr>
      <tr><td>Insurance</td><td><asp:Label ID="lblInsurance" runat="server" /></td></tr>
      <tr><td>Additional Comments</td><td><asp:Label ID="lblAdditionalComments" runat="server" /></td></tr>
      <tr><td>Approx. Standard Packing</td><td><asp:Label ID="lblApproxStandard" runat="server" /></td></tr>
      <tr><td>Approx. Export Packing</td><td><asp:Label ID="lblApproxExport" runat="server" /></td></tr>
    </table>
    <h3>Taxes</h3>
    <asp:GridView ID="grvAucTaxDetails" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField DataField="Description" HeaderText="Tax" />
        <asp:BoundField DataField="taxamount" HeaderText="Amount" />
      </Columns>
    </asp:GridView>
    <asp:ImageButton ID="ibtnback" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ibtnback_Click" />
  </form>
</body>
</html>
