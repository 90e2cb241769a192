<%@ Page Language="C#" Inherits="Forward_Admin_UpdateAuctionStaus" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Update Auction Status</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Update Auction Status</h2>
    <p>Auction ID <asp:TextBox ID="txtauctionid" runat="server" />
    <asp:DropDownList ID="ddlstatus" runat="server"><asp:ListItem Value="N">Active</asp:ListItem><asp:ListItem Value="Y">Deleted</asp:ListItem></asp:DropDownList>
    <asp:ImageButton ID="ibtnupdatesingle" runat="server" AlternateText="Update" ImageUrl="~/Images/blank.gif" OnClick="ibtnupdatesingle_Click" /></p>
    <p>Auction ID from <asp:TextBox ID="txtauctionIdfrom" runat="server" /> to <asp:TextBox ID="txtauctionidto" runat="server" />
    <asp:DropDownList ID="ddlupdatestatus" runat="server"><asp:ListItem Value="N">Active</asp:ListItem><asp:ListItem Value="Y">Deleted</asp:ListItem></asp:DropDownList>
    <asp:ImageButton ID="ibtnmultipleupdate" runat="server" AlternateText="Update range" ImageUrl="~/Images/blank.gif" OnClick="ibtnmultipleupdate_Click" /></p>
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
