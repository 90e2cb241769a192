<%@ Page Language="C#" Inherits="Forward_Admin_DutchAuctionBestTime" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dutch Auction Best Bid Time</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Dutch Auction Best Bid Time</h2>
    RFQ ID <asp:TextBox ID="TxtRfqID" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="Get" OnClick="Button1_Click" />
    Current time gap <asp:Label ID="LblTimeDist" runat="server" />
    Best time extension (min) <asp:TextBox ID="TxtUpdateDistance" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="Update" OnClick="Button2_Click" />
    <asp:Button ID="BtnReset" runat="server" Text="Reset" OnClick="BtnReset_Click" />
  </form>
</body>
</html>
