<%@ Page Language="C#" Inherits="Forward_Buyer_RegisterAuctionPreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Registered auctions</title>
<script type="text/javascript">
  function ChangeRowColor(id) { var r = document.getElementById(id); if (r) r.style.backgroundColor = '#eefae1'; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="UpdateTimer" runat="server" Interval="60000" OnTick="UpdateTimer_Tick" />
    Bidder: <asp:Label ID="lblBidderName" runat="server" />
    Auctioneer: <asp:Label ID="lblSellerName" runat="server" />
    Start: <asp:Label ID="lblstartime" runat="server" /> End: <asp:Label ID="lblEndtime" runat="server" />
    <asp:LinkButton ID="lnkLogoff" runat="server" OnClick="lnkLogoff_Click">Log off</asp:LinkButton>
    <asp:GridView ID="gvRegisterAuction" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid" AllowPaging="true" PageSize="10"
        OnRowDataBound="gvRegisterAuction_RowDataBound" OnRowCommand="gvRegisterAuction_RowCommand"
        OnPageIndexChanging="gvRegisterAuction_PageIndexChanging" OnSelectedIndexChanged="gvRegisterAuction_SelectedIndexChanged">
      <Columns>
        <asp:ButtonField CommandName="Select" Text="Select" />
        <asp:TemplateField HeaderText="Lot"><ItemTemplate><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID"
          CommandArgument='<%# Container.DisplayIndex %>' Text='<%# Eval("auctionid") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField HeaderText="Item" DataField="ItemName" />
        <asp:BoundField HeaderText="Quantity" DataField="Quantity" />
        <asp:BoundField HeaderText="Unit" DataField="UnitOfMeasurement" />
        <asp:BoundField HeaderText="Start" DataField="starttime" />
        <asp:BoundField HeaderText="End" DataField="endtime" />
        <asp:BoundField HeaderText="Opening Price" DataField="openingprice" />
        <asp:BoundField HeaderText="Increment" DataField="bidincrement" />
        <asp:TemplateField HeaderText="Forum"><ItemTemplate><asp:LinkButton ID="lbtnForum" runat="server" CommandName="Forum"
          CommandArgument='<%# Container.DisplayIndex %>' Enabled="false">Forum</asp:LinkButton></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Prebid"><ItemTemplate><asp:LinkButton ID="lbtnPrebid" runat="server" CommandName="Prebid"
          CommandArgument='<%# Container.DisplayIndex %>' Enabled="false">Prebid</asp:LinkButton></ItemTemplate></asp:TemplateField>
        <asp:BoundField HeaderText="Current Bid" DataField="currentbid" />
        <asp:BoundField HeaderText="Rank" DataField="rank" />
        <asp:TemplateField HeaderText="Your Bid"><ItemTemplate>
          <asp:DropDownList ID="ddlbidvalues" runat="server" DataTextField="bidvalue" DataValueField="bidvalue" Enabled="false"
            AutoPostBack="true" OnSelectedIndexChanged="ddlBidValues_SelectedIndexChanged" />
          <asp:TextBox ID="TxtBid" runat="server" Visible="false" />
          <asp:Button ID="btnSubmit" runat="server" Text="Submit" Enabled="false" OnClick="btnsubmit_Click" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Bidding"><ItemTemplate><asp:ImageButton ID="ibtngBid" runat="server" CommandName="Bidding"
          CommandArgument='<%# Container.DisplayIndex %>' ImageUrl="~/Images/blank.gif" AlternateText="Bid" Visible="false" /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
