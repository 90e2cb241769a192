<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_EnableDisableBidder" Title="Enable / Disable Bidders" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Enable / Disable Bidders</h2>
  <table>
    <tr><td>Auction Id</td><td><asp:TextBox ID="txtAuctionId" runat="server" /></td></tr>
  </table>
  <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
  <asp:GridView ID="gvBidderEdit" runat="server" AutoGenerateColumns="false" DataKeyNames="BuyerRegId" AllowPaging="true" PageSize="20"
      OnPageIndexChanging="gvBidderEdit_PageIndexChanging" OnRowCancelingEdit="gvBidderEdit_RowCancelingEdit"
      OnRowDeleting="gvBidderEdit_RowDeleting" OnRowEditing="gvBidderEdit_RowEditing" OnRowUpdating="gvBidderEdit_RowUpdating"
      OnSelectedIndexChanged="gvBidderEdit_SelectedIndexChanged" OnRowDataBound="gvBidderEdit_RowDataBound">
    <Columns>
      <asp:BoundField DataField="BuyerRegId" HeaderText="Bidder Id" ReadOnly="true" />
      <asp:BoundField DataField="AuctionId" HeaderText="Auction Id" ReadOnly="true" />
      <asp:BoundField DataField="ICName" HeaderText="Company Name" ReadOnly="true" />
      <asp:BoundField DataField="IELoginName" HeaderText="Login Name" ReadOnly="true" />
      <asp:BoundField DataField="EmailAddress" HeaderText="E-mail" ReadOnly="true" />
      <asp:TemplateField HeaderText="Status">
        <ItemTemplate><asp:Label ID="lblEnabled" runat="server" Text='<%# Eval("Enabled") %>' /></ItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField>
        <HeaderTemplate><asp:CheckBox ID="chkAllBidder" runat="server" Text="All" /></HeaderTemplate>
        <ItemTemplate><asp:CheckBox ID="chkitem" runat="server" /></ItemTemplate>
      </asp:TemplateField>
      <asp:CommandField ShowDeleteButton="true" />
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="ibtnUpdate" runat="server" AlternateText="Enable" ImageUrl="~/Images/blank.gif" OnClick="ibtnUpdate_Click" />
  <asp:ImageButton ID="ibtnReject" runat="server" AlternateText="Disable" ImageUrl="~/Images/blank.gif" OnClick="ibtnReject_click" />
  <asp:ImageButton ID="ibtnAddMore" runat="server" AlternateText="Add More" ImageUrl="~/Images/blank.gif" OnClick="ibtnAddMore_Click" />
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
</asp:Content>
