<%@ Page Language="C#" Inherits="Forward_BidderDigitalcertificate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Digital Certificate</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Digital Certificate</h2>
    <asp:Button ID="btnCertificate" runat="server" Text="Read Certificate" OnClick="btnCertificate_Click" />
    <table>
      <tr><td>User Id</td><td><asp:TextBox ID="txt2" runat="server" ReadOnly="true" /></td></tr>
      <tr><td>Public Key</td><td><asp:TextBox ID="txt3" runat="server" /></td></tr>
      <tr><td>Issuer Name</td><td><asp:TextBox ID="txt4" runat="server" /></td></tr>
      <tr><td>Certificate Usage</td><td><asp:TextBox ID="txt5" runat="server" /></td></tr>
      <tr><td>Valid From</td><td><asp:TextBox ID="txt6" runat="server" /></td></tr>
      <tr><td>Valid To</td><td><asp:TextBox ID="txt7" runat="server" /></td></tr>
      <tr><td>Serial No</td><td><asp:TextBox ID="txt8" runat="server" /></td></tr>
      <tr><td>Subject Name</td><td><asp:TextBox ID="txt9" runat="server" /></td></tr>
      <tr><td>Signature Algorithm</td><td><asp:TextBox ID="txt1" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  </form>
</body>
</html>
