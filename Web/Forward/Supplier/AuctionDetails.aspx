<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Lot Details</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Lot Details</h2>
    <table>
      <tr><td>Auction Id</td><td><asp:Label ID="lblAuctionId" runat="server" /> <asp:LinkButton ID="lnkphoto" runat="server" Text="Photographs" OnClick="lnkphoto_Click" /></td></tr>
      <tr><td>Seller</td><td><asp:Label ID="lblSellerName" runat="server" /></td></tr>
      <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
      <tr><td>Category</td><td><asp:Label ID="lblItemCategory" runat="server" /></td></tr>
      <tr><td>Use of item</td><td><asp:Label ID="lblUseOfItem" runat="server" /></td></tr>
      <tr><td>Location</td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
      <tr><td>Size</td><td><asp:Label ID="lblSize" runat="server" /></td></tr>
      <tr><td>Weight</td><td><asp:Label ID="lblWeight" runat="server" /></td></tr>
      <tr><td><asp:Label ID="lblqt" runat="server" Text="Quantity" /></td><td><asp:Label ID="lblQuantity" runat="server" /> <asp:Label ID="lblUnitOfMeasurement" runat="server" /></td></tr>
      <tr><td>Reserve price</td><td><asp:Label ID="lblReservePrice" runat="server" /> <asp:Label ID="lblresVal" runat="server" /></td></tr>
      <tr><td>Opening bid</td><td><asp:Label ID="lblOpeningBid" runat="server" /> <asp:Label ID="lblopval" runat="server" /></td></tr>
      <tr><td>Bid increment</td><td><asp:Label ID="lblBidIncrement" runat="server" /> <asp:Label ID="lblbival" runat="server" /></td></tr>
      <tr><td>Taxes</td><td>
        <asp:GridView ID="grvAucTaxDetails" runat="server" AutoGenerateColumns="false" ShowFooter="true">
          <Columns>
            <asp:BoundField DataField="Description" HeaderText="Tax" />
            <asp:BoundField DataField="taxamount" HeaderText="Amount" />
            <asp:TemplateField>
              <FooterTemplate><asp:LinkButton ID="lnkAuction" runat="server" Text="Time stamp" CommandArgument='<%# Session["auctionbidhistory"] %>' OnClick="lnkAuction_Click" /></FooterTemplate>
            </asp:TemplateField>
          </Columns>
        </asp:GridView></td></tr>
    </table>
    <asp:ImageButton ID="btnModify" runat="server" AlternateText="Modify" ImageUrl="~/Images/blank.gif" OnClick="btnModify_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="Withdraw" OnClick="btnDelete_Click" />
  </form>
</body>
</html>
