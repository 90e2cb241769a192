<%@ Page Language="C#" Inherits="Forward_Admin_ManualBidAllow" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Manual Bid Lock</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Manual Bid Lock</h2>
    Auction ID <asp:TextBox ID="txtauctionid" runat="server" />
    <asp:ImageButton ID="ibtnupdatesingle" runat="server" AlternateText="Set flag" ImageUrl="~/Images/blank.gif" OnClick="ibtnupdatesingle_Click" />
    <asp:ImageButton ID="ibtnremoveflag" runat="server" AlternateText="Remove flag" ImageUrl="~/Images/blank.gif" OnClick="ibtnremoveflag_Click" />
  </form>
</body>
</html>
