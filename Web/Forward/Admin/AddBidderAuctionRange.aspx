<%@ Page Language="C#" Inherits="Forward_Admin_AddBidderAuctionRange" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Add Bidders to an Auction Range</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Add Bidders to an Auction Range</h2>
    <table>
      <tr><td>From Auction Id</td><td><asp:TextBox ID="txtFromAuctionId" runat="server" /></td></tr>
      <tr><td>To Auction Id</td><td><asp:TextBox ID="txtToAuctionId" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
