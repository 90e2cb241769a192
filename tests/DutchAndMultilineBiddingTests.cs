/*
 * Drives the bidder's Dutch, RA Japanese, Yankee and multiline screens through Site sessions. Each
 * test signs in one or two bidders and opens a screen with an Rfqid query. It then posts grid
 * controls whose names Button reads from the current HTML, and checks both the alert text the page
 * returns and the Bid rows read back with Site.Query. Within a test the order of steps matters,
 * because a later bidder's messages and allowed values depend on bids an earlier step stored.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The bidder's Dutch, RA Japanese, Yankee and multiline bidding screens, on the k7_ RFQs of tests/dutch_multiline_bidding.sql.
/// </summary>
public class DutchAndMultilineBiddingTests
{
    /// <summary>
    /// Returns the full posted name of control id in grid row row (0 is the first match), read from
    /// name attributes of the form gvRegisterAuction$…$TxtBid in the current page. The id goes into
    /// the pattern as regex text. A row past the last match makes the MatchCollection indexer throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    static string Button(Site site, string id, int row = 0) { return Regex.Matches(site.Html, "name=\"(gvRegisterAuction\\$[^\"]*\\$" + id + ")\"")[row].Groups[1].Value; }

    /// <summary>
    /// Posted with each Dutch or Japanese bid link as the confirmation field hdnbox. Callers that
    /// add fields build a new dictionary from it, so this shared static stays unchanged for later
    /// posts and tests.
    /// </summary>
    static readonly Dictionary<string, string> Confirmed = new Dictionary<string, string> { { "hdnbox", "Yes" } };

    /// <summary>
    /// k7_bid1 takes the Dutch lot at its shown price. After that, k7_bid2 may only offer a best
    /// bid above the current one, and only once.
    /// </summary>
    [Fact]
    public void DutchBidderAcceptsPriceOthersGiveBestBid()
    {
        var one = new Site().SignIn("k7_bid1", "K7bid@123");
        // The K7D01 list shows lot K7D0101 with its price and seller; K7D0102 is not on it.
        one.Get("~/Forward/Buyer/DutchbidAuctionList.aspx?Rfqid=K7D01");
        Assert.Contains("K7D0101", one.Html);
        Assert.Contains("1,000.00", one.Html);
        Assert.Contains("K7 Seller Co", one.Html);
        Assert.DoesNotContain("K7D0102", one.Html);

        // A blank broadcast is refused with an alert. A non-blank one is sent and, after a refresh
        // posted as a link-button event, appears on the page.
        one.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", "" } });
        Assert.Contains("alert('Message should not be blank')", one.Html);
        one.Post("btnBrodcast", new Dictionary<string, string> { { "txtMessage", "k7 when is lot 2?" } });
        Assert.Contains("alert('Message Has been sent')", one.Html);
        one.Post("LinkRefresh", null, true);
        Assert.Contains("k7 when is lot 2?", one.Html);

        // Clicking the lot id on the first row accepts the price. Assert.Single then requires
        // exactly one Bid row, holding 1000.00 with status Valid.
        one.Post(Button(one, "lnkAuctionId"), Confirmed);
        Assert.Contains("alert('Bid sumitted Successfully')", one.Html);
        Assert.Equal("1000.00 Valid", Assert.Single(Site.Query("SELECT CONCAT(BidAmount, ' ', Status) FROM Bid WHERE AuctionId = 'K7D0101' AND BuyerRegId = " + Site.MemberId("k7_bid1"))));

        var two = new Site().SignIn("k7_bid2", "K7bid@123");
        two.Get("~/Forward/Buyer/DutchbidAuctionList.aspx?Rfqid=K7D01");
        // Once k7_bid1 holds the lot, k7_bid2 is told he has not won and gets the best-bid box
        // instead.
        Assert.Contains("Since you have not won the Auction", two.Html);
        // 500 is under the current best bid and is refused. 1200 becomes k7_bid2's only BestBid =
        // 'Y' row, and sending 1200 again is refused as already submitted.
        two.Post(Button(two, "lnkBestBid"), new Dictionary<string, string>(Confirmed) { { Button(two, "TextBox1"), "500" } });
        Assert.Contains("alert('Please enter a bid greater than the current best bid price.')", two.Html);
        two.Post(Button(two, "lnkBestBid"), new Dictionary<string, string>(Confirmed) { { Button(two, "TextBox1"), "1200" } });
        Assert.Contains("alert('Bid submitted successfully.')", two.Html);
        Assert.Equal("1200.00", Assert.Single(Site.Query("SELECT BidAmount FROM Bid WHERE BestBid = 'Y' AND AuctionId = 'K7D0101' AND BuyerRegId = " + Site.MemberId("k7_bid2"))));
        two.Post(Button(two, "lnkBestBid"), new Dictionary<string, string>(Confirmed) { { Button(two, "TextBox1"), "1200" } });
        Assert.Contains("alert('Bid already Submitted')", two.Html);

        // After the best bid, the first bidder's reload reports the auction as over. Signing out
        // lands on IndexLogout.aspx.
        one.Get("~/Forward/Buyer/DutchbidAuctionList.aspx?Rfqid=K7D01");
        Assert.Contains("Auction is Over and Report Shall Be Submitted To K7 Seller Co.", one.Html);
        one.Post("lnkbtnlogout", null, true);
        Assert.Equal("/IndexLogout.aspx", one.Url.AbsolutePath, ignoreCase: true);
        // Assert.Contains on the list only needs one of k7_bid1's signed-out track rows to join to
        // 'Y ILogout', so older rows do not matter.
        Assert.Contains("Y ILogout", Site.Query("SELECT CONCAT(logoutstatus, ' ', Properlogout) FROM MemberLoginTrack WHERE LogoutTime IS NOT NULL AND MemberId = " + Site.MemberId("k7_bid1")));
    }

    /// <summary>
    /// On K7J01, accepting the asking price stores a 5000.00 Valid bid for k7_bid1. k7_bid2's
    /// best-bid link rejects it and leaves a single Rejected row.
    /// </summary>
    [Fact]
    public void JapaneseBiddersAcceptOrRejectAskingPrice()
    {
        var one = new Site().SignIn("k7_bid1", "K7bid@123");
        one.Get("~/Forward/Buyer/RaJapaneseBidScreen.aspx?Rfqid=K7J01");
        Assert.Contains("K7J0101", one.Html);
        Assert.Contains("Asking Price in INR", one.Html);
        one.Post(Button(one, "lnkAuctionId"), Confirmed);
        Assert.Contains("alert('Bid Submitted Successfully')", one.Html);
        Assert.Contains(">Accepted<", one.Html);
        Assert.Equal("5000.00 Valid", Assert.Single(Site.Query("SELECT CONCAT(BidAmount, ' ', Status) FROM Bid WHERE AuctionId = 'K7J0101' AND BuyerRegId = " + Site.MemberId("k7_bid1"))));

        var two = new Site().SignIn("k7_bid2", "K7bid@123");
        two.Get("~/Forward/Buyer/RaJapaneseBidScreen.aspx?Rfqid=K7J01");
        two.Post(Button(two, "lnkBestBid"), Confirmed);
        Assert.Contains("alert('Bid rejected Successfully')", two.Html);
        Assert.Contains(">Rejected<", two.Html);
        Assert.Equal("Rejected", Assert.Single(Site.Query("SELECT Status FROM Bid WHERE AuctionId = 'K7J0101' AND BuyerRegId = " + Site.MemberId("k7_bid2"))));
    }

    [Fact]
    public void MultilineBidderBidsPerLineAfterPrebid()
    {
        var two = new Site().SignIn("k7_bid2", "K7bid@123");
        two.Get("~/Forward/Buyer/WithprebidMultiline.aspx?Rfqid=K7M01");
        // k7_bid2 is not registered for the prebid and is stopped with an alert before any
        // bidding.
        Assert.Contains("alert('You are not Register Prebid')", two.Html);

        var one = new Site().SignIn("k7_bid1", "K7bid@123");
        one.Get("~/Forward/Buyer/WithprebidMultiline.aspx?Rfqid=K7M01");
        Assert.Contains("k7_Steel pipe", one.Html);
        Assert.Contains("k7_Copper pipe", one.Html);
        // Both names are read once from the first grid row and reused after every postback, so the
        // row's names must stay the same across these posts.
        string bid = Button(one, "TxtBid"), submit = Button(one, "btnSubmit");
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "No" }, { bid, "980" } });
        Assert.Contains("alert('Bid is cancelled')", one.Html);
        // 995 is refused as not below the opening price. 980 is then accepted and ranked L1.
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "995" } });
        Assert.Contains("alert('Bid Value must be less than opening price')", one.Html);
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "980" } });
        Assert.Contains("alert('Bid submitted successfully')", one.Html);
        Assert.Contains(">L1<", one.Html);
        // 975 is refused after 980, so the increment is at least 5: 975 is not below 980 minus the
        // increment.
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "975" } });
        Assert.Contains("alert('Bid value must be less than last register bid - Bid increment')", one.Html);
        // With the text box empty, the value picked in ddlBidValues is taken instead, here 960.00.
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "" }, { Button(one, "ddlBidValues"), "960.00" } });
        Assert.Contains("alert('Bid submitted successfully')", one.Html);
        // Only the two accepted bids are stored, in BidId order: 980.00, then 960.00. The refused
        // posts leave no row.
        Assert.Equal(new List<string> { "980.00", "960.00" }, Site.Query("SELECT BidAmount FROM Bid WHERE AuctionId = 'K7M0101' AND BuyerRegId = " + Site.MemberId("k7_bid1") + " ORDER BY BidId"));
    }

    /// <summary>
    /// On K7Y01 no prebid is needed, and the rank column shows only once the RFQ's RankVisible flag
    /// is Y.
    /// </summary>
    [Fact]
    public void YankeeBidderBidsWithoutPrebidRankShownByFlag()
    {
        var two = new Site().SignIn("k7_bid2", "K7bid@123");
        two.Get("~/Forward/Buyer/withoutprebidmultiline.aspx?Rfqid=K7Y01");
        Assert.Contains("k7_White cement", two.Html);
        string bid = Button(two, "TxtBid"), submit = Button(two, "btnSubmit");
        // Without any txtHide field the page asks to enter or select a bid, even though TxtBid
        // holds 950.
        two.Post(submit, new Dictionary<string, string> { { bid, "950" } });
        Assert.Contains("alert('Enter Bid or Select Bid')", two.Html);
        two.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "1200" } });
        Assert.Contains("alert('Bid Value must be less than opening price')", two.Html);
        // 950 is saved, but no L1 appears yet. The test sets RankVisible in the database, and the
        // refresh then shows the rank.
        two.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "950" } });
        Assert.Contains("alert('Bid submitted successfully')", two.Html);
        Assert.DoesNotContain(">L1<", two.Html);
        Site.Query("UPDATE RFQ SET RankVisible = 'Y' WHERE RfqId = 'K7Y01'");
        two.Post("lnkrefresh", null, true);
        Assert.Contains(">L1<", two.Html);
        // 945 after 950 is refused by the increment rule, and the single stored row stays 950.00.
        two.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "945" } });
        Assert.Contains("alert('Bid value must be less than last register bid - Bid increment')", two.Html);
        Assert.Equal("950.00", Assert.Single(Site.Query("SELECT BidAmount FROM Bid WHERE AuctionId = 'K7Y0101' AND BuyerRegId = " + Site.MemberId("k7_bid2"))));

        var one = new Site().SignIn("k7_bid1", "K7bid@123");
        // selvaroauction.aspx shows the same RFQ with a quantity list. A bid without ddlmyqty is
        // refused; with 3 picked, the row holds 940.00 and quantity 3.000.
        one.Get("~/Forward/Buyer/selvaroauction.aspx?Rfqid=K7Y01");
        Assert.Contains("k7_Grey cement", one.Html);
        bid = Button(one, "TxtBid"); submit = Button(one, "btnSubmit");
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "940" } });
        Assert.Contains("alert('Select Quantity')", one.Html);
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "940" }, { Button(one, "ddlmyqty"), "3" } });
        Assert.Contains("alert('Bid submitted successfully')", one.Html);
        Assert.Contains(">L1<", one.Html);
        Assert.Equal("940.00 3.000", Assert.Single(Site.Query("SELECT CONCAT(BidAmount, ' ', Quantity) FROM Bid WHERE AuctionId = 'K7Y0101' AND BuyerRegId = " + Site.MemberId("k7_bid1"))));
    }

    [Fact]
    public void OlderMultilineScreenMeetsAutoBids()
    {
        var one = new Site().SignIn("k7_bid1", "K7bid@123");
        one.Get("~/Forward/Buyer/withprebidmultilineorig.aspx?Rfqid=K7M01");
        Assert.Contains("k7_Copper pipe", one.Html);
        // Row 1 is the grid's second line on the older screen, the Copper pipe lot K7M0102.
        string bid = Button(one, "TxtBid", 1), submit = Button(one, "btnSubmit", 1);
        // 2100 is refused with the page's own message about the opening price, and 1950 is
        // accepted.
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "2100" } });
        Assert.Contains("alert('Bid Value must be greater than opening price')", one.Html);
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "1950" } });
        Assert.Contains("alert('Bid submitted successfully')", one.Html);
        // k7_bid2's auto-bid answers one decrement lower.
        Assert.Equal(new List<string> { "1950.00 N", "1930.00 Y" }, Site.Query("SELECT CONCAT(BidAmount, ' ', AutoBid) FROM Bid WHERE AuctionId = 'K7M0102' ORDER BY BidId"));
        // 1890.00 matches k7_bid2's auto-bid and is refused whether picked from ddlBidValues or
        // typed into TxtBid.
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "" }, { Button(one, "ddlBidValues", 1), "1890.00" } });
        Assert.Contains("alert('Your bid match with autobid kindly bid more than current bid')", one.Html);
        one.Post(submit, new Dictionary<string, string> { { "txtHide", "Yes" }, { bid, "1890" } });   // typed, not picked
        Assert.Contains("alert('Your bid match with autobid kindly bid more than current bid')", one.Html);

        // The lot-id link is found through its __doPostBack call, whose quotes the page encodes as
        // &#39;. Posting it writes a link to AuctionDetails.aspx for K7M0102 into the response.
        one.Post(Regex.Match(one.Html, "__doPostBack\\(&#39;(gvRegisterAuction\\$ctl03\\$lnkAuctionID)&#39;").Groups[1].Value, null, true);
        Assert.Contains("AuctionDetails.aspx?AuctionId=K7M0102", one.Html);
        // Next comes the link in the grid's ctl01 row whose last name part is ctl plus digits; the
        // reloaded page lists a Specification option.
        one.Post(Regex.Match(one.Html, "__doPostBack\\(&#39;(gvRegisterAuction\\$ctl01\\$ctl\\d+)&#39;").Groups[1].Value, null, true);
        Assert.Contains(">Specification</option>", one.Html);
    }

    [Fact]
    public void OlderMultilineScreenReportsANonNumericBid()
    {
        var one = new Site().SignIn("k7_bid1", "K7bid@123");
        one.Get("~/Forward/Buyer/withprebidmultilineorig.aspx?Rfqid=K7M01");
        // Bid text 19OO uses letters, not zeros. The page shows a 'Bid not saved' alert, and the
        // K7M0102 count, compared as text, is the same before and after.
        string bids = Site.One("SELECT COUNT(*) FROM Bid WHERE AuctionId = 'K7M0102'");
        one.Post(Button(one, "btnSubmit", 1), new Dictionary<string, string> { { "txtHide", "Yes" }, { Button(one, "TxtBid", 1), "19OO" } });
        Assert.Contains("alert(\"Bid not saved: ", one.Html);
        Assert.Equal(bids, Site.One("SELECT COUNT(*) FROM Bid WHERE AuctionId = 'K7M0102'"));
    }

    [Fact]
    public void ShellPagesNeedASignedInBidder()
    {
        var anonymous = new Site();
        // Without a session both shell pages send the visitor to IndexLogout.aspx; a signed-in
        // bidder gets each page's heading.
        foreach (var page in new[] { "DutchBiddingScreen.aspx", "Multilinescreen.aspx" })
        {
            anonymous.Get("~/Forward/Buyer/" + page);
            Assert.Equal("/IndexLogout.aspx", anonymous.Url.AbsolutePath, ignoreCase: true);
        }
        var bidder = new Site().SignIn("k7_bid1", "K7bid@123");
        bidder.Get("~/Forward/Buyer/DutchBiddingScreen.aspx");
        Assert.Contains("Dutch Bidding", bidder.Html);
        bidder.Get("~/Forward/Buyer/Multilinescreen.aspx");
        Assert.Contains("Multiline Auction", bidder.Html);
    }
}
