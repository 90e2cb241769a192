<%@ Page Language="C#" Inherits="Forward_Admin_UpdateCategory" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Update RFQ category</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Update RFQ category</h2>
    <table>
      <tr><td><asp:Label ID="lblRFQID" runat="server" Text="RFQ ID" /></td><td><asp:TextBox ID="txtRFQID" runat="server" /></td></tr>
      <tr><td><asp:Label ID="lblCategory" runat="server" Text="Category" /></td><td><asp:DropDownList ID="ddlcategory" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnback" runat="server" Text="Back" OnClick="btnback_Click" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:GridView ID="gvcategory" runat="server" />
  </form>
</body>
</html>
