<%@ Page Language="C#" Inherits="Forward_Admin_FinaleCostbreakupRpt" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Landed Price Cost Break Up</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Landed Price Cost Break Up</h2>
    Auction ID <asp:TextBox ID="txtaucid" runat="server" />
    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    <asp:Button ID="btnExportExcel" runat="server" Text="Export to Excel" OnClick="btnExportExcel_Click" />
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="true" OnRowCreated="gvData_RowCreated" />
  </form>
</body>
</html>
