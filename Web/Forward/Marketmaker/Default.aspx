<%@ Page Language="C#" Inherits="Forward_Marketmaker_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Buyers</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Buyers</h2>
    <asp:Button ID="Button1" runat="server" Text="Export to Excel" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="Export to Word" OnClick="Button2_Click" />
    <asp:GridView ID="GridView1" runat="server" DataSourceID="odsBuyers" AutoGenerateColumns="true"
      OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnDataBound="GridView1_DataBound" />
    <asp:ObjectDataSource ID="odsBuyers" runat="server" TypeName="BusinessLayer.BidderDetails" SelectMethod="GetTotalBuyerDetails" />
  </form>
</body>
</html>
