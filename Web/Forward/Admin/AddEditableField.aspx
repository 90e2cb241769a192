<%@ Page Language="C#" Inherits="Forward_Admin_AddEditableField" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Editable prebid fields</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Prebid fields bidders may edit</h2>
    <p>Auction ID <asp:TextBox ID="txtAuctionId" runat="server" OnTextChanged="txtAuctionId_TextChanged" />
      <cc1:FilteredTextBoxExtender ID="txtAuctionIdcheck" runat="server" TargetControlID="txtAuctionId" FilterType="Numbers, UppercaseLetters, LowercaseLetters" />
      <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Show fields" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" /></p>
    <asp:GridView ID="gvBidEdit" runat="server" AutoGenerateColumns="false" OnDataBound="gvBidEdit_DataBound">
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
