<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_AuctionBuyerLoginEnablePreview" Title="Enable Buyer Logins - Preview" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Enable Buyer Logins - Preview</h2>
  <table>
    <tr><td>Auction Id</td><td><asp:Label ID="lblAuctionId" runat="server" /></td></tr>
    <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
    <tr><td>Location</td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
    <tr><td>Seller Login</td><td><asp:Label ID="lblSellerLogin" runat="server" /></td></tr>
    <tr><td>Start</td><td><asp:Label ID="lblDateTime" runat="server" /></td></tr>
  </table>
  <asp:GridView ID="grvLoginData" runat="server" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="ID" HeaderText="Login" />
      <asp:BoundField DataField="CORRECTYN" HeaderText="Valid" />
    </Columns>
  </asp:GridView>
  <asp:Button ID="btnsubmit" runat="server" Text="Enable" OnClick="btnsubmit_Click1" />
</asp:Content>
