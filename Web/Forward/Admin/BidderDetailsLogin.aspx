<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_BidderDetailsLogin" Title="Bidder Details Login" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Bidder Details Login</h2>
  <table>
    <tr><td>User Name</td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
    <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
  </table>
  <asp:ImageButton ID="IbtnLogin" runat="server" AlternateText="Login" ImageUrl="~/Images/login.gif" OnClick="IbtnLogin_Click" />
</asp:Content>
