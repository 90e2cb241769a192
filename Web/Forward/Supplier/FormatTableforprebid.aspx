<%@ Page Language="C#" Inherits="Forward_Supplier_FormatTableforprebid" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Prebid table format</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Prebid table format</h2>
    <p>Auction ID <asp:TextBox ID="txtAuctionid" runat="server" /></p>
    <asp:Button ID="Manual" runat="server" Text="Define columns by hand" OnClick="Manual_Click" />
    <asp:Button ID="Excel" runat="server" Text="Upload from Excel" OnClick="Excel_Click" />
  </form>
</body>
</html>
