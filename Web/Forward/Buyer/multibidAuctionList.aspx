<%@ Page Language="C#" Inherits="Forward_Buyer_multibidAuctionList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Online lots</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="UpdateTimer" runat="server" Interval="30000" OnTick="UpdateTimer_Tick" />
    Bidder: <asp:Label ID="lblBidderName" runat="server" />
    Server time: <asp:Label ID="LblUpdateServerTime" runat="server" />
    <asp:LinkButton ID="lnkrefresh" runat="server" OnClick="lnkrefresh_Click">Refresh</asp:LinkButton>
    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Closed lots</asp:LinkButton>
    <asp:LinkButton ID="lnkLogOut" runat="server" OnClick="lnkLogOut_Click">Home</asp:LinkButton>
    <br />
    Auctioneer:
    <asp:DropDownList ID="ddlSellerName" runat="server" DataTextField="SellerName" DataValueField="SellerId"
        OnSelectedIndexChanged="ddlSellerName_SelectedIndexChanged">
      <asp:ListItem Value="Select">Select</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="btnSeller" runat="server" Text="Show" OnClick="btnSeller_Click" />
    <asp:Label ID="lblbuyernm" runat="server" />
    <br />
    <asp:Label ID="lblstartime1" runat="server" Text="Start time:" /> <asp:Label ID="lblstartime" runat="server" />
    <asp:Label ID="lblEndtime1" runat="server" Text="End time:" /> <asp:Label ID="lblEndtime" runat="server" />
    <asp:GridView ID="gvRegisterAuction" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid"
        OnRowDataBound="gvRegisterAuction_RowDataBound" OnRowCommand="gvRegisterAuction_RowCommand"
        OnRowCreated="gvRegisterAuction_RowCreated" OnSelectedIndexChanged="gvRegisterAuction_SelectedIndexChanged"
        OnDataBound="gvRegisterAuction_DataBound">
      <Columns>
        <asp:TemplateField HeaderText="Lot"><ItemTemplate><asp:LinkButton ID="lnkAuctionID" runat="server" CommandName="AuctionID"
          CommandArgument='<%# Container.DataItemIndex %>' Text='<%# Eval("auctionid") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField HeaderText="Item" DataField="ItemName" />
        <asp:BoundField HeaderText="Quantity" DataField="Quantity" />
        <asp:BoundField HeaderText="Opening Price" DataField="openingprice" />
        <asp:BoundField DataField="startprice" Visible="false" />
        <asp:BoundField HeaderText="My Bid" DataField="bidamount" />
        <asp:BoundField HeaderText="Rank" DataField="srno" />
        <asp:BoundField HeaderText="End Time" DataField="endtime" />
        <asp:ButtonField HeaderText="PreBid" CommandName="PreBid" Text="PreBid" Visible="false" />
        <asp:BoundField HeaderText="Auctioneer" DataField="icname" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
