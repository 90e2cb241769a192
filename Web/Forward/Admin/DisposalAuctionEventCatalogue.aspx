<%@ Page Language="C#" Inherits="Forward_Admin_DisposalAuctionEventCatalogue" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Disposal Auction Event Catalogue</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Disposal Auction Event Catalogue</h2>
    <asp:Label ID="lblaucFrom" runat="server" Text="Auction ID From" /> <asp:TextBox ID="txtAucidFrom" runat="server" />
    <asp:Label ID="lblaucTo" runat="server" Text="Auction ID To" /> <asp:TextBox ID="txtAucidTo" runat="server" />
    <asp:ImageButton ID="ImgbtnSubmit" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Submit" OnClick="ImgbtnSubmit_Click" />
  </form>
</body>
</html>
