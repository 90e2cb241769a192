/*
 * Checks the seller's live consoles against the q4_ test data. Seller signs in to the purchasing
 * group and lands on AuctionType.aspx; each test then opens one console and checks the lots, bids,
 * buyer counts and messages it shows, and the rows changed by its buttons. GridCommand clicks a
 * grid row found by its text. Hops lists the redirects taken, so a route can be checked even when
 * the target page redirects again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The seller's live consoles: his RFQs routed by type (AuctionType), the Dutch countdown, his auctions
/// in progress, one lot's preview and console, his online lots, the Dutch, RA-Japanese, multiline and Yankee monitors,
/// the bid graph and the mail to admin (test data in tests/seller_consoles.sql, names q4_).</summary>
public class SellerConsoleTests
{
    /// <summary>The seller signs in as a member, picks his purchasing group and signs in to it: AuctionType.aspx.</summary>
    static Site Seller() { return new Site().SignInToGroup("q4_seller", "Seller@123", "q4_Live Group", "q4_pg", "Pg@12345"); }

    [Fact]
    public void SellerOpensHisRfqsByType()
    {
        var site = Seller();
        Assert.EndsWith("/Forward/supplier/AuctionType.aspx", site.Url.AbsolutePath);
        Assert.Contains("q4_reverse lots", site.Html);
        Assert.Contains("RA Japanese", site.Html);
        // Each RFQ's auction type decides the page it opens.
        var routes = new Dictionary<string, string> { { "Q4RFQ1", "/Forward/supplier/multibiding.htm" },
            { "Q4RFQ2", "/Forward/supplier/TimeRemainingclock.aspx" }, { "Q4RFQ3", "/Forward/supplier/DutchAuctionMultibidscreen.aspx" },
            { "Q4RFQ4", "/Forward/supplier/RajapaneseSellerView.aspx" }, { "Q4RFQ5", "/Forward/supplier/MultilineSellerView.aspx" },
            { "Q4RFQ6", "/Forward/supplier/selvarobuyerview.aspx" } };
        foreach (var r in routes)
        {
            // The page is reloaded on each turn because the click leaves AuctionType.
            site.Get("~/Forward/supplier/AuctionType.aspx");
            site.GridCommand(">" + r.Key + "<", r.Key);
            // The path's case differs between routes, so it is compared without regard to case.
            Assert.Equal(r.Value, site.Hops.FirstOrDefault(), StringComparer.OrdinalIgnoreCase);
        }
        site.Get("~/Forward/supplier/AuctionType.aspx");
        site.GridCommand(">Q4RFQ7<", "Q4RFQ7");
        Assert.Contains("alert('Auction Over')", site.Html);
        // The previous alert left the grid on the page, so the next row can be clicked without
        // reloading.
        site.GridCommand(">Q4RFQ8<", "Q4RFQ8");
        Assert.Contains("alert('Auction Not Yet Start')", site.Html);
    }

    [Fact]
    public void SellerWatchesTheCountdownToHisDutchAuction()
    {
        var site = Seller();
        site.GridCommand(">Q4RFQ2<", "Q4RFQ2");
        Assert.Contains("value=\"1\" readonly=\"ReadOnly\" name=\"remainingtimedays\"", site.Html);   // starts in 25 hours
        // The auction starts 25 hours after the data was loaded, so by the time the test runs the
        // hour box may already read 0.
        Assert.Matches("value=\"(0|1)\" readonly=\"ReadOnly\" name=\"remainingtimehr\"", site.Html);
        // A Dutch RFQ under way: the clock goes on to its monitor.
        site.Get("~/Forward/Supplier/TimeRemainingclock.aspx?Rfqid=Q4RFQ3");
        Assert.Equal("/Forward/Supplier/DutchAuctionMultibidscreen.aspx", site.Hops.FirstOrDefault(), StringComparer.OrdinalIgnoreCase);
    }

    [Fact]
    public void SellerWatchesHisAuctionsInProgress()
    {
        var site = Seller();
        site.Get("~/Forward/Supplier/AuctionInProgressPreview.aspx");
        Assert.Contains("q4_Copper cable", site.Html);
        Assert.Contains("q4_Japanese lot", site.Html);
        // A lot whose auction is over is not listed, and 850.00 is the best bid shown.
        Assert.DoesNotContain("q4_Old lot", site.Html);
        Assert.Contains("850.00", site.Html);
        site.GridCommand("q4_Copper cable", "Q4A0001");
        // The command returns the link to the lot's preview rather than redirecting.
        Assert.Contains("AuctionBidPreview.aspx?AuctionID=Q4A0001", site.Html);

        site.Get("AuctionBidPreview.aspx?AuctionID=Q4A0001");
        Assert.Contains("q4_Copper cable", site.Html);
        Assert.Contains("q4_Seller please confirm quantity", site.Html);
        Assert.DoesNotContain("q4_Bids close on time", site.Html);   // the admin's message to the bidders
        // The bid amounts are read in page order, which is ascending.
        var bids = Regex.Matches(site.Html, @"q4_(Alpha|Beta|Gamma)\w* \w+</td><td>(\d+)\.00").Cast<Match>().Select(m => m.Groups[2].Value).ToList();
        Assert.Equal(new[] { "850", "880", "900", "950" }, bids);

        site.Get("AuctionInProgressMultiBidPreview.aspx");
        Assert.Contains("q4_Brass fittings", site.Html);
        // Newlines are removed so the pattern can match across rows; each lot lists its bidders
        // from best bid upward.
        Assert.Matches(@"q4_Beta Metals: 850\.00.*q4_Alpha Traders: 880\.00.*q4_Gamma Steel: 950\.00", site.Html.Replace("\n", " "));
        Assert.Contains("q4_Bids close on time", site.Html);
        // The first repeater row's link opens the admin preview of that lot in a new window.
        site.Post("Repeater1$ctl01$lnkAuctionId", null, true);
        Assert.Contains("window.open(\"../admin/auctionItemDetailsPreview.aspx?AuctionId=Q4A0001\")", site.Html);
    }

    [Fact]
    public void SellerChangesBlocksAndOpensHisOnlineLots()
    {
        var site = Seller();
        site.Get("~/Forward/HomepageSupplier.aspx");
        // The open-lots link leads to a frameset whose frame loads MultibidSupplier.aspx.
        site.Post("lblOPenLots", null, true);
        Assert.EndsWith("/multibiding.htm", site.Url.AbsolutePath);
        Assert.Contains("src=\"MultibidSupplier.aspx\"", site.Html);
        site.Get("MultibidSupplier.aspx");
        Assert.Contains("q4_Copper cable", site.Html);
        Assert.Contains("850.00", site.Html);
        Assert.DoesNotContain("q4_Old lot", site.Html);
        // The lot's row prefix is found through its opening-price box showing 1000.00.
        string row = Regex.Match(site.Html, @"value=""1000.00"" name=""(gvAuctionData\$ctl\d+)\$TxtOpening""").Groups[1].Value;
        site.Post(row + "$btnsubmit", new Dictionary<string, string> { { row + "$TxtOpening", "1200" } });
        Assert.Contains("alert('Opening price is changed to 1200 ')", site.Html);
        Assert.Equal("1200.00", Site.One("SELECT OpeningPrice FROM Auction WHERE AuctionId = 'Q4A0001'"));
        // Changing the opening price also records one message to the bidders.
        Assert.Equal("1", Site.One("SELECT COUNT(*) FROM AuctionMessage WHERE AuctionId = 'Q4A0001' AND Message LIKE 'Opening Amount has been changed to 1200.Kindly%'"));

        // The block button toggles: Y after the first click, with the button showing B, and N
        // after the second.
        site.Post(row + "$btnblock");
        Assert.Equal("Y", Site.One("SELECT Blocked FROM Auction WHERE AuctionId = 'Q4A0001'"));
        site.Get("MultibidSupplier.aspx");
        Assert.Contains("name=\"" + row + "$btnblock\" value=\"B\"", site.Html);
        site.Post(row + "$btnblock");
        Assert.Equal("N", Site.One("SELECT Blocked FROM Auction WHERE AuctionId = 'Q4A0001'"));

        site.GridCommand("q4_Copper cable", "Q4A0001");
        // The command loads the lot's console into the frame named main.
        Assert.Contains("window.parent.frames['main'].location=\"AuctionMultibidscreen2.aspx?auctionid=Q4A0001\"", site.Html);
    }

    [Fact]
    public void SellerRunsTheConsoleOfOneLot()
    {
        var site = Seller();
        // The console's posts carry its checked radio button ("this lot"), as a browser's do.
        Action<string, string, string> click = (control, field, value) =>
            site.Post(control, new Dictionary<string, string> { { "Extend", "rbtnForOneLot" }, { field, value }, { "TxtOpening", "1000.00" } });
        // TxtOpening is always posted as 1000.00 by the click helper.
        site.Get("~/Forward/Supplier/AuctionMultibidscreen2.aspx?auctionid=Q4A0002");
        Assert.Contains("q4_Brass fittings", site.Html);
        Assert.Contains("Registered Buyers: 3", site.Html);
        Assert.Contains("Online Buyers: 2", site.Html);
        Assert.Contains("q4_Alpha Traders", site.Html);

        click("imgbtnChangeReserve", "txtReservePrice", "450");
        Assert.Contains("alert('Reserve price is changed to 450')", site.Html);
        Assert.Equal("450.00", Site.One("SELECT ReservePrice FROM Auction WHERE AuctionId = 'Q4A0002'"));
        // A decrement of 2000 is not below the opening price and is refused; BidIncrement stays at
        // 50.00.
        click("ImgbtnChangeInc", "txtBidIncrement", "2000");
        Assert.Contains("alert('Bid decrement must be less than Opening price')", site.Html);
        Assert.Equal("50.00", Site.One("SELECT BidIncrement FROM Auction WHERE AuctionId = 'Q4A0002'"));

        // The end time is read before the extension so the difference can be measured.
        string end = Site.One("SELECT EndTime FROM Auction WHERE AuctionId = 'Q4A0002'");
        click("imgBtnExtend", "ddTime", "0");
        Assert.Contains("alert('Time extension must be greater than 0')", site.Html);
        click("imgBtnExtend", "ddTime", "5");
        Assert.Contains("alert('Auction extended sucessfully')", site.Html);
        // Extending by 5 moves the end time exactly 5 minutes later.
        Assert.Equal("5", Site.One("SELECT TIMESTAMPDIFF(MINUTE, '" + end + "', EndTime) FROM Auction WHERE AuctionId = 'Q4A0002'"));

        click("btnBrodcast", "txtMessage", "");
        Assert.Contains("alert('Message should not be blank')", site.Html);
        click("btnBrodcast", "txtMessage", "q4_Please watch lot two");
        Assert.Contains("alert('Message Has been sent')", site.Html);
        Assert.Contains("q4_Please watch lot two", site.Html);
        // The broadcast from the lot's console is filed under its RFQ, Q4RFQ1.
        Assert.Equal("B A Q4RFQ1", Site.One("SELECT CONCAT(MsgFrom, ' ', MsgTo, ' ', RfqId) FROM AuctionMessage WHERE Message = 'q4_Please watch lot two'"));

        // The bidder's link shows his bid history.
        site.Get("AuctionMultibidscreen2.aspx?auctionid=Q4A0001");
        Assert.Matches(@"L1</td><td[^>]*>850\.00", site.Html);
        // The bidder's name is the command, and the radio button has to be posted with it.
        site.GridCommand("q4_Beta Metals", "q4_Beta Metals", new Dictionary<string, string> { { "Extend", "rbtnForOneLot" } });
        // That bidder has bid twice, 850.00 and then 900.00.
        Assert.Matches(@"q4_Beta Metals</td><td>850\.00.*q4_Beta Metals</td><td>900\.00", site.Html.Replace("\n", " "));

        site.Post("Lnkgraph", new Dictionary<string, string> { { "Extend", "rbtnForOneLot" } }, true);
        Assert.Contains("window.open(\"allbidderbidgraph.aspx\")", site.Html);
        site.Get("allbidderbidgraph.aspx");
        // The graph page embeds the chart as a PNG data URI.
        Assert.Contains("src=\"data:image/png;base64,", site.Html);
    }

    [Fact]
    public void SellerMonitorsHisDutchAndJapaneseRfqs()
    {
        var site = Seller();
        site.Get("~/Forward/Supplier/DutchAuctionMultibidscreen.aspx?rfqid=Q4RFQ3");
        Assert.Contains("q4_Dutch lot one", site.Html);
        // Only the Dutch RFQ's first lot is listed.
        Assert.DoesNotContain("q4_Dutch lot two", site.Html);
        Assert.Contains("Registered Buyers: 3", site.Html);
        Assert.Contains("970.00", site.Html);
        // A message of only a space counts as blank.
        site.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", " " } });
        Assert.Contains("alert('Message should not be blank')", site.Html);
        string beta = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'q4_bidder2'");
        site.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", "q4_Dutch lot two follows" }, { "ddlsupplierlist", beta } });
        Assert.Contains("alert('Message has been sent')", site.Html);
        Assert.Contains("q4_Dutch lot two follows", site.Html);
        // A message to one supplier stores his member id with MsgTo S.
        Assert.Equal(beta + " S", Site.One("SELECT CONCAT(MemberId, ' ', MsgTo) FROM AuctionMessage WHERE RfqId = 'Q4RFQ3' AND Message = 'q4_Dutch lot two follows'"));

        site.Get("RajapaneseSellerView.aspx?rfqid=Q4RFQ4");
        Assert.Contains("q4_Japanese lot", site.Html);
        Assert.Contains("q4_Seller Co", site.Html);
        Assert.Contains("<td>50.00</td><td>960.00</td>", site.Html);   // the live lot's decrement and best bid
        // The block button's row prefix, so the post below blocks lot Q4A0006.
        string row = Regex.Match(site.Html, @"name=""(gvAuctionData\$ctl\d+)\$btnblock""").Groups[1].Value;
        site.Post(row + "$btnblock");
        Assert.Equal("Y", Site.One("SELECT Blocked FROM Auction WHERE AuctionId = 'Q4A0006'"));
    }

    [Fact]
    public void SellerMonitorsHisMultilineRfq()
    {
        var site = Seller();
        site.GridCommand(">Q4RFQ5<", "Q4RFQ5");
        Assert.Contains("q4_Line one", site.Html);
        Assert.Contains("q4_Line two", site.Html);
        // Each line lists its bidders in order, with their bids.
        Assert.Matches(@"q4_Line one</td>.*<td>q4_Alpha Traders</td><td>920\.00</td><td>q4_Gamma Steel</td><td>940\.00</td>", site.Html);
        Assert.Contains("Registered Buyers: 3", site.Html);
        // Each column's "-" link posts back; its target is taken from the HTML-encoded
        // __doPostBack call.
        var hide = Regex.Matches(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\"[^>]*>-<").Cast<Match>().ToList();
        site.Post(hide[3].Groups[1].Value, null, true);   // hides the fourth column, Location
        // The hidden column is then listed as an option.
        Assert.Contains(">Location</option>", site.Html);
        site.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", "q4_All lines are open" }, { "ddlsupplierlist", "0" } });
        Assert.Contains("alert('Message has been sent')", site.Html);
        // Supplier "0" sends to everyone and stores no member id: CONCAT_WS skips that NULL,
        // leaving "Q4RFQ5 S".
        Assert.Equal("Q4RFQ5 S", Site.One("SELECT CONCAT_WS(' ', RfqId, MemberId, MsgTo) FROM AuctionMessage WHERE Message = 'q4_All lines are open'"));

        site.Get("MultilinesellerViewwithallbidder.aspx?rfqid=Q4RFQ5");
        // The all-bidder view ranks bidders within each line: L1 and L2 on line one, L1 on line
        // two.
        Assert.Matches(@"Q4A0007</td><td>q4_Line one</td><td>q4_Alpha Traders</td><td[^>]*>920\.00</td><td>L1</td>", site.Html);
        Assert.Matches(@"Q4A0007</td><td>q4_Line one</td><td>q4_Gamma Steel</td><td>940\.00</td><td>L2</td>", site.Html);
        Assert.Matches(@"Q4A0008</td><td>q4_Line two</td><td>q4_Beta Metals</td><td[^>]*>980\.00</td><td>L1</td>", site.Html);
        Assert.Contains("q4_All lines are open", site.Html);
        site.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", "" } });
        Assert.Contains("alert('Message should not be blank')", site.Html);
        site.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", "q4_Lines close at five" } });
        Assert.Contains("alert('Message Has been sent')", site.Html);
        // A broadcast from this page is stored as B to A, unlike the S messages of the monitor.
        Assert.Equal("B A", Site.One("SELECT CONCAT(MsgFrom, ' ', MsgTo) FROM AuctionMessage WHERE RfqId = 'Q4RFQ5' AND Message = 'q4_Lines close at five'"));
    }

    [Fact]
    public void SellerMonitorsHisYankeeRfq()
    {
        var site = Seller();
        site.GridCommand(">Q4RFQ6<", "Q4RFQ6");
        Assert.Contains("q4_Yankee lot", site.Html);
        Assert.Contains("<td>910.00</td><td>4.000</td><td>930.00</td><td>6.000</td>", site.Html);   // L1 and L2 with quantities
        // The remaining time starts with 01 and shows 00 to 29 minutes.
        Assert.Matches("id=\"LblRemainTime\">01:[0-2][0-9]:", site.Html);
        // The command argument is "1", and it opens the lot's details page in a new window.
        site.GridCommand("q4_Yankee lot", "1");
        Assert.Contains("window.open(\"AuctionDetails.aspx?AuctionId=Q4A0009\")", site.Html);
        site.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", "" } });
        Assert.Contains("alert('Message should not be blank')", site.Html);
    }

    [Fact]
    public void SellerOpensTheMailToAdmin()
    {
        var site = Seller();
        site.Get("~/Forward/Supplier/mailtoadmin.aspx?aucid=Q4A0001");
        // The lot id from the query string is shown in the form's label.
        Assert.Contains("_lblaucid\">Q4A0001<", site.Html);
        // Its send button does nothing (the handler is empty): the form comes back as it was.
        site.Post(site.Field("ibtnsend"), new Dictionary<string, string> { { site.Field("txtmailsubject"), "q4_subject" } });
        Assert.Contains(">Q4A0001<", site.Html);
    }
}
