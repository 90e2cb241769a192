<%@ Page Language="C#" Inherits="Forward_Admin_PelneLiaReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Complete Report</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Complete Report</h2>
    From (dd/MM/yyyy) <asp:TextBox ID="txtfromdate" runat="server" />
    To (dd/MM/yyyy) <asp:TextBox ID="txttodate" runat="server" />
    <asp:ImageButton ID="ibtnSubmit" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Submit" OnClick="ibtnSubmit_Click" />
    <asp:Button ID="btnexort" runat="server" Text="Export to Excel" OnClick="btnexort_Click" />
    <asp:GridView ID="gvBidderEdit" runat="server" AutoGenerateColumns="true" EmptyDataText="No auctions closed between these dates." />
  </form>
</body>
</html>
