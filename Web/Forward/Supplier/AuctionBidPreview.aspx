<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionBidPreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Bid Preview</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Auction <asp:Label ID="lblAuctionId" runat="server" /></h2>
    <table>
      <tr><td>Item</td><td><asp:Label ID="lblItemDescription" runat="server" /></td></tr>
      <tr><td>Reserve price</td><td><asp:Label ID="lblReservePrice" runat="server" /> <asp:Label ID="lblValueType" runat="server" /></td></tr>
      <tr><td>Opening bid</td><td><asp:Label ID="lblOpeningBidAmt" runat="server" /> <asp:Label ID="lblValueType2" runat="server" /></td></tr>
      <tr><td>Minimum bid decrement</td><td><asp:Label ID="lblMinBidIncrement" runat="server" /> <asp:Label ID="lblValueType3" runat="server" /></td></tr>
      <tr><td>Start</td><td><asp:Label ID="lblStartDate" runat="server" /> <asp:Label ID="lblStartTime" runat="server" /></td></tr>
      <tr><td>End</td><td><asp:Label ID="lblEndDate" runat="server" /> <asp:Label ID="lblEndTime" runat="server" /></td></tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
      Time remaining <asp:TextBox ID="txttime" runat="server" ReadOnly="true" />
      <asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick1" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:LinkButton ID="lnkTimeStamp" runat="server" Text="Bid time stamp" OnClick="lnkTimeStamp_Click" />
    <asp:LinkButton ID="lnlMoreDetails" runat="server" Text="More details" OnClick="lnlMoreDetails_Click" />
    <h3>Bids</h3>
    <asp:GridView ID="grvAuctionBiddersBids" runat="server" AutoGenerateColumns="false" EmptyDataText="No bids yet.">
      <Columns>
        <asp:BoundField DataField="ICName" HeaderText="Bidder" />
        <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
        <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
      </Columns>
    </asp:GridView>
    <h3>Messages</h3>
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField DataField="Message" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
