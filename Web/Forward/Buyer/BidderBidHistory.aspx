<%@ Page Language="C#" Inherits="Forward_Buyer_BidderBidHistory" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bid History</title></head>
<body>
  <form id="form1" runat="server">
    <h2>My bid history</h2>
    <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click">Refresh</asp:LinkButton>
    <asp:GridView ID="grvBiHIstory" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField HeaderText="Lot" DataField="AuctionId" />
        <asp:BoundField HeaderText="Bid Amount" DataField="BidAmount" />
        <asp:BoundField HeaderText="Bid Type" DataField="BidType" />
        <asp:BoundField HeaderText="Bid Time" DataField="BidTime" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
