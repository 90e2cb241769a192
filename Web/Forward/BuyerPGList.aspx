<%@ Page Language="C#" Inherits="Forward_BuyerPGList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Purchasing Groups</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Purchasing Groups</h2>
    <asp:GridView ID="grvmmlist" runat="server" AutoGenerateColumns="false" DataKeyNames="PurchasingGroupId"
        OnDataBound="grvmmlist_DataBound" OnPageIndexChanging="grvmmlist_PageIndexChanging" OnRowCreated="grvmmlist_RowCreated"
        OnRowDataBound="grvmmlist_RowDataBound" OnRowDeleting="grvmmlist_RowDeleting1" OnSorting="grvmmlist_Sorting">
      <Columns>
        <asp:TemplateField HeaderText="Purchasing Group">
          <ItemTemplate>
            <asp:LinkButton ID="lnkPGName" runat="server" Text='<%# Eval("PGName") %>' CommandArgument='<%# Eval("PurchasingGroupId") %>' OnClick="lnkPGName_Click" />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="Login" HeaderText="Login" />
        <asp:BoundField DataField="DateOfCreation" HeaderText="Created On" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
