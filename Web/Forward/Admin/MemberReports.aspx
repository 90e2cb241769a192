<%@ Page Language="C#" Inherits="Forward_Admin_MemberReports" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Member Reports</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Member Report</h2>
    From (dd/MM/yyyy) <asp:TextBox ID="DateTextBox" runat="server" />
    To (dd/MM/yyyy) <asp:TextBox ID="txtToDate" runat="server" />
    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
    <asp:GridView ID="grvMemberList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
      OnPageIndexChanging="grvMemberList_PageIndexChanging" EmptyDataText="No members registered between these dates.">
      <Columns>
        <asp:BoundField DataField="MemberId" HeaderText="Id" />
        <asp:BoundField DataField="ICName" HeaderText="Company" />
        <asp:BoundField DataField="IELoginName" HeaderText="Login" />
        <asp:BoundField DataField="UserName" HeaderText="Contact" />
        <asp:BoundField DataField="EMailAddress" HeaderText="E-mail" />
        <asp:BoundField DataField="Mobile" HeaderText="Mobile" />
        <asp:BoundField DataField="City" HeaderText="City" />
        <asp:BoundField DataField="DateOfCreation" HeaderText="Registered" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
