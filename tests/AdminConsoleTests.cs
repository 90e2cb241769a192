/*
 * Tests the admin's live auction consoles by driving a signed-in Site client through WebForms
 * postbacks, reading the rendered HTML and checking each change against the database with Site.One
 * and Site.Query. The helpers at the top build those postbacks. Id turns a control id into its
 * posted name, and Form gathers the page's checked radio buttons plus id/value pairs. Click posts
 * a button with that form, and ClickLink finds a grid's __doPostBack link and posts its target and
 * argument. Several tests change seeded rows such as prices, bids and messages. The first test
 * removes the bid it inserts in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The admin's live auction consoles and messages (data of tests/admin_consoles.sql: seller l4_seller,
/// live lots L4A00001-L4A00002 and L4A00004, upcoming L4A00003, Dutch RFQ L4R002 with live lot L4D00001; the canned
/// messages of db/data).</summary>
public class AdminConsoleTests
{
    /// <summary>
    /// Returns group 1 of the first match of pattern in the current page; when nothing matches,
    /// Groups[1].Value is an empty string rather than an exception, so callers get "" back.
    /// </summary>
    static string Name(Site site, string pattern) { return Regex.Match(site.Html, pattern).Groups[1].Value; }

    /// <summary>The posted name of the control <paramref name="id"/>, inside a master page or not.</summary>
    static string Id(Site site, string id) { string name = site.Field(id); return name == "" ? id : name; }

    /// <summary>Clicks <paramref name="control"/> (an id) posting <paramref name="fields"/> (ids and values) and, as a browser
    /// does, the checked radio buttons.</summary>
    static void Click(Site site, string control, params string[] fields)
    {
        // The radio buttons are read from the page loaded now, before Post replaces site.Html, so
        // the form carries the state the user would see when clicking.
        site.Post(Id(site, control), Form(site, fields));
    }

    /// <summary>
    /// Builds the posted fields as a browser would for a form, keyed by posted names rather than
    /// ids.
    /// </summary>
    static Dictionary<string, string> Form(Site site, params string[] fields)
    {
        var form = new Dictionary<string, string>();
        // Only radio inputs carrying checked="checked" add a name/value pair, one per group as a
        // browser posts them.
        foreach (Match m in Regex.Matches(site.Html, "<input[^>]*type=\"radio\"[^>]*>"))
            if (m.Value.Contains("checked=\"checked\""))
                form[Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value] = Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value;
        // Fields are read as pairs: even indexes are ids passed through Id, odd ones their values,
        // so an odd count throws at fields[i + 1]. They are written after the radios, so a pair
        // such as "MsgTo", "rbtnBoth" replaces the checked default of that group.
        for (int i = 0; i < fields.Length; i += 2) form[Id(site, fields[i])] = fields[i + 1];
        return form;
    }

    /// <summary>Clicks the link <paramref name="text"/> that first follows <paramref name="after"/>, posting its event argument too.</summary>
    static void ClickLink(Site site, string after, string text, params string[] fields)
    {
        // The search starts at the first occurrence of after, so with after set to a bid id cell
        // such as ">123<" the first matching link text found is the one in that row. The href is
        // matched with the &#39; quotes as rendered, group 1 being the event target and group 2
        // the argument. If after is absent, IndexOf gives -1 and Substring throws.
        var m = Regex.Match(site.Html.Substring(site.Html.IndexOf(after)), "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>" + text + "<");
        var form = Form(site, fields);
        // A link postback carries its command in these hidden fields rather than as a button's
        // name/value pair, so both are set by hand over whatever Form collected.
        form["__EVENTTARGET"] = m.Groups[1].Value;
        form["__EVENTARGUMENT"] = m.Groups[2].Value;
        site.Post(m.Groups[1].Value, form);
    }

    /// <summary>
    /// Walks the admin menu from open lots to the seller selection and the seller's online
    /// auctions, then checks that the timer refresh picks up a new bid.
    /// </summary>
    [Fact]
    public void OpenLotsSellerSelectShowsTheSellersOnlineAuctions()
    {
        var site = AdminTests.SignIn();
        // The menu label is posted under its master-page name; the pages it leads to name their
        // controls without that prefix.
        site.Post("ctl00$ContentPlaceHolder1$lblOPenLots", null, true);
        Assert.EndsWith("/AuctionLinks.aspx", site.Url.AbsolutePath);
        site.Post("lblAAscreen", null, true);
        Assert.EndsWith("/AuctionSellerSelect.aspx", site.Url.AbsolutePath);
        Assert.Matches("L4 Seller Co</label>", site.Html);
        // The check list names each item's checkbox with a generated prefix, so the name is found
        // through the label text of the seller.
        string box = Name(site, "name=\"([^\"]*chkICNAME)\"[^>]*/><label[^>]*>L4 Seller Co<");
        site.Post("btnselect", Site.Fields(box, "on"));
        Assert.EndsWith("/AuctionAllOnlinePreview.aspx", site.Url.AbsolutePath);
        Assert.Contains(">L4A00001</a>", site.Html);
        Assert.Contains(">L4A00002</a>", site.Html);
        // L4A00003 is the upcoming lot, so only live lots may appear in the preview.
        Assert.DoesNotContain("L4A00003", site.Html);
        // The bids of L4A00001 must appear after its description and in this order, before the
        // next lot's description.
        Assert.Matches("L4 Steel scrap[\\s\\S]*900\\.00 L4 Bidder One[\\s\\S]*920\\.00 L4 Bidder Two[\\s\\S]*L4 Copper wire", site.Html);
        Assert.Matches("\\d+ Hours: \\d+ Mins: \\d+ Secs", site.Html);
        Assert.Matches("L4 Iron rods[\\s\\S]*960\\.00 L4 Bidder Three[\\s\\S]*960\\.00 L4 Bidder One", site.Html);
        // The ASP.NET AJAX timer script must be on the page, since the Timer1 event below depends
        // on it.
        Assert.Contains("Sys.UI._Timer", site.Html);
        // The bid goes straight into the database, so only the timer's re-render can make it
        // appear on the page.
        Site.Query("INSERT INTO Bid (AuctionId, BuyerRegId, BidAmount) SELECT 'L4A00002', MemberId, 1800 FROM Member WHERE IELoginName = 'l4_bidder1'");
        // The finally removes the inserted bid even if the assertion fails, leaving L4A00002 with
        // its seeded bid, which the bid-edit test reads with Site.One.
        try { site.Event("Timer1"); Assert.Contains("1800.00 L4 Bidder One", site.Html); }
        finally { Site.Query("DELETE FROM Bid WHERE AuctionId = 'L4A00002' AND BidAmount = 1800"); }
    }

    /// <summary>
    /// Exercises the single-lot console: price changes, reserve validation, time extension and a
    /// broadcast, each checked in the Auction or AuctionMessage table.
    /// </summary>
    [Fact]
    public void AuctionViewOnlinePreviewChangesPricesExtendsAndBroadcasts()
    {
        var site = AdminTests.SignIn();
        site.Get("auctionViewOnlinePreview.aspx?AuctionId=L4A00001");
        Assert.Contains("L4 Steel scrap", site.Html);
        // Row L1 is the top-ranked bid shown with its bidder and amount.
        Assert.Matches("L1</td><td>L4 Bidder One</td><td>900\\.00</td><td>IST", site.Html);
        Assert.Contains("Reserve price not met", site.Html);
        Assert.Contains("L4 first notice to bidders", site.Html);
        Click(site, "btnOpeningAmount", "txtOpeningAmount", "1100");
        Assert.Equal("1100.00", Site.One("SELECT OpeningPrice FROM Auction WHERE AuctionId = 'L4A00001'"));
        Assert.Contains("Opening Amount has been changed to 1100 INR", site.Html);
        // A zero reserve is refused, and the later 950 must still be saved after that refusal.
        Click(site, "btnReservePrice", "txtReservePrice", "0");
        Assert.Contains("Reserver price should not be zero.", site.Html);
        Click(site, "btnReservePrice", "txtReservePrice", "950");
        Assert.Equal("950.00", Site.One("SELECT ReservePrice FROM Auction WHERE AuctionId = 'L4A00001'"));
        Assert.Contains("Reserve price met", site.Html);
        // EndTime is read before extending so the difference can be measured.
        string end = Site.One("SELECT EndTime FROM Auction WHERE AuctionId = 'L4A00001'");
        Click(site, "btnExtend", "ddTime", "5");
        Assert.Contains("The Auction time is extended for 5 minutes.", site.Html);
        // TIMESTAMPDIFF counts whole minutes from the old to the new end time, so a 5 minute
        // extension must give exactly 5.
        Assert.Equal("5", Site.One("SELECT TIMESTAMPDIFF(MINUTE, '" + end + "', EndTime) FROM Auction WHERE AuctionId = 'L4A00001'"));
        // Posting MsgTo as rbtnBoth overrides whichever recipient radio the page had checked.
        Click(site, "btnBroadcast", "txtMessage", "L4 console broadcast", "MsgTo", "rbtnBoth");
        Assert.Contains("Message has been sent.", site.Html);
        Assert.Equal("A", Site.One("SELECT MsgTo FROM AuctionMessage WHERE Message = 'L4 console broadcast'"));
    }

    /// <summary>
    /// Checks the multi-bid screen's refusal for an unstarted lot, the buyer counts and ranks, and
    /// the increment and broadcast controls of a live lot.
    /// </summary>
    [Fact]
    public void AuctionMultibidscreen2ShowsRanksAndChangesTheLot()
    {
        var site = AdminTests.SignIn();
        site.Get("AuctionMultibidscreen2.aspx?AuctionId=L4A00003");
        Assert.Contains("Auction not yet started", site.Html);
        site.Get("AuctionMultibidscreen2.aspx?AuctionId=L4A00001");
        // The registered count equals the online plus offline counts shown below it, 3 = 2 + 1.
        Assert.Contains("Registered Buyers: 3", site.Html);
        Assert.Contains("Online Buyers: 2", site.Html);
        Assert.Contains("Offline Buyers: 1", site.Html);
        Assert.Matches(">l4_bidder1</a></td><td[^>]*>L1</td>[\\s\\S]*>l4_bidder2</a></td><td[^>]*>L2</td>", site.Html);
        // An increment of 5000 is refused and one of 25 is saved, so the order of these two clicks
        // is what the assertions expect.
        Click(site, "ImgbtnChangeInc", "txtBidIncrement", "5000");
        Assert.Contains("alert('Bid decrement must be less than Opening price')", site.Html);
        Click(site, "ImgbtnChangeInc", "txtBidIncrement", "25");
        Assert.Equal("25.00", Site.One("SELECT BidIncrement FROM Auction WHERE AuctionId = 'L4A00001'"));
        // An empty message must raise the blank-message alert and store nothing.
        Click(site, "btnBrodcast", "txtMessage", "");
        Assert.Contains("alert('Message Should not be blank')", site.Html);
        Click(site, "btnBrodcast", "txtMessage", "L4 lot console message", "MsgTo", "rbtnSeller");
        Assert.Contains("alert('Message Has been sent')", site.Html);
        // MsgFrom and MsgTo are joined with a space, so the test checks both stored codes at once.
        Assert.Equal("A S", Site.One("SELECT CONCAT(MsgFrom, ' ', MsgTo) FROM AuctionMessage WHERE Message = 'L4 lot console message'"));
        // ctl02 is the first data row of the GridView, since ctl01 is its header. Form(site) with
        // no pairs posts just the checked radios.
        site.Post("grvAuctionBiddersRankPreview$ctl02$lnkBidder", Form(site), true);
        // The bidder's history lists that bidder's bids, 900 before 950.
        Assert.Matches("L4 Bidder One</td><td>900\\.00</td>[\\s\\S]*L4 Bidder One</td><td>950\\.00</td>", site.Html);
    }

    /// <summary>
    /// Checks that bids tied on amount are ranked by bid time, each row showing its own time, and
    /// that the canned message fills the message box.
    /// </summary>
    [Fact]
    public void AuctionMultibidscreen2ShowsEachBestBidAtItsTimeAndTheCannedMessage()
    {
        // Both 960 bids are read in time order and formatted as the grid prints them, so at[0] is
        // the earlier bid.
        var at = Site.Query("SELECT DATE_FORMAT(BidTime, '%m/%d/%Y %H:%i:%s') FROM Bid WHERE AuctionId = 'L4A00004' AND BidAmount = 960 ORDER BY BidTime");
        var site = AdminTests.SignIn();
        site.Get("AuctionMultibidscreen2.aspx?AuctionId=L4A00004");
        // With equal amounts of 960, the earlier bidder l4_bidder3 must be L1 and l4_bidder1 L2,
        // each row carrying its own bid time from the query above.
        Assert.Matches(">l4_bidder3</a></td><td[^>]*>L1</td><td[^>]*>L4 Bidder Three</td><td[^>]*>960\\.00</td><td[^>]*>" + at[0] + "</td>[\\s\\S]*" +
            ">l4_bidder1</a></td><td[^>]*>L2</td><td[^>]*>L4 Bidder One</td><td[^>]*>960\\.00</td><td[^>]*>" + at[1] + "</td>", site.Html);
        Assert.Matches(">\\s*Welcome to the auction. Bidding is open.</textarea>", site.Html);
    }

    /// <summary>
    /// The Dutch screen is opened by RFQ id and acts on that RFQ's live lot; its changes are
    /// checked in Auction, RFQ and the AdminTrack log.
    /// </summary>
    [Fact]
    public void AuctionDutchbidscreen2ShowsTheLiveLotAndExtendsBestBidTime()
    {
        var site = AdminTests.SignIn();
        site.Get("AuctionDutchbidscreen2.aspx?Rfqid=L4R002");
        Assert.Contains(">L4D00001</span>", site.Html);
        Assert.Contains("Registered Buyers: 2", site.Html);
        Assert.Matches(">l4_bidder1</a></td><td[^>]*>L1</td>", site.Html);
        // The opening price is changed on the live lot L4D00001, not on the RFQ.
        Click(site, "ImgChangeOpening", "TxtOpening", "3200");
        Assert.Equal("3200.00", Site.One("SELECT OpeningPrice FROM Auction WHERE AuctionId = 'L4D00001'"));
        Click(site, "imgBtnExtend", "ddTime", "4");
        Assert.Contains("window.alert('Best bid time extend')", site.Html);
        // Extending best-bid time stores the minutes chosen in the RFQ's TimeDist.
        Assert.Equal("4", Site.One("SELECT TimeDist FROM RFQ WHERE RfqId = 'L4R002'"));
        // CONCAT_WS skips NULL columns but keeps empty strings, so the expected text must match
        // every non-null column exactly, trailing space included. ORDER BY TrackId DESC LIMIT 1
        // takes the newest log row.
        Assert.Equal("admin 127.0.0.1 L4R002 - Dutch Auction Time Extend ", Site.One("SELECT CONCAT_WS(' ', Username, ipaddress, AuctionidFrom, AuctionidTo, Flag) FROM AdminTrack WHERE Pageflag = 'Best Bid Time extended' ORDER BY TrackId DESC LIMIT 1"));
    }

    /// <summary>
    /// Filters lots by seller and purchasing group, then changes a lot's opening price and toggles
    /// its block flag from the lot's grid row.
    /// </summary>
    [Fact]
    public void MultibidAdminListsSellerPgLotsChangesOpeningAndBlocks()
    {
        // Member and group ids are generated when the data is loaded, so they are looked up by
        // login.
        string seller = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'l4_seller'");
        string pg = Site.One("SELECT PurchasingGroupId FROM PurchasingGroup WHERE Login = 'l4_pg'");
        var site = AdminTests.SignIn();
        site.Get("MultibidAdmin.aspx");
        // Selecting a seller posts back and fills the purchasing group list.
        site.Post("ddlSellerName", Site.Fields("ddlSellerName", seller), true);
        Assert.Contains(">L4 Plant Group</option>", site.Html);
        site.Post("ddlpgname", Site.Fields("ddlSellerName", seller, "ddlpgname", pg), true);
        Assert.Matches(">L4A00002</a></td><td[^>]*>L4 Copper wire</td>", site.Html);
        // The row prefix is taken from the first TxtOpening input after the lot id, so the test
        // does not depend on where L4A00002 falls in the grid.
        string prefix = Regex.Match(site.Html.Substring(site.Html.IndexOf(">L4A00002<")), "name=\"(gvAuctionData\\$ctl\\d+\\$)TxtOpening\"").Groups[1].Value;
        site.Post(prefix + "btnsubmit", Site.Fields("ddlSellerName", seller, "ddlpgname", pg, prefix + "TxtOpening", "2100"));
        Assert.Contains("alert('Opening price is changed to 2100 ')", site.Html);
        Assert.Equal("2100.00", Site.One("SELECT OpeningPrice FROM Auction WHERE AuctionId = 'L4A00002'"));
        // Each press of btnblock flips Blocked: first Y, and after the refresh shows the button as
        // B, the second press gives N.
        site.Post(prefix + "btnblock", Site.Fields("ddlSellerName", seller, "ddlpgname", pg));
        Assert.Equal("Y", Site.One("SELECT Blocked FROM Auction WHERE AuctionId = 'L4A00002'"));
        site.Post("lnkrefresh", Site.Fields("ddlSellerName", seller, "ddlpgname", pg), true);
        Assert.Contains("name=\"" + prefix + "btnblock\" value=\"B\"", site.Html);
        site.Post(prefix + "btnblock", Site.Fields("ddlSellerName", seller, "ddlpgname", pg));
        Assert.Equal("N", Site.One("SELECT Blocked FROM Auction WHERE AuctionId = 'L4A00002'"));
        // Clearing the group must raise the alert and leave no lots listed.
        site.Post("ddlpgname", Site.Fields("ddlSellerName", seller, "ddlpgname", ""), true);
        Assert.Contains("alert('Please select PG group.')", site.Html);
        Assert.DoesNotContain("L4A00002", site.Html);
    }

    [Fact]
    public void DutchAdminListsSellersDutchLots()
    {
        string seller = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'l4_seller'");
        var site = AdminTests.SignIn();
        site.Get("DutchAdmin.aspx");
        Assert.Contains(">L4 Seller Co</option>", site.Html);
        site.Post("ddlSellerName", Site.Fields("ddlSellerName", seller), true);
        Assert.Matches(">L4R002</a></td><td[^>]*>L4 Dutch lots</td>", site.Html);
        Assert.Contains("2900.00", site.Html);
    }

    /// <summary>
    /// Follows the prebid status list to the bid status page of L4A00001.
    /// </summary>
    [Fact]
    public void PrebidStatusLeadsToTheAuctionsBidStatus()
    {
        var site = AdminTests.SignIn();
        site.Post("ctl00$ContentPlaceHolder1$lblOPenLots", null, true);
        site.Post("lblPrebidStatus", null, true);
        // The lazy [\s\S]*? stops at the first later <td>3</td>, the buyer count on the same lot's
        // row.
        Assert.Matches(">L4A00001</a></td><td>L4 Steel scrap</td><td>0 prebid\\(s\\)</td>[\\s\\S]*?<td>3</td>", site.Html);
        site.Post(site.LinkTarget("L4A00001"), null, true);
        Assert.EndsWith("/auctionLinksBidStatus.aspx", site.Url.AbsolutePath);
        Assert.Contains("<span id=\"lblDescription\">L4 Steel scrap</span>", site.Html);
        Assert.Contains("<span id=\"lblNoOfBuyers\">3</span>", site.Html);
        // The bid status page lists the bids by amount, highest first.
        Assert.Matches("L4 Bidder One</td><td>950\\.00</td>[\\s\\S]*L4 Bidder Two</td><td>920\\.00</td>[\\s\\S]*L4 Bidder One</td><td>900\\.00</td>", site.Html);
    }

    /// <summary>
    /// Edits and then deletes the one bid of L4A00002, checking that each step is logged in
    /// BidTrack and AdminTrack.
    /// </summary>
    [Fact]
    public void AuctionBidEditChangesAndDeletesABidLogged()
    {
        // Site.One takes a single value, so this relies on L4A00002 holding its one seeded bid.
        string bid = Site.One("SELECT BidId FROM Bid WHERE AuctionId = 'L4A00002'");
        var site = AdminTests.SignIn();
        site.Post("ctl00$ContentPlaceHolder1$lblOPenLots", null, true);
        site.Post("lblAuctionBidEdit", null, true);
        // An auction id with no bids must give the no-record alert.
        site.Post("ibtnSubmit", Site.Fields("txtAuctionId", "L4X99999"));
        Assert.Contains("alert('No Record Present')", site.Html);
        site.Post("ibtnSubmit", Site.Fields("txtAuctionId", "L4A00002"));
        Assert.Contains(">L4 Bidder One</td>", site.Html);
        // Edit puts the row of that bid id into edit mode.
        ClickLink(site, ">" + bid + "<", "Edit", "txtAuctionId", "L4A00002");
        // The bid amount box is found by name after Edit rendered it; its posted name depends on
        // the row.
        ClickLink(site, ">" + bid + "<", "Update", "txtAuctionId", "L4A00002", Name(site, "name=\"([^\"]*txtBidAmount)\""), "1850");
        Assert.Equal("1850.00", Site.One("SELECT BidAmount FROM Bid WHERE BidId = " + bid));
        // BidTrack keeps the old 1900 and the new 1850 with the status and the client address.
        Assert.Equal("1900.00 1850.00 Update 127.0.0.1", Site.One("SELECT CONCAT_WS(' ', OldBidAmount, NewBidAmount, Status, IPAddress) FROM BidTrack WHERE BidId = " + bid + " ORDER BY TrackId DESC LIMIT 1"));
        Assert.Equal("admin L4A00002 1850 1900.00", Site.One("SELECT CONCAT_WS(' ', Username, AuctionidFrom, Flag, Pagefrom) FROM AdminTrack WHERE Pageflag = 'BidEdit' ORDER BY TrackId DESC LIMIT 1"));
        ClickLink(site, ">" + bid + "<", "Delete", "txtAuctionId", "L4A00002");
        Assert.Contains("alert('Bid deleted successfully.!')", site.Html);
        Assert.Empty(Site.Query("SELECT BidId FROM Bid WHERE BidId = " + bid));
        // After the delete, BidTrack still holds a row for the bid id with status Delete, though
        // the bid itself is gone.
        Assert.Equal("Delete", Site.One("SELECT Status FROM BidTrack WHERE BidId = " + bid + " ORDER BY TrackId DESC LIMIT 1"));
    }

    /// <summary>
    /// Changes a bid of the upcoming lot L4A00003 from 1400 to 1350, checked in the Bid table, the
    /// grid and BidTrack.
    /// </summary>
    [Fact]
    public void UpdateSupplierCurrencyChangesABidLogged()
    {
        string bid = Site.One("SELECT BidId FROM Bid WHERE AuctionId = 'L4A00003'");
        var site = AdminTests.SignIn();
        site.Get("UpdateSupplierCurrency.aspx");
        site.Post("ibtnSubmit", Site.Fields("txtAuctionId", "L4A00003"));
        Assert.Contains(">L4 Bidder Two</td>", site.Html);
        ClickLink(site, ">" + bid + "<", "Edit", "txtAuctionId", "L4A00003");
        ClickLink(site, ">" + bid + "<", "Update", "txtAuctionId", "L4A00003", Name(site, "name=\"([^\"]*txtBidAmount)\""), "1350");
        Assert.Equal("1350.00", Site.One("SELECT BidAmount FROM Bid WHERE BidId = " + bid));
        Assert.Contains(">1350.00<", site.Html);
        Assert.Equal("1400.00 1350.00 Update", Site.One("SELECT CONCAT_WS(' ', OldBidAmount, NewBidAmount, Status) FROM BidTrack WHERE BidId = " + bid + " ORDER BY TrackId DESC LIMIT 1"));
    }

    /// <summary>
    /// Lists messages over an auction id range, edits and deletes one, then broadcasts a canned
    /// message to every auction in the range.
    /// </summary>
    [Fact]
    public void AuctionMessageListsEditsDeletesAndBroadcastsOverARange()
    {
        var site = AdminTests.SignIn();
        site.Post("ctl00$ContentPlaceHolder1$lblOPenLots", null, true);
        site.Post("lblAuctionMessage", null, true);
        Assert.EndsWith("/AuctionMessage.aspx", site.Url.AbsolutePath);
        // Each post repeats the range fields, since the grid's commands work on the range the page
        // posts.
        Click(site, "ibtnSubmit", "txtAuctionIdFrom", "L4X00001", "txtAuctionIdTo", "L4X00009");
        Assert.Contains("alert('No Record Present')", site.Html);
        // The range L4A00001 to L4A00002 lists the messages of both lots.
        Click(site, "ibtnSubmit", "txtAuctionIdFrom", "L4A00001", "txtAuctionIdTo", "L4A00002");
        Assert.Contains("L4 first notice to bidders", site.Html);
        Assert.Contains("L4 lot two notice", site.Html);
        string id = Site.One("SELECT MessageId FROM AuctionMessage WHERE Message = 'L4 lot two notice'");
        ClickLink(site, ">" + id + "<", "Edit", "txtAuctionIdFrom", "L4A00001", "txtAuctionIdTo", "L4A00002");
        ClickLink(site, ">" + id + "<", "Update", "txtAuctionIdFrom", "L4A00001", "txtAuctionIdTo", "L4A00002",
            Name(site, "name=\"([^\"]*txtDescription)\""), "L4 lot two notice edited");
        Assert.Equal("L4 lot two notice edited", Site.One("SELECT Message FROM AuctionMessage WHERE MessageId = " + id));
        ClickLink(site, ">" + id + "<", "Delete", "txtAuctionIdFrom", "L4A00001", "txtAuctionIdTo", "L4A00002");
        Assert.Contains("alert('Messages deleted successfully.!')", site.Html);
        Assert.Empty(Site.Query("SELECT MessageId FROM AuctionMessage WHERE MessageId = " + id));
        // Choosing the Closing entry posts back and fills the message box with that canned text.
        site.Post("DDLMessage", Form(site, "DDLMessage", "Closing", "txtAuctionIdFrom", "L4A00001", "txtAuctionIdTo", "L4A00002"), true);
        Assert.Matches(">\\s*The auction closes soon. Please place your best bid.</textarea>", site.Html);
        Click(site, "btnBrodcast", "txtAuctionIdFrom", "L4A00001", "txtAuctionIdTo", "L4A00002", "txtMessage", "The auction closes soon. Please place your best bid.");
        Assert.Contains("alert('Message Has been sent')", site.Html);
        // A range broadcast stores one row per auction, and GROUP_CONCAT ordered by AuctionId
        // joins them as "L4A00001 A B,L4A00002 A B".
        Assert.Equal("L4A00001 A B,L4A00002 A B", Site.One("SELECT GROUP_CONCAT(CONCAT_WS(' ', AuctionId, MsgFrom, MsgTo) ORDER BY AuctionId) FROM AuctionMessage WHERE Message = 'The auction closes soon. Please place your best bid.'"));
    }

    /// <summary>
    /// Adds, edits and deletes a canned admin message, following the new row by its id.
    /// </summary>
    [Fact]
    public void ManageMessagesAddsEditsAndDeletesCannedMessages()
    {
        var site = AdminTests.SignIn();
        site.Post("ctl00$ContentPlaceHolder1$lblOPenLots", null, true);
        site.Post("lblManageMessages", null, true);
        Assert.Contains("Welcome to the auction. Bidding is open.", site.Html);
        // The new id is computed as MAX + 1 before the add, which expects the new row to take the
        // next id.
        string next = (int.Parse(Site.One("SELECT MAX(MessageId) FROM AdminMessage")) + 1).ToString();
        // Field gives each control's posted name, which is used both as the event target and as
        // the form keys.
        site.Post(site.Field("ibtnAddMessage"));
        site.Post(site.Field("ibtnUpdate"), Site.Fields(site.Field("tbName"), "l4_Extended", site.Field("tbMessage"), "L4 time was extended"));
        Assert.Contains("Message Added successfully.!", site.Html);
        Assert.Equal("l4_Extended L4 time was extended", Site.One("SELECT CONCAT_WS(' ', Name, Message) FROM AdminMessage WHERE MessageId = " + next));
        ClickLink(site, "L4 time was extended", "Edit");
        // The Update link is found after the edit row's TextBox1 input, so it belongs to the row
        // being edited.
        ClickLink(site, "name=\"" + site.Field("TextBox1"), "Update", site.Field("TextBox1"), "l4_Extended", site.Field("TextBox2"), "L4 time was extended by 5 minutes");
        Assert.Contains("Message Updated successfully.!", site.Html);
        Assert.Equal("L4 time was extended by 5 minutes", Site.One("SELECT Message FROM AdminMessage WHERE MessageId = " + next));
        ClickLink(site, "L4 time was extended by 5 minutes", "Delete");
        Assert.Contains("Message deleted successfully.!", site.Html);
        Assert.Empty(Site.Query("SELECT MessageId FROM AdminMessage WHERE MessageId = " + next));
    }

    /// <summary>
    /// Adds, edits and deletes a seller's common message, and checks that a postback without an
    /// admin session is sent to the logout page.
    /// </summary>
    [Fact]
    public void ManageCommonMessagesAddsEditsAndDeletesSellerMessages()
    {
        string seller = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'l4_seller'");
        var site = AdminTests.SignIn();
        site.Get("ManageCommonMessages.aspx");
        // The seller's message row must show that seller selected in its dropdown.
        Assert.Matches("L4 common notice of the seller[\\s\\S]*?<option selected=\"selected\" value=\"" + seller + "\">L4 Seller Co</option>", site.Html);
        site.Post("ibtnAddMessage");
        site.Post("ibtnUpdate", Site.Fields(site.Field("tbMessage"), "L4 lot two is back", site.Field("txtauctionidupdate"), "L4A00002", site.Field("tbSeller"), seller));
        Assert.Contains("alert('Message added successfully.')", site.Html);
        string id = Site.One("SELECT MessageId FROM CommonMessage WHERE Message = 'L4 lot two is back' AND AuctionId = 'L4A00002' AND MessageSender = " + seller);
        // The row prefix is read from the TextBox1 input holding the new text, so the row's
        // commands target that message.
        string row = Name(site, "value=\"L4 lot two is back\" name=\"(grvMessages\\$ctl\\d+\\$)TextBox1\"");
        site.Post(row + "lnkEdit", null, true);
        // Choosing Common Message in the seller list stores MessageSender 0, as the check below
        // expects.
        site.Post(row + "lnkUpdate", Site.Fields(row + "TextBox1", "L4 lot two is back for all", row + "txtauctionid", "L4A00002", row + "ddlSeller", "Common Message"), true);
        Assert.Contains("alert('Message updated successfully.')", site.Html);
        Assert.Equal("L4 lot two is back for all 0", Site.One("SELECT CONCAT_WS(' ', Message, MessageSender) FROM CommonMessage WHERE MessageId = " + id));
        site.Post(row + "lnkDelete", null, true);
        Assert.Contains("alert('Message deleted successfully.')", site.Html);
        Assert.Empty(Site.Query("SELECT MessageId FROM CommonMessage WHERE MessageId = " + id));
        var anonymous = new Site();   // a postback (?__EVENTTARGET= makes the GET one) without an admin session
        anonymous.Get("~/Forward/Admin/ManageCommonMessages.aspx?__EVENTTARGET=");
        // Hops.First is the first redirect the request took.
        Assert.Equal("/Forward/Admin/adminlogout.aspx", anonymous.Hops.First());
    }

    /// <summary>
    /// Checks that the forum list holds upcoming lots only and opens a lot's forum preview.
    /// </summary>
    [Fact]
    public void AuctionForumListsUpcomingAuctionsAndOpensTheForum()
    {
        var site = AdminTests.SignIn();
        site.Post("ctl00$ContentPlaceHolder1$lblOPenLots", null, true);
        site.Post("lblAuctionForum", null, true);
        Assert.Matches(">L4A00003</a></td><td>L4 Old pumps</td><td>L4 Seller Co</td>", site.Html);
        // L4A00001 is live, so it must not be listed among the upcoming auctions.
        Assert.DoesNotContain(">L4A00001<", site.Html);
        site.Post(site.LinkTarget("L4A00003"), null, true);
        Assert.EndsWith("/AuctionAdminForumPreview.aspx", site.Url.AbsolutePath);
        Assert.Contains(">L4A00003</span>", site.Html);
        Assert.Contains(">L4 Old pumps</span>", site.Html);
    }

    /// <summary>
    /// Checks that after a search by name, the Edit link of the found row shows that row's message
    /// for editing.
    /// </summary>
    [Fact]
    public void ManageMessagesEditsTheRowFoundBySearch()
    {
        var site = AdminTests.SignIn();
        site.Get("ManageMessages.aspx");
        // A first search with no name loads the list; the second narrows it to the Closing
        // message.
        site.Post(site.Field("ibtnSearch"));
        site.Post(site.Field("ibtnSearch"), Site.Fields(site.Field("tbName"), "Closing"));
        ClickLink(site, "The auction closes soon", "Edit");
        Assert.Contains("value=\"The auction closes soon. Please place your best bid.\"", site.Html);
    }
}
