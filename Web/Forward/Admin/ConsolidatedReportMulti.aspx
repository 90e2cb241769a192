<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_ConsolidatedReportMulti" Title="Consolidated Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:LinkButton ID="lnkAuctionAnalysisReport" runat="server" Text="Auction Analysis Report" OnClick="lnkAuctionAnalysisReport_Click" />
  <asp:LinkButton ID="lnkBestbid" runat="server" Text="Best Bid Report" OnClick="lnkBestbid_Click" />
  <asp:LinkButton ID="lnkExportToExcel" runat="server" Text="Export to Excel" OnClick="ExportToExcel" />
  <asp:LinkButton ID="cmdExporttoword" runat="server" Text="Export to Word" OnClick="cmdExporttoword_Click" />
  <div id="wordExportServer" runat="server">
  <h2>Consolidated Report</h2>
  <table>
    <tr><td>RFQ Id</td><td><asp:Label ID="lblAuctionId" runat="server" /></td><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
    <tr><td>Start</td><td><asp:Label ID="lblAuctionStartDate" runat="server" /></td><td>End</td><td><asp:Label ID="lblAuctionendDate" runat="server" /></td></tr>
    <tr><td>Event Id</td><td><asp:Label ID="lbleventid" runat="server" /></td><td>Event</td><td><asp:Label ID="lbleventdesc" runat="server" /></td></tr>
    <tr><td>Suppliers registered</td><td><asp:Label ID="lblbidderbidded" runat="server" /></td><td>Suppliers participated</td><td><asp:Label ID="lblbidderparticpated" runat="server" /></td></tr>
  </table>
  <h3>Participants</h3>
  <asp:GridView ID="grdparticipant" runat="server" AutoGenerateColumns="true" />
  <h3>Messages</h3>
  <asp:GridView ID="Gridmessage" runat="server" AutoGenerateColumns="true" EmptyDataText="No messages." />
  <h3>Lot Summary</h3>
  <asp:GridView ID="gvBidlotSummary" runat="server" AutoGenerateColumns="true" OnDataBound="OnDataBound" />
  <h3>L1 Summary</h3>
  <asp:GridView ID="grdl1summary" runat="server" AutoGenerateColumns="true" />
  <table id="tblPrebid" runat="server">
    <tr><td><h3>Prebid Remarks</h3><asp:GridView ID="gvprebid" runat="server" AutoGenerateColumns="true" /></td></tr>
  </table>
  </div>
</asp:Content>
