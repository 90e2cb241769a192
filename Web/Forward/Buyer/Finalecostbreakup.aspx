<%@ Page Language="C#" Inherits="Forward_Buyer_Finalecostbreakup" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Cost Break-up</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Cost Break-up</h2>
    <p>Auction: <asp:Label ID="lblAuctionId" runat="server" /> <asp:Label ID="lbldescp" runat="server" /></p>
    <table>
      <tr><td>Basic price</td><td><asp:TextBox ID="txtBasicPrice" runat="server" /></td></tr>
      <tr><td>Freight</td><td><asp:TextBox ID="txtFreight" runat="server" /></td></tr>
      <tr><td>Other cost</td><td><asp:TextBox ID="txtOtherCost" runat="server" /></td></tr>
      <tr><td>GST</td><td><asp:TextBox ID="txtGST" runat="server" /></td></tr>
      <tr><td>Total landed cost</td><td><asp:TextBox ID="txtTotalLanded" runat="server" /></td></tr>
      <tr><td>Net landed cost</td><td><asp:TextBox ID="txtNetLanded" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btncal" runat="server" Text="Calculate" OnClick="btncal_Click" />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
  </form>
</body>
</html>
