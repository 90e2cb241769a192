<%@ Page Language="C#" Inherits="Forward_Admin_CatalogueAcceptanceReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Catalogue Acceptance Report</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Catalogue Acceptance Report</h2>
    <asp:Label ID="Label5" runat="server" Text="Supplier" /> <asp:DropDownList ID="ddlAllSupplier" runat="server" />
    <asp:Button ID="ImgbtnSelectAll" runat="server" Text="Show" OnClick="ImgbtnSelectAll_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export to Excel" OnClick="btnExport_Click" />
    <asp:GridView ID="gvcatalogue" runat="server" AutoGenerateColumns="true" EmptyDataText="No catalogue accepted." />
  </form>
</body>
</html>
