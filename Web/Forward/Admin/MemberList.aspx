<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_MemberList" Title="Member List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Registered Members</h2>
  From (dd/MM/yyyy) <asp:TextBox ID="txtFromDate" runat="server" />
  To (dd/MM/yyyy) <asp:TextBox ID="txtToDate" runat="server" />
  <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
  <asp:GridView ID="gvMemberList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
    OnPageIndexChanging="gvMemberList_PageIndexChanging" OnDataBound="gvMemberList_DataBound" EmptyDataText="No members registered between these dates.">
    <Columns>
      <asp:BoundField DataField="MemberId" HeaderText="Id" />
      <asp:BoundField DataField="ICName" HeaderText="Company" />
      <asp:BoundField DataField="IELoginName" HeaderText="Login" />
      <asp:BoundField DataField="UserName" HeaderText="Contact" />
      <asp:BoundField DataField="EMailAddress" HeaderText="E-mail" />
      <asp:BoundField DataField="Mobile" HeaderText="Mobile" />
      <asp:BoundField DataField="City" HeaderText="City" />
      <asp:BoundField DataField="DateOfCreation" HeaderText="Registered" />
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
</asp:Content>
