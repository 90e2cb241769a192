<%@ Page Language="C#" Inherits="Forward_Buyer_Multilinescreen" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Multiline Auction</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Multiline Auction</h2>
  </form>
</body>
</html>
