<%@ Page Language="C#" Inherits="Forward_Buyer_TimeRemainingClock" %>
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
    <asp:Panel ID="pnlDutchRules" runat="server" Visible="false">
      <h3>Dutch auction rules</h3>
      <p>The price falls step by step from the opening price; the first bidder to accept the current price wins the lot.</p>
    </asp:Panel>
    <asp:Panel ID="pnlJapaneseRules" runat="server" Visible="false">
      <h3>RA Japanese auction rules</h3>
      <p>At each price step every bidder accepts or rejects; a bidder who rejects leaves the auction.</p>
    </asp:Panel>
  </form>
</body>
</html>
