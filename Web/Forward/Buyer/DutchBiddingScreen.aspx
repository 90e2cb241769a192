<%@ Page Language="C#" Inherits="Forward_Buyer_DutchBiddingScreen" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Dutch Bidding</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Dutch Bidding</h2>
  </form>
</body>
</html>
