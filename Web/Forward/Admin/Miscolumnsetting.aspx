<%@ Page Language="C#" Inherits="Forward_Admin_Miscolumnsetting" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>MIS column setting</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>MIS report columns</h2>
    <table>
      <tr><td>DRAROVIO</td><td><asp:Label ID="lblStatus" runat="server" /></td>
        <td><asp:Button ID="btnHide" runat="server" Text="Hide" OnClick="btnHide_Click" /> <asp:Button ID="btnUnhide" runat="server" Text="Unhide" OnClick="btnUnhide_Click" /></td></tr>
      <tr><td>Zenleno Charges</td><td><asp:Label ID="lblStatusZenlenoCharges" runat="server" /></td>
        <td><asp:Button ID="btnHideZenlenoCharges" runat="server" Text="Hide" OnClick="btnHideZenlenoCharges_Click" /> <asp:Button ID="btnUnhideZenlenoCharges" runat="server" Text="Unhide" OnClick="btnUnhideZenlenoCharges_Click" /></td></tr>
      <tr><td>Status</td><td><asp:Label ID="lblStatusStatus" runat="server" /></td>
        <td><asp:Button ID="btnHideStatus" runat="server" Text="Hide" OnClick="btnHideStatus_Click" /> <asp:Button ID="btnUnhideStatus" runat="server" Text="Unhide" OnClick="btnUnhideStatus_Click" /></td></tr>
      <tr><td>Zenleno Invoice</td><td><asp:Label ID="lblStatusZenlenoInvoice" runat="server" /></td>
        <td><asp:Button ID="btnHideZenlenoInvoice" runat="server" Text="Hide" OnClick="btnHideZenlenoInvoice_Click" /> <asp:Button ID="btnUnhideZenlenoInvoice" runat="server" Text="Unhide" OnClick="btnUnhideZenlenoInvoice_Click" /></td></tr>
    </table>
  </form>
</body>
</html>
