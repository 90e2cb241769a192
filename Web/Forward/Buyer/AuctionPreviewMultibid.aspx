<%@ Page Language="C#" Inherits="Forward_Buyer_AuctionPreviewMultibid" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My lots</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="Timer1" runat="server" Interval="20000" OnTick="Timer1_Tick" />
    <asp:Timer ID="Timer2" runat="server" Interval="60000" OnTick="Timer2_Tick" />
    <h2>Live lots</h2>
    <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnLoad="Repeater1_Load"
        OnDataBinding="Repeater1_DataBinding" OnItemDataBound="Repeater1_ItemDataBound">
      <HeaderTemplate><table><tr><th>Lot</th><th>Item</th><th>Current lowest</th><th>My bid</th><th>Rank</th><th>Ends</th><th>Time left</th><th>Next bid</th><th></th></tr></HeaderTemplate>
      <ItemTemplate><tr>
        <td><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" Text='<%# Eval("auctionid") %>' /></td>
        <td><%# Eval("ItemName") %></td>
        <td><%# Eval("currentbid") %></td>
        <td><asp:Label ID="lblMyBid" runat="server" Text='<%# Eval("mybid") %>' /></td>
        <td><asp:Label ID="lblRank" runat="server" Text='<%# Eval("rank") %>' /></td>
        <td><asp:Label ID="lblEndTime" runat="server" Text='<%# Eval("endtime") %>' /></td>
        <td><asp:Label ID="lblTime" runat="server" /><asp:Label ID="lblTime1" runat="server" /></td>
        <td><asp:DropDownList ID="ddlbidvalues0" runat="server" DataTextField="bidvalue" DataValueField="bidvalue" /></td>
        <td><asp:Button ID="btnBidNow" runat="server" CommandName="Bid Now" Text="Bid Now" Visible="false" />
          <asp:LinkButton ID="lnkforum" runat="server" Visible="false" PostBackUrl='<%# "AuctionBuyerForum.aspx?AuctionID=" + Eval("auctionid") %>'>Forum</asp:LinkButton>
          <asp:LinkButton ID="lnkprebid" runat="server" Visible="false" PostBackUrl='<%# "PrebidForAuction.aspx?AuctionID=" + Eval("auctionid") %>'>Prebid</asp:LinkButton></td>
      </tr></ItemTemplate>
      <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <h2>Closed lots</h2>
    <asp:Repeater ID="Repeater2" runat="server" OnItemCommand="Repeater2_ItemCommand">
      <HeaderTemplate><table><tr><th>Lot</th><th>Item</th><th>Auctioneer</th><th>My bid</th><th>Rank</th><th></th></tr></HeaderTemplate>
      <ItemTemplate><tr>
        <td><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" Text='<%# Eval("auctionid") %>' /></td>
        <td><%# Eval("ItemName") %></td>
        <td><%# Eval("icname") %></td>
        <td><asp:Label ID="lblMyBid" runat="server" Text='<%# Eval("mybid") %>' /></td>
        <td><asp:Label ID="lblRank" runat="server" Text='<%# Eval("rank") %>' /></td>
        <td><asp:LinkButton ID="lnkBestBid" runat="server" CommandName="Best Bid">Best Bid</asp:LinkButton></td>
      </tr></ItemTemplate>
      <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <h2>Messages</h2>
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvRegisterAuction_SelectedIndexChanged">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField HeaderText="Lot" DataField="AuctionId" />
        <asp:BoundField HeaderText="Message" DataField="Message" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
