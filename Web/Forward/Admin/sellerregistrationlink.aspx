<%@ Page Language="C#" Inherits="Forward_Admin_sellerregistrationlink" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Seller Links</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Seller Links</h2>
    <ul>
      <li><asp:LinkButton ID="lblHome" runat="server" OnClick="lblHome_Click">Home</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblViewAuctionOffline" runat="server" OnClick="lblViewAuctionOffline_Click">Offline Items Preview</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblOnlineItemDetail" runat="server" OnClick="lblOnlineItemDetail_Click">Online Items Preview</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblPaymentContract" runat="server" OnClick="lblPaymentContract_Click">Payment / Contract Status Report</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblPrivateAuctionItem" runat="server" OnClick="lblPrivateAuctionItem_Click">Private Auction Items</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblPostAuction" runat="server" OnClick="lblPostAuction_Click">Post Auction Notice Online</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblAddmoreBidder" runat="server" OnClick="lblAddmoreBidder_Click">Add Bidders to an Auction Range</asp:LinkButton></li>
      <li><asp:LinkButton ID="lnkLogoff" runat="server" OnClick="lnkLogoff_Click">Log Off</asp:LinkButton></li>
    </ul>
  </form>
</body>
</html>
