<%@ Page Language="C#" Inherits="Forward_Admin_CostBreakUpReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Cost Break Up Report</title></head>
<body>
  <form id="form1" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="Cost Break Up Report" /></h2>
    <asp:Label ID="lblauctionid" runat="server" Text="Auction ID" /> <asp:TextBox ID="txtauctionid" runat="server" />
    <asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export to Excel" OnClick="btnExport_Click" />
    <asp:GridView ID="grdkyc" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="20"
      OnPageIndexChanging="grdkyc_PageIndexChanging" EmptyDataText="No cost break-up for this auction." />
  </form>
</body>
</html>
