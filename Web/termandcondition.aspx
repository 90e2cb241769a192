<%@ Page Language="C#" Inherits="termandcondition" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Terms and conditions</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Terms and conditions</h2>
    <p>By registering, the member agrees to the buyer or seller agreement of the site, to keep his login details
      to himself, and to be bound by the bids he places.</p>
  </form>
</body>
</html>
