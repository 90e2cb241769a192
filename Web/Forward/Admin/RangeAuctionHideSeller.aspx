<%@ Page Language="C#" Inherits="Forward_Admin_RangeAuctionHideSeller" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Hide Seller Name For Auction Range</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Hide Seller Name For Auction Range</h2>
    Auction ID from <asp:TextBox ID="txtAuctionIdFrom" runat="server" /> to <asp:TextBox ID="txtAuctionIdTo" runat="server" />
    <asp:DropDownList ID="ddlhidedisplay" runat="server"><asp:ListItem Value="0">Display</asp:ListItem><asp:ListItem Value="1">Hide</asp:ListItem></asp:DropDownList>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
