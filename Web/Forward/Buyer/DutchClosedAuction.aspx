<%@ Page Language="C#" Inherits="Forward_Buyer_DutchClosedAuction" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Closed Dutch Auction</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:LinkButton ID="lnkLogoff" runat="server" OnClick="lnkLogoff_Click">Log off</asp:LinkButton>
    <h2>Closed Dutch Lots</h2>
    Auctioneer: <asp:DropDownList ID="ddlSellerName" runat="server" AppendDataBoundItems="true" DataTextField="icname" DataValueField="icname">
      <asp:ListItem>Select</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="btnSubmit" runat="server" Text="Show" OnClick="btnSubmit_Click" />
    <asp:GridView ID="GvClosedaAuction" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
        OnRowDataBound="GvClosedaAuction_RowDataBound" OnRowCommand="GvClosedaAuction_RowCommand" EmptyDataText="No closed lots.">
      <Columns>
        <asp:ButtonField CommandName="AuctionID" DataTextField="AuctionId" HeaderText="Auction Id" />
        <asp:BoundField DataField="ItemName" HeaderText="Lot" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="RfqId" HeaderText="RFQ Id" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
        <asp:BoundField DataField="acceptedprice" HeaderText="Accepted Price" />
        <asp:BoundField DataField="mybid" HeaderText="Your Bid" />
        <asp:BoundField DataField="EMD" HeaderText="EMD" />
        <asp:BoundField DataField="opinion" HeaderText="Result" />
      </Columns>
    </asp:GridView>
    <h3>Your best bids</h3>
    <asp:GridView ID="gvBestBidcloseauction" runat="server" AutoGenerateColumns="true" />
  </form>
</body>
</html>
