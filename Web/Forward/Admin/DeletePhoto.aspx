<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_DeletePhoto" Title="Delete Photographs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Delete the photographs of an auction</h2>
  Auction Id <asp:TextBox ID="txtAuctionId" runat="server" />
  <asp:Button ID="btnSubmit" runat="server" Text="Delete" OnClick="btnSubmit_Click" />
</asp:Content>
