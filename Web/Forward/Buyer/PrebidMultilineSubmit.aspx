<%@ Page Language="C#" Inherits="Forward_Buyer_PrebidMultilineSubmit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Multiline Prebid</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Multiline Prebid</h2>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="true" OnRowDataBound="grd_RowDataBound"
        OnRowCreated="gvData_RowCreated" />
    <asp:Button ID="Button1" runat="server" Text="Submit" OnClick="Button1_Click" />
  </form>
</body>
</html>
