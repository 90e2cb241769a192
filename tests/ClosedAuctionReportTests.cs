/*
 * Walks the admin's post-auction report pages through a signed-in Site session and checks what
 * they render. Mostly it flattens HTML tables into pipe-joined rows and compares them with
 * expected lists; in a few places it reads rows the pages write to the database. Command finds the
 * table row showing a key and fires that row's postback link, which is how the list pages open a
 * report. Rows turns each table row into a cell string and keeps those matching a pattern. Export
 * links are checked by the response body that replaces the page, which has no __VIEWSTATE.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The admin's post-auction reports: closed-auction lists, bid and prebid time stamps, L1 and
/// consolidated reports, RA Japanese reports, a bidder's prebid/post-bid sheet (members n5_*, lots and RFQs N5* of
/// tests/closed_auction_reports.sql).</summary>
public class ClosedAuctionReportTests
{
    /// <summary>Clicks the grid link <paramref name="command"/> in the row that shows <paramref name="key"/>.</summary>
    static void Command(Site site, string key, string command)
    {
        // Takes the first span from a <tr to the nearest </tr> that contains the key as a whole
        // element text. First throws if no row shows the key, which fails the test.
        string row = Regex.Matches(site.Html, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(">" + key + "<")).Value;
        // Matches the row's __doPostBack call with its HTML-encoded quotes (&#39;). Group 1 is the
        // control target and group 2 the argument, the command name followed by $ and a row
        // number.
        var link = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(" + command + "\\$\\d+)&#39;\\)");
        site.Event(link.Groups[1].Value, link.Groups[2].Value);
    }

    /// <summary>The texts of the cells of the table rows that match <paramref name="pattern"/>, joined by '|'.</summary>
    static List<string> Rows(Site site, string pattern)
    {
        // The tempered pattern (?:(?!<tr).)*? keeps a match from spanning an inner <tr, so nested
        // tables give their innermost rows. Each th or td cell has its tags stripped and is
        // trimmed, and entities such as &nbsp; stay as they are. For example,
        // <tr><td>L1</td><td><b>N5 Alpha Co</b></td></tr> becomes "L1|N5 Alpha Co".
        return Regex.Matches(site.Html, "<tr[^>]*>((?:(?!<tr).)*?)</tr>", RegexOptions.Singleline).Cast<Match>()
            .Select(m => string.Join("|", Regex.Matches(m.Groups[1].Value, "<t[dh][^>]*>(.*?)</t[dh]>", RegexOptions.Singleline).Cast<Match>()
                .Select(c => Regex.Replace(c.Groups[1].Value, "<[^>]*>", "").Trim()))).Where(r => Regex.IsMatch(r, pattern)).ToList();
    }

    [Fact]
    public void ClosedAuctionsListOpensTheConsolidatedReportAndAnalysis()
    {
        var site = AdminTests.SignIn();
        // The single-lot list leaves out N5 Open Brass and the multi-lot line N5 Pipe 2in.
        site.Get("PostAuctionLinks.aspx");
        Assert.Contains("N5 Copper Scrap", site.Html);
        Assert.DoesNotContain("N5 Open Brass", site.Html);
        Assert.DoesNotContain("N5 Pipe 2in", site.Html);
        Command(site, "N5A001", "SingleReport");
        Assert.Equal("/Forward/Admin/Consolidatedreportrevised.aspx?AuctionId=N5A001", site.Url.PathAndQuery);
        Assert.Contains("N5 Seller Co", site.Html);
        Assert.Contains("N5 Alpha Street, Mumbai", site.Html);
        // The first ranked row also carries the lot's serial, id and date cells, and later rows
        // only the rank cells. Ranks run by rising amount: 1050, 1100, 1120.
        Assert.Equal(new[] { "1|N5A001 N5 Copper Scrap|05/11/2026|L1|N5 Alpha Co|1050.00|05/11/2026 10:20:00",
            "L2|N5 Beta Co|1100.00|05/11/2026 10:10:00", "L3|N5 Gamma Co|1120.00|05/11/2026 10:30:00" }, Rows(site, "(^|\\|)L\\d\\|"));
        Assert.Contains("n5 is freight included?", site.Html);
        Assert.Contains("1190.00", site.Html);
        // Captures the chart's data URI so the Word export can be compared with it.
        string chart = Regex.Match(site.Html, "Bid Trend</h3>\\s*<img src=\"(data:image/png;base64,[^\"]+)\"").Groups[1].Value;
        site.Post(site.LinkField("cmdExporttoword"), linkButton: true);
        // The export's first img tag must carry the same data URI, written with single quotes.
        Assert.Equal("<img src='" + chart + "' />", Regex.Match(site.Html, "<img[^>]*>").Value);   // the Word file holds the chart shown
        // Reloads the report, because the export response replaced the page the next link is taken
        // from.
        site.Get("Consolidatedreportrevised.aspx?AuctionId=N5A001");

        site.Post(site.LinkField("lnkAuctionAnalysisReport"), linkButton: true);
        // Hops records the URLs followed, and the last one must be the analysis page.
        Assert.Contains("/Forward/Admin/PostaucanaReport.aspx", site.Hops.Last());
        // From the bids listed in the time-stamp test (Alpha 1150 and 1050, Beta 1100, Gamma 1120)
        // the analysis row counts 4 bids from 3 bidders. The highest bid is Alpha's 1150, and the
        // second-highest is the best of another bidder, Gamma's 1120, not Beta's 1100.
        Assert.Equal("4 3 1150.00 1120.00 N5 Alpha Co N5 Gamma Co", Site.Query("SELECT CONCAT_WS(' ', NoOfBids, NoOfBidders, MaxBidAmount, " +
            "SecondHighBid, BidderName1, BidderName2) FROM PostAuctionAnalysis WHERE AucId = 'N5A001'").Single());
    }

    [Fact]
    public void MultiLotListOpensL1AndConsolidatedReports()
    {
        var site = AdminTests.SignIn();
        site.Get("PostAuctionLinkMulti.aspx");
        Assert.Contains("N5 Multiline Pipes", site.Html);
        Assert.DoesNotContain("N5 Yankee Plates", site.Html);
        Command(site, "N5M", "L1Report");
        Assert.Equal("/Forward/Admin/L1Report.aspx?AuctionId=N5M", site.Url.PathAndQuery);
        // Each line row shows its L1 bidder and amount, the bid count and a duration.
        Assert.Equal(new[] { "1|N5M01|N5 Pipe 2in|100.000|MT|500.00|N5 Beta Co|470.00|06/11/2026 10:08:00|3|00:08:00",
            "2|N5M02|N5 Pipe 4in|50.000|MT|900.00|N5 Gamma Co|860.00|06/11/2026 10:12:00|2|00:12:00" }, Rows(site, "^\\d\\|N5M0"));
        Assert.Contains("Linewise Bidding L1,L2,L3 for:-N5M01 N5 Pipe 2in", site.Html);
        // Only the first four cells are compared. N5M02 has just L1 and L2 because it had two
        // bids.
        Assert.Equal(new[] { "N5M01 N5 Pipe 2in|L1|N5 Beta Co|470.00", "N5M01 N5 Pipe 2in|L2|N5 Alpha Co|480.00",
            "N5M01 N5 Pipe 2in|L3|N5 Gamma Co|490.00", "N5M02 N5 Pipe 4in|L1|N5 Gamma Co|860.00", "N5M02 N5 Pipe 4in|L2|N5 Beta Co|880.00" },
            Rows(site, "\\|L\\d\\|").Select(r => string.Join("|", r.Split('|').Take(4))));

        // Reloads the list, because Command needs the list page's HTML to find the row link.
        site.Get("PostAuctionLinkMulti.aspx");
        Command(site, "N5M", "MultiReport");
        Assert.Equal("/Forward/Admin/ConsolidatedReportMulti.aspx?AuctionId=N5M", site.Url.PathAndQuery);
        Assert.Contains("N5 Multiline Pipes", site.Html);
        Assert.Contains("n5 pipes grade query", site.Html);
        Assert.Contains("n5 delivery in 2 weeks", site.Html);
        Assert.Equal(new[] { "1|N5M01|N5 Pipe 2in|N5 Beta Co|470.00|N5 Alpha Co|480.00", "2|N5M02|N5 Pipe 4in|N5 Gamma Co|860.00|N5 Beta Co|880.00" },
            Rows(site, "^\\d\\|N5M0\\d\\|N5 Pipe \\din\\|N5 "));
        // The Excel export still shows the data, but its lack of __VIEWSTATE shows the body is the
        // export and not the page.
        site.Post(site.LinkField("lnkExportToExcel"), linkButton: true);
        Assert.Contains("N5 Gamma Co", site.Html);
        Assert.DoesNotContain("__VIEWSTATE", site.Html);
    }

    [Fact]
    public void YankeeListOpensL1AndConsolidatedReports()
    {
        var site = AdminTests.SignIn();
        site.Get("PostAuctionLinkSelvaro.aspx");
        Assert.Contains("N5 Yankee Plates", site.Html);
        Assert.DoesNotContain("N5 Multiline Pipes", site.Html);
        Command(site, "N5Y", "L1Report");
        Assert.Equal("/Forward/Admin/L1Report_Selvaro.aspx?AuctionId=N5Y", site.Url.PathAndQuery);
        // Unlike the plain L1 report, this row has a quantity cell (15.000) after the amount.
        Assert.Contains("1|N5Y01|N5 Plate 5mm|20.000|MT|N5 Gamma Co|680.00|15.000|07/11/2026 10:07:00|2|00:07:00", Rows(site, "N5Y01"));
        Assert.Equal(new[] { "N5Y01 N5 Plate 5mm|L1|N5 Gamma Co|680.00|15.000", "N5Y01 N5 Plate 5mm|L2|N5 Alpha Co|690.00|10.000",
            "N5Y02 N5 Plate 8mm|L1|N5 Beta Co|740.00|30.000" }, Rows(site, "\\|L\\d\\|").Select(r => string.Join("|", r.Split('|').Take(5))));

        site.Get("PostAuctionLinkSelvaro.aspx");
        Command(site, "N5Y", "MultiReport");
        Assert.Equal("/Forward/Admin/ConsolidatedReportSelvaro.aspx?AuctionId=N5Y", site.Url.PathAndQuery);
        Assert.Contains("1|N5Y01|N5 Plate 5mm|20.000|MT|2|2|680.00", Rows(site, "N5Y01"));
        Assert.Contains("1|N5Y01|N5 Plate 5mm|L2|N5 Alpha Co|690.00|10.000", Rows(site, "N5Y01"));
        site.Post(site.LinkField("lnkExportToExcel"), linkButton: true);
        Assert.Contains("N5 Plate 8mm", site.Html);
        Assert.DoesNotContain("__VIEWSTATE", site.Html);
    }

    [Fact]
    public void RaJapaneseListOpensTheReportOfTheRfq()
    {
        var site = AdminTests.SignIn();
        site.Get("PostAuctionLinksRA.aspx");
        Assert.Contains("N5 Japanese Bars", site.Html);
        Assert.DoesNotContain("N5 Dutch Coils", site.Html);
        Command(site, "N5J", "RajapaneseReport");
        Assert.Equal("/Forward/Admin/RajapaneseRpt.aspx?Rfqid=N5J", site.Url.PathAndQuery);
        Assert.Contains("N5 Japanese Bars", site.Html);
        // The first five cells give each bidder's name and four counts.
        Assert.Equal(new[] { "N5 Alpha Co|2|2|0|0", "N5 Beta Co|2|1|0|0", "N5 Gamma Co|2|0|1|0" },
            Rows(site, "^N5 \\w+ Co\\|2\\|").Select(r => string.Join("|", r.Split('|').Take(5))));
        // Skip(7) drops the line cells. A rejected bidder shows dashes and an empty &nbsp; cell
        // instead of an amount and time.
        Assert.Equal(new[] { "N5 Alpha Co|400.00|L1|4800.00|09-11-2026 10:02:00|Accepted", "N5 Beta Co|400.00|L2|4800.00|09-11-2026 10:03:00|Accepted",
            "N5 Gamma Co|-|-|-|&nbsp;|Rejected" }, Rows(site, "^1\\|N5J01\\|").Select(r => string.Join("|", r.Split('|').Skip(7))));
        // The page has bids but no best bids, so only the second empty-state message appears.
        Assert.DoesNotContain("No bidding done.", site.Html);
        Assert.Contains("No best bids.", site.Html);
    }

    [Fact]
    public void DutchListAndDutchReportPageOpenTheDutchReport()
    {
        var site = AdminTests.SignIn();
        site.Get("PostAuctionLinksDutac.aspx");
        Assert.Contains("N5 Dutch Coils", site.Html);
        Assert.Contains("600.00", Rows(site, "^N5D\\|").Single());
        Command(site, "N5D", "SingleReport");
        Assert.Equal("/Forward/Admin/DutchRpt.aspx?Rfqid=N5D", site.Url.PathAndQuery);
        // The Dutch bids are ranked by rising amount, 585.00 before 590.00.
        Assert.Equal(new[] { "1|N5 Gamma Co|1|N5D01|585.00|08/11/2026 10:22:00|10.0.5.9", "2|N5 Alpha Co|1|N5D01|590.00|08/11/2026 10:21:00|10.0.5.9" },
            Rows(site, "^\\d\\|N5 \\w+ Co\\|1\\|N5D01"));
        Assert.Contains("N5 Beta Co|600.00|L1", Rows(site, "^1\\|N5D01\\|").First());

        site.Get("ConsolatedreportDutch.aspx");
        // This page takes an RFQ id and lands on the same DutchRpt report as the list link.
        site.Post("btnSubmit", Site.Fields("txtFromAuction", "N5D"));
        Assert.Equal("/Forward/Admin/DutchRpt.aspx?Rfqid=N5D", site.Url.PathAndQuery);
        Assert.Contains("N5 Dutch Coils", site.Html);
    }

    [Fact]
    public void ClosedRfqListShowsEveryClosedRfq()
    {
        var site = AdminTests.SignIn();
        site.Get("postauctionsinlerfq.aspx");
        foreach (var rfq in new[] { "N5 Multiline Pipes", "N5 Yankee Plates", "N5 Dutch Coils", "N5 Japanese Bars" })
            Assert.Contains(rfq, site.Html);
        // Command picks the first row showing N5M and opens its L1 report.
        Command(site, "N5M", "L1Report");
        Assert.Equal("/Forward/Admin/L1Report.aspx?AuctionId=N5M", site.Url.PathAndQuery);
        Assert.Contains("Linewise Bidding L1,L2,L3 for:-N5M02 N5 Pipe 4in", site.Html);
    }

    [Fact]
    public void ClosedAuctionStatusShowsEachLotsL1()
    {
        var site = AdminTests.SignIn();
        site.Get("AuctionStatusClosedPreview.aspx");
        // Each closed lot shows its seller, end time, bid count, L1 amount and bidder, then three
        // N flags.
        Assert.Contains("N5A001|N5 Copper Scrap|N5 Seller Co|11/05/2026 11:00:00|4|1050.00|N5 Alpha Co|N|N|N", Rows(site, "^N5A001\\|"));
        Assert.Contains("N5M01|N5 Pipe 2in|N5 Seller Co|11/06/2026 11:00:00|3|470.00|N5 Beta Co|N|N|N", Rows(site, "^N5M01\\|"));
        // N5A002 has no row on this page.
        Assert.Empty(Rows(site, "^N5A002\\|"));
    }

    [Fact]
    public void BidAndPrebidTimeStampsOfARange()
    {
        var site = AdminTests.SignIn();
        site.Get("AuctionBidTimeStamp.aspx");
        // The range is compared as strings, so N5A001..N5A002 covers both copper lots.
        site.Post(site.Field("btnSubmit"), Site.Fields(site.Field("txtFromAuction"), "N5A001", site.Field("txtToAuction"), "N5A002"));
        // Skip(2).Take(2) keeps each bid's bidder and amount, in the order listed.
        Assert.Equal(new[] { "N5 Alpha Co|1150.00", "N5 Beta Co|1100.00", "N5 Alpha Co|1050.00", "N5 Gamma Co|1120.00" },
            Rows(site, "^N5A001\\|").Select(r => string.Join("|", r.Split('|').Skip(2).Take(2))));
        // Only the start of the IP is matched in the last row.
        Assert.Contains("N5A001|N5 Copper Scrap|N5 Gamma Co|1120.00|Manual|Valid|05/11/2026 10:30:00.000000|10.0.5.", Rows(site, "^N5A001\\|").Last());

        site.Get("PrebidReport.aspx");
        // The same field dictionary is posted again for the export, which needs the range too.
        var range = Site.Fields(site.Field("txtFromAuction"), "N5A001", site.Field("txtToAuction"), "N5M02");
        site.Post(site.Field("btnSubmit"), range);
        // The range N5A001..N5M02 compares as strings and takes in N5M01. An empty remark shows as
        // &nbsp;.
        Assert.Equal(new[] { "N5A001|N5 Copper Scrap|N5 Alpha Co|1190.00|&nbsp;|04/11/2026 09:00:00.000000|10.0.5.7",
            "N5A001|N5 Copper Scrap|N5 Beta Co|1180.00|&nbsp;|04/11/2026 09:30:00.000000|10.0.5.7",
            "N5M01|N5 Pipe 2in|N5 Gamma Co|495.00|n5 delivery in 2 weeks|05/11/2026 12:00:00.000000|10.0.5.7" }, Rows(site, "^N5"));
        site.Post(site.LinkField("lnkExporttoexcel"), range, linkButton: true);
        Assert.Contains("n5 delivery in 2 weeks", site.Html);
        Assert.DoesNotContain("__VIEWSTATE", site.Html);
        site.Get("PrebidReport.aspx");
        site.Post(site.Field("ImgBack"));
        Assert.EndsWith("/adminpage.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void ReportPagesWithoutTheirInput()
    {
        var site = AdminTests.SignIn();
        site.Get("Timestamp.aspx");
        // Opened without input, the heading label is empty.
        Assert.Equal("", Regex.Match(site.Html, "<span id=\"lblHeading\">(.*?)</span>").Groups[1].Value);
        site.Get("SingleConsolatedReport.aspx");
        site.Post("btnsubmit", Site.Fields("TextBox1", "N5A001"));
        // The page stays put and keeps the typed id.
        Assert.EndsWith("/Forward/Admin/SingleConsolatedReport.aspx", site.Url.AbsolutePath);
        Assert.Contains("value=\"N5A001\"", site.Html);
        site.Get("~/Forward/Admin/adminlogout.aspx");
        site.Get("~/Forward/Admin/PostAuctionLinks.aspx");
        // After logout, an admin page sends the browser to AdminLogin.
        Assert.EndsWith("/Forward/Admin/AdminLogin.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void JapaneseCompleteReportOfASellersAuctionNo()
    {
        string seller = Site.Query("SELECT MemberId FROM Member WHERE IELoginName = 'n5_seller'").Single();
        var site = AdminTests.SignIn();
        site.Get("RaJapaneseCompleteReport.aspx");
        Assert.Contains("<option value=\"" + seller + "\">N5 Seller Co</option>", site.Html);
        // Choosing a seller and date fills the search-key dropdown with that seller's auction
        // names.
        site.Post("btnsubmit", Site.Fields("ddlSellerName", seller, "txtPreferredDateTime", "09/11/2026"));
        Assert.Contains("<option value=\"n5 bars\">n5 bars</option>", site.Html);
        var report = Site.Fields("ddlSellerName", seller, "txtPreferredDateTime", "09/11/2026", "ddlsearchkey", "n5 bars");
        site.Post("btngetreport", report);
        // The summary table's label/value rows come back as four cells each.
        Assert.Equal(new[] { "Lots|2|Material|N5 Bar 10mm lot", "Quantity|12.000 MT|Location|Pune yard", "Step|10.00|Start|09/11/2026 10:00" },
            Rows(site, "^(Lots|Quantity|Step)\\|"));
        Assert.Equal(new[] { "1|N5J01|N5 Bar 10mm|N5 Alpha Co|400.00|Accepted|09/11/2026 10:02:00", "1|N5J01|N5 Bar 10mm|N5 Beta Co|400.00|Accepted|09/11/2026 10:03:00",
            "1|N5J01|N5 Bar 10mm|N5 Gamma Co|400.00|Rejected|09/11/2026 10:04:00", "2|N5J02|N5 Bar 12mm|N5 Alpha Co|390.00|Accepted|09/11/2026 11:05:00" },
            Rows(site, "^\\d\\|N5J0"));
        site.Post("btnexport", report);
        // The export upper-cases the seller's name.
        Assert.Contains("Name of Seller : N5 SELLER CO", site.Html);
        Assert.Contains("N5 Gamma Co", site.Html);
        site.Get("RaJapaneseCompleteReport.aspx");
        site.Post("lnkHome", linkButton: true);
        Assert.EndsWith("/Forward/admin/AdminPage.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void BiddersPrebidAndPostBidSheets()
    {
        // Finds Beta's registration on N5M01, whose BuyerAuctionId opens both bid sheets.
        string reg = Site.Query("SELECT ab.BuyerAuctionId FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId " +
            "WHERE ab.AuctionId = 'N5M01' AND m.IELoginName = 'n5_beta'").Single();
        var site = AdminTests.SignIn();
        site.Get("Prebiddetails.aspx?BuyerAuctionid=" + reg);
        Assert.Contains(">N5M</span>", site.Html);
        Assert.Contains(">N5 Beta Co</span>", site.Html);
        // The text inputs run item, quantity, rate and total for each row, then the grand total:
        // 10×45=450 and 5×50=250 give 700.00.
        Assert.Equal(new[] { "n5 pipe A", "10", "45", "450", "n5 pipe B", "5", "50", "250", "Grand Total:", "700.00" },
            Regex.Matches(site.Html, "<input[^>]*type=\"text\"[^>]*value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value));
        Assert.Contains("id=\"txtRate1\"", site.Html);
        site.Post(site.LinkField("lnkExporttoexcel"), linkButton: true);
        // The export is the exact tab-separated body: a header and one line per item, with no
        // grand total.
        Assert.Equal("Item\tQty\tRate\tTotal\nn5 pipe A\t10\t45\t450\nn5 pipe B\t5\t50\t250\n", site.Html);

        site.Get("Postbiddetails.aspx?BuyerAuctionid=" + reg);
        // The post-bid rates give 10×30=300 and 5×34=170, so 470.00.
        Assert.Equal(new[] { "n5 pipe A", "10", "30", "300", "n5 pipe B", "5", "34", "170", "Grand Total:", "470.00" },
            Regex.Matches(site.Html, "<input[^>]*type=\"text\"[^>]*value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value));
        site.Post(site.LinkField("lnkExporttoexcel"), linkButton: true);
        // This export's body starts with its labels and values run together, with no separators
        // between them.
        Assert.StartsWith("Supplier DataLot ID:N5MProject:N5 Steel EventSuppllier Name:N5 Beta CoBid Amount:470.00", site.Html);
    }
}
