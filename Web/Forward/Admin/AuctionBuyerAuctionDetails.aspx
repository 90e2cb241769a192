<%@ Page Language="C#" Inherits="Forward_Admin_AuctionBuyerAuctionDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Buyer Registrations of an Auction</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Buyer Registrations</h2>
    <table border="1">
      <tr><td>Auction ID</td><td><asp:LinkButton ID="Label1" runat="server" OnClick="Label1_Click"><asp:Label ID="lblaucId" runat="server" /></asp:LinkButton></td></tr>
      <tr><td>Auction type</td><td><asp:Label ID="lblAuctionType" runat="server" /></td></tr>
      <tr><td>Auction date and time</td><td><asp:Label ID="lblaucDateTime" runat="server" /></td></tr>
      <tr><td>Last date of registration</td><td><asp:Label ID="lblLastDate" runat="server" /></td></tr>
      <tr><td>Bidder's deposit (EMD)</td><td><asp:Label ID="lblBiddersDeposite" runat="server" /></td></tr>
      <tr><td>Onsite inspection</td><td><asp:Label ID="lblOnsiteInspections" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="gvAuctionBuyerAuctionDet" runat="server" AutoGenerateColumns="false" EmptyDataText="No buyer registered.">
      <Columns>
        <asp:BoundField DataField="MemberId" HeaderText="Member ID" />
        <asp:BoundField DataField="ICName" HeaderText="Bidder" />
        <asp:BoundField DataField="IELoginName" HeaderText="Login" />
        <asp:BoundField DataField="EMailAddress" HeaderText="E-mail" />
        <asp:BoundField DataField="RegisteredOn" HeaderText="Registered On" />
        <asp:BoundField DataField="Enabled" HeaderText="Enabled" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
