<%@ Page Language="C#" Inherits="Forward_Admin_Buyermaster" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Buyer Master</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Buyer Master</h2>
    <table>
      <tr><td>Buyer Name</td><td><asp:TextBox ID="txtBuyerName" runat="server" /></td></tr>
      <tr><td>Mobile No</td><td><asp:TextBox ID="txtMobileNo" runat="server" /></td></tr>
      <tr><td>E-mail Id</td><td><asp:TextBox ID="txtMailId" runat="server" /></td></tr>
      <tr><td>Department</td><td><asp:TextBox ID="txtdept" runat="server" /></td></tr>
      <tr><td>Cost Center</td><td><asp:TextBox ID="txtcostcenter" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="Clear" OnClick="btnDelete_Click" />
    <a href="MarketMaker.aspx">Back</a>
    <asp:GridView ID="gvBuyerDetails" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvBuyerDetails_RowDataBound"
      OnRowEditing="gvBuyerDetails_RowEditing" OnRowUpdating="gvBuyerDetails_RowUpdating" OnRowCancelingEdit="gvBuyerDetails_RowCancelingEdit">
      <Columns>
        <asp:BoundField DataField="srno" HeaderText="Sr No" ReadOnly="true" />
        <asp:TemplateField HeaderText="Buyer Name">
          <ItemTemplate><%# Eval("buyername") %></ItemTemplate>
          <EditItemTemplate><asp:TextBox ID="txtBuyerName" runat="server" Text='<%# Eval("buyername") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Mobile No">
          <ItemTemplate><%# Eval("mobileno") %></ItemTemplate>
          <EditItemTemplate><asp:TextBox ID="txtMobile" runat="server" Text='<%# Eval("mobileno") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="E-mail Id">
          <ItemTemplate><%# Eval("mailid") %></ItemTemplate>
          <EditItemTemplate><asp:TextBox ID="txtMail" runat="server" Text='<%# Eval("mailid") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Department">
          <ItemTemplate><%# Eval("department") %></ItemTemplate>
          <EditItemTemplate><asp:TextBox ID="txtdept2" runat="server" Text='<%# Eval("department") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Cost Center">
          <ItemTemplate><%# Eval("costcenter") %></ItemTemplate>
          <EditItemTemplate><asp:TextBox ID="txtcostcenter2" runat="server" Text='<%# Eval("costcenter") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Active">
          <ItemTemplate><%# Eval("flag") %></ItemTemplate>
          <EditItemTemplate><asp:DropDownList ID="ddlFlag" runat="server">
            <asp:ListItem Value="0">Select</asp:ListItem><asp:ListItem Value="Y">Yes</asp:ListItem><asp:ListItem Value="N">No</asp:ListItem>
          </asp:DropDownList></EditItemTemplate>
        </asp:TemplateField>
        <asp:CommandField ShowEditButton="true" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
