<%@ Page Language="C#" Inherits="Forward_HomepageSupplier" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auctioneer Home</title></head>
<body>
  <form id="form1" runat="server">
    <ul>
      <li><asp:LinkButton ID="lblUploadAuction" runat="server" OnClick="lblUploadAuction_Click">Upload Auction</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblRequestedAuction" runat="server" OnClick="lblRequestedAuction_Click">Requested Auctions</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblRegisteredAuction" runat="server" OnClick="lblRegisteredAuction_Click">Registered Auctions</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblOPenLots" runat="server" OnClick="lblOPenLots_Click">Open Lots</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblCloseLots" runat="server" OnClick="lblCloseLots_Click">Closed Lots</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblAuctionReport" runat="server" OnClick="lblAuctionReport_Click">Auction Report</asp:LinkButton></li>
      <li><asp:LinkButton ID="lblChangePassword" runat="server" OnClick="lblChangePassword_Click">Profile</asp:LinkButton></li>
      <li><asp:LinkButton ID="lnkLogoff" runat="server" OnClick="lnkLogoff_Click">Log off</asp:LinkButton></li>
    </ul>
  </form>
</body>
</html>
