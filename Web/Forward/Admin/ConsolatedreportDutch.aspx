<%@ Page Language="C#" Inherits="Forward_Admin_ConsolatedreportDutch" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dutch Consolidated Report</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Dutch Consolidated Report</h2>
    RFQ / Auction Id <asp:TextBox ID="txtFromAuction" runat="server" />
    <asp:ImageButton ID="btnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="btnSubmit_Click" />
  </form>
</body>
</html>
