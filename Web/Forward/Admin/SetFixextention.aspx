<%@ Page Language="C#" Inherits="Forward_Admin_SetFixextention" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Set Fixed Extension</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Set Fixed Extension</h2>
    Auction ID <asp:TextBox ID="txtauctionid" runat="server" />
    Number of extensions <asp:TextBox ID="txtnoofext" runat="server" />
    <asp:ImageButton ID="ibtnupdatesingle" runat="server" AlternateText="Update" ImageUrl="~/Images/blank.gif" OnClick="ibtnupdatesingle_Click" />
  </form>
</body>
</html>
