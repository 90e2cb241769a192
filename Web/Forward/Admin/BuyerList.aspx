<%@ Page Language="C#" Inherits="Forward_Admin_BuyerList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Buyer List</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Buyer List</h2>
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Export to Excel" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
    <a href="MarketMaker.aspx">Back</a>
    <asp:GridView ID="grvmmlist" runat="server" AutoGenerateColumns="true" OnRowDataBound="grvmmlist_RowDataBound"
      OnDataBound="grvmmlist_DataBound" OnRowCreated="grvmmlist_RowCreated" />
  </form>
</body>
</html>
