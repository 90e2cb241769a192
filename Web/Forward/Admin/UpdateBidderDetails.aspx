<%@ Page Language="C#" Inherits="Forward_Admin_UpdateBidderDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Update Bidder Details</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Best bidder of <asp:Label ID="lblIeBidderName" runat="server" /></h2>
    <table>
      <tr><td>Best Bid</td><td><asp:Label ID="lblBidAmount" runat="server" /></td></tr>
      <tr><td>Bidder</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
      <tr><td>Contact Person</td><td><asp:TextBox ID="txtContactperson" runat="server" /></td></tr>
      <tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
      <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
      <tr><td>Pin</td><td><asp:TextBox ID="txtPin" runat="server" /></td></tr>
      <tr><td>Phone</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
      <tr><td>Fax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
      <tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="imgbtnSubmitDetails" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="imgbtnSubmitDetails_Click" />
  </form>
</body>
</html>
