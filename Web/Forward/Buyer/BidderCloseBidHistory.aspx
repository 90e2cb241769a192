<%@ Page Language="C#" Inherits="Forward_Buyer_BidderCloseBidHistory" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bid History</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Your Bid History</h2>
    <asp:GridView ID="grvBiHIstory" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField DataField="AuctionId" HeaderText="Auction Id" />
        <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
        <asp:BoundField DataField="BidType" HeaderText="Bid Type" />
        <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
