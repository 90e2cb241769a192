<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionSellerDecision" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Seller Decision</title></head>
<body>
  <form id="form1" runat="server">
    <h2><asp:Label ID="LblThanx" runat="server" /></h2>
    <p><asp:Label ID="LblDecision" runat="server" /></p>
    <asp:ImageButton ID="ibtnRateAuction" runat="server" AlternateText="Rate Auction" ImageUrl="~/Images/blank.gif" OnClick="ibtnRateAuction_Click" />
  </form>
</body>
</html>
