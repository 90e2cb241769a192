<%@ Page Language="C#" Inherits="Forward_Buyer_multillineauctionprebidorig" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Multiline Prebid</title>
<script type="text/javascript">
  function getMessage(btn) { document.getElementById('txtHide').value = confirm('Submit this prebid?') ? 'Yes' : 'No'; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="UpdateTimer" runat="server" Interval="600000" OnTick="UpdateTimer_Tick" />
    <asp:HiddenField ID="hdfValue" runat="server" />
    <asp:TextBox ID="txtHide" runat="server" style="display:none" />
    <h2>Multiline Prebid</h2>
    <p>Bidder: <asp:Label ID="lblBidderName" runat="server" /> &nbsp; Server time: <asp:Label ID="LblUpdateServerTime" runat="server" />
      <asp:LinkButton ID="lnkrefresh" runat="server" OnClick="lnkrefresh_Click">Refresh</asp:LinkButton>
      <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="Refresh" ImageUrl="~/Images/blank.gif" OnClick="ImageButton2_Click" />
      <asp:Button ID="btnSeller" runat="server" Text="Show" OnClick="btnSeller_Click" />
      <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Closed Lots</asp:LinkButton>
      <asp:LinkButton ID="lnkLogOut" runat="server" OnClick="lnkLogOut_Click">Home</asp:LinkButton>
      <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Home" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
      <asp:LinkButton ID="lnkLogoff" runat="server" OnClick="lnkLogoff_Click">Log off</asp:LinkButton></p>
    <p><asp:Label ID="lblstartime1" runat="server" Text="Start Time:" /> <asp:Label ID="lblstartime" runat="server" />
      <asp:Label ID="lblEndtime1" runat="server" Text="End Time:" /> <asp:Label ID="lblEndtime" runat="server" /></p>
    <asp:GridView ID="gvRegisterAuction" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid" ShowFooter="true"
        OnRowDataBound="gvRegisterAuction_RowDataBound" OnRowCommand="gvRegisterAuction_RowCommand"
        OnRowCreated="gvRegisterAuction_RowCreated" OnSelectedIndexChanged="gvRegisterAuction_SelectedIndexChanged">
      <Columns>
        <asp:BoundField DataField="SrNo" HeaderText="Sr No" />
        <asp:TemplateField HeaderText="Auction ID">
          <ItemTemplate><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID"
            CommandArgument="<%# Container.DataItemIndex %>" Text='<%# Eval("auctionid") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="itemname" HeaderText="Item" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="openingprice" HeaderText="Start Price" />
        <asp:BoundField DataField="UOM" HeaderText="UOM" />
        <asp:BoundField DataField="bidincrement" HeaderText="Bid Decrement" />
        <asp:BoundField DataField="location" HeaderText="Location" />
        <asp:BoundField DataField="description" HeaderText="Description" />
        <asp:BoundField DataField="lotstatus" HeaderText="Status" />
        <asp:BoundField DataField="prebidamount" HeaderText="My Prebid" />
        <asp:TemplateField HeaderText="Enter Prebid">
          <ItemTemplate><asp:TextBox ID="TxtBid" runat="server" /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
          <ItemTemplate><asp:Button ID="btnSubmit" runat="server" Text="Submit" CommandName="Submit"
            CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="sellername" HeaderText="Seller" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
