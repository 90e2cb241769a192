<%@ Page Language="C#" Inherits="Forward_Buyer_SubmitSinglePrebid" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Prebid</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Prebid</h2>
    <table>
      <tr><td>Event</td><td><asp:Label ID="lbleventID" runat="server" /> <asp:Label ID="lbleventDesc" runat="server" /></td></tr>
      <tr><td>Lot</td><td><asp:Label ID="lbllotid" runat="server" /> <asp:Label ID="lblLotdesc" runat="server" /></td></tr>
      <tr><td>Auction type</td><td><asp:Label ID="lblauctiontype" runat="server" /></td></tr>
      <tr><td>Bid decrement</td><td><asp:Label ID="lblBidDecrement" runat="server" /></td></tr>
      <tr><td>Auction date</td><td><asp:Label ID="lblauctiondate" runat="server" /> <asp:Label ID="lblStarttime" runat="server" /></td></tr>
      <tr><td>Duration</td><td><asp:Label ID="lblauctionduration" runat="server" /></td></tr>
      <tr><td>Opening price</td><td><asp:Label ID="lblopeningprice" runat="server" /></td></tr>
      <tr><td>Prebid amount</td><td><asp:TextBox ID="txtprebid" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" />
    <asp:Button ID="btnclear" runat="server" Text="Clear" OnClick="btnclear_Click" />
    <asp:LinkButton ID="lnkLogOut" runat="server" OnClick="lnkLogOut_Click">Home</asp:LinkButton>
  </form>
</body>
</html>
