<%@ Page Language="C#" Inherits="Forward_Supplier_AddEditableField" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Editable prebid fields</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Prebid fields bidders may edit</h2>
    <p>Auction ID <asp:TextBox ID="txtAuctionId" runat="server" />
      <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Show fields" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" /></p>
    <asp:GridView ID="gvBidEdit" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField DataField="ColumnName" HeaderText="Field" />
        <asp:BoundField DataField="Header" HeaderText="Column" />
        <asp:TemplateField HeaderText="Editable">
          <ItemTemplate>
            <asp:DropDownList ID="ddledit" runat="server" SelectedValue='<%# Eval("Editable") %>'>
              <asp:ListItem Value="0">No</asp:ListItem><asp:ListItem Value="1">Yes</asp:ListItem>
            </asp:DropDownList>
          </ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Save" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit1_Click" />
  </form>
</body>
</html>
