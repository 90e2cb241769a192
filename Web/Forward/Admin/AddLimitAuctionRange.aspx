<%@ Page Language="C#" Inherits="Forward_Admin_AddLimitAuctionRange" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Remove Bid Cap for an Auction Range</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Remove Bid Cap for an Auction Range</h2>
    <table>
      <tr><td>From Auction Id</td><td><asp:TextBox ID="txtFromAuctionId" runat="server" /></td></tr>
      <tr><td>To Auction Id</td><td><asp:TextBox ID="txtToAuctionId" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
  </form>
</body>
</html>
