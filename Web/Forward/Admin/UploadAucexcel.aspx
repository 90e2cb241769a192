<%@ Page Language="C#" Inherits="Forward_Admin_UploadAucexcel" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Prebid table from Excel</title></head>
<body>
  <form id="form1" runat="server" enctype="multipart/form-data">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Prebid table from Excel</h2>
    <p>RFQ ID <asp:TextBox ID="TxtRfqID" runat="server" />
      <cc1:FilteredTextBoxExtender ID="TxtRfqIDcheck" runat="server" TargetControlID="TxtRfqID" FilterType="Numbers, UppercaseLetters, LowercaseLetters" />
      <asp:Button ID="BtnDownload" runat="server" Text="Download RFQ template" OnClick="BtnDownload_Click" /></p>
    <p><asp:Label ID="Label1" runat="server" Text="Filled Excel file (Sheet1, first row the column headers)" />
      <asp:FileUpload ID="xlsUpload" runat="server" />
      <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" /></p>
    <asp:Label ID="lblMessage" runat="server" />
  </form>
</body>
</html>
