<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionInProgressPreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auctions in Progress</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Auctions in progress</h2>
    <div id="DVRegAuctions" runat="server">
      <asp:GridView ID="grvRegisteredAuctions" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
          OnRowCommand="grvRegisteredAuctions_RowCommand" EmptyDataText="No auctions in progress.">
        <Columns>
          <asp:ButtonField DataTextField="AuctionId" HeaderText="Auction Id" CommandName="AuctionID" />
          <asp:BoundField DataField="ItemName" HeaderText="Item" />
          <asp:BoundField DataField="OpeningPrice" HeaderText="Opening Price" />
          <asp:BoundField DataField="BestBid" HeaderText="Best Bid" />
          <asp:BoundField DataField="StartTime" HeaderText="Start" />
          <asp:BoundField DataField="EndTime" HeaderText="End" />
        </Columns>
      </asp:GridView>
    </div>
  </form>
</body>
</html>
