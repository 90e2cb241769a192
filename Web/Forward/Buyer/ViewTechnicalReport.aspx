<%@ Page Language="C#" Inherits="Forward_Buyer_ViewTechnicalReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Technical Report</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Technical Report</h2>
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Panel ID="pnlDownloadFile" runat="server">
      <asp:LinkButton ID="lbtndownload" runat="server" OnClick="lbtndownload_Click">Download technical report</asp:LinkButton>
    </asp:Panel>
  </form>
</body>
</html>
