<%@ Page Language="C#" Inherits="Forward_BidderAgreement" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Agreement</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Agreement</h2>
    <asp:TextBox ID="TxtAgreement" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /><br />
    <asp:ImageButton ID="btnAgree" runat="server" AlternateText="I Agree" ImageUrl="~/Images/blank.gif" OnClick="btnAgree_Click" />
    <asp:ImageButton ID="btnDisAgree" runat="server" AlternateText="I Disagree" ImageUrl="~/Images/blank.gif" OnClick="btnDisAgree_Click" />
  </form>
</body>
</html>
