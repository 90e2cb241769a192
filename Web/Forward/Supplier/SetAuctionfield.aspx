<%@ Page Language="C#" Inherits="Forward_Supplier_SetAuctionfield" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Prebid table fields</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Prebid table fields</h2>
    <table>
      <tr><td>RFQ ID</td><td><asp:TextBox ID="TxtRfqID" runat="server" /></td></tr>
      <tr><td>Number of fields</td><td><asp:TextBox ID="TxtTtlContField" runat="server" /></td></tr>
      <tr><td>Quantity field</td><td><asp:DropDownList ID="Ddlquantity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Ddlquantity_SelectedIndexChanged" />
        <asp:TextBox ID="Txtquantityfield" runat="server" /></td></tr>
      <tr><td>Rate field</td><td><asp:DropDownList ID="Ddlrate" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Ddlrate_SelectedIndexChanged" />
        <asp:TextBox ID="Txtratefield" runat="server" /></td></tr>
      <tr><td>Total field</td><td><asp:DropDownList ID="ddltotal" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddltotal_SelectedIndexChanged" />
        <asp:TextBox ID="Txttotalfield" runat="server" /></td></tr>
      <tr><td>Auction field</td><td><asp:DropDownList ID="ddlauctionfield" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlauctionfield_SelectedIndexChanged" />
        <asp:TextBox ID="TxtAuctionfield" runat="server" /></td></tr>
      <tr><td>Formula</td><td>
        <asp:DropDownList ID="ddlFormula1fld3" runat="server" DataTextField="ColumnName" AutoPostBack="true" OnSelectedIndexChanged="ddlFormula1fld3_SelectedIndexChanged" /> =
        <asp:DropDownList ID="ddlFormula1fld1" runat="server" DataTextField="ColumnName" AutoPostBack="true" OnSelectedIndexChanged="ddlFormula1fld1_SelectedIndexChanged" />
        <asp:DropDownList ID="ddlOperation1" runat="server">
          <asp:ListItem>*</asp:ListItem><asp:ListItem>+</asp:ListItem><asp:ListItem>-</asp:ListItem><asp:ListItem>/</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlFormula1fld2" runat="server" DataTextField="ColumnName" AutoPostBack="true" OnSelectedIndexChanged="ddlFormula1fld2_SelectedIndexChanged" />
        <asp:TextBox ID="TxtFormula1" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" />
  </form>
</body>
</html>
