<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_BidderDetails" Title="Bidder Details" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Bidder Details</h2>
  <p>Total bidders: <asp:Label ID="lbltotalbiddercount" runat="server" />,
    active bidders: <asp:Label ID="lblactivebiddercount" runat="server" /> (inactive bidders are shown pink)</p>
  <asp:LinkButton ID="hlinkexcel" runat="server" Text="Export to Excel" OnClick="hlinkexcel_Click" />
  <asp:GridView ID="grvmmlist" runat="server" AutoGenerateColumns="false" DataKeyNames="MemberId"
    AllowPaging="true" PageSize="20" AllowSorting="true" OnPageIndexChanging="grvmmlist_PageIndexChanging"
    OnSorting="grvmmlist_Sorting" OnRowDataBound="grvmmlist_RowDataBound" OnRowDeleting="grvmmlist_RowDeleting1">
    <Columns>
      <asp:BoundField DataField="MemberId" HeaderText="Id" SortExpression="MemberId" />
      <asp:BoundField DataField="ICName" HeaderText="Company" SortExpression="ICName" />
      <asp:BoundField DataField="IELoginName" HeaderText="Login" SortExpression="IELoginName" />
      <asp:BoundField DataField="UserName" HeaderText="Contact" SortExpression="UserName" />
      <asp:BoundField DataField="EMailAddress" HeaderText="E-mail" SortExpression="EMailAddress" />
      <asp:BoundField DataField="Mobile" HeaderText="Mobile" />
      <asp:BoundField DataField="City" HeaderText="City" SortExpression="City" />
      <asp:BoundField DataField="DateOfCreation" HeaderText="Registered" />
      <asp:BoundField DataField="Active" HeaderText="Active" />
      <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="MemberId" DataNavigateUrlFormatString="bidderupdate.aspx?memid={0}" />
      <asp:CommandField ShowDeleteButton="true" />
    </Columns>
  </asp:GridView>
</asp:Content>
