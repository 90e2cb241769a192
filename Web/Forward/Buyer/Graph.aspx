<%@ Page Language="C#" Inherits="Forward_Buyer_Graph" %>
<%@ Register Assembly="Auction" Namespace="System.Web.UI.DataVisualization.Charting" TagPrefix="asp" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My bids</title></head>
<body>
  <form id="form1" runat="server">
    <h2>My bids</h2>
    <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click">Refresh</asp:LinkButton><br />
    <asp:Chart ID="Chart1" runat="server" Width="600" Height="400" AlternateText="My bids on the lot" />
  </form>
</body>
</html>
