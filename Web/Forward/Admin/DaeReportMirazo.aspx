<%@ Page Language="C#" Inherits="Forward_Admin_DaeReportMirazo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>DAE Report</title></head>
<body>
  <form id="form1" runat="server">
    <h2>DAE Report</h2>
    <table>
      <tr><td>Auction ID From</td><td><asp:TextBox ID="txtAuctionIdFrom" runat="server" /></td></tr>
      <tr><td>Auction ID To</td><td><asp:TextBox ID="txtAuctionIdTo" runat="server" /></td></tr>
      <tr><td>Download as Excel</td><td><asp:DropDownList ID="ddlYesNo" runat="server" OnSelectedIndexChanged="ddlYesNo_SelectedIndexChanged">
        <asp:ListItem Text="Yes" /><asp:ListItem Text="No" Selected="True" /></asp:DropDownList></td></tr>
    </table>
    <asp:ImageButton ID="imgbtnSubmit" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Submit" OnClick="imgbtnSubmit_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Back" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
