<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_PrebidReport" Title="Prebid Time Stamps" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Prebid Time Stamps</h2>
  From Auction Id <asp:TextBox ID="txtFromAuction" runat="server" />
  To Auction Id <asp:TextBox ID="txtToAuction" runat="server" />
  <asp:ImageButton ID="btnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="btnSubmit_Click" />
  <asp:LinkButton ID="lnkExporttoexcel" runat="server" Text="Export to Excel" OnClick="lnkExporttoexcel_Click" />
  <div id="DVBidTimeStamp" runat="server">
    <asp:GridView ID="grvAuctionBidTimeStamp" runat="server" AutoGenerateColumns="true" OnDataBound="grvAuctionBidTimeStamp_DataBound" EmptyDataText="No prebids in this range." />
  </div>
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
</asp:Content>
