<%@ Page Language="C#" Inherits="Forward_Buyer_MultilinePrebidold" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Multiline Prebid</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Multiline Prebid</h2>
    <asp:GridView ID="gvRegisterAuction" runat="server" AutoGenerateColumns="true" ShowFooter="true"
        OnRowDataBound="gvRegisterAuction_RowDataBound" OnRowCreated="gvRegisterAuction_RowCreated" />
  </form>
</body>
</html>
