/*
 * Drives the bidder's auction pages through Site sessions and checks three things: the returned
 * HTML, the redirect paths and the database rows read back with Site.Query. Helpers sign a bidder
 * in past the agreement page, click grid commands and link buttons by their visible text, read
 * label text, and post bids with the confirm field already answered. Some tests change seed rows
 * first (start and end times, rule flags, the enabled state, the attachment id). They do this
 * inside try blocks and set fixed values back in finally, so a failing assert doesn't leave the
 * change behind. Bids placed by one test stay in the database, so some checks count or search rows
 * rather than expecting an exact set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The bidder's bidding screens on the data of tests/bidding.sql: his RFQs routed by type, the countdowns,
/// the lots list and the single-lot screens, his bid history and graph, the multi-lot pages and the bid popup, the
/// server-time frame and the technical report.
/// </summary>
public class BiddingScreenTests
{
    /// <summary>
    /// Prefix that ASP.NET puts on controls inside the master page's content placeholder, so posted
    /// names match the rendered ones, e.g. P + "btnSubmit" is
    /// "ctl00$ContentPlaceHolder1$btnSubmit"; only the bid popup test needs it.
    /// </summary>
    const string P = "ctl00$ContentPlaceHolder1$";

    /// <summary>A bidder signs in and agrees, which lands him on his RFQ list (Buyer/checkbuyerscreen.aspx).</summary>
    static Site Bidder(string login, string password)
    {
        var site = new Site().SignIn(login, password);
        site.Post("btnAgree");
        // Compared ignoring case because the test refers to the same page as both
        // checkbuyerscreen.aspx and CheckBuyerScreen.aspx.
        Assert.Equal("/Forward/Buyer/checkbuyerscreen.aspx", site.Url.AbsolutePath, ignoreCase: true);
        return site;
    }

    /// <summary>Clicks the grid's command link (a ButtonField: __doPostBack(grid, 'Command$row')) on the row of <paramref name="text"/>.</summary>
    static void RowCommand(Site site, string grid, string command, string text)
    {
        // Finds the row index inside the rendered postback call, whose quote is HTML-encoded: for
        // "RfqID$3&#39;)\">J7R01<" it captures 3 and raises event argument "RfqID$3". If the text
        // isn't on the page the group is empty and the argument becomes just "RfqID$".
        string row = Regex.Match(site.Html, Regex.Escape(command) + "\\$(\\d+)&#39;\\)\">" + Regex.Escape(text) + "<").Groups[1].Value;
        site.Event(grid, command + "$" + row);
    }

    /// <summary>Clicks the link button whose text is <paramref name="text"/>.</summary>
    static void Link(Site site, string text)
    {
        // The target comes from Site.LinkTarget for the link's text and is raised with no
        // argument, as a LinkButton click would be.
        site.Event(site.LinkTarget(text));
    }

    /// <summary>
    /// Reads the text between the element with this id and the next '&lt;', e.g. &lt;span
    /// id="lblRank"&gt;L1&lt;/span&gt; gives "L1"; an element that is missing or holds nested
    /// markup gives "".
    /// </summary>
    static string Label(Site site, string id)
    {
        return Regex.Match(site.Html, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;
    }

    /// <summary>Submits a bid on a single-lot screen in the given mode, confirmed as the page's confirm box does.</summary>
    static void Bid(Site site, string mode, string field = null, string value = null)
    {
        // hdnbox set to "Yes" stands for the confirm box's answer and RadioButtonList1 picks the
        // bid mode; with no field given only those two are posted, beside whatever Site.Post sends
        // itself.
        var fields = new Dictionary<string, string> { { "RadioButtonList1", mode }, { "hdnbox", "Yes" } };
        if (field != null) fields[field] = value;
        site.Post("btnSubmit", fields);
    }

    /// <summary>
    /// Each RFQ in the bidder's list opens a different page depending on its type, and an auction
    /// that is over only raises an alert.
    /// </summary>
    [Fact]
    public void RfqListRoutesByAuctionType()
    {
        var site = Bidder("j7_bidder", "J7bid@123");
        foreach (var rfq in new[] { "J7R01", "J7R02", "J7R03", "J7R04", "J7R05", "J7R06" }) Assert.Contains(">" + rfq + "<", site.Html);
        Assert.DoesNotContain("J7R07", site.Html);

        RowCommand(site, "gvAuctionDetails", "RfqID", "J7R01");
        Assert.EndsWith("/Forward/Buyer/multibid.aspx", site.Url.AbsolutePath);
        Assert.Contains("src=\"multibidAuctionList.aspx\"", site.Html);
        // Each row click leaves the list, so the list is fetched again before the next click;
        // RowCommand needs the grid's HTML to find the row index.
        site.Get("CheckBuyerScreen.aspx");
        RowCommand(site, "gvAuctionDetails", "RfqID", "J7R05");
        // Clicking J7R05 passes through exactly one hop, the currency acceptance page.
        Assert.Equal("/Forward/Buyer/CurrencyAcceptance.aspx", site.Hops.Single());
        site.Get("CheckBuyerScreen.aspx");
        RowCommand(site, "gvAuctionDetails", "RfqID", "J7R06");
        Assert.Contains("alert('Auction Over')", site.Html);

        // Dutch and Yankee RFQs count down to their start, with the Dutch rules; once started they go to their screens.
        RowCommand(site, "gvAuctionDetails", "RfqID", "J7R02");
        Assert.Equal("/Forward/Buyer/TimeRemainingClock.aspx", site.Url.AbsolutePath);
        // The hours field may show 23 or 0; 23 fits a start one day ahead, which is what the
        // finally block below sets.
        Assert.Matches("value=\"(23|0)\"[^>]*name=\"remainingtimehr\"", site.Html);
        Assert.Contains("Dutch auction rules", site.Html);
        site.Get("CheckBuyerScreen.aspx");
        RowCommand(site, "gvAuctionDetails", "RfqID", "J7R03");
        Assert.Equal("/Forward/Buyer/timeremselvaro.aspx", site.Url.AbsolutePath);
        Assert.Matches("value=\"1\"[^>]*name=\"remainingtimehr\"", site.Html);
        // Moving both starts one minute into the past makes the countdown pages forward to their
        // bidding screens; the finally block then puts the starts one day ahead rather than back
        // to the seed values.
        Site.Query("UPDATE Auction SET StartTime = NOW() - INTERVAL 1 MINUTE WHERE AuctionId IN ('J7A03', 'J7A04')");
        try
        {
            site.Get("timeremselvaro.aspx?Rfqid=J7R03");
            Assert.Equal("/Forward/Buyer/selvaroauction.aspx", site.Hops.First());
            site.Get("TimeRemainingClock.aspx?Rfqid=J7R02");
            Assert.Equal("/Forward/Buyer/DutchbidAuctionList.aspx", site.Hops.First());
        }
        finally { Site.Query("UPDATE Auction SET StartTime = NOW() + INTERVAL 1 DAY WHERE AuctionId IN ('J7A03', 'J7A04')"); }
    }

    /// <summary>
    /// The lot list shows the bidder's company, the selected seller and only the lots that have
    /// started, and records the bidder as logged in to them. Its links send the main frame to the
    /// screen for each lot's type, and Home records a logout.
    /// </summary>
    [Fact]
    public void LotListOpensTheBiddingScreenAndTracksTheLogOut()
    {
        var site = Bidder("j7_bidder", "J7bid@123");
        site.Get("multibidAuctionList.aspx");
        Assert.Contains("j7 Bidder Co", site.Html);
        Assert.Contains("<option selected=\"selected\" value=\"" + Site.MemberId("j7_seller") + "\">j7 Seller Co</option>", site.Html);
        foreach (var lot in new[] { "J7A01", "J7A02", "J7A05", "J7A06" }) Assert.Contains(">" + lot + "<", site.Html);
        // J7A03 is left out of the list; the single-lot test shows it as not yet started.
        Assert.DoesNotContain("J7A03", site.Html);
        Assert.Equal("Y", Site.Query("SELECT LoggedIn FROM AuctionBidder WHERE AuctionId = 'J7A02' AND BuyerRegId = " + Site.MemberId("j7_bidder")).Single());

        Link(site, "J7A02");
        // The link click answers with a script rather than a redirect; the script points the
        // parent's "main" frame at the lot screen, and rank-only J7A05 gets the forrank screen.
        Assert.Contains("window.parent.frames['main'].location=\"AuctionMultibid2.aspx?auctionid=J7A02\"", site.Html);
        Link(site, "J7A05");
        Assert.Contains("window.parent.frames['main'].location=\"AuctionMultibid2forrank.aspx?auctionid=J7A05\"", site.Html);

        Link(site, "Home");
        Assert.Equal("/Forward/Homepage.aspx", site.Url.AbsolutePath, ignoreCase: true);
        // Picks the newest finished login track row (highest LoginTrackId) and checks that
        // Properlogout and logoutstatus, joined by a space, read "ILogout Y".
        Assert.Equal("ILogout Y", Site.Query("SELECT CONCAT(Properlogout, ' ', logoutstatus) FROM MemberLoginTrack WHERE LogoutTime IS NOT NULL AND MemberId = " + Site.MemberId("j7_bidder") + " ORDER BY LoginTrackId").Last());
    }

    [Fact]
    public void BidderBidsOnALotTypedFromTheListOwnDecrementAndAutoBid()
    {
        var bidder = Bidder("j7_bidder", "J7bid@123");
        bidder.Get("AuctionMultibid2.aspx?auctionid=J7A01");
        Assert.Contains("Reverse (No Ties)", bidder.Html);
        Assert.Equal("1000.00", Label(bidder, "lblOPening"));
        Assert.Contains("j7 bidding closes on time", bidder.Html);
        // The bidder sees the message meant for bidders but not the one meant for the seller; the
        // server-time test checks the reverse for the seller.
        Assert.DoesNotContain("j7 seller please stay online", bidder.Html);
        Bid(bidder, "Enter Bid", "TxtBid", "990");
        Assert.Equal("990.00", Label(bidder, "lblYourBid"));
        Assert.Equal("L1", Label(bidder, "lblRank"));

        var rival = Bidder("j7_rival", "J7riv@123");
        rival.Get("AuctionMultibid2.aspx?auctionid=J7A01");
        // The rival's pick list starts one decrement under the current best: 990 - 10 = 980.
        Assert.Contains("<option value=\"980.00\">980.00</option>", rival.Html);
        Bid(rival, "Select Bid", "ddlBidValues", "980.00");
        Assert.Equal("L1", Label(rival, "lblRank"));

        bidder.Get("AuctionMultibid2.aspx?auctionid=J7A01");
        Assert.Equal("L2", Label(bidder, "lblRank"));
        // Own Decrement bids 970.00, another 10 under the rival's 980, and that becomes the
        // current best.
        Bid(bidder, "Own Decrement", "ddlbidownvalue", "970.00");
        Assert.Equal("970.00", Label(bidder, "lblCurrentHighest"));

        // The rival's auto-bid answers every lower bid by one decrement, down to its ceiling.
        rival.Get("AuctionMultibid2.aspx?auctionid=J7A01");
        // With a 900 ceiling the auto-bid answers at once, one decrement under 970, giving 960,
        // and the row is stored with AutoBid 'Y'.
        Bid(rival, "Autobid", "txtAutobid", "900");
        Assert.Equal("960.00", Label(rival, "lblYourBid"));
        bidder.Get("AuctionMultibid2.aspx?auctionid=J7A01");
        Bid(bidder, "Enter Bid", "TxtBid", "950");
        // The typed 950 is met at once by the auto-bid at 940, so the bidder stays L2; the query
        // below shows all six bids in order, with the auto rows flagged Y.
        Assert.Equal("940.00", Label(bidder, "lblCurrentHighest"));
        Assert.Equal("L2", Label(bidder, "lblRank"));
        Assert.Equal(new[] { "990.00 N j7_bidder", "980.00 N j7_rival", "970.00 N j7_bidder", "960.00 Y j7_rival", "950.00 N j7_bidder", "940.00 Y j7_rival" },
            Site.Query("SELECT CONCAT(b.BidAmount, ' ', b.AutoBid, ' ', m.IELoginName) FROM Bid b JOIN Member m ON m.MemberId = b.BuyerRegId WHERE b.AuctionId = 'J7A01' ORDER BY b.BidId"));
        Assert.Equal("900.00 Y", Site.Query("SELECT CONCAT(Ceiling, ' ', Active) FROM AutoBid WHERE AuctionId = 'J7A01'").Single());

        // A blank message is refused with an alert; a filled one is shown on the page and stored
        // with its MsgFrom and MsgTo codes and the sender's MemberId.
        bidder.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", "" } });
        Assert.Contains("alert('Message should not be blank')", bidder.Html);
        bidder.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", "j7 please extend J7A01" } });
        Assert.Contains("alert('Message Has been sent')", bidder.Html);
        Assert.Contains("j7 please extend J7A01", bidder.Html);
        Assert.Equal("S A " + Site.MemberId("j7_bidder"), Site.Query("SELECT CONCAT_WS(' ', MsgFrom, MsgTo, MemberId) FROM AuctionMessage WHERE Message = 'j7 please extend J7A01'").Single());
    }

    /// <summary>
    /// Each refused bid raises its own alert and stores nothing, so only the 495 survives.
    /// Disabling the bidder, or setting the lot's rule flags, changes the screen until the finally
    /// blocks reset them.
    /// </summary>
    [Fact]
    public void SingleLotScreenRefusesBadBids()
    {
        var site = Bidder("j7_bidder", "J7bid@123");
        site.Get("AuctionMultibid2.aspx?auctionid=J7A02");
        Bid(site, "Enter Bid", "TxtBid", "");
        Assert.Contains("alert('Bid should not be blank')", site.Html);
        Bid(site, "Enter Bid", "TxtBid", "480.5");
        Assert.Contains("alert('Decimal places not allowed')", site.Html);
        Bid(site, "Enter Bid", "TxtBid", "600");
        // 600 is refused as not under the opening price, and 495 is accepted below, so the lot
        // opens somewhere between those two.
        Assert.Contains("alert('Bid Value must be less than opening price')", site.Html);
        Bid(site, "Autobid", "txtAutobid", "400");
        Assert.Contains("alert('First bid auotbid is not allowed.')", site.Html);
        Bid(site, "Enter Bid", "TxtBid", "495");
        Bid(site, "Enter Bid", "TxtBid", "493");
        // 493 is refused because it is not at least one decrement under the bidder's own last bid
        // of 495.
        Assert.Contains("alert('Bid value must be less than Your last register bid - Bid decrement')", site.Html);
        Bid(site, "Autobid", "txtAutobid", "402");
        Assert.Contains("alert('Autobid must be in multiples of bid Decrement')", site.Html);
        // GROUP_CONCAT over all of J7A02's bids shows that none of the refused posts above added a
        // row.
        Assert.Equal("495.00", Site.Query("SELECT GROUP_CONCAT(BidAmount) FROM Bid WHERE AuctionId = 'J7A02'").Single());

        // A bidder the admin has disabled on the lot can't bid.
        Site.Query("UPDATE AuctionBidder SET Enabled = 'N' WHERE AuctionId = 'J7A02' AND BuyerRegId = " + Site.MemberId("j7_bidder"));
        try
        {
            Bid(site, "Enter Bid", "TxtBid", "480");
            Assert.Contains("alert('You are not enabled for auction.Contact system Administrator for more details')", site.Html);
        }
        finally { Site.Query("UPDATE AuctionBidder SET Enabled = 'Y' WHERE AuctionId = 'J7A02' AND BuyerRegId = " + Site.MemberId("j7_bidder")); }
        // The admin's auction-rule flags: no typed bids, no auto-bids, no rank shown.
        Site.Query("UPDATE Auction SET ManualBidLock = 'Y', AutoBidDisable = 'Y', RankVisible = 'N' WHERE AuctionId = 'J7A02'");
        try
        {
            site.Get("AuctionMultibid2.aspx?auctionid=J7A02");
            // ManualBidLock makes the typed bid box read-only, AutoBidDisable removes the Autobid
            // choice, and RankVisible 'N' shows "-" in place of a rank.
            Assert.Contains("readonly=\"ReadOnly\" name=\"TxtBid\"", site.Html);
            Assert.DoesNotContain("value=\"Autobid\"", site.Html);
            Assert.Equal("-", Label(site, "lblRank"));
        }
        finally { Site.Query("UPDATE Auction SET ManualBidLock = 'N', AutoBidDisable = 'N', RankVisible = 'Y' WHERE AuctionId = 'J7A02'"); }
        // A lot still to start, or over, says so.
        site.Get("AuctionMultibid2.aspx?auctionid=J7A03");
        Assert.Contains("Lot not yet started", site.Html);
        site.Get("AuctionMultibid2.aspx?auctionid=J7A07");
        Assert.Contains("Lot Over", site.Html);
    }

    /// <summary>
    /// The history and graph pages are reached through link buttons that answer with window.open
    /// scripts; the pages themselves are then fetched directly.
    /// </summary>
    [Fact]
    public void BidderSeesHisBidHistoryAndGraph()
    {
        var site = Bidder("j7_bidder", "J7bid@123");
        site.Get("BidderBidHistory.aspx");
        // J7A06 has no rows here; they appear only after its bid screen has been opened in this
        // session.
        Assert.DoesNotContain("J7A06", site.Html);
        site.Get("AuctionMultibid2.aspx?auctionid=J7A06");
        Link(site, "Bid History");
        Assert.Contains("window.open(\"BidderBidHistory.aspx\")", site.Html);
        site.Get("BidderBidHistory.aspx");
        Assert.Matches("850.00</td><td>Manual</td>[\\s\\S]*880.00</td><td>Manual</td>", site.Html);

        site.Get("AuctionMultibid2.aspx?auctionid=J7A06");
        Link(site, "Graph");
        Assert.Contains("window.open(\"graph.aspx\")", site.Html);
        site.Get("graph.aspx");
        // At least 1000 base64 characters means an actual rendered PNG is embedded inline, not an
        // empty image tag.
        Assert.Matches("<img src=\"data:image/png;base64,[^\"]{1000,}\" alt=\"My bids on the lot\"", site.Html);
    }

    /// <summary>
    /// A rank-only lot asked for on the ordinary screen is sent to the forrank screen, and the
    /// reverse also holds. Bids go in by pick list and by own decrement.
    /// </summary>
    [Fact]
    public void RankOnlyLotTakesBidsFromItsOwnScreen()
    {
        var site = Bidder("j7_bidder", "J7bid@123");
        // The list is loaded first; the menu-frame script returned after the bid carries the
        // seller id that is shown as selected there.
        site.Get("multibidAuctionList.aspx");
        site.Get("AuctionMultibid2.aspx?auctionid=J7A05");
        Assert.EndsWith("/Forward/Buyer/AuctionMultibid2forrank.aspx", site.Url.AbsolutePath);
        Assert.Contains("<option value=\"690.00\">690.00</option>", site.Html);
        Bid(site, "Select Bid", "ddlBidValues", "690.00");
        Assert.Equal("L1", Label(site, "lblRank"));
        Assert.Contains("window.parent.frames['menu'].location=\"multibidauctionlist.aspx?sellernamefq=" + Site.MemberId("j7_seller") + "\"", site.Html);
        Bid(site, "Own Decrement", "ddlbidownvalue", "670.00");
        Assert.Equal("670.00", Label(site, "lblYourBid"));
        Assert.Equal(new[] { "690.00", "670.00" }, Site.Query("SELECT BidAmount FROM Bid WHERE AuctionId = 'J7A05' ORDER BY BidId"));
        site.Get("AuctionMultibid2forrank.aspx?auctionid=J7A01");
        Assert.EndsWith("/Forward/Buyer/AuctionMultibid2.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void MultiLotPagesBidAndShowClosedLots()
    {
        // A signed-in seller has no bidder in the session, so the bidder's preview page sends him
        // to the index.
        var seller = new Site().SignIn("j7_seller", "J7sel@123");   // a session with no bidder in it
        seller.Get("~/Forward/Buyer/AuctionPreviewMultibid.aspx");
        Assert.Equal("/Index.aspx", seller.Url.AbsolutePath, ignoreCase: true);
        var site = Bidder("j7_multi", "J7mul@123");
        site.Get("AuctionPreviewMultibid.aspx");
        // The open lots J7A08 and J7A10 come first, then the "Closed lots" section with J7A09 and
        // its 2900.0.
        Assert.Matches(">J7A08<[\\s\\S]*>J7A10<[\\s\\S]*Closed lots[\\s\\S]*>J7A09<[\\s\\S]*>2900.0<", site.Html);
        Assert.Contains("No Bid yet", site.Html);
        // Repeater1$ctl01 is the first open lot; after the 1900.00 bid its pick list moves down to
        // 1800.00.
        site.Post("Repeater1$ctl01$btnBidNow", new Dictionary<string, string> { { "Repeater1$ctl01$ddlbidvalues0", "1900.00" } });
        Assert.Contains("window.alert('Bid submitted successfully')", site.Html);
        Assert.Contains("<option value=\"1800.00\">1800.00</option>", site.Html);
        // Posting __EVENTTARGET and __EVENTARGUMENT directly does what a LinkButton click does;
        // the closed lot's best-bid link opens a popup for J7A09 at rank 2.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", "Repeater2$ctl01$lnkBestBid" }, { "__EVENTARGUMENT", "" } });
        Assert.Contains("window.open('AuctionOverPreviewMultibid.aspx?AuctionId=J7A09&Rank=2'", site.Html);

        // The registered-auctions grid: select a lot, bid from its list; a typed bid must be a round figure.
        site.Get("RegisterAuctionPreview.aspx");
        Assert.Contains("j7 Seller Co", site.Html);
        Assert.Matches(">J7A08<[\\s\\S]*>1900.00</td><td>1</td>[\\s\\S]*>J7A10<", site.Html);
        // Select$1 picks the second data row, J7A10; in GridView naming the header is ctl01 and
        // the first row ctl02, so that row's controls are ctl03.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", "gvRegisterAuction" }, { "__EVENTARGUMENT", "Select$1" } });
        site.Post("gvRegisterAuction$ctl03$btnSubmit", new Dictionary<string, string> { { "gvRegisterAuction$ctl03$ddlbidvalues", "1400.00" } });
        Assert.Contains("alert('Your bid 1400 for auctionid J7A10 submitted successfully ')", site.Html);
        // Choosing "enter value" posts back on the dropdown's change, which is needed before the
        // typed TxtBid is posted.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", "gvRegisterAuction$ctl03$ddlbidvalues" }, { "__EVENTARGUMENT", "" }, { "gvRegisterAuction$ctl03$ddlbidvalues", "enter value" } });
        site.Post("gvRegisterAuction$ctl03$btnSubmit", new Dictionary<string, string> { { "gvRegisterAuction$ctl03$ddlbidvalues", "enter value" }, { "gvRegisterAuction$ctl03$TxtBid", "1250" } });
        Assert.Contains("alert('Bid amount must be round figure')", site.Html);
        var bids = Site.Query("SELECT CONCAT(AuctionId, ' ', BidAmount) FROM Bid WHERE BuyerRegId = " + Site.MemberId("j7_multi"));
        Assert.Contains("J7A08 1900.00", bids);
        Assert.Contains("J7A10 1400.00", bids);
        // The refused 1250 left no row, while 1400 from the pick list was stored.
        Assert.DoesNotContain("J7A10 1250.00", bids);
    }

    /// <summary>
    /// The image button answers with a popup script; the popup then refuses a bid below highest
    /// plus increment and a blank auto-bid limit, and accepts 1700 as the new highest.
    /// </summary>
    [Fact]
    public void BidPopupTakesABidAndChecksIt()
    {
        var site = Bidder("j7_multi", "J7mul@123");
        site.Get("RegisterAuctionPreview.aspx");
        site.Post("gvRegisterAuction$ctl03$ibtngBid");
        Assert.Contains("window.open('AuctionBiddingPreview.aspx?AuctionID=J7A10'", site.Html);
        site.Get("AuctionBiddingPreview.aspx?AuctionID=J7A10");
        Assert.Equal("1500.00", Label(site, "ctl00_ContentPlaceHolder1_lblOpeningBidAmt"));
        // Opening the popup page is enough to set LoggedIn to 'Y' for this member on J7A10.
        Assert.Equal("Y", Site.Query("SELECT LoggedIn FROM AuctionBidder WHERE AuctionId = 'J7A10' AND BuyerRegId = " + Site.MemberId("j7_multi")).Single());
        site.Post(P + "btnSubmit", new Dictionary<string, string> { { P + "txtBidValue", "1450" } });
        Assert.Equal("Your Bid should be Greater than HighestBid + BidIncrement.", Label(site, "ctl00_lblError"));
        site.Post(P + "btnSubmit", new Dictionary<string, string> { { P + "txtBidValue", "1700" } });
        Assert.Equal("Your Bid has been Submitted.", Label(site, "ctl00_lblError"));
        Assert.Equal("1700.00", Label(site, "ctl00_ContentPlaceHolder1_lblHighestBid"));
        // txtbidtyp "2" sends the auto-bid path with an empty maximum, which is refused.
        site.Post(P + "btnAutoSubmit", new Dictionary<string, string> { { P + "txtbidtyp", "2" }, { P + "txtAutoBidMaxLimit", "" } });
        Assert.Equal("Please enter maximum bid amount.", Label(site, "ctl00_lblError"));
        // Contains rather than Single, because the member may have other J7A10 bids, such as the
        // 1400 placed in the multi-lot test.
        Assert.Contains("1700.00", Site.Query("SELECT BidAmount FROM Bid WHERE AuctionId = 'J7A10' AND BuyerRegId = " + Site.MemberId("j7_multi")));
    }

    [Fact]
    public void ServerTimeFrameShowsTheAuctioneersMessages()
    {
        var seller = new Site().SignIn("j7_seller", "J7sel@123");
        seller.Get("~/Forward/Buyer/servertime.aspx");
        Assert.Contains("j7 seller please stay online", seller.Html);
        Assert.Contains("j7 common notice to bidders", seller.Html);
        Assert.DoesNotContain("j7 bidding closes on time", seller.Html);
        var anonymous = new Site();
        anonymous.Get("~/Forward/Buyer/servertime.aspx");
        // Anonymous requests are redirected, and the first hop is the logout index.
        Assert.Equal("/Indexlogout.aspx", anonymous.Hops.First(), ignoreCase: true);
    }

    [Fact]
    public void TechnicalReportDownloads()
    {
        // The page is fixed to auction A09010001; its report lies under Forward/Admin of the site being served.
        string mail = Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/tmp/auction-run-8080/mail";
        string web = Path.Combine(Path.GetDirectoryName(mail.TrimEnd('/')), "Web");
        // If that folder doesn't exist, the Web folder four levels above the test binary's
        // directory is used.
        if (!Directory.Exists(web)) web = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../Web"));
        Directory.CreateDirectory(Path.Combine(web, "Forward/Admin/Attachments"));
        // The file is written into the served site before the page is read, so the download
        // returns exactly this text as the response body.
        File.WriteAllText(Path.Combine(web, "Forward/Admin/Attachments/j7_techreport.txt"), "j7 technical report");

        var site = Bidder("j7_bidder", "J7bid@123");
        site.Get("ViewTechnicalReport.aspx");
        Assert.Contains("title=\"/Forward/Admin/Attachments/j7_techreport.txt\"", site.Html);
        Link(site, "Download technical report");
        Assert.Equal("j7 technical report", site.Html);

        // Pointing the attachment at upload id 1 makes the page report no report; the finally sets
        // it back to 2.
        Site.Query("UPDATE AuctionAttachment SET UploadFileId = 1 WHERE AuctionId = 'A09010001'");
        try
        {
            site.Get("ViewTechnicalReport.aspx");
            Assert.Contains("Technical Report is not Available for the selected Auction.", site.Html);
        }
        finally { Site.Query("UPDATE AuctionAttachment SET UploadFileId = 2 WHERE AuctionId = 'A09010001'"); }
    }

    [Fact]
    public void RankOnlyLotTakesNoBidOnceOver()
    {
        var site = Bidder("j7_bidder", "J7bid@123");
        site.Get("multibidAuctionList.aspx");
        site.Get("AuctionMultibid2forrank.aspx?auctionid=J7A05");
        // Takes the first option of the pick list while the lot is still open, so the bid posted
        // later is one the screen offered.
        string bid = Regex.Match(site.Html, "name=\"ddlBidValues\"[^>]*>\\s*<option[^>]*value=\"([^\"]+)\"").Groups[1].Value;
        // The count is read before the change, because other tests may already have added bids to
        // J7A05.
        string bids = Site.One("SELECT COUNT(*) FROM Bid WHERE AuctionId = 'J7A05'");
        // Moving the end 30 days back closes the lot without changing its start; the finally adds
        // the 30 days back on.
        Site.Query("UPDATE Auction SET EndTime = EndTime - INTERVAL 30 DAY WHERE AuctionId = 'J7A05'");
        try
        {
            Bid(site, "Select Bid", "ddlBidValues", bid);
            Assert.Contains("alert('Lot Over')", site.Html);
            Assert.Equal(bids, Site.One("SELECT COUNT(*) FROM Bid WHERE AuctionId = 'J7A05'"));
        }
        finally { Site.Query("UPDATE Auction SET EndTime = EndTime + INTERVAL 30 DAY WHERE AuctionId = 'J7A05'"); }
    }
}
