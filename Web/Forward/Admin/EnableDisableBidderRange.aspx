<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_EnableDisableBidderRange" Title="Enable / Disable Bidders of a Range" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Enable / Disable Bidders of an Auction Range</h2>
  <table>
    <tr><td>From Auction Id</td><td><asp:TextBox ID="txtAuctionIdFrom" runat="server" /></td></tr>
    <tr><td>To Auction Id</td><td><asp:TextBox ID="txtAuctionIdTo" runat="server" /></td></tr>
  </table>
  <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
  <asp:GridView ID="gvBidderEdit" runat="server" AutoGenerateColumns="false" DataKeyNames="BuyerRegId,EmailAddress"
      OnPageIndexChanging="gvBidderEdit_PageIndexChanging" OnRowCancelingEdit="gvBidderEdit_RowCancelingEdit"
      OnRowDeleting="gvBidderEdit_RowDeleting" OnRowEditing="gvBidderEdit_RowEditing" OnRowUpdating="gvBidderEdit_RowUpdating"
      OnSelectedIndexChanged="gvBidderEdit_SelectedIndexChanged" OnRowDataBound="gvBidderEdit_RowDataBound" OnDataBound="gvBidderEdit_DataBound">
    <Columns>
      <asp:TemplateField>
        <HeaderTemplate><asp:CheckBox ID="chkAllBidder" runat="server" Text="All" /></HeaderTemplate>
        <ItemTemplate><asp:CheckBox ID="chkitem" runat="server" /></ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="BuyerRegId" HeaderText="Bidder Id" />
      <asp:BoundField DataField="AuctionId" HeaderText="Auction Id" />
      <asp:BoundField DataField="ICName" HeaderText="Company Name" />
      <asp:BoundField DataField="IELoginName" HeaderText="Login Name" />
      <asp:BoundField DataField="EmailAddress" HeaderText="E-mail" />
      <asp:TemplateField HeaderText="Status">
        <ItemTemplate><asp:Label ID="lblEnabled" runat="server" Text='<%# Eval("Enabled") %>' /></ItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="ibtnUpdate" runat="server" AlternateText="Enable" ImageUrl="~/Images/blank.gif" OnClick="ibtnUpdate_Click" />
  <asp:ImageButton ID="ibtnReject" runat="server" AlternateText="Disable" ImageUrl="~/Images/blank.gif" OnClick="ibtnReject_click" />
  <asp:ImageButton ID="ibtnUpdate0" runat="server" AlternateText="Send Mail" ImageUrl="~/Images/blank.gif" OnClick="ibtnUpdate0_Click" />
  <asp:ImageButton ID="ibtnAddMore" runat="server" AlternateText="Add More" ImageUrl="~/Images/blank.gif" OnClick="ibtnAddMore_Click" />
</asp:Content>
