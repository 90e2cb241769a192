<%@ Page Language="C#" Inherits="Forward_Supplier_UploadAucexcel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Prebid table from Excel</title></head>
<body>
  <form id="form1" runat="server" enctype="multipart/form-data">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Prebid table from Excel</h2>
    <p>RFQ ID <asp:TextBox ID="TxtRfqID" runat="server" />
      <asp:Button ID="BtnDownload" runat="server" Text="Download RFQ template" OnClick="BtnDownload_Click" /></p>
    <p><asp:Label ID="Label1" runat="server" Text="Filled Excel file (Sheet1, first row the column headers)" />
      <asp:FileUpload ID="xlsUpload" runat="server" />
      <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" /></p>
    <asp:Label ID="lblMessage" runat="server" />
  </form>
</body>
</html>
