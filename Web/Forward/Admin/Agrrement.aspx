<%@ Page Language="C#" Inherits="Forward_Admin_Agrrement" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bidder agreement</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Bidder agreement</h2>
    <asp:TextBox ID="TxtAgreement" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /><br />
    <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" ImageUrl="~/Images/blank.gif" OnClick="btnEdit_Click" />
    <asp:ImageButton ID="btnSave" runat="server" AlternateText="Save" ImageUrl="~/Images/blank.gif" OnClick="btnSave_Click" />
    <asp:ImageButton ID="btnRefresh" runat="server" AlternateText="Refresh" ImageUrl="~/Images/blank.gif" OnClick="btnRefresh_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
