<%@ Page Language="C#" Inherits="Forward_Admin_UpdateAuctionDetails" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Update auction details</title></head>
<body>
  <form id="form1" runat="server" enctype="multipart/form-data">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Update auction details from Excel</h2>
    <table>
      <tr><td>From auction ID</td><td><asp:TextBox ID="txtfromaucid" runat="server" />
        <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtfromaucid" FilterType="Numbers, UppercaseLetters, LowercaseLetters" /></td></tr>
      <tr><td>To auction ID</td><td><asp:TextBox ID="txttoaucid" runat="server" />
        <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txttoaucid" FilterType="Numbers, UppercaseLetters, LowercaseLetters" /></td></tr>
    </table>
    <asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export to Excel" OnClick="btnExport_Click" />
    <p>Excel file (.xls, Sheet1): <asp:FileUpload ID="xlsUpload" runat="server" />
      <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" /></p>
    <asp:Label ID="lblMessage" runat="server" />
  </form>
</body>
</html>
