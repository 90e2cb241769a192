<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_postauctionsinlerfq" Title="Closed RFQs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Closed RFQs</h2>
  <asp:GridView ID="gvPostOnlineLinks" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" DataKeyNames="RfqId"
    OnRowCommand="gvPostOnlineLinks_RowCommand" OnPageIndexChanging="gvPostOnlineLinks_PageIndexChanging"
    OnSelectedIndexChanged="gvPostOnlineLinks_SelectedIndexChanged" OnDataBound="gvPostOnlineLinks_DataBound" EmptyDataText="No closed auctions.">
    <Columns>
      <asp:BoundField DataField="RfqId" HeaderText="RFQ Id" />
      <asp:BoundField DataField="Description" HeaderText="Description" />
      <asp:BoundField DataField="Event" HeaderText="Event" />
      <asp:BoundField DataField="Lots" HeaderText="Lots" />
      <asp:BoundField DataField="StartTime" HeaderText="Start Time" />
      <asp:BoundField DataField="EndTime" HeaderText="End Time" />
      <asp:ButtonField CommandName="L1Report" Text="L1 Report" />
      <asp:ButtonField CommandName="MultiReport" Text="Consolidated Report" />
      <asp:ButtonField CommandName="CounterOffer" Text="Counter Offer" />
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
</asp:Content>
