<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionOverPreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Over</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Auction Over</h2>
    <table>
      <tr><td>Auction Id</td><td><asp:Label ID="lblAuctionId" runat="server" /></td></tr>
      <tr><td>Item</td><td><asp:Label ID="lblItemDescription" runat="server" /></td></tr>
      <tr><td>Reserve Price</td><td><asp:Label ID="lblReservePrice" runat="server" /></td></tr>
      <tr><td>Selling Price</td><td><asp:Label ID="lblSellingPrice" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="IbtnAccept" runat="server" AlternateText="Accept" ImageUrl="~/Images/blank.gif" OnClick="IbtnAccept_Click" />
    <asp:ImageButton ID="IbtnConfirmLater" runat="server" AlternateText="Confirm Later" ImageUrl="~/Images/blank.gif" OnClick="IbtnConfirmLater_Click" />
    <asp:ImageButton ID="IbtnReject" runat="server" AlternateText="Reject" ImageUrl="~/Images/blank.gif" OnClick="IbtnReject_Click" />
    <asp:LinkButton ID="LnkTimeStamp" runat="server" OnClick="LnkTimeStamp_Click">Bid time stamp</asp:LinkButton>
  </form>
</body>
</html>
