<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_Prebiddetails" Title="Prebid Details" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Prebid Details for Multiline</h2>
  Sheet <asp:Label ID="LblAuction" runat="server" /> Bidder <asp:Label ID="LblBidder" runat="server" />
  <asp:LinkButton ID="lnkExporttoexcel" runat="server" Text="Export to Excel" OnClick="lnkExporttoexcel_Click" />
  <asp:GridView ID="grvAuctionBidTimeStamp" runat="server" AutoGenerateColumns="true" ShowFooter="true" OnRowDataBound="gvRegisterAuction_RowDataBound" />
</asp:Content>
