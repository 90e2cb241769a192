<%@ Page Language="C#" Inherits="Forward_Buyer_timeremselvaro" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Time remaining</title><meta http-equiv="refresh" content="30" /></head>
<body>
  <form id="form1" runat="server">
    <h2>Time remaining to the auction's start</h2>
    <asp:TextBox ID="remainingtimedays" runat="server" ReadOnly="true" Width="40" /> days
    <asp:TextBox ID="remainingtimehr" runat="server" ReadOnly="true" Width="40" /> hours
    <asp:TextBox ID="remainingtimemin" runat="server" ReadOnly="true" Width="40" /> minutes
    <asp:TextBox ID="remainingtimesec" runat="server" ReadOnly="true" Width="40" /> seconds
  </form>
</body>
</html>
