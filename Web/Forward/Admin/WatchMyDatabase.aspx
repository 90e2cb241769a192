<%@ Page Language="C#" Inherits="Forward_Admin_WatchMyDatabase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Watch My Database</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Recently Added Records</h2>
    <asp:GridView ID="gvWatchDatabase" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
      OnPageIndexChanging="gvAuctionDetails_PageIndexChanging" OnDataBound="gvWatchDatabase_DataBound">
      <Columns>
        <asp:BoundField DataField="RecordType" HeaderText="Record" />
        <asp:BoundField DataField="RecordId" HeaderText="ID" />
        <asp:BoundField DataField="Details" HeaderText="Details" />
        <asp:BoundField DataField="AddedOn" HeaderText="Added On" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
