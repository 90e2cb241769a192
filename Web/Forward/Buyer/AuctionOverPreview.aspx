<%@ Page Language="C#" Inherits="Forward_Buyer_AuctionOverPreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Over</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Image ID="Image1" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="" />
    <h2>Auction <asp:Label ID="lblAuctionId" runat="server" /> is over</h2>
    <p>Item: <asp:Label ID="lblItemDescription" runat="server" /></p>
    <h3><asp:Label ID="lblRank" runat="server" /></h3>
    <p><asp:Label ID="LblOtherDescription" runat="server" /></p>
    <asp:TextBox ID="TxtBestbid" runat="server" Visible="false" />
    <asp:ImageButton ID="imgbtnSubmitBest" runat="server" AlternateText="Submit Best Bid" ImageUrl="~/Images/blank.gif" Visible="false" OnClick="imgbtnSubmitBest_Click" />
    <asp:ImageButton ID="ibtnRateAuction" runat="server" AlternateText="Rate Auction" ImageUrl="~/Images/blank.gif" OnClick="ibtnRateAuction_Click" />
  </form>
</body>
</html>
