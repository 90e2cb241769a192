<%@ Page Language="C#" Inherits="IndexLogout" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Signed out</title></head>
<body>
  <p>You are signed out.</p>
  <p><a href="Index.aspx">Sign in again</a></p>
</body>
</html>
