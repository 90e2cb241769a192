<%@ Page Language="C#" Inherits="Forward_Admin_AuctionLinks" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Open Lots</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Open Lots</h2>
    <ul>
      <li><asp:LinkButton ID="lblHome" runat="server" Text="Home" OnClick="lblHome_Click" /></li>
      <li><asp:LinkButton ID="lblPrebidStatus" runat="server" Text="Prebid Status" OnClick="lblPrebidStatus_Click" /></li>
      <li><asp:LinkButton ID="lblAuctionForum" runat="server" Text="Auction Forum" OnClick="lblAuctionForum_Click" /></li>
      <li><asp:LinkButton ID="lblAAscreen" runat="server" Text="Online Auctions" OnClick="lblAAscreen_Click" /></li>
      <li><asp:LinkButton ID="lblAuctionBidTimeStamp" runat="server" Text="Bid Time Stamp" OnClick="lblAuctionBidTimeStamp_Click" /></li>
      <li><asp:LinkButton ID="lblAuctionReset" runat="server" Text="Auction Time Reset" OnClick="lblAuctionReset_Click" /></li>
      <li><asp:LinkButton ID="lblAuctionMessage" runat="server" Text="Auction Messages" OnClick="lblAuctionMessage_Click" /></li>
      <li><asp:LinkButton ID="lblAuctionBidEdit" runat="server" Text="Bid Edit" OnClick="lblAuctionBidEdit_Click" /></li>
      <li><asp:LinkButton ID="lblAuctionBidderEnable" runat="server" Text="Enable/Disable Bidder" OnClick="lblAuctionBidderEnable_Click" /></li>
      <li><asp:LinkButton ID="lblAuctionBidderEnableRange" runat="server" Text="Enable/Disable Bidder (Range)" OnClick="lblAuctionBidderEnableRange_Click" /></li>
      <li><asp:LinkButton ID="lblViewLoginPassword" runat="server" Text="View Login" OnClick="lblViewLoginPassword_Click" /></li>
      <li><asp:LinkButton ID="LblAutoExtension" runat="server" Text="Auto Extension" OnClick="LblAutoExtension_Click" /></li>
      <li><asp:LinkButton ID="lblDaereport" runat="server" Text="DAE Report" OnClick="lblDaereport_Click" /></li>
      <li><asp:LinkButton ID="lblManageMessages" runat="server" Text="Manage Messages" OnClick="lblManageMessages_Click" /></li>
      <li><asp:LinkButton ID="lnkLogoff" runat="server" Text="Log Off" OnClick="lnkLogoff_Click" /></li>
    </ul>
  </form>
</body>
</html>
