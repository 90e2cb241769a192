<%@ Page Language="C#" Inherits="Forward_Admin_AuctionLinksForum" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Forum</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Upcoming auctions</h2>
    <asp:GridView ID="grvAuctionDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId" AllowPaging="true" PageSize="20"
        EmptyDataText="No upcoming auctions." OnRowCommand="grvAuctionDetails_RowCommand" OnPageIndexChanging="grvAuctionDetails_PageIndexChanging">
      <Columns>
        <asp:TemplateField HeaderText="Auction ID"><ItemTemplate><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" CommandArgument='<%# Container.DisplayIndex %>' Text='<%# Eval("AuctionId") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="ItemName" HeaderText="Description" />
        <asp:BoundField DataField="ICName" HeaderText="Seller" />
        <asp:BoundField DataField="StartTime" HeaderText="Start Time" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
