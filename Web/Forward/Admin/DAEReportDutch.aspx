<%@ Page Language="C#" Inherits="Forward_Admin_DAEReportDutch" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dutch DAE Report</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Dutch DAE Report</h2>
    <table>
      <tr><td><asp:Label ID="lblSellerName" runat="server" Text="Seller Name" /></td><td><asp:DropDownList ID="DdlSeller" runat="server" /></td></tr>
      <tr><td><asp:Label ID="lblAuctionIdFrom" runat="server" Text="Auction ID From" /></td><td><asp:TextBox ID="txtAuctionIdFrom" runat="server" /></td></tr>
      <tr><td><asp:Label ID="lblAuctionIdTo" runat="server" Text="Auction ID To" /></td><td><asp:TextBox ID="txtAuctionIdTo" runat="server" /></td></tr>
      <tr><td>Download as Excel</td><td><asp:DropDownList ID="ddlYesNo" runat="server" OnSelectedIndexChanged="ddlYesNo_SelectedIndexChanged">
        <asp:ListItem Text="Yes" /><asp:ListItem Text="No" Selected="True" /></asp:DropDownList></td></tr>
      <tr><td>Columns to hide</td><td><asp:CheckBoxList ID="chkAuctionList" runat="server" RepeatColumns="3">
        <asp:ListItem Value="0" Text="AuctionID" />
        <asp:ListItem Value="1" Text="Description" />
        <asp:ListItem Value="2" Text="ApproxQty/Month" />
        <asp:ListItem Value="3" Text="UOM" />
        <asp:ListItem Value="4" Text="Opening Price" />
        <asp:ListItem Value="5" Text="Reserve Price" />
        <asp:ListItem Value="6" Text="Total Reserve Price" />
        <asp:ListItem Value="7" Text="Max. Bid Amount" />
        <asp:ListItem Value="8" Text="Total Max Bid Amount" />
        <asp:ListItem Value="9" Text="Highest Bid v/s Reserve Price (%)" />
        <asp:ListItem Value="10" Text="Bidder Name(1)" />
        <asp:ListItem Value="11" Text="Second Highest Bid" />
        <asp:ListItem Value="12" Text="Bidder Name(2)" />
        <asp:ListItem Value="13" Text="EMD" />
        <asp:ListItem Value="14" Text="End Time" />
      </asp:CheckBoxList></td></tr>
    </table>
    <asp:ImageButton ID="imgbtnSubmit" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Submit" OnClick="imgbtnSubmit_Click" />
  </form>
</body>
</html>
