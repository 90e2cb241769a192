<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_FA" Title="Enable / Disable Auctions for a Bid Login" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Enable / Disable Auctions for a Bid Login</h2>
  <table>
    <tr><td>From Auction Id</td><td><asp:TextBox ID="txtFromAuctionId" runat="server" /></td></tr>
    <tr><td>To Auction Id</td><td><asp:TextBox ID="txtToAuctionId" runat="server" /></td></tr>
    <tr><td>Bid Login</td><td><asp:TextBox ID="txtBidLogin" runat="server" /></td></tr>
    <tr><td>Action</td><td>
      <asp:DropDownList ID="ddlAction" runat="server">
        <asp:ListItem Value="Y">Enable</asp:ListItem>
        <asp:ListItem Value="N">Disable</asp:ListItem>
      </asp:DropDownList></td></tr>
  </table>
  <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
</asp:Content>
