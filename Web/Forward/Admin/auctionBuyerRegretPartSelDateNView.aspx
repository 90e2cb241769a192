<%@ Page Language="C#" Inherits="Forward_Admin_auctionBuyerRegretPartSelDateNView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Regret Report</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Bidders' Regrets</h2>
    From (dd/MM/yyyy) <asp:TextBox ID="DateTextBox" runat="server" />
    To (dd/MM/yyyy) <asp:TextBox ID="txtToDate" runat="server" />
    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    <asp:GridView ID="grvRegretList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
      OnPageIndexChanging="grvRegretList_PageIndexChanging" EmptyDataText="No regrets between these dates.">
      <Columns>
        <asp:BoundField DataField="RfqId" HeaderText="RFQ ID" />
        <asp:BoundField DataField="RfqDescription" HeaderText="RFQ" />
        <asp:BoundField DataField="Bidder" HeaderText="Bidder" />
        <asp:BoundField DataField="LoginName" HeaderText="Login" />
        <asp:BoundField DataField="Reason" HeaderText="Reason" />
        <asp:BoundField DataField="RegretOn" HeaderText="Regret On" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
