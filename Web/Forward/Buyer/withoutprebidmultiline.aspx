<%@ Page Language="C#" Inherits="Forward_Buyer_withoutprebidmultiline" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Multiline Auction (Yankee)</title>
<script type="text/javascript">
  function getMessage(btn) { document.getElementById('txtHide').value = confirm('Submit this bid?') ? 'Yes' : 'No'; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="UpdateTimer" runat="server" Interval="30000" OnTick="UpdateTimer_Tick" />
    <asp:TextBox ID="txtHide" runat="server" style="display:none" />
    <asp:HiddenField ID="hdfValue" runat="server" />
    <h2>Multiline Auction (Yankee)</h2>
    <p>Bidder: <asp:Label ID="lblBidderName" runat="server" /> &nbsp; Server time: <asp:Label ID="LblUpdateServerTime" runat="server" />
      &nbsp; <asp:LinkButton ID="lnkrefresh" runat="server" OnClick="lnkrefresh_Click">Refresh</asp:LinkButton>
      <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="Refresh" OnClick="ImageButton2_Click" />
      &nbsp; <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Closed Auctions</asp:LinkButton>
      &nbsp; <asp:LinkButton ID="lnkLogOut" runat="server" OnClick="lnkLogOut_Click">Home</asp:LinkButton>
      <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Home" OnClick="ImageButton1_Click" />
      &nbsp; <asp:LinkButton ID="lnkLogoff" runat="server" OnClick="lnkLogoff_Click" />
      <asp:LinkButton ID="lnkbtnlogout" runat="server" OnClick="lnkbtnlogout_Click">Log off</asp:LinkButton></p>
    <p>Seller: <asp:DropDownList ID="ddlSellerName" runat="server" AutoPostBack="true" AppendDataBoundItems="true"
        DataTextField="SellerName" DataValueField="SellerId" OnSelectedIndexChanged="ddlSellerName_SelectedIndexChanged">
        <asp:ListItem>Select</asp:ListItem></asp:DropDownList>
      <asp:Button ID="btnSeller" runat="server" Text="Go" OnClick="btnSeller_Click" /></p>
    <table id="Table1" runat="server"><tr>
      <td><asp:Label ID="lblSeller" runat="server" /></td>
      <td><asp:Label ID="lblstartime1" runat="server" Text="Start Time:" /> <asp:Label ID="lblstartime" runat="server" /></td>
      <td><asp:Label ID="lblEndtime1" runat="server" Text="End Time:" /> <asp:Label ID="lblEndtime" runat="server" /></td>
      <td>Extensions: <asp:Label ID="lblnoext" runat="server" /> of <asp:Label ID="lblfxtext" runat="server" /></td>
    </tr></table>
    <asp:GridView ID="gvRegisterAuction" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid" ShowFooter="true"
        OnRowDataBound="gvRegisterAuction_RowDataBound" OnRowCommand="gvRegisterAuction_RowCommand" OnRowCreated="gvRegisterAuction_RowCreated">
      <Columns>
        <asp:BoundField DataField="lotno" HeaderText="Line" />
        <asp:BoundField DataField="auctionid" HeaderText="Auction ID" />
        <asp:BoundField DataField="itemname" HeaderText="Item" />
        <asp:BoundField DataField="description" HeaderText="Description" />
        <asp:BoundField DataField="quantity" HeaderText="Qty" />
        <asp:BoundField DataField="uom" HeaderText="UOM" />
        <asp:BoundField DataField="starttime" HeaderText="Start Time" />
        <asp:BoundField DataField="endtime" HeaderText="End Time" />
        <asp:BoundField DataField="bidamount1" HeaderText="My Price" />
        <asp:BoundField DataField="bidincrement" HeaderText="Decrement" />
        <asp:BoundField DataField="lowestbid" HeaderText="Current L1" />
        <asp:BoundField DataField="minqty" HeaderText="Min Qty" />
        <asp:BoundField DataField="mybid" HeaderText="My Last Bid" />
        <asp:BoundField DataField="maxqty" HeaderText="Max Qty" />
        <asp:BoundField DataField="bidtime" HeaderText="Last Bid Time" />
        <asp:TemplateField HeaderText="Enter Bid">
          <ItemTemplate><asp:TextBox ID="TxtBid" runat="server" Width="80" /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Below My Bid">
          <ItemTemplate><asp:DropDownList ID="ddlBidValues" runat="server" DataTextField="bidvalue" DataValueField="bidvalue" /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Below L1">
          <ItemTemplate><asp:DropDownList ID="ddlBidMyValues" runat="server" DataTextField="bidvalue" DataValueField="bidvalue" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="rank" HeaderText="Rank" />
        <asp:TemplateField>
          <ItemTemplate><asp:Button ID="btnSubmit" runat="server" Text="Submit" CommandName="Submit"
            CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="openingprice" HeaderText="Opening Price" />
        <asp:BoundField DataField="lastbid" HeaderText="Bid Entered" />
        <asp:BoundField DataField="lowestbid" HeaderText="Lowest Bid" />
      </Columns>
    </asp:GridView>
    <h3>Messages</h3>
    <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" />
    <asp:Button ID="btnBrodcast" runat="server" Text="Send Message" OnClick="btnBrodcast_Click" />
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" OnDataBound="grvMessages_DataBound" OnRowDataBound="grvMessages_RowDataBound">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField DataField="Message" HeaderText="Message" />
        <asp:BoundField DataField="MsgTime" HeaderText="Time" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
