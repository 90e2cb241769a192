<%@ Page Language="C#" Inherits="Forward_Buyer_LogOffMultibid" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Logged off</title></head>
<body>
  <p>You are logged off.</p>
  <p><a href="../../Index.aspx">Sign in again</a></p>
</body>
</html>
