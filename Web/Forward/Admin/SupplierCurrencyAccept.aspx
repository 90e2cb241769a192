<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_SupplierCurrencyAccept" Title="Supplier Currency Accept" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Accept a Currency for All Suppliers of an RFQ</h2>
  <table>
    <tr><td>RFQ Id</td><td><asp:TextBox ID="txtAuctionId" runat="server" /></td></tr>
    <tr><td>Currency</td><td>
      <asp:DropDownList ID="ddlCurrency" runat="server" AppendDataBoundItems="true">
        <asp:ListItem Value="0">--Select--</asp:ListItem>
      </asp:DropDownList></td></tr>
  </table>
  <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
</asp:Content>
