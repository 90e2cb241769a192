<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_AuctionStatusClosedPreview" Title="Closed Auction Status" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Closed Auction Status</h2>
  <asp:GridView ID="grvAuctionClosedPreview" runat="server" AutoGenerateColumns="true" EmptyDataText="No closed auctions." />
</asp:Content>
