<%@ Page Language="C#" Inherits="Forward_Admin_AddTimeExtensionForSeller" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Seller Wise Auto Extension</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Seller Wise Auto Extension</h2>
    Seller <asp:DropDownList ID="ddlSeller" runat="server" />
    Bid in last <asp:DropDownList ID="ddlLastMinute" runat="server" /> min extends by <asp:DropDownList ID="ddlExtension" runat="server" /> min
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:GridView ID="gvTimeExtension" runat="server" AutoGenerateColumns="false" DataKeyNames="accountcd"
        OnRowCommand="gvTimeExtension_RowCommand" OnRowDataBound="gvTimeExtension_RowDataBound" OnDataBound="gvTimeExtension_DataBound">
      <Columns>
        <asp:BoundField DataField="icname" HeaderText="Seller" />
        <asp:BoundField DataField="TimeExtn" HeaderText="Last Minute" />
        <asp:BoundField DataField="Extn" HeaderText="Extension" />
        <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkStatus" runat="server" Text="View" CommandName="View" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
