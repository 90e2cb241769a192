<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_PostAuctionLinks" Title="Closed Auctions" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Closed Auctions</h2>
  <asp:GridView ID="gvPostOnlineLinks" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" DataKeyNames="AuctionId"
    OnRowCommand="gvPostOnlineLinks_RowCommand" OnPageIndexChanging="gvPostOnlineLinks_PageIndexChanging"
    OnSelectedIndexChanged="gvPostOnlineLinks_SelectedIndexChanged" OnDataBound="gvPostOnlineLinks_DataBound" EmptyDataText="No closed auctions.">
    <Columns>
      <asp:ButtonField CommandName="AUCTIONID" DataTextField="AuctionId" HeaderText="Auction Id" />
      <asp:BoundField DataField="ItemName" HeaderText="Item" />
      <asp:BoundField DataField="Seller" HeaderText="Seller" />
      <asp:BoundField DataField="StartTime" HeaderText="Start Time" />
      <asp:BoundField DataField="EndTime" HeaderText="End Time" />
      <asp:BoundField DataField="Bids" HeaderText="Bids" />
      <asp:ButtonField CommandName="View" Text="Post Auction Status" />
      <asp:ButtonField CommandName="SingleReport" Text="Consolidated Report" />
      <asp:ButtonField CommandName="CounterOffer" Text="Counter Offer" />
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
</asp:Content>
