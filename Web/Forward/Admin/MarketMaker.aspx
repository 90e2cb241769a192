<%@ Page Language="C#" Inherits="Forward_Admin_MarketMaker" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Market Maker</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Market Maker</h2>
    <ul>
      <li><asp:LinkButton ID="lblHome" runat="server" Text="Home" OnClick="lblHome_Click" /></li>
      <li><asp:LinkButton ID="lblManageMarketMaker" runat="server" Text="Manage Market Makers" OnClick="lblManageMarketMaker_Click" /></li>
      <li><asp:LinkButton ID="lblMarketTrends" runat="server" Text="Market Trends" OnClick="lblMarketTrends_Click" /></li>
      <li><asp:LinkButton ID="lnkLogoff" runat="server" Text="Log Off" OnClick="lnkLogoff_Click" /></li>
    </ul>
  </form>
</body>
</html>
