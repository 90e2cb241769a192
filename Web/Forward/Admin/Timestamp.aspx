<%@ Page Language="C#" Inherits="Forward_Admin_Timestamp" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bid Time Stamps</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Label ID="lblHeading" runat="server" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" />
  </form>
</body>
</html>
