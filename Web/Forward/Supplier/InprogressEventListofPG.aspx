<%@ Page Language="C#" Inherits="Forward_Supplier_InprogressEventListofPG" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Events in Progress</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Events in Progress</h2>
    <asp:GridView ID="grvmmlist" runat="server" AutoGenerateColumns="false" DataKeyNames="EventId"
        OnDataBound="grvmmlist_DataBound" OnPageIndexChanging="grvmmlist_PageIndexChanging" OnRowCreated="grvmmlist_RowCreated"
        OnRowDataBound="grvmmlist_RowDataBound" OnRowDeleting="grvmmlist_RowDeleting1" OnSorting="grvmmlist_Sorting"
        EmptyDataText="No events in progress.">
      <Columns>
        <asp:BoundField DataField="EventId" HeaderText="Event Id" />
        <asp:BoundField DataField="EventDescription" HeaderText="Description" />
        <asp:BoundField DataField="EventStatus" HeaderText="Status" />
        <asp:BoundField DataField="DateOfCreation" HeaderText="Created On" />
        <asp:BoundField DataField="Lots" HeaderText="Lots" />
        <asp:HyperLinkField Text="Upload Lots" DataNavigateUrlFields="EventId" DataNavigateUrlFormatString="AuctionItemUpload.aspx?EventId={0}" />
      </Columns>
    </asp:GridView>
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Export to Excel" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
    <a href="../HomepageSupplier.aspx">Home</a>
  </form>
</body>
</html>
