<%@ Page Language="C#" Inherits="Forward_Buyer_CurrencyAcceptance" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Currency Acceptance</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Accept Bidding Currency</h2>
    <p>Currency: <asp:DropDownList ID="ddlCurrency" runat="server" AppendDataBoundItems="true">
        <asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList>
      <asp:Button ID="btnSubmit" runat="server" Text="Accept" OnClick="btnSubmit_Click" /></p>
  </form>
</body>
</html>
