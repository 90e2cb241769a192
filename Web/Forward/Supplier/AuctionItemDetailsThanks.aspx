<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionItemDetailsThanks" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Lots Created</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Thank you. Your auction details have been submitted.</h2>
    <p><asp:Label ID="LblRfqid" runat="server" /></p>
    <p>Auction Id : <asp:Label ID="Label1" runat="server" /></p>
    <p>Auction Ids of the lots : <asp:Label ID="lblauction" runat="server" /></p>
    <asp:LinkButton ID="lnkHome" runat="server" OnClick="lnkHome_Click">Home</asp:LinkButton>
  </form>
</body>
</html>
