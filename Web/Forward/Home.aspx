<%@ Page Language="C#" Inherits="Forward_Home" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Home</title></head>
<body>
  <form id="form1" runat="server">
    <p>Welcome <asp:Label ID="lblUsername" runat="server" /></p>
    <table id="tbbuyer" runat="server">
      <tr><td><asp:ImageButton ID="ibtnbuyer" runat="server" AlternateText="Bidder" ImageUrl="~/Images/blank.gif" OnClick="ibtnbuyer_Click" /> Bidder</td></tr>
    </table>
    <table id="tbsupplier" runat="server">
      <tr><td><asp:ImageButton ID="imapsupplier" runat="server" AlternateText="Auctioneer" ImageUrl="~/Images/blank.gif" OnClick="imapsupplier_Click1" /> Auctioneer</td></tr>
    </table>
  </form>
</body>
</html>
