/*
 * End-to-end scenarios after lots close, played by separate seller, bidder and admin sessions
 * against the same data. Each test checks three things: the grid cells a page shows, the rows
 * behind them (read with Site.One), and mails sent to the parties since the test began. Seller and
 * bidder decisions are made on one session, and another session then reads the outcome. Cells
 * turns a grid row into plain texts, so assertions index or skip columns by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>After the auction: the seller's decisions and counter offers on closed lots, the bidder's answers,
/// results and best bids, the ratings, and the admin's decisions and reports, one round trip across the three roles
/// (test data in tests/after_auction.sql, names p9_).</summary>
public class AfterAuctionTests
{
    /// <summary>The seller signs in as a member, picks his purchasing group and signs in to it.</summary>
    static Site Seller() { return new Site().SignInToGroup("p9_seller", "Seller@123", "p9_After Group", "p9_pg", "Pg@12345"); }

    /// <summary>A bidder signs in as a member (the session then holds him for the bidder pages).</summary>
    static Site Bidder(string login) { return new Site().SignIn(login, "Bidder@123"); }

    /// <summary>The texts of the cells of the row of <paramref name="key"/>.</summary>
    static List<string> Cells(Site site, string key, string also = "")
    {
        // Each td is matched lazily, and Singleline lets a cell's content span lines. Inner tags
        // are removed, entities decoded and spaces trimmed. For example,
        // <td><span>850.00</span></td> gives "850.00". The also text picks one row when a key such
        // as a lot ID appears on several rows.
        return Regex.Matches(site.Row(key, also), "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>()
            .Select(m => System.Web.HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")).Trim()).ToList();
    }

    [Fact]
    public void SellerCounterOffersAClosedLotAndTheBidderAcceptsIt()
    {
        // Mails are looked up from this moment. It is set a second back, so a mail stamped in the
        // same second the test starts still counts.
        var began = DateTime.UtcNow.AddSeconds(-1);
        var site = Seller();
        site.Get("~/Forward/Supplier/AuctionType2.aspx");
        Assert.Contains("p9_metal lots", site.Html);
        Assert.DoesNotContain("p9_running lots", site.Html);   // a lot still runs
        site.GridCommand("p9_metal lots", "P9RFQ01");
        Assert.EndsWith("/Forward/Supplier/ClosedAuction.aspx", site.Url.AbsolutePath);
        // These are the first three cells of the lot row: lot ID, description and quantity.
        Assert.Equal(new[] { "P9A0001", "p9_Copper lot", "10.000" }, Cells(site, "P9A0001").Take(3));
        // Columns from the seventh on for the first lot: two bids, a lowest bid of 850.00, the L1
        // bidder's member ID, rank and name, two empty cells, and no result yet.
        Assert.Equal(new[] { "2", "850.00", Site.MemberId("p9_bidder1"), "L1", "p9_Bidder One", "", "", "No Result" }, Cells(site, "P9A0001").Skip(6).Take(8));
        Assert.Equal(new[] { "700.00", Site.MemberId("p9_bidder2"), "L1", "p9_Bidder Two" }, Cells(site, "P9A0002").Skip(7).Take(4));

        // A counter offer must stay below the L1 bid; the bidder is mailed.
        string ddl = site.RowField("P9A0001", "ddlOpinion");
        // Setting __EVENTTARGET to the row's dropdown posts back as a change of that dropdown
        // would, before the counter offer fields are filled.
        site.Post("ddl", new Dictionary<string, string> { ["__EVENTTARGET"] = ddl, [ddl] = "Counter Offer" });
        var fields = new Dictionary<string, string> { [ddl] = "Counter Offer", [site.RowField("P9A0001", "txtCounterOfferAmount")] = "860",
            [site.RowField("P9A0001", "txtRemark")] = "p9_best we can do" };
        // 860 is above the L1 bid of 850.00, so it is refused. The retry with 820 is below it and
        // is accepted.
        site.Post(site.RowField("P9A0001", "btnSubmit"), fields);
        Assert.Contains("alert('Counter offer must be less than the lowest bid.')", site.Html);
        fields[site.RowField("P9A0001", "txtCounterOfferAmount")] = "820";
        site.Post(site.RowField("P9A0001", "btnSubmit"), fields);
        Assert.Contains("alert('Your decision submitted successfully')", site.Html);
        Assert.Equal(new[] { "Counter Offer", "820.00", "Counter Offer" }, Cells(site, "P9A0001").Skip(11).Take(3));
        // The amount and remark are stored in CounterOffer, while the opinion is stored on the
        // matching AuctionBidder row, so the join checks that both were written for the same
        // bidder.
        Assert.Equal("820.00 p9_best we can do Counter Offer", Site.One("SELECT CONCAT_WS(' ', c.CounterVal, c.Remark, ab.Opinion) FROM CounterOffer c " +
            "JOIN AuctionBidder ab ON ab.AuctionId = c.AuctionId AND ab.BuyerRegId = c.BuyerRegId WHERE c.AuctionId = 'P9A0001' AND c.BuyerRegId = " + Site.MemberId("p9_bidder1")));
        Assert.Contains("counter offer of 820", Site.Mail("p9_bidder1@example.test", began));

        // A plain reject needs no dropdown postback first. It is stored as "rej" on the Auction
        // row itself, not per bidder.
        site.Post(site.RowField("P9A0002", "btnSubmit"), new Dictionary<string, string> { [site.RowField("P9A0002", "ddlOpinion")] = "Reject" });
        Assert.Equal("Reject", Cells(site, "P9A0002")[11]);
        Assert.Equal("rej", Site.One("SELECT Opinion FROM Auction WHERE AuctionId = 'P9A0002'"));
        Assert.Contains("has been rejected", Site.Mail("p9_bidder2@example.test", began));
        // Selecting a lot that already has a decision is refused with an alert.
        site.GridCommand("P9A0002", "Select");
        Assert.Contains("alert('You have already submitted decision for this lot')", site.Html);

        // The bidder finds the closed RFQ, sees the counter offer and accepts it; the seller is mailed.
        var bidder = Bidder("p9_bidder1");
        // The bidder's list of closed RFQs excludes the one whose lot still runs.
        bidder.Get("~/Forward/Buyer/checkbuyerscreen2.aspx");
        Assert.DoesNotContain("p9_running lots", bidder.Html);
        bidder.GridCommand("p9_metal lots", "P9RFQ01");
        Assert.EndsWith("/Forward/Buyer/ClosedAuction.aspx", bidder.Url.AbsolutePath);
        // The bidder sees their own bid of 850.00, the counter offer and its remark, the L1 bid,
        // their rank and the status.
        Assert.Equal(new[] { "850.00", "820.00", "p9_best we can do", "850.00", "L1", "Counter Offer" }, Cells(bidder, "P9A0001").Skip(4).Take(6));
        // On the second lot this bidder is L2, with 720.00 against the lowest bid of 700.00. That
        // lot has no counter offer, so its answer controls are disabled.
        Assert.Equal(new[] { "720.00", "", "", "700.00", "L2", "Pending" }, Cells(bidder, "P9A0002").Skip(4).Take(6));
        Assert.Contains("disabled", bidder.Row("P9A0002"));   // no counter offer to answer there
        // The acceptance is stored as "Y" in AuctionBidder.Response, and the seller is mailed.
        bidder.Post(bidder.RowField("P9A0001", "btnSubmit"), new Dictionary<string, string> { [bidder.RowField("P9A0001", "ddlOpinion")] = "Accept" });
        Assert.Contains("alert('Your decision submitted successfully')", bidder.Html);
        Assert.Equal("Accept", Cells(bidder, "P9A0001")[12]);
        Assert.Equal("Y", Site.One("SELECT Response FROM AuctionBidder WHERE AuctionId = 'P9A0001' AND BuyerRegId = " + Site.MemberId("p9_bidder1")));
        Assert.Contains("has accepted it", Site.Mail("p9_seller@example.test", began));
        // Clicking the lot ID returns a script that sends the parent window to the bid history.
        // The history lists this bidder's amounts in page order: 850.00, then 900.00.
        bidder.GridCommand("P9A0001", "P9A0001");
        Assert.Contains("window.parent.location=\"BidderCloseBidHistory.aspx?auctionid=P9A0001\"", bidder.Html);
        bidder.Get("BidderCloseBidHistory.aspx?auctionid=P9A0001");
        Assert.Equal(new[] { "850.00", "900.00" }, Regex.Matches(bidder.Html, "<td>(\\d+\\.\\d\\d)</td>").Cast<Match>().Select(m => m.Groups[1].Value));

        // This resolves against the seller's current Supplier page. The fifteenth cell now reports
        // the bidder's acceptance.
        site.Get("ClosedAuction.aspx?rfqid=P9RFQ01");
        Assert.Equal("Accepted", Cells(site, "P9A0001")[14]);

        var admin = AdminTests.SignIn();
        admin.Get("~/Forward/Admin/Counter_Offer_Report.aspx?AuctionId=P9A0001");
        // The admin report row skips the first six columns. It shows the bid, the lowest bid, the
        // rank, the counter offer with its remark, the opinion and the bidder's answer.
        Assert.Equal(new[] { "p9_Bidder One", "850.00", "850.00", "L1", "820.00", "p9_best we can do", "Counter Offer", "Accepted" }, Cells(admin, "p9_Bidder One").Skip(6));
        Assert.Equal(new[] { "p9_Bidder Two", "880.00", "850.00", "L2", "", "", "Pending", "" }, Cells(admin, "p9_Bidder Two").Skip(6));
        // The export posts back and renders the report as HTML under its own heading.
        admin.Post("expbtn");
        Assert.Contains("<h1>Counter Offer Report </h1>", admin.Html);
        Assert.Contains("p9_best we can do", admin.Html);
    }

    [Fact]
    public void SellerCounterOffersTheSecondBidderWhoRejectsIt()
    {
        var began = DateTime.UtcNow.AddSeconds(-1);
        var site = Seller();
        site.Get("~/Forward/Supplier/GetCounterOfferOpeningData.aspx");
        site.GridCommand("p9_counter lots", "P9RFQ03");
        Assert.EndsWith("/Forward/Supplier/CounterOfferWithOpening.aspx", site.Url.AbsolutePath);
        // Both rows belong to lot P9A0006, so the bidder name picks the row. Bidder Two is ranked
        // 1 at 480.00, and Bidder One is ranked 2 at 500.00.
        Assert.Equal(new[] { "480.00", "480.00", Site.MemberId("p9_bidder2"), "1", "p9_Bidder Two", "", "", "No Result" }, Cells(site, "P9A0006", "Bidder Two").Skip(6).Take(8));
        Assert.Equal(new[] { "480.00", "500.00", Site.MemberId("p9_bidder1"), "2", "p9_Bidder One" }, Cells(site, "P9A0006", "Bidder One").Skip(6).Take(5));

        // Accepting the rank 1 bidder mails that bidder.
        site.Post(site.RowField("P9A0006", "btnSubmit", "Bidder Two"), new Dictionary<string, string> { [site.RowField("P9A0006", "ddlOpinion", "Bidder Two")] = "Accept" });
        Assert.Equal("Accept", Cells(site, "P9A0006", "Bidder Two")[12]);
        Assert.Contains("has been accepted", Site.Mail("p9_bidder2@example.test", began));
        string ddl = site.RowField("P9A0006", "ddlOpinion", "Bidder One");
        site.Post("ddl", new Dictionary<string, string> { ["__EVENTTARGET"] = ddl, [ddl] = "Counter Offer" });
        // A non-numeric amount such as "abc" is refused with an alert. 470 is then accepted, and
        // the second bidder is mailed the counter offer.
        var fields = new Dictionary<string, string> { [ddl] = "Counter Offer", [site.RowField("P9A0006", "txtCounterOfferAmount", "Bidder One")] = "abc" };
        site.Post(site.RowField("P9A0006", "btnSubmit", "Bidder One"), fields);
        Assert.Contains("alert('Please enter a valid numeric counter offer amount.')", site.Html);
        fields[site.RowField("P9A0006", "txtCounterOfferAmount", "Bidder One")] = "470";
        site.Post(site.RowField("P9A0006", "btnSubmit", "Bidder One"), fields);
        Assert.Equal("Counter Offer", Cells(site, "P9A0006", "Bidder One")[12]);
        Assert.Contains("counter offer of 470", Site.Mail("p9_bidder1@example.test", began));

        var bidder = Bidder("p9_bidder1");
        bidder.Get("~/Forward/Buyer/CounterOfferWithOpeningData.aspx");
        bidder.GridCommand("p9_counter lots", "P9RFQ03");
        Assert.EndsWith("/Forward/Buyer/CounterOfferWithOpeningPreview.aspx", bidder.Url.AbsolutePath);
        // The bidder's preview shows their bid of 500.00, the counter offer of 470.00, two empty
        // cells, the lowest bid of 480.00 and the seller's name.
        Assert.Equal(new[] { "500.00", "470.00", "", "", "480.00", "p9_Seller Co" }, Cells(bidder, "P9A0006").Skip(4).Take(6));
        // The bidder's reject is stored as "rej" in Response, where an acceptance was stored as
        // "Y".
        bidder.Post(bidder.RowField("P9A0006", "btnSubmit"), new Dictionary<string, string> { [bidder.RowField("P9A0006", "ddlOpinion")] = "Reject" });
        Assert.Equal("Reject", Cells(bidder, "P9A0006")[7]);
        Assert.Equal("rej", Site.One("SELECT Response FROM AuctionBidder WHERE AuctionId = 'P9A0006' AND BuyerRegId = " + Site.MemberId("p9_bidder1")));
        Assert.Contains("the bidder has rejected it", Site.Mail("p9_seller@example.test", began));

        var admin = AdminTests.SignIn();
        // Both report pages are queried by the RFQ ID and must give identical rows for the two
        // bidders.
        foreach (var report in new[] { "Counter_Offer_Report_Multi", "Counter_Offer_Report_Selvaro" })
        {
            admin.Get("~/Forward/Admin/" + report + ".aspx?AuctionID=P9RFQ03");
            Assert.Equal(new[] { "p9_Bidder Two", "480.00", "480.00", "L1", "", "", "Accepted", "" }, Cells(admin, "p9_Bidder Two").Skip(6));
            Assert.Equal(new[] { "p9_Bidder One", "500.00", "480.00", "L2", "470.00", "", "Counter Offer", "Rejected" }, Cells(admin, "p9_Bidder One").Skip(6));
            admin.Post("expbtn");
            Assert.Contains("<h1>Counter Offer Report </h1>", admin.Html);
            Assert.Contains("p9_Bidder One", admin.Html);
        }
    }

    [Fact]
    public void SellerDecidesOnAClosedDutchLotAndTheBidderSeesTheResult()
    {
        var site = Seller();
        site.Get("~/Forward/Supplier/NoBidCounterOfferAuctionType.aspx");
        site.GridCommand("p9_metal lots", "P9RFQ01");
        // Hops records the redirect path. Choosing the metal RFQ from the no-bid page goes first
        // to NoBidCounterOffer.aspx.
        Assert.Equal("/Forward/Supplier/NoBidCounterOffer.aspx", site.Hops.First());
        site.Get("AuctionType2.aspx");
        site.GridCommand("p9_dutch lots", "P9RFQ05");
        Assert.EndsWith("/Forward/Supplier/DutchClosedAuction.aspx", site.Url.AbsolutePath);
        // The Dutch lot row shows description, quantity and RFQ ID after the lot ID.
        Assert.Equal(new[] { "p9_Dutch lot", "10.000", "P9RFQ05" }, Cells(site, "P9A0005").Skip(1).Take(3));
        Assert.Equal(new[] { "450.00", "300.00", "400.00", "p9_Bidder One", "No Result" }, Cells(site, "P9A0005").Skip(5).Take(5));
        Assert.Contains("disabled", site.Row("P9A0005"));   // the decision opens with Select
        // Select enables the row's decision controls. The acceptance is then stored as "Y" on the
        // Auction row, and a second Select is refused.
        site.GridCommand("P9A0005", "Select");
        site.Post(site.RowField("P9A0005", "btnSubmit"), new Dictionary<string, string> { [site.RowField("P9A0005", "ddlOpinion")] = "Accept" });
        Assert.Contains("alert('Your decision submitted sucessfully')", site.Html);
        Assert.Equal("Accept", Cells(site, "P9A0005")[9]);
        Assert.Equal("Y", Site.One("SELECT Opinion FROM Auction WHERE AuctionId = 'P9A0005'"));
        site.GridCommand("P9A0005", "Select");
        Assert.Contains("alert('You have already submitted decision for this lot')", site.Html);

        var bidder = Bidder("p9_bidder1");
        bidder.Get("~/Forward/Buyer/checkbuyerscreen2.aspx");
        bidder.GridCommand("p9_dutch lots", "P9RFQ05");
        Assert.EndsWith("/Forward/Buyer/DutchClosedAuction.aspx", bidder.Url.AbsolutePath);
        // The bidder filters the closed Dutch lots by seller name before the lot row appears.
        bidder.Post("btnSubmit", new Dictionary<string, string> { ["ddlSellerName"] = "p9_Seller Co" });
        Assert.Equal(new[] { "P9A0005", "p9_Dutch lot", "10.000", "P9RFQ05" }, Cells(bidder, "P9A0005").Take(4));
        // Skip(5) runs to the end of the row, so the row must have exactly four more cells.
        Assert.Equal(new[] { "400.00", "400.00", "0", "Accepted" }, Cells(bidder, "P9A0005").Skip(5));
    }

    [Fact]
    public void SellerWatchesOnlineLotsAndDecidesOnAnEndedOne()
    {
        var site = Seller();
        site.Get("~/Forward/Supplier/MultibidAuction.aspx");
        Assert.Equal(new[] { "p9_Running lot", "P9A0003" }, Cells(site, "P9A0003").Take(2));
        // (the EMD column shows only for a seller who takes deposits)
        Assert.Equal(new[] { "p9_Bidder One", "940.00", "p9_Bidder Two", "950.00", "", "", "Online" }, Cells(site, "P9A0003").Skip(6).Take(7));
        // The ended lot has a single bid of 600.00, and its status reads Over.
        Assert.Equal(new[] { "p9_Bidder One", "600.00", "", "", "", "", "Over" }, Cells(site, "P9A0004").Skip(6).Take(7));
        // An online lot can be selected, but its decision controls stay disabled.
        site.GridCommand("P9A0003", "Select");
        Assert.Contains("disabled", site.Row("P9A0003"));   // still online: no decision yet
        site.GridCommand("P9A0004", "Select");
        // "Confirm Later" is stored as "conf", and the lot leaves this list of lots.
        site.Post(site.RowField("P9A0004", "btnSubmit"), new Dictionary<string, string> { [site.RowField("P9A0004", "ddlOpinion")] = "Confirm Later" });
        Assert.Contains("alert('Your decision submitted sucessfully')", site.Html);
        Assert.Equal("conf", Site.One("SELECT Opinion FROM Auction WHERE AuctionId = 'P9A0004'"));
        Assert.DoesNotContain("P9A0004", site.Html);

        // The all-bidders page URL is taken from the row's own link, so the test follows what the
        // page renders.
        site.Get(Regex.Match(site.Row("P9A0003"), "href=\"(MultibidAuctionallbidder.aspx\\?AuctionId=P9A0003)\"").Groups[1].Value);
        Assert.Contains("p9_Running lot", site.Html);
        Assert.Equal(new[] { "p9_Bidder One", "L1", "940.00" }, Cells(site, "p9_Bidder One").Skip(4).Take(3));
        Assert.Equal(new[] { "p9_Bidder Two", "L2", "950.00" }, Cells(site, "p9_Bidder Two").Skip(4).Take(3));
        Assert.Contains("<svg", site.Html);   // the bid graph
        // On the running lot, selecting a bidder leaves that bidder's decision disabled.
        site.GridCommand("p9_Bidder One", "Select");
        Assert.Contains("disabled", site.Row("p9_Bidder One"));

        // For lot P9A0009, which has ended, the decision made from the bidders page is stored on
        // the Auction row.
        site.Get("MultibidAuctionallbidder.aspx?AuctionId=P9A0009");
        Assert.Equal(new[] { "p9_Bidder Two", "L1", "610.00" }, Cells(site, "p9_Bidder Two").Skip(4).Take(3));
        site.GridCommand("p9_Bidder Two", "Select");
        site.Post(site.RowField("p9_Bidder Two", "btnSubmit"), new Dictionary<string, string> { [site.RowField("p9_Bidder Two", "ddlOpinion")] = "Reject" });
        Assert.Contains("alert('Your decision submitted sucessfully')", site.Html);
        Assert.Equal("rej", Site.One("SELECT Opinion FROM Auction WHERE AuctionId = 'P9A0009'"));
    }

    [Fact]
    public void AfterCloseTheSellerAcceptsTheBidderGivesABestBidAndRatesAndTheAdminReviews()
    {
        var site = Seller();
        site.Get("~/Forward/Supplier/AuctionOverPreview.aspx?Aucid=P9A0007");
        Assert.Contains("p9_Steel lot", site.Html);
        Assert.Contains(">300.00<", site.Html);   // selling price: the L1 bid
        // Accepting goes to the decision page and stores "Y" as the lot's opinion.
        site.Post("IbtnAccept");
        Assert.EndsWith("/Forward/Supplier/AuctionSellerDecision.aspx", site.Url.AbsolutePath);
        Assert.Contains("Thank you for your Acceptance !", site.Html);
        Assert.Equal("Y", Site.One("SELECT Opinion FROM Auction WHERE AuctionId = 'P9A0007'"));

        var bidder = Bidder("p9_bidder2");
        bidder.Get("~/Forward/Buyer/AuctionOverPreview.aspx?Aucid=P9A0007&Itemdesc=p9_Steel%20lot&Rank=3");
        Assert.Contains("Thank you for participating in the auction.", bidder.Html);
        // A best bid of 0 is refused. 290 is accepted and stored as a Bid row marked BestBid = 'Y'
        // for this bidder; it lies below the lot's L1 bid of 300.00.
        bidder.Post("imgbtnSubmitBest", new Dictionary<string, string> { ["TxtBestbid"] = "0" });
        Assert.Contains("window.alert('Enter valid best bid')", bidder.Html);
        bidder.Post("imgbtnSubmitBest", new Dictionary<string, string> { ["TxtBestbid"] = "290" });
        // After the best bid, the first redirect goes to the site root's AuctionOver.aspx.
        Assert.Equal("/AuctionOver.aspx", bidder.Hops.First());
        Assert.Equal("290.00", Site.One("SELECT BidAmount FROM Bid WHERE AuctionId = 'P9A0007' AND BestBid = 'Y' AND BuyerRegId = " + Site.MemberId("p9_bidder2")));
        // With Rank=1 the multibid preview greets the bidder as the winner of that lot.
        bidder.Get("~/Forward/Buyer/AuctionOverPreviewMultibid.aspx?AuctionId=P9A0008&Rank=1");
        Assert.Contains("Congratulations!", bidder.Html);
        Assert.Contains("p9_Iron lot", bidder.Html);
        bidder.Get("~/Forward/Buyer/AuctionOverPreview.aspx?Aucid=P9A0007&Itemdesc=p9_Steel%20lot&Rank=3");
        bidder.Post("ibtnRateAuction");
        Assert.EndsWith("/Forward/Buyer/RateAuction.aspx", bidder.Url.AbsolutePath);
        Assert.Contains("p9_Steel lot", bidder.Html);
        // Answering Yes to the missing-info question posts back and adds the txtMissingInfo box
        // that the next post fills.
        bidder.Post("rblInfo", new Dictionary<string, string> { ["__EVENTTARGET"] = "rblInfo$0", ["rblInfo"] = "Yes" });
        Assert.Contains("name=\"txtMissingInfo\"", bidder.Html);
        bidder.Post("ibtnsubmit", new Dictionary<string, string> { ["rblRegistration"] = "Easy", ["rblInfo"] = "Yes", ["txtMissingInfo"] = "p9_no photos",
            ["rblAuctionQuery"] = "Yes", ["rblTechnical"] = "No", ["rblOverallrate"] = "4", ["txtFeedBack"] = "p9_smooth auction" });
        Assert.Equal("/AuctionOver.aspx", bidder.Hops.First());
        // Every answer is stored on one Rating row, keyed by the lot and the bidder's member ID.
        Assert.Equal("4 Easy Yes p9_no photos p9_smooth auction", Site.One("SELECT CONCAT_WS(' ', Rating, RegProcess, MissingInfo, MissingInfoDet, Feedback) FROM Rating " +
            "WHERE AuctionId = 'P9A0007' AND BuyerSellerId = " + Site.MemberId("p9_bidder2")));

        var admin = AdminTests.SignIn();
        admin.Get("~/Forward/Admin/RateAuctionReport.aspx");
        // The admin rating report lists the answers in order. The ninth cell is empty because that
        // field was not posted.
        Assert.Equal(new[] { "P9A0007", "p9_Steel lot", "p9_Bidder Two", "Easy", "Yes", "p9_no photos", "Yes", "No", "", "4", "p9_smooth auction" },
            Cells(admin, "p9_smooth auction").Take(11));
        // Lot P9A0008 has no best bid, so the report says so instead of listing rows.
        admin.Get("BestBidReport.aspx?AuctionId=P9A0008");
        Assert.Contains("No bid have been submited", admin.Html);
        admin.Get("BestBidReport.aspx?AuctionId=P9A0007");
        Assert.Contains("p9_Steel lot", admin.Html);
        Assert.Equal(new[] { "p9_Bidder Two", "290.00" }, Cells(admin, "p9_Bidder Two").Take(2));
        // Update opens the bidder's details, filled from their profile. The edits are stored in
        // BestBidder, and the report then shows the new name.
        admin.GridCommand("p9_Bidder Two", "Update");
        Assert.EndsWith("/Forward/Admin/UpdateBidderDetails.aspx", admin.Url.AbsolutePath);
        Assert.Contains("value=\"p9_bidder2@example.test\"", admin.Html);
        admin.Post("imgbtnSubmitDetails", new Dictionary<string, string> { ["txtName"] = "p9_Bidder Two Ltd", ["txtContactperson"] = "p9_Ravi",
            ["txtCity"] = "p9_Pune", ["txtEmail"] = "p9_orders@example.test" });
        Assert.Equal("p9_Bidder Two Ltd p9_Ravi p9_Pune p9_orders@example.test", Site.One("SELECT CONCAT_WS(' ', IeBidderName, Name, City, Email) FROM BestBidder WHERE AuctionId = 'P9A0007'"));
        admin.Get("BestBidReport.aspx?AuctionId=P9A0007");
        Assert.Equal(new[] { "p9_Bidder Two Ltd", "290.00" }, Cells(admin, "p9_Bidder Two Ltd").Take(2));
    }

    [Fact]
    public void AdminRecordsADecisionOnAClosedAuctionOfARange()
    {
        var admin = AdminTests.SignIn();
        admin.Get("~/Forward/Admin/AuctionOpinion.aspx");
        // A range missing either end is refused with an alert naming the empty field.
        admin.Post("btnGetAuction", new Dictionary<string, string> { ["txtFrom"] = "", ["txtTo"] = "P9A0008" });
        Assert.Contains("alert('Enter starting Auction ID')", admin.Html);
        admin.Post("btnGetAuction", new Dictionary<string, string> { ["txtFrom"] = "P9A0007", ["txtTo"] = "" });
        Assert.Contains("alert('Enter last Auction ID')", admin.Html);
        // The range from P9A0007 to P9A0008 lists both ends and leaves out P9A0006.
        admin.Post("btnGetAuction", new Dictionary<string, string> { ["txtFrom"] = "P9A0007", ["txtTo"] = "P9A0008" });
        Assert.Equal(new[] { "P9A0008", "p9_Iron lot", "p9_Seller Co", "P9RFQ04" }, Cells(admin, "P9A0008").Take(4));
        Assert.Equal(new[] { "200.00", "p9_Bidder Two", "No Result" }, Cells(admin, "P9A0008").Skip(7).Take(3));
        Assert.Contains("P9A0007", admin.Html);
        Assert.DoesNotContain("P9A0006", admin.Html);
        // The opinion codes seen across these tests: Accept is "Y", Reject is "rej", Confirm Later
        // is "conf" and No bid is "nb".
        admin.GridCommand("P9A0008", "Select");
        admin.Post(admin.RowField("P9A0008", "btnSubmit"), new Dictionary<string, string> { [admin.RowField("P9A0008", "ddlOpinion")] = "No bid" });
        Assert.Contains("alert('Your decision submitted sucessfully')", admin.Html);
        Assert.Equal("No bid", Cells(admin, "P9A0008")[9]);
        Assert.Equal("nb", Site.One("SELECT Opinion FROM Auction WHERE AuctionId = 'P9A0008'"));
    }
}
