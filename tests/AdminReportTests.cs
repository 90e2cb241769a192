/*
 * Drives the admin report pages end to end through a signed-in Site session and checks what they
 * render, what they export and, where a page writes back, the database rows. Each test signs in
 * with AdminTests.SignIn and reaches a report either by Get or by posting the menu link buttons.
 * It then posts the report's form fields and matches expected runs of cells in site.Html with
 * regular expressions. An export is recognised by the absence of a form element, by a
 * tab-separated header or by a leading div. GridEvent fires a grid's pager or row postback, and
 * Cells strips td attributes so that runs of cells can be compared as literal text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The admin's reports beside the closed-auction ones (ClosedAuctionReportTests): DAE reports, disposal
/// catalogue, prebid and cost break-up comparisons, post-auction status and purchase order, payment/contract status,
/// catalogue acceptance, suppliers' responses, the final report, bidder registrations and regrets, OTPs, a bidder's audit
/// trail and recently added records; data in tests/admin_reports.sql.</summary>
public class AdminReportTests
{
    /// <summary>Posts the page back as a click on a grid's pager or row link (__doPostBack(grid, argument)).</summary>
    static string GridEvent(Site site, string grid, string argument)
    {
        // Callers in this file ignore the returned string and read site.Html after the call, so
        // the page reached by the postback is held in the Site instance and later posts continue
        // from it.
        return site.Event(grid, argument);
    }

    /// <summary>The page with its table cells' attributes (tab indexes) left out.</summary>
    static string Cells(Site site) { return Regex.Replace(site.Html, "<td[^>]*>", "<td>"); }

    [Fact]
    public void DaeReportOfARangeWithTotalsAndExcel()
    {
        var site = AdminTests.SignIn();
        site.Get("DaeReportMirazo.aspx");
        // Posting the three-lot range with ddlYesNo set to No redirects to DAEreport.aspx, which
        // the next assertion checks, so the selection page and the report are separate pages.
        site.Post("imgbtnSubmit", Site.Fields("txtAuctionIdFrom", "O6A001", "txtAuctionIdTo", "O6A003", "ddlYesNo", "No"));
        Assert.EndsWith("/Forward/Admin/DAEreport.aspx", site.Url.AbsolutePath);
        Assert.Contains("Monday, March 02, 2026", site.Html);
        Assert.Contains("o6_Scrap metal", site.Html);
        // Newlines are replaced with spaces because '.' does not cross a newline without
        // Singleline; the pattern fixes the order of one lot's row: id, description, rates and
        // values, then the first bidder with its amount, then the second bidder.
        Assert.Matches("O6A001<.*o6 mixed copper scrap<.*180.00<.*1800.00<.*120.00<.*O6 Alpha Traders<.*170.00<.*O6 Beta Metals<", site.Html.Replace("\n", " "));
        // The third lot has no bids, so its bidder cell is expected to render as a dash.
        Assert.Matches("O6A003<.*o6 Brass scrap<.*>-<", site.Html.Replace("\n", " "));
        // The five footer values must appear in this column order, each as a whole cell between
        // '>' and '<'.
        Assert.Matches(">35<.*>350.00<.*>460.00<.*>6800.00<.*>6600.00<", site.Html.Replace("\n", " ")); // footer totals

        // An export response is a bare table rather than a page, which is why the check is that no
        // form element remains.
        site.Post("LinkButton1", null, true);
        Assert.DoesNotContain("<form", site.Html);
        Assert.Contains("O6 Beta Metals", site.Html);
        // The report also opens directly from query parameters; the range stops at the second lot,
        // so the third lot's description must be absent while the second lot's must be present.
        site.Get("DAEreport.aspx?auctionIdFrom=O6A001&auctionIdTo=O6A002&yes=0");
        Assert.DoesNotContain("<form", site.Html);
        Assert.Contains("o6 HMS steel", site.Html);
        Assert.DoesNotContain("o6 Brass scrap", site.Html);
    }

    [Fact]
    public void DutchDaeReportChecksTheSellerAndHidesChosenColumns()
    {
        var site = AdminTests.SignIn();
        site.Get("DAEReportDutch.aspx");
        string s1 = Site.MemberId("o6_seller"), s2 = Site.MemberId("o6_seller2");
        // The placeholder option counts as no seller, so the page stops with an alert before
        // checking the range.
        site.Post("imgbtnSubmit", Site.Fields("DdlSeller", "Select Seller Name", "txtAuctionIdFrom", "O6A001", "txtAuctionIdTo", "O6A003"));
        Assert.Contains("alert('Select Seller Name')", site.Html);
        // The second seller does not own the lots in this range, which gives the mismatch alert
        // rather than an empty report.
        site.Post("imgbtnSubmit", Site.Fields("DdlSeller", s2, "txtAuctionIdFrom", "O6A001", "txtAuctionIdTo", "O6A003"));
        Assert.Contains("alert('Seller Name & Auction Not Match')", site.Html);
        // Widening the range to a fourth lot that belongs to another seller gives a separate
        // message, and the assertion only checks that it appears somewhere in the page.
        site.Post("imgbtnSubmit", Site.Fields("DdlSeller", s1, "txtAuctionIdFrom", "O6A001", "txtAuctionIdTo", "O6A004"));
        Assert.Contains("AuctionID Does Not Match With Sellected Seller", site.Html);
        // A range with no lots at all gives Record Not Found, which is distinct from the ownership
        // messages above.
        site.Post("imgbtnSubmit", Site.Fields("DdlSeller", s1, "txtAuctionIdFrom", "O6Z001", "txtAuctionIdTo", "O6Z009"));
        Assert.Contains("alert('Record Not Found')", site.Html);

        // The two ticked chkAuctionList items name the columns to leave out; the assertions below
        // show that the description and the EMD column disappear while bidder names and totals
        // remain.
        site.Post("imgbtnSubmit", Site.Fields("DdlSeller", s1, "txtAuctionIdFrom", "O6A001", "txtAuctionIdTo", "O6A003", "ddlYesNo", "No",
            "chkAuctionList$13", "13", "chkAuctionList$1", "1"));
        Assert.EndsWith("/Forward/Admin/DutchDAEReport.aspx", site.Url.AbsolutePath);
        Assert.Contains("End Time", site.Html);
        Assert.Contains("03/02/2026 13:30:00", site.Html);
        Assert.Contains("O6 Alpha Traders", site.Html);
        Assert.DoesNotContain(">EMD<", site.Html);
        Assert.DoesNotContain("o6 mixed copper scrap", site.Html);   // description hidden
        Assert.DoesNotContain(">500.00<", site.Html);                // EMD hidden
        Assert.Contains("6600.00", site.Html);
        // ImgBack returns to the selection page rather than to the admin menu.
        site.Post("ImgBack");
        Assert.EndsWith("/Forward/Admin/DAEReportDutch.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void DisposalEventCatalogueOfARange()
    {
        var site = AdminTests.SignIn();
        site.Get("DisposalAuctionEventCatalogue.aspx");
        site.Post("ImgbtnSubmit", Site.Fields("txtAucidFrom", "O6A001", "txtAucidTo", "O6A003"));
        Assert.EndsWith("/Forward/Admin/DisplayAuctionReport.aspx", site.Url.AbsolutePath);
        Assert.Contains("o6 HMS steel", site.Html);
        Assert.Contains("o6 Brass scrap", site.Html);
        // Only the first lot has photos, so exactly one preview link is expected for it, and the
        // other two lots in the range each show No Photo.
        Assert.Single(Regex.Matches(site.Html, "AuctionPhotosPreview.aspx\\?AuctionId=O6A001"));
        Assert.Equal(2, Regex.Matches(site.Html, ">No Photo<").Count);
        // A tax that does not apply is rendered as Not Applicable, just as the missing fax number
        // is below.
        Assert.Contains("Excise Duty : Not Applicable<br/>VAT : 12.5 %", site.Html);
        Assert.Contains("O6 Plant Road", site.Html);
        Assert.Contains("Maharashtra", site.Html);
        Assert.Contains("020-6666", site.Html);
        Assert.Contains("Fax: <span id=\"lblfax\">Not Applicable</span>", site.Html);
        Assert.Contains("o6 yard open 10-5", site.Html);
    }

    [Fact]
    public void PrebidComparisonsOfAnRfqAndTheirExports()
    {
        var site = AdminTests.SignIn();
        site.Get("Prebidcomparisonformulti.aspx");
        // The selection page carries the client-side blank check, so an empty RFQ id is meant to
        // be caught in the browser.
        Assert.Contains("CheckBlank(", site.Html);
        site.Post("btnSubmit", Site.Fields("txtFromAuction", "O6R1"));
        // The page is flattened with Cells and with spaces in place of newlines, so each row can
        // be matched as one literal run of cells.
        string html = Cells(site).Replace("\n", " ");
        // Within a lot, bidders are ranked L1, L2 by ascending rate: 90.00 ranks before 92.00.
        Assert.Matches("O6B001<.*O6 Alpha Traders</td><td>90.00</td><td>9000.00</td><td>L1</td>.*O6 Beta Metals</td><td>92.00</td><td>9200.00</td><td>L2", html);
        Assert.Matches("O6B002<.*O6 Gamma Recyclers</td><td>38.00</td><td>1900.00</td><td>L1", html);
        // Only a bidder's latest prebid counts, so an earlier higher figure for the same bidder
        // must not appear anywhere.
        Assert.DoesNotContain("95.00", html);   // Alpha's older prebid
        site.Post("lnkExporttoexcel", Site.Fields("txtFromAuction", "O6R1"));
        Assert.DoesNotContain("<form", site.Html);
        Assert.Contains("O6 Gamma Recyclers", site.Html);

        site.Get("PrebidComparisonfortranspotation.aspx");
        site.Post("btnSubmit", Site.Fields("txtFromAuction", "O6R2"));
        // In the transport comparison, each route row lists the bidders in ascending order of
        // amount (4800 < 5000 < 5100) followed by the count of bidders.
        Assert.Contains("<td>O6 Beta Metals</td><td>4800.00</td><td>O6 Alpha Traders</td><td>5000.00</td><td>O6 Gamma Recyclers</td><td>5100.00</td><td>3</td>", Cells(site));
        site.Post("lnkExporttoexcel", Site.Fields("txtFromAuction", "O6R2"));
        // This export is tab-separated text whose first line is the header, not an HTML table.
        Assert.StartsWith("Lot No\tAuction Id\tRoute", site.Html);
        Assert.Contains("O6T002\to6 Route Pune-Nashik\to6 Pune yard\t5.000\tTrip\tO6 Gamma Recyclers\t3000.00", site.Html);
    }

    [Fact]
    public void CostBreakUpAndLandedPriceReports()
    {
        var site = AdminTests.SignIn();
        site.Get("CostBreakUpReport.aspx");
        site.Post("btnsubmit", Site.Fields("txtauctionid", "O6B001"));
        // (.|\n)* lets the match span lines; the bidder quoting 9200.00 must appear before the one
        // quoting 9000.00.
        Assert.Matches("O6 Beta Metals</td><td>9200.00</td>(.|\n)*O6 Alpha Traders</td><td>9000.00</td>", site.Html);
        // The export is keyed by the RFQ id rather than the auction id used for the on-screen
        // search.
        site.Post("btnExport", Site.Fields("txtauctionid", "O6R1"));
        Assert.DoesNotContain("<form", site.Html);
        Assert.Contains("10600.00", site.Html);

        site.Get("FinaleCostbreakupRpt.aspx");
        // An empty id is rejected before any lookup, while an unknown id gives its own no-data
        // alert on the next post.
        site.Post("btnSearch", Site.Fields("txtaucid", ""));
        Assert.Contains("alert('Please enter a valid Auction ID');", site.Html);
        site.Post("btnSearch", Site.Fields("txtaucid", "O6Z999"));
        Assert.Contains("alert('No data found for this Auction ID');", site.Html);
        // Exporting an unknown id gives a no-data alert instead of an empty file.
        site.Post("btnExportExcel", Site.Fields("txtaucid", "O6Z999"));
        Assert.Contains("alert('No Data to Export');", site.Html);
        site.Post("btnSearch", Site.Fields("txtaucid", "O6B001"));
        // The landed-price view ranks the bidders L1 and L2 in the opposite order from the amounts
        // on the plain cost break-up page.
        Assert.Matches("<td>L1</td><td>O6 Beta Metals</td>(.|\n)*<td>L2</td><td>O6 Alpha Traders</td>", site.Html);
        Assert.Contains("LANDED PRICE", site.Html);
        site.Post("btnExportExcel", Site.Fields("txtaucid", "O6B001"));
        Assert.Contains("Cost Breakup Report - AuctionID: O6B001", site.Html);
        Assert.Contains("10500.00", site.Html);
        var anonymous = new Site();   // a postback (?__EVENTTARGET= makes the GET one) without an admin session
        anonymous.Get("~/Forward/Admin/FinaleCostbreakupRpt.aspx?__EVENTTARGET=");
        // Hops[0] is the first redirect the request followed, so a postback without an admin
        // session is expected to be sent straight to the logout page.
        Assert.Equal("/Forward/Admin/adminlogout.aspx", anonymous.Hops[0]);
    }

    [Fact]
    public void PostAuctionStatusSavesTheFollowUpAndKeepsTheAnalysis()
    {
        var site = AdminTests.SignIn();
        site.Get("PostAuctionStatus.aspx?AuctionId=O6A001");
        string html = site.Html;
        Assert.Contains("<span id=\"lblSellerName\">O6 Seller Co</span>", html);
        Assert.Contains("<span id=\"lblNoofBuyersRegistered\">3</span>", html);
        Assert.Contains("<span id=\"lblNoofBuyersParticipated\">2</span>", html);
        Assert.Contains("<span id=\"lblBidder2\">O6 Beta Metals</span>", html);
        Assert.Contains("<span id=\"lblWinningBid\">RS. 180.00</span>", html);
        Assert.Contains("<span id=\"lblCustomerName\">O6 Alpha Traders</span>", html);   // purchase order to the winner
        // The regex counts bid-history rows whose bidder is either of the two participants and
        // whose amount is 160, 170 or 180; three such time-stamped bids are expected.
        Assert.Equal(3, Regex.Matches(html, "<td>O6 (Alpha|Beta)[^<]*</td><td>1[678]0.00</td>").Count); // time stamps

        // The five drop-downs are posted in one update, and the query below reads them back column
        // by column, in the same order as the fields here.
        site.Post("btnUpdate", Site.Fields("ddlSellerRequest", "N", "ddlDownPayment", "Y", "ddlPurchaseOrder", "Y",
            "ddlOrderAcknowledgement", "N", "ddlTransactionFee", "Y"));
        // CONCAT_WS joins the five stored flags with spaces, so "N Y Y N Y" checks every column at
        // once.
        Assert.Equal("N Y Y N Y", Site.Query("SELECT CONCAT_WS(' ', RepostAuction, EmailStatus, PurchasOrderStatus, OrderAcknowledged, TransactionFeeStatus) FROM Auction WHERE AuctionId = 'O6A001'")[0]);
        site.Get("PostAuctionStatus.aspx?AuctionId=O6A001");
        // After a reload, the saved Yes must be the selected option in the drop-down that sits
        // just before the third confirmation checkbox, and the fourth checkbox must be ticked.
        Assert.Matches("<option selected=\"selected\" value=\"Y\">Yes</option>\\s*<option value=\"N\">No</option>\\s*</select>\\s*</td>\\s*<td><input id=\"chekconfirm3\"", site.Html);
        Assert.Contains("<input id=\"chekconfirm4\" type=\"checkbox\" name=\"chekconfirm4\" checked=\"checked\"", site.Html);

        // Opening the analysis report also stores the analysis, which the query below reads from
        // PostAuctionAnalysis.
        site.Post("lnkAuctionAnalysisReport", null, true);
        Assert.Contains("/Forward/Admin/PostaucanaReport.aspx", site.Hops[0]);
        // The stored analysis holds the highest and second bids, both bidder names, two bidders
        // and three bids, matching the history counted above.
        Assert.Equal("180.00 170.00 O6 Alpha Traders O6 Beta Metals 2 3", Site.Query("SELECT CONCAT_WS(' ', MaxBidAmount, SecondHighBid, BidderName1, BidderName2, NoOfBidders, NoOfBids) FROM PostAuctionAnalysis WHERE AucId = 'O6A001'")[0]);

        site.Get("PostAuctionStatus.aspx?AuctionId=O6A002");   // winning bid under the reserve: the seller's opinion shows
        Assert.Contains("<span id=\"lblWinningBid\">RS. 240.00</span>", site.Html);
        Assert.Contains("id=\"rdbconfirm\" type=\"radio\" name=\"opinion\" value=\"rdbconfirm\" checked=\"checked\"", site.Html);

        // The purchase order page is opened without an auction id, and the expected customer,
        // attention line and quantity are those of the first lot's winner.
        site.Get("PurchaseOrder.aspx");
        Assert.Contains("<span id=\"lblsub1\">A09030002</span>", site.Html);
        Assert.Contains("<span id=\"lblCustomerName\">O6 Alpha Traders</span>", site.Html);
        Assert.Contains("<span id=\"lblKindAttn\">O6 Alpha Attn</span>", site.Html);
        Assert.Contains("<span id=\"lblQty\">7.000</span>", site.Html);
    }

    [Fact]
    public void PaymentContractStatusMarksTickedLotsSigned()
    {
        var site = AdminTests.SignIn();
        // The report is reached through the menu link buttons rather than a direct Get.
        site.Post("ctl00$ContentPlaceHolder1$lblSellerRegistrationlink", null, true);
        site.Post("lblPaymentContract", null, true);
        Assert.EndsWith("/Forward/Admin/PaymentContractStatusReport.aspx", site.Url.AbsolutePath);
        int page = 2;
        // The grid is paged until the first lot appears, capped at page 39; for example, if it is
        // on page 3, Page$2 and Page$3 are posted and page is left at 4.
        for (; !site.Html.Contains("O6A001") && page < 40; page++) GridEvent(site, "gvPaymentContractStatus", "Page$" + page);
        Assert.Contains("<td>O6A001</td><td>o6 Copper scrap</td><td>O6 Seller Co</td><td>1000.00</td><td>1000.00</td><td>Received</td><td>Notsigned</td>", Cells(site));
        // This loop continues from the page counter the first loop left, so it never posts a page
        // twice.
        for (; !site.Html.Contains("O6A002") && page < 40; page++) GridEvent(site, "gvPaymentContractStatus", "Page$" + page);
        // The tempered pattern (?:(?!</tr>).)* keeps the match inside one row, so the captured
        // name is the contract checkbox of the row whose cell holds the second lot.
        string box = Regex.Match(site.Html, "name=\"([^\"]*chkContractDetails)\"[^>]*>(?:(?!</tr>).)*<td[^>]*>O6A002</td>", RegexOptions.Singleline).Groups[1].Value;
        // Only that checkbox is posted, so the update must mark just that lot as signed.
        site.Post("btnUpdate", Site.Fields(box, "on"));
        Assert.Equal("Y", Site.Query("SELECT ContractStatus FROM Auction WHERE AuctionId = 'O6A002'")[0]);
        // The third lot was not ticked and stays N, showing that unticked rows are left alone.
        Assert.Equal("N", Site.Query("SELECT ContractStatus FROM Auction WHERE AuctionId = 'O6A003'")[0]);
        Assert.Contains("<td>O6A002</td><td>o6 Steel scrap</td><td>O6 Seller Co</td><td>1000.00</td><td>0.00</td><td>Pending</td><td>Signed</td>", Cells(site));
    }

    [Fact]
    public void CatalogueAcceptanceOfAllOrOneSupplier()
    {
        var site = AdminTests.SignIn();
        site.Get("CatalogueAcceptanceReport.aspx");
        Assert.Matches("O6R1</td><td>o6 cables and pipes</td><td>O6 Beta Metals</td>(.|\n)*O6 Alpha Traders</td>", site.Html);
        // The placeholder option counts as no supplier and gives an alert instead of a filtered
        // list.
        site.Post("ImgbtnSelectAll", Site.Fields("ddlAllSupplier", "Select Supplier"));
        Assert.Contains("alert('Please Select Supplier');", site.Html);
        // The filter takes a member id, so only that supplier's catalogue row remains.
        site.Post("ImgbtnSelectAll", Site.Fields("ddlAllSupplier", Site.MemberId("o6_bidder1")));
        Assert.Contains("<td>O6 Alpha Traders</td><td>o6_bidder1</td><td>o6_catalogue.pdf</td>", site.Html);
        Assert.DoesNotContain("O6 Beta Metals</td>", site.Html);
        // The export of the filtered list begins with a div once surrounding whitespace is
        // trimmed.
        site.Post("btnExport");
        Assert.StartsWith("<div>", site.Html.Trim());
        Assert.Contains("o6_bidder1", site.Html);
    }

    [Fact]
    public void SupplierResponsesToAnRfq()
    {
        var site = AdminTests.SignIn();
        site.Get("Supplierresponseshistory.aspx");
        // A lone space counts as no RFQ id.
        site.Post("submit", Site.Fields("txtrfq", " "));
        Assert.Contains("alert('Please enter RFQ ID');", site.Html);
        // Export before any search has nothing to write and gives an alert.
        site.Post("Export");
        Assert.Contains("alert('No data to export');", site.Html);
        // The id is typed with an inner space and is still expected to find the RFQ, so the lookup
        // must ignore that space.
        site.Post("submit", Site.Fields("txtrfq", "O6 R1"));
        Assert.Matches("O6 Alpha Traders(.|\n)*o6 we will participate(.|\n)*O6 Beta Metals(.|\n)*O6 Gamma Recyclers(.|\n)*o6 no stock this month</td><td>Regret<", site.Html);
        site.Post("Export", Site.Fields("txtrfq", "O6R1"));
        Assert.DoesNotContain("<form", site.Html);
        Assert.Contains("o6 quoting by Friday", site.Html);
    }

    [Fact]
    public void FinalReportOfADateRange()
    {
        var site = AdminTests.SignIn();
        site.Get("PelneLiaReport.aspx");
        // These date fields are entered day first, unlike the audit-trail date later, which is
        // month first.
        site.Post("ibtnSubmit", Site.Fields("txtfromdate", "01/03/2026", "txttodate", "05/03/2026"));
        Assert.Contains("<td>O6A001</td><td>o6 Copper scrap</td><td>O6 Seller Co</td>", site.Html);
        // The lazy (.|\n)*? ties the counts 2 and 3, the winning amount and the winner to the
        // nearest row after the first lot's id.
        Assert.Matches("O6A001<(.|\n)*?<td>2</td><td>3</td><td>180.00</td><td>O6 Alpha Traders</td>", site.Html);
        Assert.DoesNotContain("O6B001", site.Html);   // closes on 10 March
        // Export is posted without fields, yet it still holds the rows of the last search.
        site.Post("btnexort");
        Assert.DoesNotContain("<form", site.Html);
        Assert.Contains("O6 Beta Metals", site.Html);
    }

    [Fact]
    public void BidderRegistrationsOfAnAuctionAndRegrets()
    {
        var site = AdminTests.SignIn();
        site.Get("AuctionBuyerAuctionDetails.aspx?AuctionId=O6A001");   // opened directly: no registration table in the session yet
        Assert.Contains("<span id=\"lblaucId\">O6A001</span>", site.Html);
        site.Get("AdminPage.aspx");
        site.Post("ctl00$ContentPlaceHolder1$lblBuyerRegistrationlink", null, true);
        site.Post("lblReportforregister", null, true);
        Assert.EndsWith("/Forward/Admin/auctionBuyerRegisDetail.aspx", site.Url.AbsolutePath);
        Assert.Contains("O6A001</a></td><td>o6 Copper scrap</td><td>English Auction</td>", site.Html);
        // Inside the href the apostrophes are HTML-encoded as &#39;, and the capture is the
        // AuctionId$n row argument of the link whose text is the first lot.
        string row = Regex.Match(site.Html, "__doPostBack\\(&#39;gvAuctionBuyerRegisDetails&#39;,&#39;(AuctionId\\$\\d+)&#39;\\)\">O6A001<").Groups[1].Value;
        GridEvent(site, "gvAuctionBuyerRegisDetails", row);
        // The comparison ignores case because the path of this redirect may differ in case from
        // the page name.
        Assert.EndsWith("/Forward/Admin/AuctionBuyerAuctionDetails.aspx", site.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("<span id=\"lblaucId\">O6A001</span>", site.Html);
        Assert.Contains("<span id=\"lblBiddersDeposite\">500.00</span>", site.Html);
        // The registered bidders are expected in this order, which differs from the order of their
        // names elsewhere.
        Assert.Matches("O6 Beta Metals(.|\n)*O6 Gamma Recyclers(.|\n)*O6 Alpha Traders", site.Html);
        var anonymous = new Site();
        // Without a session, opening the details directly redirects first to the logout page.
        anonymous.Get("~/Forward/Admin/AuctionBuyerAuctionDetails.aspx?AuctionId=O6A001");
        Assert.Equal("/Forward/Admin/adminlogout.aspx", anonymous.Hops[0]);

        site.Get("BuyerRegistrationLink.aspx");
        site.Post("lblReportforParticipation", null, true);
        // The participation search takes a date range, and only regrets inside it are listed; the
        // other regret text must not appear.
        site.Post("btnSearch", Site.Fields("DateTextBox", "01/02/2026", "txtToDate", "28/02/2026"));
        Assert.Contains("<td>O6R1</td><td>o6 cables and pipes</td><td>O6 Gamma Recyclers</td><td>o6_bidder3</td><td>o6 no stock this month</td>", site.Html);
        Assert.DoesNotContain("o6 no trucks free", site.Html);
    }

    [Fact]
    public void OtpsSentToBiddersOnADay()
    {
        var site = AdminTests.SignIn();
        site.Get("Bidder_OTP_Details.aspx");
        // This page's date field is posted year first.
        site.Post("btnsubmit", Site.Fields("txtdate", "2026-03-02"));
        Assert.Matches("o6_bidder1</td><td>O6 Alpha Traders</td><td>654321</td>(.|\n)*o6_bidder2</td><td>O6 Beta Metals</td><td>112233</td>", site.Html);
        Assert.DoesNotContain("999000", site.Html);   // another day
        Assert.DoesNotContain("777000", site.Html);   // a seller's
    }

    [Fact]
    public void BidderAuditTrailOfADay()
    {
        var site = AdminTests.SignIn();
        site.Get("Supplierdtauditrail.aspx");
        // The result grid is not rendered until a search has been made.
        Assert.DoesNotContain("gvLogin", site.Html);
        // The checks run in order: member id, then date, then the date's validity, each giving its
        // own alert.
        site.Post("btnSearch");
        Assert.Contains("alert('Please enter Member ID.');", site.Html);
        string id = Site.MemberId("o6_bidder1");
        site.Post("btnSearch", Site.Fields("txtbidderid", id));
        Assert.Contains("alert('Please Select Date.');", site.Html);
        // A day that does not exist in its month is rejected with the format message, so parsing
        // is strict and does not roll over into the next month.
        site.Post("btnSearch", Site.Fields("txtbidderid", id, "txtauctiondt", "02/30/2026"));
        Assert.Contains("alert('Please enter a valid date in MM/dd/yyyy format.');", site.Html);
        site.Post("btnSearch", Site.Fields("txtbidderid", id, "txtauctiondt", "03/02/2026"));
        // Each fragment covers one part of the trail: browser, OTP, a bid lot, login address and
        // time, bid amount and sign-out.
        foreach (var s in new[] { "o6 Firefox", "654321", "O6A001</td><td>o6 Copper scrap", "10.6.0.1</td><td>03/02/2026 08:00:00", ">180.00<", "o6 signed out" })
            Assert.Contains(s, site.Html);
        Assert.DoesNotContain("999000", site.Html);
        // The export repeats the search fields and carries the report title as well as the rows.
        site.Post("btnExport", Site.Fields("txtbidderid", id, "txtauctiondt", "03/02/2026"));
        Assert.Contains("Bidder Login Audit Trail Report", site.Html);
        Assert.Contains("o6 signed out", site.Html);
    }

    [Fact]
    public void WatchMyDatabaseListsRecentRecords()
    {
        var site = AdminTests.SignIn();
        site.Post("ctl00$ContentPlaceHolder1$lblSellerRegistrationlink", null, true);
        site.Post("lblOnlineItemDetail", null, true);
        site.Post("ctl00$ContentPlaceHolder1$lbtnWatchDatabase", null, true);
        Assert.EndsWith("/Forward/Admin/WatchMyDatabase.aspx", site.Url.AbsolutePath);
        // Recent records span several pages, so the grid is paged until the member's row appears,
        // capped at page 29.
        for (int page = 2; !site.Html.Contains("O6 Alpha Traders (o6_bidder1)") && page < 30; page++) GridEvent(site, "gvWatchDatabase", "Page$" + page);
        // Each record row shows its kind, the member id looked up from the data and the display
        // name with the login in brackets.
        Assert.Contains("<td>Member</td><td>" + Site.MemberId("o6_bidder1") + "</td><td>O6 Alpha Traders (o6_bidder1)</td>", Cells(site));
    }

    [Fact]
    public void CatalogueAcceptanceExportHoldsOnlyTheGrid()
    {
        var site = AdminTests.SignIn();
        site.Get("CatalogueAcceptanceReport.aspx");
        // Exporting without choosing a supplier still yields every row and no form element.
        site.Post("btnExport");
        Assert.Contains("O6 Beta Metals", site.Html);
        Assert.DoesNotContain("<form", site.Html);
    }
}
