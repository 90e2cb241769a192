<%@ Page Language="C#" Inherits="Forward_Admin_CategorywiseBidder" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Category-wise bidders</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Category-wise bidders</h2>
    <p>Main category <asp:DropDownList ID="ddlmainCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlmainCategory_SelectedIndexChanged" />
      Sub category <asp:DropDownList ID="ddlSubCategory" runat="server" />
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></p>
    <asp:GridView ID="grvBidderList" runat="server" />
  </form>
</body>
</html>
