<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_AuctionSellerPostOnlineConfirm" Title="Post Online" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Confirmed Auctions</h2>
  <table>
    <tr id="trheader1" runat="server"><td>These auctions go online; then add their bidders.</td></tr>
    <tr id="trheader2" runat="server" visible="false"><td>No auction was picked to go online.</td></tr>
  </table>
  <asp:GridView ID="gvPostOnlineConfirm" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId" OnRowCommand="gvPostOnlineConfirm_RowCommand">
    <Columns>
      <asp:BoundField DataField="AuctionId" HeaderText="Auction Id" />
      <asp:BoundField DataField="ItemName" HeaderText="Item" />
      <asp:BoundField DataField="IeLoginName" HeaderText="Seller" />
      <asp:BoundField DataField="Location" HeaderText="Location" />
      <asp:BoundField DataField="TotalSDPayable" HeaderText="Security deposit" />
      <asp:BoundField DataField="SDReceived" HeaderText="Received" />
      <asp:BoundField DataField="Expr1" HeaderText="Deposit status" />
      <asp:BoundField DataField="AuctionConfirm" HeaderText="Confirmation" />
      <asp:TemplateField HeaderText="Bidders">
        <ItemTemplate><asp:LinkButton ID="lnkSelectBidder" runat="server" Text="Select Bidders" CommandName="SelectBidder" CommandArgument='<%# Container.DisplayIndex %>' OnClick="lnkSelectBidder_Click1" /></ItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="btnPostOnline" runat="server" AlternateText="Post Online" ImageUrl="~/Images/blank.gif" OnClick="btnPostOnline_Click" />
</asp:Content>
