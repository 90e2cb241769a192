<%@ Page Language="C#" Inherits="Forward_Admin_ManageCategories" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Manage Categories</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Manage Categories</h2>
    <asp:Label ID="lblMessage" runat="server" />
    <p>Main category <asp:TextBox ID="txtMainCat" runat="server" />
      <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
      <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" /></p>
    <asp:GridView ID="grvMainCategory" runat="server" AutoGenerateColumns="false" DataKeyNames="MainCatId"
      OnRowEditing="grvMainCategory_RowEditing" OnRowUpdating="grvMainCategory_RowUpdating"
      OnRowCancelingEdit="grvMainCategory_RowCancelingEdit" OnRowDeleting="grvMainCategory_RowDeleting">
      <Columns>
        <asp:TemplateField HeaderText="Main category">
          <ItemTemplate><%# Eval("MainCatDesc") %></ItemTemplate>
          <EditItemTemplate><asp:TextBox ID="tbMainCat" runat="server" Text='<%# Eval("MainCatDesc") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
          <ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate>
          <EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Update" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
    <a href="category.aspx">Category menu</a>
  </form>
</body>
</html>
