<%@ Page Language="C#" Inherits="Forward_Admin_AuctionSellerPrivateUpdate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Private Auctions</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Private Auctions</h2>
    <div id="DVBidTimeStamp" runat="server">
      <asp:GridView ID="grvRateAuctionDataReport" runat="server" AutoGenerateColumns="false">
        <Columns>
          <asp:TemplateField HeaderText="Auction Id">
            <ItemTemplate><asp:HyperLink ID="hlnkAuctionId" runat="server" NavigateUrl='<%# GetURL(Eval("AuctionId")) %>' Text='<%# Eval("AuctionId") %>' /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="ItemName" HeaderText="Item" />
          <asp:BoundField DataField="Location" HeaderText="Location" />
          <asp:BoundField DataField="ICName" HeaderText="Seller" />
          <asp:BoundField DataField="IELoginName" HeaderText="Seller Login" />
          <asp:BoundField DataField="StartTime" HeaderText="Start" />
          <asp:BoundField DataField="EndTime" HeaderText="End" />
          <asp:BoundField DataField="Logins" HeaderText="Enabled Logins" />
        </Columns>
      </asp:GridView>
    </div>
  </form>
</body>
</html>
