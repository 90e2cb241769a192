<%@ Page Language="C#" Inherits="Forward_Admin_SingleConsolatedReport" %>
<%@ Register Assembly="Auction" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Single Consolidated Report</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Label ID="Label1" runat="server" Text="Auction Id" />
    <asp:TextBox ID="TextBox1" runat="server" />
    <asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnsubmit_click" />
    <rsweb:ReportViewer ID="ReportViewer1" runat="server" />
  </form>
</body>
</html>
