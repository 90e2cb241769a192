<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_AuctionAdminForumPreview" Title="Auction Forum" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Forum of auction <asp:Label ID="lblAuctionId" runat="server" /></h2>
  <p><asp:Label ID="lblDescription" runat="server" /></p>
  <p>Starts <asp:Label ID="lblStartDateTime" runat="server" /></p>
</asp:Content>
