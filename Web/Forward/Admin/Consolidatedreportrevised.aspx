<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_Consolidatedreportrevised" Title="Consolidated Report" %>
<%@ Register Assembly="Auction" Namespace="System.Web.UI.DataVisualization.Charting" TagPrefix="asp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:LinkButton ID="lnkAuctionAnalysisReport" runat="server" Text="Auction Analysis Report" OnClick="lnkAuctionAnalysisReport_Click" />
  <asp:LinkButton ID="lnkBestbid" runat="server" Text="Best Bid Report" OnClick="lnkBestbid_Click" />
  <asp:LinkButton ID="cmdExporttoword" runat="server" Text="Export to Word" OnClick="cmdExporttoword_Click" />
  <h2>Consolidated Report</h2>
  <table>
    <tr><td>Seller</td><td><asp:Label ID="lblSellerName" runat="server" /></td><td>Event</td><td><asp:Label ID="lbleventid" runat="server" /> <asp:Label ID="lbleventdesc" runat="server" /></td></tr>
    <tr><td>Auction Id</td><td><asp:Label ID="lblAuctionId" runat="server" /></td><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
    <tr><td>Start</td><td><asp:Label ID="lblAuctionStartDate" runat="server" /></td><td>Close</td><td><asp:Label ID="lblAuctionCloseDate" runat="server" /></td></tr>
    <tr><td>Winner</td><td><asp:Label ID="lblwinner" runat="server" /></td><td>Address</td><td><asp:Label ID="lbladdress" runat="server" /></td></tr>
    <tr><td>Phone</td><td><asp:Label ID="lblphn" runat="server" /></td><td>Fax</td><td><asp:Label ID="lblfax" runat="server" /></td></tr>
    <tr><td>E-mail</td><td><asp:Label ID="lblemail" runat="server" /></td><td>Contact</td><td><asp:Label ID="lblcontactperson" runat="server" /> <asp:Label ID="lblMobile" runat="server" /></td></tr>
    <tr><td>Bidders registered</td><td><asp:Label ID="lblNoofBuyersRegistered" runat="server" /></td><td>Bidders participated</td><td><asp:Label ID="lblNoofBuyersParticipated" runat="server" /></td></tr>
  </table>
  <h3>Prebids</h3>
  <asp:GridView ID="grvAuctionBidTimeStamp" runat="server" AutoGenerateColumns="true" EmptyDataText="No prebids." />
  <h3>Participants</h3>
  <asp:GridView ID="grdparticipant" runat="server" AutoGenerateColumns="true" />
  <h3>Bid Trend</h3>
  <asp:Chart ID="Chart1" runat="server" EnableViewState="true" ViewStateContent="All" Width="700" Height="400" AlternateText="Bid trend" />
  <h3>Messages</h3>
  <asp:GridView ID="Gridmessage" runat="server" AutoGenerateColumns="true" EmptyDataText="No messages." />
  <h3>Lot Summary: <asp:Label ID="lbllotdesc" runat="server" /></h3>
  <asp:GridView ID="gvBidlotSummary" runat="server" AutoGenerateColumns="true" OnDataBound="OnDataBound" />
  <h3>Bid Sequence</h3>
  <asp:GridView ID="Gridbidsequence" runat="server" AutoGenerateColumns="true" />
  <h3>Bidder-wise Bids</h3>
  <asp:GridView ID="gridbidder" runat="server" AutoGenerateColumns="false" DataKeyNames="BuyerAuctionId" ShowHeader="false" OnRowDataBound="gridbidder_OnRowDataBound">
    <Columns>
      <asp:TemplateField>
        <ItemTemplate>
          <asp:GridView ID="gridbidderbid" runat="server" AutoGenerateColumns="true" />
        </ItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
</asp:Content>
