<%@ Page Language="C#" Inherits="Forward_Admin_PGDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Events of the Purchasing Group</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Active Events</h2>
    <asp:GridView ID="grvmmlist" runat="server" AutoGenerateColumns="false" DataKeyNames="EventId"
        OnDataBound="grvmmlist_DataBound" OnPageIndexChanging="grvmmlist_PageIndexChanging" OnRowCreated="grvmmlist_RowCreated"
        OnRowDataBound="grvmmlist_RowDataBound" OnRowDeleting="grvmmlist_RowDeleting1" OnSorting="grvmmlist_Sorting"
        OnSelectedIndexChanged="grvmmlist_SelectedIndexChanged" EmptyDataText="No events.">
      <Columns>
        <asp:BoundField DataField="EventId" HeaderText="Event Id" />
        <asp:BoundField DataField="EventDescription" HeaderText="Description" />
        <asp:BoundField DataField="PGName" HeaderText="Purchasing Group" />
        <asp:BoundField DataField="EventStatus" HeaderText="Status" />
        <asp:BoundField DataField="DateOfCreation" HeaderText="Created On" />
        <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="EventId" DataNavigateUrlFormatString="EditEvent.aspx?EventId={0}" />
        <asp:HyperLinkField Text="RFQ Rounds" NavigateUrl="EventrfqroundSetup.aspx" />
      </Columns>
    </asp:GridView>
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Export to Excel" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
    <asp:ImageButton ID="ibtnAddMore" runat="server" AlternateText="Add Event" ImageUrl="~/Images/blank.gif" OnClick="ibtnAddMore_Click" />
    <a href="AdminPage.aspx">Home</a>
  </form>
</body>
</html>
