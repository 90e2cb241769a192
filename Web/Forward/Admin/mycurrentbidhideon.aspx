<%@ Page Language="C#" Inherits="Forward_Admin_mycurrentbidhideon" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My Current Bid Column</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>My Current Bid Column</h2>
    RFQ ID <asp:TextBox ID="txtrfqid" runat="server" />
    <asp:Button ID="btndisplay" runat="server" Text="Display" OnClick="btndisplay_Click" />
    <asp:Button ID="btnhide" runat="server" Text="Hide" OnClick="btnhide_Click" />
    <asp:Button ID="btngetstatus" runat="server" Text="Get Status" OnClick="btngetstatus_Click" />
    <asp:Label ID="currentstatus" runat="server" />
  </form>
</body>
</html>
