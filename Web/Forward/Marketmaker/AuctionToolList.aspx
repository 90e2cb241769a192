<%@ Page Language="C#" Inherits="Forward_Marketmaker_AuctionToolList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Tools</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Auction Tools</h2>
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Category-wise Buyers" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
    <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="Change Request Form" ImageUrl="~/Images/blank.gif" OnClick="ImageButton2_Click" />
    <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="Zenleno Rate Report" ImageUrl="~/Images/blank.gif" OnClick="ImageButton3_Click" />
    <asp:ImageButton ID="ImageButton4" runat="server" AlternateText="All Rate Reports" ImageUrl="~/Images/blank.gif" OnClick="ImageButton4_Click" />
    <asp:ImageButton ID="ImageButton5" runat="server" AlternateText="All Company Details" ImageUrl="~/Images/blank.gif" OnClick="ImageButton5_Click" />
  </form>
</body>
</html>
