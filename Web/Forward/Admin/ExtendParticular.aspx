<%@ Page Language="C#" Inherits="Forward_Admin_ExtendParticular" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Extend Particular Auctions</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Extend Particular Auctions</h2>
    <asp:GridView ID="gvBidderEdit" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvBidderEdit_SelectedIndexChanged">
      <Columns>
        <asp:BoundField DataField="AuctionId" HeaderText="Auction ID" />
        <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkitem" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="ItemName" HeaderText="Item" />
        <asp:BoundField DataField="StartTime" HeaderText="Start Time" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
      </Columns>
    </asp:GridView>
    Extend by (minutes) <asp:TextBox ID="TxtMinutes" runat="server" />
    <asp:Button ID="btnSubmit" runat="server" Text="Extend" OnClick="btnSubmit_Click" />
  </form>
</body>
</html>
