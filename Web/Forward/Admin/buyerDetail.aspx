<%@ Page Language="C#" Inherits="Forward_Admin_buyerDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Purchasing groups of the buyer</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Purchasing groups of the buyer</h2>
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Export to Excel" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
    <asp:Button ID="ibtnAddMore" runat="server" Text="Add PG" OnClick="ibtnAddMore_Click" />
    <asp:GridView ID="grvmmlist" runat="server" />
  </form>
</body>
</html>
