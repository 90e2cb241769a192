<%@ Page Language="C#" Inherits="Forward_Admin_auctionBuyerRegisDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Buyer Registrations</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Auctions and Buyer Registrations</h2>
    <asp:Label ID="lblmsg" runat="server" />
    <asp:GridView ID="gvAuctionBuyerRegisDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
      OnRowCommand="gvAuctionBuyerRegisDetails_RowCommand">
      <Columns>
        <asp:ButtonField DataTextField="AuctionId" HeaderText="Auction ID" CommandName="AuctionId" />
        <asp:BoundField DataField="ItemName" HeaderText="Item" />
        <asp:BoundField DataField="Name" HeaderText="Auction Type" />
        <asp:BoundField DataField="StartTime" HeaderText="Start" />
        <asp:BoundField DataField="buyerregcutoffdate" HeaderText="Registration Closes" />
        <asp:BoundField DataField="RegisteredBidders" HeaderText="Buyers Registered" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
