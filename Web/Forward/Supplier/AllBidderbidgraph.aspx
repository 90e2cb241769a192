<%@ Page Language="C#" Inherits="Forward_Supplier_AllBidderbidgraph" %>
<%@ Register Assembly="Auction" Namespace="System.Web.UI.DataVisualization.Charting" TagPrefix="asp" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>All Bidders' Bids</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Bids of every bidder</h2>
    <asp:Chart ID="Chart1" runat="server" Width="800" Height="450" />
  </form>
</body>
</html>
