<%@ Page Language="C#" Inherits="Forward_Admin_category" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Category</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Category</h2>
    <ul>
      <li><asp:LinkButton ID="lblManageCategories" runat="server" Text="Manage Categories" OnClick="lblManageCategories_Click" /></li>
      <li><asp:LinkButton ID="lblManageSubCategory" runat="server" Text="Manage Sub Categories" OnClick="lblManageSubCategory_Click" /></li>
      <li><asp:LinkButton ID="lblHome" runat="server" Text="Home" OnClick="lblHome_Click" /></li>
      <li><asp:LinkButton ID="lnkLogoff" runat="server" Text="Log Off" OnClick="lnkLogoff_Click" /></li>
    </ul>
  </form>
</body>
</html>
