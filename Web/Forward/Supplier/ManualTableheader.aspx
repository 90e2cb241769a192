<%@ Page Language="C#" Inherits="Forward_Supplier_ManualTableheader" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Prebid table columns</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Prebid table columns</h2>
    <asp:PlaceHolder ID="PlaceControls" runat="server" />
    <asp:Button ID="ButtonAdd" runat="server" Text="Add column" OnClick="ButtonAdd_Click" />
    <asp:Button ID="ButtonSave" runat="server" Text="Save" OnClick="ButtonSave_Click" />
  </form>
</body>
</html>
