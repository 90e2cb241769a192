<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_AuctionTimeUpdate" Title="Auction time update" %>
<%@ Register Assembly="Auction" Namespace="eWorld.UI" TagPrefix="ew" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Auction Time Update</h2>
    Auction ID from <asp:TextBox ID="txtAuctionidFrom" runat="server" /> to <asp:TextBox ID="txtAuctionidTo" runat="server" />
    <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
    <table id="tbdetails" runat="server">
      <tr><td>Date (dd/mm/yyyy)</td><td><asp:TextBox ID="txtContatDate" runat="server" /></td></tr>
      <tr><td>Start time</td><td><ew:TimePicker ID="tpFrom" runat="server" /></td></tr>
      <tr><td>End time</td><td><ew:TimePicker ID="tpTo" runat="server" /></td></tr>
      <tr><td colspan="2"><asp:ImageButton ID="ibtnreset" runat="server" AlternateText="Reset" ImageUrl="~/Images/blank.gif" OnClick="ibtnreset_Click" /></td></tr>
    </table>
</asp:Content>
