<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_auctionItemDetailsPreview" Title="Auction Item Details" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Auction Item Details</h2>
  <table>
    <tr><td>Auction Id</td><td><asp:Label ID="lblAuctionId" runat="server" /> <asp:HyperLink ID="hlClickHere1" runat="server" Text="Photographs" /></td></tr>
    <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /><br /><asp:TextBox ID="TxtDescription" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr>
    <tr><td>Category</td><td><asp:Label ID="lblItemCategory" runat="server" /></td></tr>
    <tr><td>Use of item</td><td><asp:Label ID="lblUseOfItem" runat="server" /></td></tr>
    <tr><td>Additional information</td><td><asp:Label ID="lblAdditionalDescription" runat="server" /> <asp:HyperLink ID="hlViewFile" runat="server" Text="View file" /></td></tr>
    <tr><td>Photographs</td><td><asp:Label ID="lblPhotographs" runat="server" /></td></tr>
    <tr><td>Location</td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
    <tr><td>Size</td><td><asp:Label ID="lblSize" runat="server" /></td></tr>
    <tr><td>Weight</td><td><asp:Label ID="lblWeight" runat="server" /></td></tr>
    <tr><td>Quantity</td><td><asp:Label ID="lblQuantity" runat="server" /> <asp:Label ID="lblUnitOfMeasurement" runat="server" /></td></tr>
    <tr><td>Present condition</td><td><asp:Label ID="lblPresentCondition" runat="server" /></td></tr>
    <tr><td>Samples available</td><td><asp:Label ID="lblSamplesAvailable" runat="server" /></td></tr>
    <tr><td>Reserve price</td><td><asp:Label ID="lblReservePrice" runat="server" /> <asp:Label ID="lblRpval" runat="server" /></td></tr>
    <tr><td>Opening bid</td><td><asp:Label ID="lblOpeningBid" runat="server" /> <asp:Label ID="lblopval" runat="server" /></td></tr>
    <tr><td>Bid increment</td><td><asp:Label ID="lblBidIncrement" runat="server" /> <asp:Label ID="lblBival" runat="server" /></td></tr>
    <tr><td>Technical report</td><td><asp:HyperLink ID="hlclickhere" runat="server" Text="Click here" /> <asp:Label ID="lblTechnicalReport" runat="server" /></td></tr>
    <tr><td>Payment method</td><td><asp:Label ID="lblPaymentMethod" runat="server" /></td></tr>
    <tr><td>Payment terms</td><td><asp:Label ID="lblPaymentTerms" runat="server" /></td></tr>
    <tr><td>Taxes</td><td>
      <asp:GridView ID="grvAucTaxDetails" runat="server" AutoGenerateColumns="false">
        <Columns>
          <asp:BoundField DataField="Description" HeaderText="Tax" />
          <asp:BoundField DataField="taxamount" HeaderText="Amount" />
        </Columns>
      </asp:GridView></td></tr>
    <tr><td>Any other</td><td><asp:Label ID="lblAnyOther" runat="server" /> <asp:Label ID="lblAnyOtherAmount" runat="server" /></td></tr>
    <tr><td>Search keywords</td><td><asp:Label ID="lblSearchKeywords" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblemd" runat="server" Text="Bidders' deposit (EMD)" /></td><td><asp:TextBox ID="txtemd" runat="server" ReadOnly="true" /></td></tr>
  </table>
  <asp:ImageButton ID="btnModify" runat="server" AlternateText="Modify" ImageUrl="~/Images/blank.gif" OnClick="btnModify_Click" />
  <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" ImageUrl="~/Images/blank.gif" OnClick="btnDelete_Click" />
</asp:Content>
