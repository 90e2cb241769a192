<%@ Page Language="C#" Inherits="Forward_Admin_BestBidReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Best Bid Report</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Best bids of lot <asp:Label ID="lblLotId" runat="server" /></h2>
    <p><asp:Label ID="lblLotDesc" runat="server" /></p>
    <p><asp:Label ID="lblnobid" runat="server" /></p>
    <asp:GridView ID="gvBestBidRept" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
        OnRowCommand="gvBestBidRept_RowCommand" OnSelectedIndexChanged="gvBestBidRept_SelectedIndexChanged" OnRowUpdating="gvBestBidRept_RowUpdating">
      <Columns>
        <asp:BoundField DataField="icname" HeaderText="Bidder" />
        <asp:BoundField DataField="BestBid" HeaderText="Best Bid" />
        <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
        <asp:BoundField DataField="Email" HeaderText="Email" />
        <asp:ButtonField CommandName="Update" Text="Update" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
