<%@ Page Language="C#" Inherits="Forward_Admin_Categoriesaddtobidder" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Add categories to the bidder</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Add categories to the bidder</h2>
    <asp:Button ID="btnselect" runat="server" Text="Select / deselect all" OnClick="btnselect_Click" />
    <asp:ImageButton ID="ibtnadd" runat="server" AlternateText="Add" ImageUrl="~/Images/blank.gif" OnClick="ibtnadd_Click" />
    <asp:GridView ID="grvSubcategories" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="SubCatId" HeaderText="Id" />
        <asp:BoundField DataField="SubCatDesc" HeaderText="Sub category" />
        <asp:BoundField DataField="MainCatDesc" HeaderText="Main category" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
