<%@ Page Language="C#" Inherits="Forward_Buyer_DutchbidAuctionList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dutch Auction</title>
<script type="text/javascript">
  function setChatState(open) { var b = document.getElementById('btnBrodcast'); if (b) b.disabled = !open; }
  function confirmBid(text) { document.getElementById('hdnbox').value = confirm(text) ? 'Yes' : 'No'; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <input type="hidden" id="hdnbox" name="hdnbox" value="" />
    <asp:Timer ID="UpdateTimer" runat="server" OnTick="UpdateTimer_Tick" />
    <asp:Timer ID="UpdateTimer2" runat="server" OnTick="UpdateTimer2_Tick" />
    <h2>Dutch Auction</h2>
    <p>Bidder: <asp:Label ID="lblBidderName" runat="server" /> &nbsp; Server time: <asp:Label ID="LblUpdateServerTime" runat="server" />
      &nbsp; <asp:LinkButton ID="LinkRefresh" runat="server" OnClick="LinkRefresh_Click">Refresh</asp:LinkButton>
      &nbsp; <asp:LinkButton ID="CloseLots" runat="server" OnClick="CloseLots_Click">Closed Lots</asp:LinkButton>
      &nbsp; <asp:LinkButton ID="lnkLogOut" runat="server" OnClick="lnkLogOut_Click">Home</asp:LinkButton>
      &nbsp; <asp:LinkButton ID="lnkbtnlogout" runat="server" OnClick="lnkbtnlogout_Click">Log off</asp:LinkButton></p>
    <p>Seller: <asp:DropDownList ID="ddlSellerName" runat="server" AutoPostBack="true" AppendDataBoundItems="true"
        DataTextField="SellerName" DataValueField="SellerId" OnSelectedIndexChanged="ddlSellerName_SelectedIndexChanged">
        <asp:ListItem>Select</asp:ListItem></asp:DropDownList>
      <asp:Button ID="btnSeller" runat="server" Text="Go" OnClick="btnSeller_Click" /></p>
    <p><asp:Label ID="lblstartime1" runat="server" Text="Start Time:" /> <asp:Label ID="lblstartime" runat="server" />
      <asp:Label ID="lblEndtime1" runat="server" Text="End Time:" /> <asp:Label ID="lblEndtime" runat="server" /></p>
    <p>Lot under auction: <asp:Label ID="LblAuctionUnder" runat="server" /> &nbsp; <asp:Label ID="lblDescription" runat="server" />
      &nbsp; <asp:Label ID="LblBidValues" runat="server" /></p>
    <asp:Label ID="LblAuctionOver" runat="server" Visible="false" />
    <asp:GridView ID="gvRegisterAuction" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid"
        OnRowDataBound="gvRegisterAuction_RowDataBound" OnRowCommand="gvRegisterAuction_RowCommand">
      <Columns>
        <asp:BoundField DataField="auctionid" HeaderText="Auction ID" />
        <asp:BoundField DataField="itemname" HeaderText="Description" />
        <asp:BoundField DataField="quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="uom" HeaderText="UOM" />
        <asp:BoundField DataField="endtime" HeaderText="Lot Ends" />
        <asp:BoundField DataField="bidincrement" HeaderText="Bid increment" />
        <asp:BoundField DataField="startprice" HeaderText="Start Price" />
        <asp:BoundField DataField="currentprice" HeaderText="Current Price" />
        <asp:BoundField DataField="lotno" HeaderText="Lot No" />
        <asp:TemplateField HeaderText="My Bid">
          <ItemTemplate><asp:Button ID="lnkAuctionId" runat="server" Text="Accept Price" CommandName="AuctionID"
            CommandArgument="<%# Container.DataItemIndex %>" OnClientClick="confirmBid('Accept the current price?');" /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Enter Best Bid">
          <ItemTemplate><asp:TextBox ID="TextBox1" runat="server" OnTextChanged="TextBox2_TextChanged" />
            <asp:Button ID="lnkBestBid" runat="server" Text="Submit Best Bid" CommandName="Bestbid"
            CommandArgument="<%# Container.DataItemIndex %>" OnClientClick="confirmBid('Submit your best bid?');" /></ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
    <h3>My Best Bids</h3>
    <asp:GridView ID="gvbestbid" runat="server" AutoGenerateColumns="true" />
    <h3>Messages</h3>
    <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" />
    <asp:Button ID="btnBrodcast" runat="server" Text="Send Message" OnClick="btnBrodcast_Click" />
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField DataField="Message" HeaderText="Message" />
        <asp:BoundField DataField="MsgTime" HeaderText="Time" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
