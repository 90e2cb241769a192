<%@ Page Language="C#" Inherits="Forward_Admin_RankVisibleflagmultiline" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Rank Visible Multiline RFQ</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Rank Visible Multiline RFQ</h2>
    RFQ ID <asp:TextBox ID="txtrfqid" runat="server" />
    <asp:Button ID="btndisplay" runat="server" Text="Display Rank" OnClick="btndisplay_Click" />
    <asp:Button ID="btnhide" runat="server" Text="Hide Rank" OnClick="btnhide_Click" />
  </form>
</body>
</html>
