<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_AuctionBuyerLoginEnable" Title="Enable Buyer Logins" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Enable Buyer Logins for a Private Auction</h2>
  <table>
    <tr><td>Auction Id</td><td><asp:Label ID="lblAuctionId" runat="server" /> <asp:HyperLink ID="hlnkAucItemDetails" runat="server" Text="Item Details" /></td></tr>
    <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
    <tr><td>Location</td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
    <tr><td>Seller Login</td><td><asp:Label ID="lblSellerLogin" runat="server" /></td></tr>
    <tr><td>Start</td><td><asp:Label ID="lblDateTime" runat="server" /></td></tr>
  </table>
  <h3>Enabled Logins</h3>
  <asp:GridView ID="grvLoginData" runat="server" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="IELoginName" HeaderText="Login" />
      <asp:BoundField DataField="ICName" HeaderText="Company Name" />
      <asp:BoundField DataField="RegisteredOn" HeaderText="Enabled On" />
    </Columns>
  </asp:GridView>
  <h3>Logins to Enable</h3>
  <table>
    <tr><td>1</td><td><asp:TextBox ID="txt1" runat="server" /></td><td>2</td><td><asp:TextBox ID="txt2" runat="server" /></td></tr>
    <tr><td>3</td><td><asp:TextBox ID="txt3" runat="server" /></td><td>4</td><td><asp:TextBox ID="txt4" runat="server" /></td></tr>
    <tr><td>5</td><td><asp:TextBox ID="txt5" runat="server" /></td><td>6</td><td><asp:TextBox ID="txt6" runat="server" /></td></tr>
    <tr><td>7</td><td><asp:TextBox ID="txt7" runat="server" /></td><td>8</td><td><asp:TextBox ID="txt8" runat="server" /></td></tr>
    <tr><td>9</td><td><asp:TextBox ID="txt9" runat="server" /></td><td>10</td><td><asp:TextBox ID="txt10" runat="server" /></td></tr>
  </table>
  <asp:Button ID="btnpreview" runat="server" Text="Preview" OnClick="btnpreview_Click" />
</asp:Content>
