<%@ Page Language="C#" Inherits="Forward_Marketmaker_ChangeRequestForm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Change Request Form</title>
<script type="text/javascript">
function ResetPagevalues() { document.forms[0].reset(); }
</script></head>
<body>
  <form id="form1" runat="server">
    <h2>Change Request Form</h2>
    <table>
      <tr><td>Request Date</td><td><asp:Label ID="lblReqDate" runat="server" /></td></tr>
      <tr><td>Request By</td><td><asp:Label ID="lblReqBy" runat="server" /></td></tr>
      <tr><td>Existing Company</td><td><asp:TextBox ID="txtExistingCompany" runat="server" /></td></tr>
      <tr><td>New Company</td><td><asp:TextBox ID="txtNewCompany" runat="server" /></td></tr>
      <tr><td>Login Id</td><td><asp:TextBox ID="txtloginId" runat="server" /></td></tr>
      <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
      <tr><td>Contact Person</td><td><asp:TextBox ID="txtContactPerson" runat="server" /></td></tr>
      <tr><td>Telephone No</td><td><asp:TextBox ID="txtTelephoneNo" runat="server" /></td></tr>
      <tr><td>Fax No</td><td><asp:TextBox ID="txtFaxNo" runat="server" /></td></tr>
      <tr><td>E-mail Address</td><td><asp:TextBox ID="txtEmailAddress" runat="server" /></td></tr>
      <tr><td>Category</td><td><asp:TextBox ID="txtCategory" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="lbtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="lbtnSubmit_Click" />
    <asp:ImageButton ID="lbtnCancel" runat="server" AlternateText="Cancel" ImageUrl="~/Images/blank.gif" OnClick="lbtnCancel_Click" OnClientClick="ResetPagevalues(); return false;" />
    <a href="AuctionToolList.aspx">Back</a>
  </form>
</body>
</html>
