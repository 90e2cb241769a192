<%@ Page Language="C#" Inherits="Forward_Admin_ManageCategories" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Manage Categories</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Manage Categories</h2>
    <asp:Label ID="lblMessage" runat="server" />
    <p>Main category <asp:TextBox ID="txtMainCat" runat="server" />
      <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" /></p>
    <asp:GridView ID="grvMainCategory" runat="server" AutoGenerateColumns="false">
      <Columns><asp:BoundField DataField="MainCatDesc" HeaderText="Main category" /></Columns>
    </asp:GridView>
    <a href="category.aspx">Category menu</a>
  </form>
</body>
</html>
