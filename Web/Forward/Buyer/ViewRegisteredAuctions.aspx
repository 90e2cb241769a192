<%@ Page Language="C#" Inherits="Forward_Buyer_ViewRegisteredAuctions" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Registered Auctions</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Auctions you are registered for</h2>
    <asp:Panel ID="pnlResult" runat="server">
      <asp:GridView ID="gvAuctionDetails" runat="server" AutoGenerateColumns="false">
        <Columns>
          <asp:BoundField DataField="AuctionId" HeaderText="Auction ID" />
          <asp:BoundField DataField="RfqId" HeaderText="RFQ" />
          <asp:BoundField DataField="ItemName" HeaderText="Item" />
          <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
          <asp:BoundField DataField="UOM" HeaderText="UOM" />
          <asp:BoundField DataField="StartTime" HeaderText="Start Time" />
          <asp:BoundField DataField="EndTime" HeaderText="End Time" />
          <asp:BoundField DataField="Status" HeaderText="Status" />
          <asp:BoundField DataField="BidderStatus" HeaderText="You are" />
        </Columns>
      </asp:GridView>
    </asp:Panel>
    <asp:Panel ID="pnlMessage" runat="server" Visible="false">You are not registered for any auction.</asp:Panel>
  </form>
</body>
</html>
