<%@ Page Language="C#" Inherits="Forward_Buyer_Catalogue_View" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Catalogue</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Catalogue of RFQ <asp:Label ID="lblrfqid" runat="server" /></h2>
    <asp:Label ID="lblmsg" runat="server" Visible="false" />
    <asp:Literal ID="embedLiteral" runat="server" />
    <p><asp:CheckBox ID="chkAggreement" runat="server" Text="I have read the catalogue and accept it" /></p>
    <asp:Button ID="btnaggre" runat="server" Text="I Agree" OnClick="btnaggre_Click" />
    <asp:Button ID="btndisagree" runat="server" Text="I Disagree" OnClick="btndisagree_Click" />
  </form>
</body>
</html>
