<%@ Page Language="C#" Inherits="Forward_Admin_Supplierdtauditrail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bidder Audit Trail</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Bidder Audit Trail</h2>
    Member ID <asp:TextBox ID="txtbidderid" runat="server" />
    Date (MM/dd/yyyy) <asp:TextBox ID="txtauctiondt" runat="server" />
    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export to Excel" OnClick="btnExport_Click" />
    <table id="reporttable" runat="server">
      <tr><td><h3>Login Audit Trail</h3><asp:GridView ID="gvLogin" runat="server" EmptyDataText="No sign-in." /></td></tr>
      <tr><td><h3>OTP Log</h3><asp:GridView ID="gvOtp" runat="server" EmptyDataText="No OTP." /></td></tr>
      <tr><td><h3>Bidder Agreement</h3><asp:GridView ID="gvBidderAgreement" runat="server" EmptyDataText="No agreement." /></td></tr>
      <tr><td><h3>Auction Details</h3><asp:GridView ID="gvAuctionDetails" runat="server" EmptyDataText="No auction." /></td></tr>
      <tr><td><h3>Buyer Auction</h3><asp:GridView ID="gvBuyerAuction" runat="server" EmptyDataText="No registration." /></td></tr>
      <tr><td><h3>Bidder Response</h3><asp:GridView ID="gvBidderResponse" runat="server" EmptyDataText="No response." /></td></tr>
      <tr><td><h3>Auction Bids</h3><asp:GridView ID="gvAuctionBids" runat="server" EmptyDataText="No bid." /></td></tr>
      <tr><td><h3>Logout Log</h3><asp:GridView ID="gvLogoutLog" runat="server" EmptyDataText="No sign-out." /></td></tr>
    </table>
  </form>
</body>
</html>
