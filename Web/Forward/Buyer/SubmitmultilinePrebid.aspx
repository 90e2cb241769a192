<%@ Page Language="C#" Inherits="Forward_Buyer_SubmitmultilinePrebid" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Multiline Prebid</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Multiline Prebid</h2>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="true" OnRowDataBound="grd_RowDataBound"
        OnRowCommand="gvData_RowCommand" OnRowCreated="gvData_RowCreated" />
  </form>
</body>
</html>
