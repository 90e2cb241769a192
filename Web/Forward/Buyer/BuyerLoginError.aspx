<%@ Page Language="C#" Inherits="Forward_Buyer_BuyerLoginError" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Login error</title></head>
<body>
  <p>Login error: your session has ended or you are not signed in as a bidder.</p>
  <p><a href="../../Index.aspx">Sign in again</a></p>
</body>
</html>
