<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_RajapaneseRpt" Title="RA Japanese Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Auction Report</h2>
  <table>
    <tr><td>Buyer</td><td><asp:Label ID="LblBuyerCompanyName" runat="server" /></td><td>Purchasing group</td><td><asp:Label ID="LblPGHeaded" runat="server" /></td></tr>
    <tr><td>Event</td><td><asp:Label ID="lbleventid" runat="server" /> <asp:Label ID="lbleventdesc" runat="server" /></td><td>Category</td><td><asp:Label ID="LblEventCategory" runat="server" /></td></tr>
    <tr><td>RFQ</td><td><asp:Label ID="lblAuctionId" runat="server" /></td><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
    <tr><td>Seller</td><td><asp:Label ID="lblSellerName" runat="server" /></td><td>Subtotal of</td><td><asp:Label ID="LblSubtotal" runat="server" /></td></tr>
    <tr><td>Start</td><td><asp:Label ID="lblAuctionStartDate" runat="server" /> <asp:Label ID="lblAuctionStartDatec" runat="server" /></td><td>Close</td><td><asp:Label ID="lblAuctionCloseDate" runat="server" /></td></tr>
    <tr><td>Bidders registered</td><td><asp:Label ID="lblNoofBuyersRegistered" runat="server" /></td><td>Bidders participated</td><td><asp:Label ID="lblNoofBuyersParticipated" runat="server" /></td></tr>
  </table>
  <h3>Bidder Status</h3>
  <asp:GridView ID="grvAuctionBidders" runat="server" AutoGenerateColumns="true" />
  <h3>Lot-wise Participation</h3>
  <asp:Label ID="lblnobiding" runat="server" Text="No bidding done." Visible="false" />
  <asp:GridView ID="GridView1Lot" runat="server" AutoGenerateColumns="true" OnRowDataBound="GridView1Lot_RowDataBound" />
  <h3>Best Bids</h3>
  <asp:GridView ID="GVBestbid" runat="server" AutoGenerateColumns="true" OnRowDataBound="GVBestbid_RowDataBound" EmptyDataText="No best bids." />
</asp:Content>
