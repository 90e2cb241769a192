<%@ Page Language="C#" Inherits="Forward_Admin_AuctionLinksPrebidStatus" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Prebid Status</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Prebid Status</h2>
    <asp:GridView ID="grvAucPreBidDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId" AllowPaging="true" PageSize="20"
        EmptyDataText="No auctions." OnRowCommand="grvAucPreBidDetails_RowCommand" OnPageIndexChanging="grvAucPreBidDetails_PageIndexChanging"
        OnSelectedIndexChanged="grvAucPreBidDetails_SelectedIndexChanged">
      <Columns>
        <asp:TemplateField HeaderText="Auction ID"><ItemTemplate><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" CommandArgument='<%# Container.DisplayIndex %>' Text='<%# Eval("AuctionId") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="Description" HeaderText="Description" />
        <asp:BoundField DataField="PrebidStatus" HeaderText="Prebid Status" />
        <asp:BoundField DataField="StartTime" HeaderText="Auction Date" />
        <asp:BoundField DataField="BuyerRegCutOffDate" HeaderText="Buyer Cut-off" />
        <asp:BoundField DataField="NoOfBuyers" HeaderText="No. of Buyers" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
