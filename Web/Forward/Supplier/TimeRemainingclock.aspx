<%@ Page Language="C#" Inherits="Forward_Supplier_TimeRemainingclock" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Time Remaining</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="timer" runat="server" Interval="1000" />
    <h2>The Dutch auction starts in</h2>
    <asp:TextBox ID="remainingtimedays" runat="server" ReadOnly="true" /> <asp:Label ID="Days" runat="server" Text="Days" />
    <asp:TextBox ID="remainingtimehr" runat="server" ReadOnly="true" /> <asp:Label ID="Label1" runat="server" Text="Hours" />
    <asp:TextBox ID="remainingtimemin" runat="server" ReadOnly="true" /> <asp:Label ID="Label2" runat="server" Text="Minutes" />
    <asp:TextBox ID="remainingtimesec" runat="server" ReadOnly="true" /> <asp:Label ID="Label3" runat="server" Text="Seconds" />
  </form>
</body>
</html>
