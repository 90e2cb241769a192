<%@ Page Language="C#" Inherits="Forward_Admin_AucExporttoExcel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction details export</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Auction details</h2>
    <asp:Button ID="btnExport" runat="server" Text="Export to Excel" OnClick="btnExport_Click" />
    <asp:GridView ID="gvAuctionExportToExcel" runat="server" />
  </form>
</body>
</html>
