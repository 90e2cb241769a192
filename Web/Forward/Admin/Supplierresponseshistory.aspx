<%@ Page Language="C#" Inherits="Forward_Admin_Supplierresponseshistory" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Supplier Responses</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Suppliers' Mail Responses</h2>
    RFQ ID <asp:TextBox ID="txtrfq" runat="server" />
    <asp:Button ID="submit" runat="server" Text="Search" OnClick="submit_Click" />
    <asp:Button ID="Export" runat="server" Text="Export to Excel" OnClick="Export_Click" />
    <asp:GridView ID="gvrmailresponse" runat="server" AutoGenerateColumns="true" EmptyDataText="No responses for this RFQ." />
  </form>
</body>
</html>
