<%@ Page Language="C#" Inherits="Forward_Admin_Rfqwiselowestcolumnsetting" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>RFQ Lowest Bid Column</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>RFQ Lowest Bid Column</h2>
    RFQ ID <asp:TextBox ID="txtRfq" runat="server" />
    <asp:Button ID="btnGetStatus" runat="server" Text="Get Status" OnClick="btnGetStatus_Click" />
    <asp:DropDownList ID="ddlAction" runat="server" />
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
    <asp:Label ID="lblStatus" runat="server" />
  </form>
</body>
</html>
