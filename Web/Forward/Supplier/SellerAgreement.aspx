<%@ Page Language="C#" Inherits="Forward_Supplier_SellerAgreement" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Agreement</title></head>
<body>
  <form id="form1" runat="server">
    <pre><!-- #include file="../Agreement/Agreement.txt" --></pre>
    <asp:ImageButton ID="btnAgree" runat="server" AlternateText="I Agree" ImageUrl="~/Images/blank.gif" OnClick="btnAgree_Click" />
    <asp:ImageButton ID="btnDisAgree" runat="server" AlternateText="I Disagree" ImageUrl="~/Images/blank.gif" OnClick="btnDisAgree_Click" />
  </form>
</body>
</html>
