<%@ Page Language="C#" Inherits="Forward_Admin_PurchaseOrder" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Purchase Order</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Purchase Order</h2>
    <p>Date: <asp:Label ID="lblaucdate1" runat="server" /></p>
    <p>To: <asp:Label ID="lblCustomerName" runat="server" /><br /><asp:Label ID="lbladdress" runat="server" /><br />
      <asp:Label ID="lblcity" runat="server" /> <asp:Label ID="lblpin" runat="server" /><br /><asp:Label ID="lblState" runat="server" /> <asp:Label ID="lblcountry" runat="server" /></p>
    <p>Kind Attn: <asp:Label ID="lblKindAttn" runat="server" /></p>
    <p>Sub: Auction <asp:Label ID="lblsub1" runat="server" /> of <asp:Label ID="lblsub2" runat="server" /></p>
    <table border="1"><tr><th>Description</th><th>Qty</th></tr>
      <tr><td><asp:Label ID="lbldescmatrial" runat="server" /></td><td><asp:Label ID="lblQty" runat="server" /></td></tr></table>
  </form>
</body>
</html>
