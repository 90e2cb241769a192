<%@ Page Language="C#" Inherits="Forward_Admin_AuctionLinksBidStatus" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bid Status</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Bid Status of <asp:Label ID="lblAuctionId" runat="server" /></h2>
    <p><asp:HyperLink ID="hlAuction" runat="server" Text="Auction details" /></p>
    <p>Description: <asp:Label ID="lblDescription" runat="server" /><br />
       Date: <asp:Label ID="lblDateTime" runat="server" /><br />
       Buyer cut-off: <asp:Label ID="lblLastDateOfBuyer" runat="server" /><br />
       No. of buyers: <asp:Label ID="lblNoOfBuyers" runat="server" /></p>
    <asp:GridView ID="grvAucDetails" runat="server" AutoGenerateColumns="false" AllowPaging="true" EmptyDataText="No bids."
        OnPageIndexChanging="grvAucDetails_PageIndexChanging">
      <Columns>
        <asp:BoundField DataField="ICName" HeaderText="Bidder" />
        <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
        <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
