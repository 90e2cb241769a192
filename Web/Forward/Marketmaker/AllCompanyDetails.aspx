<%@ Page Language="C#" Inherits="Forward_Marketmaker_AllCompanyDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>All Company Details</title></head>
<body>
  <form id="form1" runat="server">
    <h2>All Company Details</h2>
    <p>Total Buyers <asp:Label ID="lblTotalBuyers" runat="server" /> Active Buyers <asp:Label ID="lblActiveBuyers" runat="server" /></p>
    <asp:Label ID="lblMessage" runat="server" />
    <asp:GridView ID="gvCompanyDetails" runat="server" AutoGenerateColumns="true" />
    <a href="AuctionToolList.aspx">Back</a>
  </form>
</body>
</html>
