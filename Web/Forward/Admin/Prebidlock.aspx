<%@ Page Language="C#" Inherits="Forward_Admin_Prebidlock" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Prebid Lock</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Prebid Lock</h2>
    Auction ID <asp:TextBox ID="txtauctionid" runat="server" />
    <asp:ImageButton ID="ibtnupdatesingle" runat="server" AlternateText="Set flag" ImageUrl="~/Images/blank.gif" OnClick="ibtnupdatesingle_Click" />
    <asp:ImageButton ID="Removeflag" runat="server" AlternateText="Remove flag" ImageUrl="~/Images/blank.gif" OnClick="ibtnremoveflag_Click" />
  </form>
</body>
</html>
