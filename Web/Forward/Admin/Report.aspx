<%@ Page Language="C#" %>
<% if (Session["adminid"] == null) Response.Redirect("adminlogout.aspx"); %>
<!DOCTYPE html>
<html>
<head><title>Reports</title></head>
<body>
  <h2>Reports</h2>
  <h3>Closed auctions</h3>
  <ul>
    <li><a href="PostAuctionLinks.aspx">Closed lots</a></li>
    <li><a href="PostAuctionLinkMulti.aspx">Closed multi-line RFQs</a></li>
    <li><a href="postauctionsinlerfq.aspx">Closed RFQs</a></li>
    <li><a href="PostAuctionLinkSelvaro.aspx">Closed Selvaro RFQs</a></li>
    <li><a href="PostAuctionLinksDutac.aspx">Closed Dutch auctions</a></li>
    <li><a href="PostAuctionLinksRA.aspx">Closed RA Japanese auctions</a></li>
    <li><a href="AuctionStatusClosedPreview.aspx">Closed auction status</a></li>
    <li><a href="ConsolatedreportDutch.aspx">Dutch auction report</a></li>
    <li><a href="RaJapaneseCompleteReport.aspx">RA Japanese complete report</a></li>
    <li><a href="DAEReportDutch.aspx">Dutch DAE report</a></li>
    <li><a href="RateAuctionReport.aspx">Auction ratings</a></li>
  </ul>
  <h3>Prebids, costs and catalogues</h3>
  <ul>
    <li><a href="PrebidReport.aspx">Prebid time stamps</a></li>
    <li><a href="Prebidcomparisonformulti.aspx">Prebid comparison (multi-line)</a></li>
    <li><a href="PrebidComparisonfortranspotation.aspx">Prebid comparison (transportation)</a></li>
    <li><a href="CostBreakUpReport.aspx">Cost break-up</a></li>
    <li><a href="FinaleCostbreakupRpt.aspx">Final cost break-up</a></li>
    <li><a href="DisposalAuctionEventCatalogue.aspx">Disposal event catalogue</a></li>
    <li><a href="CatalogueAcceptanceReport.aspx">Catalogue acceptance</a></li>
    <li><a href="PelneLiaReport.aspx">Complete report by date</a></li>
  </ul>
  <h3>Members</h3>
  <ul>
    <li><a href="MemberReports.aspx">Members registered between dates</a></li>
    <li><a href="TotalBidders.aspx">All bidders</a></li>
    <li><a href="CategorywiseBidder.aspx">Bidders by category</a></li>
    <li><a href="BuyerList.aspx">Buyers</a></li>
    <li><a href="Supplierresponseshistory.aspx">Suppliers' mail responses</a></li>
    <li><a href="Supplierdtauditrail.aspx">Bidder audit trail</a></li>
    <li><a href="Bidder_OTP_Details.aspx">Bidder OTPs</a></li>
  </ul>
  <a href="AdminPage.aspx">Home</a>
</body>
</html>
