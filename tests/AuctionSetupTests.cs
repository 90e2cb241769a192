/*
 * Drives the admin and seller auction-setup pages through Site sessions and checks each step
 * twice: against the returned HTML and against database rows read with Site.One and Site.Query.
 * Each test signs in first and then follows a page flow in order. What it posts depends on what
 * the previous response rendered, such as links picked out with Regex, or RFQ and lot lists filled
 * by an earlier postback. Seeded rows are found by their c2_ names rather than by fixed keys.
 * Alert texts are compared word for word, so any change to a message fails the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Auction creation and setup: the admin's events of a purchasing group (PGDetail, NewEventCreation,
/// EditEvent), RFQ rounds, the seller-links menu, and the seller's events in progress, lots (AuctionItemUpload →
/// AuctionItemDetailsThanks), requested auctions, item preview and dynamic auction request (test data in
/// tests/auction_setup.sql, names c2_).</summary>
public class AuctionSetupTests
{
    /// <summary>
    /// Read once from the seeded group's login and appended to the PGDetail URLs and to the Event
    /// lookup in the first test.
    /// </summary>
    static readonly string Pg = Site.One("SELECT PurchasingGroupId FROM PurchasingGroup WHERE Login = 'c2_pg'");

    /// <summary>The seller signs in as a member, picks his purchasing group and signs in to it.</summary>
    static Site Seller() { return new Site().SignInToGroup("c2_seller", "Seller@123", "c2_Event Group", "c2_pg", "Pg@12345"); }

    /// <summary>
    /// Adds an event through NewEventCreation, then renames and deactivates it through EditEvent.
    /// It then checks that the event drops from the group's list and that the export lists the
    /// active events as tab-separated text.
    /// </summary>
    [Fact]
    public void AdminAddsAndEditsAnEventOfAPurchasingGroup()
    {
        var admin = AdminTests.SignIn();
        admin.Get("~/Forward/Admin/PGDetail.aspx?PurchasinggroupId=" + Pg);
        Assert.Contains("c2_Spring disposal", admin.Html);
        Assert.Contains("c2_Closed disposal", admin.Html);
        Assert.DoesNotContain("c2_Old disposal", admin.Html);   // inactive
        admin.Post("ibtnAddMore");
        Assert.EndsWith("/Forward/Admin/NewEventCreation.aspx", admin.Url.AbsolutePath);

        // An empty description is refused with an alert and inserts no row. The non-empty one that
        // follows inserts an Active event, whose id is read back to find its edit link.
        admin.Post("ibtnsubmit", new Dictionary<string, string> { { "txtEventdesc", "" } });
        Assert.Contains("alert('Event details not inserted.')", admin.Html);
        admin.Post("ibtnsubmit", new Dictionary<string, string> { { "txtEventdesc", "c2_Autumn disposal" } });
        Assert.Contains("alert('Event details Inserted successfully.')", admin.Html);
        string id = Site.One("SELECT EventId FROM Event WHERE EventDescription = 'c2_Autumn disposal' AND EventStatus = 'Active' AND PurchasingGroupId = " + Pg);

        // The relative path resolves against the current /Forward/Admin/ URL. The regex takes the
        // EditEvent href for exactly this id, so the edit step depends on the list linking the new
        // event.
        admin.Get("PGDetail.aspx?PurchasinggroupId=" + Pg);
        admin.Get(Regex.Match(admin.Html, "href=\"(EditEvent.aspx\\?EventId=" + id + ")\"").Groups[1].Value);
        Assert.Contains("c2_Event Group", admin.Html);
        Assert.Contains("c2_Autumn disposal", admin.Html);
        // Field names go through admin.Field on this page. The new description and status are
        // checked together in one concatenated read, for example 'c2_Autumn sale Inactive'.
        admin.Post(admin.Field("ibtnsubmit"), new Dictionary<string, string> { { admin.Field("txtEventDesc"), "c2_Autumn sale" }, { admin.Field("Ddlstatus"), "Inactive" } });
        Assert.Contains("alert('PG details Update successfully.')", admin.Html);
        Assert.Equal("c2_Autumn sale Inactive", Site.One("SELECT CONCAT(EventDescription, ' ', EventStatus) FROM Event WHERE EventId = " + id));
        // Reloading the page shows the saved status preselected in Ddlstatus, not just the value
        // that was posted.
        admin.Get("EditEvent.aspx?EventId=" + id);
        Assert.Contains("<option selected=\"selected\" value=\"Inactive\">Inactive</option>", admin.Html);

        admin.Get("PGDetail.aspx?PurchasinggroupId=" + Pg);
        // The prefix c2_Autumn covers both the first and the renamed description, so neither may
        // remain listed once the event is Inactive.
        Assert.DoesNotContain("c2_Autumn", admin.Html);
        admin.Post("ImageButton1");   // export
        // The export answer is plain text that starts with a tab-separated header. The Spring row
        // shows description, group name and status as adjacent columns.
        Assert.StartsWith("EventId\tEventDescription\tPGName", admin.Html);
        Assert.Contains("\tc2_Spring disposal\tc2_Event Group\tActive\t", admin.Html);
    }

    /// <summary>
    /// Walks the RFQ round form in the order its postbacks fill it: event, then RFQ list, then lot
    /// range, then round. Each missing step gets its own alert.
    /// </summary>
    [Fact]
    public void AdminSetsTheRoundOfAnEventsRfq()
    {
        string ev = Site.One("SELECT EventId FROM Event WHERE EventDescription = 'c2_Spring disposal'");
        var admin = AdminTests.SignIn();
        admin.Get("~/Forward/Admin/EventrfqroundSetup.aspx");
        // Builds the whole form on every call. txtauctionto is filled only when from is non-empty,
        // so form("C2RFQ01", "C2A0001", "2") posts the range C2A0001 to C2A0002 with round 2.
        Func<string, string, string, Dictionary<string, string>> form = (rfq, from, round) => new Dictionary<string, string> { { "txteventid", ev },
            { "ddlrfqid", rfq }, { "txtauctionfrom", from }, { "txtauctionto", from == "" ? "" : "C2A0002" }, { "txtround", round } };
        // A lone space counts as no event id.
        admin.Post("btnsubmit", new Dictionary<string, string> { { "txteventid", " " } });
        Assert.Contains("alert('Please enter Event ID');", admin.Html);
        // btnevent fills ddlrfqid from the event, and each RFQ option carries its description as
        // an attribute.
        admin.Post("btnevent", form("", "", ""));
        Assert.Contains("<option value=\"C2RFQ01\" rfqdescription=\"c2_coil lots\">C2RFQ01</option>", admin.Html);
        admin.Post("btnsubmit", form("", "", "2"));
        Assert.Contains("alert('Please Select RFQ ID');", admin.Html);
        // Changing ddlrfqid posts back and shows the chosen RFQ's description. btnrfq then lists
        // its lot ids as options for the range.
        admin.Post("ddlrfqid", form("C2RFQ01", "", ""), true);
        Assert.Contains("c2_coil lots", admin.Html);
        admin.Post("btnrfq", form("C2RFQ01", "", ""));
        Assert.Contains("value=\"C2A0001\"", admin.Html);
        Assert.Contains("value=\"C2A0002\"", admin.Html);
        // A range with a blank round is the last refusal before the save goes through.
        admin.Post("btnsubmit", form("C2RFQ01", "C2A0001", ""));
        Assert.Contains("alert('Please enter Round');", admin.Html);

        admin.Post("btnsubmit", form("C2RFQ01", "C2A0001", "2"));
        Assert.Contains("alert('All Data have been Saved successfully');", admin.Html);
        // The saved range and round show both in the grid and in EventRound, read as one CONCAT_WS
        // string.
        Assert.Contains("<td>C2A0001</td><td>C2A0002</td><td>2</td>", admin.Html);
        Assert.Equal("C2RFQ01 C2A0001 C2A0002 2", Site.One("SELECT CONCAT_WS(' ', RfqId, AuctionIdFrom, AuctionIdTo, RoundVal) FROM EventRound WHERE EventId = " + ev));
    }

    /// <summary>
    /// Opens the seller-links menu from the admin page, then opens each of its links from a fresh
    /// load of that menu, because every click navigates away.
    /// </summary>
    [Fact]
    public void SellerLinksLeadToTheirPages()
    {
        var admin = AdminTests.SignIn();
        admin.Post("ctl00$ContentPlaceHolder1$lblSellerRegistrationlink", null, true);
        Assert.EndsWith("/Forward/Admin/sellerregistrationlink.aspx", admin.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        foreach (var link in new Dictionary<string, string> { { "lblViewAuctionOffline", "/Forward/Admin/OfflineItemsPreView.aspx" },
            { "lblPrivateAuctionItem", "/Forward/Admin/auctionSellerPrivateUpdate.aspx" }, { "lblPostAuction", "/Forward/PostAuctionNoticeOnline.aspx" },
            { "lblAddmoreBidder", "/Forward/Admin/AddBidderAuctionRange.aspx" }, { "lblHome", "/Forward/Admin/adminpage.aspx" } })
        {
            admin.Get("~/Forward/Admin/sellerregistrationlink.aspx");
            admin.Post(link.Key, null, true);
            // Each link is checked by the first entry in Hops, compared exactly with its expected
            // path, casing included.
            Assert.Equal(link.Value, admin.Hops.First());
        }
    }

    /// <summary>
    /// Creates an RFQ with one lot plus a copy and checks what was stored. It then follows the lot
    /// through the admin's reschedule and through the seller's requested-auctions and preview
    /// pages.
    /// </summary>
    [Fact]
    public void SellerUploadsLotsForAnEventInProgress()
    {
        var site = Seller();
        site.Get("~/Forward/Supplier/InprogressEventListofPG.aspx");
        Assert.Contains("c2_Spring disposal", site.Html);
        Assert.DoesNotContain("c2_Closed disposal", site.Html);   // its lots are over
        Assert.DoesNotContain("c2_Old disposal", site.Html);      // inactive
        // The export includes the in-progress event together with its Active status.
        site.Post("ImageButton1");
        Assert.Contains("\tc2_Spring disposal\tActive\t", site.Html);

        string ev = Site.One("SELECT EventId FROM Event WHERE EventDescription = 'c2_Spring disposal'");
        site.Get("~/Forward/Supplier/InprogressEventListofPG.aspx");
        // The upload link is taken from the list for this event id, so the event must be listed as
        // in progress.
        site.Get(Regex.Match(site.Html, "href=\"(AuctionItemUpload.aspx\\?EventId=" + ev + ")\"").Groups[1].Value);
        // The 90-minute span asserted below comes from DropDownList1 01 and DropDownList2 30, and
        // the 10:30 AM start from ddlHours, ddlMin and ddlAmPm. The reserve of 800 sits under the
        // opening price of 1000.
        var f = new Dictionary<string, string> { { "txtrfqdescription", "c2_plate lots" },
            { "ddlMainCategory", Site.One("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'c2_Steel scrap'") }, { "rblAuctionType", "1" },
            { "DdlCurrency", "1" }, { "txtItemName", "c2_Steel plates" }, { "txtItemDesc", "c2_cut plates 10 mm" }, { "rdbRequiredNotRequired", "No" },
            { "chkInstruction", "on" }, { "rdPhotograph", "No" }, { "txtQuantity", "12" }, { "txtUnitOfMeasurement", "t" },
            { "ddlPresentCondition", "1" }, { "rbBuyersChargeableBasis", "No" }, { "rbOnsiteInspection", "No" }, { "rbClearTitle", "Yes" },
            { "rbValuation", "No" }, { "txtTentativeDate", DateTime.Today.AddDays(3).ToString("dd/MM/yyyy") }, { "ddlHours", "Hours" },
            { "ddlMin", "30" }, { "ddlAmPm", "AM" }, { "DropDownList1", "01" }, { "DropDownList2", "30" }, { "TxtTimeDist", "0" },
            { "txtReservePrice", "800" }, { "txtOpeningPrice", "1000" }, { "txtMinimumBidIncrement", "1000" }, { "ddlGST", "Specific" },
            { "ddlCGST", "Applicable" }, { "ddlSGST", "Not Applicable" }, { "ddlIGST", "Not Applicable" } };
        site.Post("ddlGST", f, true);    // "Specific" shows the rate box
        f["TxtGST"] = "18";
        // A decrement of 1000, equal to the opening price of 1000, is refused. A decrement of 50
        // passes the preview.
        site.Post("btnPreview", f);
        Assert.Contains("alert('Bid decrement must be less than Opening price')", site.Html);
        f["txtMinimumBidIncrement"] = "50";
        site.Post("btnPreview", f);
        // The placeholder value Hours in ddlHours passes the preview and is refused only at
        // submit. btnBack returns to the form so the hour can be set to 10.
        site.Post("btnSubmit", new Dictionary<string, string> { { "txtLots", "1" } });
        Assert.Contains("alert('Select valid Hours of Tentative Time of Auction')", site.Html);
        site.Post("btnBack");
        f["ddlHours"] = "10";
        site.Post("btnPreview", f);
        site.Post("btnSubmit", new Dictionary<string, string> { { "txtLots", "1" } });   // this lot and one more like it

        // The lots are found through the RFQ the upload created, which is looked up by its
        // description and event.
        Assert.EndsWith("/Forward/Supplier/AuctionItemDetailsThanks.aspx", site.Url.AbsolutePath);
        string rfq = Site.One("SELECT RfqId FROM RFQ WHERE rfqdescription = 'c2_plate lots' AND EventId = " + ev);
        var lots = Site.Query("SELECT AuctionId FROM Auction WHERE RfqId = '" + rfq + "' ORDER BY AuctionId");
        Assert.Equal(2, lots.Count);
        Assert.Contains("RFQ Details : " + rfq, site.Html);
        Assert.Contains(lots[0] + " " + lots[1], site.Html);
        // Each row ends in 1 only if the lot runs 90 minutes and starts at 10:30 three days from
        // today, that is from today+3 at 10:30 to 12:00. Lot numbers run 1 and 2, the second being
        // the copy made by txtLots.
        Assert.Equal(new[] { "1 c2_Steel plates INR 1000.00 800.00 Y N 1", "2 c2_Steel plates INR 1000.00 800.00 Y N 1" }, Site.Query(
            "SELECT CONCAT_WS(' ', LotNo, ItemName, CurrencyId, OpeningPrice, ReservePrice, HideSeller, IsTemp, " +
            "TIMESTAMPDIFF(MINUTE, StartTime, EndTime) = 90 AND DATE(StartTime) = CURDATE() + INTERVAL 3 DAY AND TIME(StartTime) = '10:30:00') " +
            "FROM Auction WHERE RfqId = '" + rfq + "' ORDER BY AuctionId"));
        // Four tax rows are expected for the first lot, and the 18 typed into TxtGST is the amount
        // of one of them.
        Assert.Equal(new[] { "7 -1", "8 -2", "9 -2", "10 18" }, Site.Query("SELECT CONCAT(TaxId, ' ', TaxAmount) FROM AuctionTax WHERE AuctionId = '" + lots[0] + "' ORDER BY TaxId"));
        // The ticked instruction checkbox also gives the second lot an Instruction Manual document
        // row.
        Assert.Equal("Instruction Manual", Site.One("SELECT Type FROM AuctionDocument WHERE AuctionId = '" + lots[1] + "'"));

        // The admin reschedules the new lot, its seller hidden (the thanks page) and its prebid shown.
        var admin = AdminTests.SignIn();
        // Both inputs are found by their tag and then checked for the attribute, so the order of
        // attributes in the HTML does not matter.
        admin.Get("SellerAuctionDetailsPreview.aspx?AuctionID=" + lots[0] + "&FLAG=ON");
        Assert.Contains("checked=\"checked\"", Regex.Match(admin.Html, "<input[^>]*rbthsYes[^>]*>").Value);
        Assert.Contains("value=\"1\"", Regex.Match(admin.Html, "<input[^>]*txtPrebidUpto[^>]*>").Value);
        // Only the hour is changed, to 11. The start moves to 11:30, and the prebid cut-off is
        // expected at 10:30, one hour earlier.
        admin.Post(admin.Field("ImgbtnSubmit"), LotReviewTests.Form(admin, new Dictionary<string, string> { { "ddlHours", "11" } }));
        Assert.Contains("Records updated successfully", admin.Html);
        Assert.Equal("11:30:00 10:30:00 Y", Site.One("SELECT CONCAT_WS(' ', TIME(StartTime), TIME(PreBidCutOffTime), HideSeller) FROM Auction WHERE AuctionId = '" + lots[0] + "'"));

        // The seller's requested auctions: the new lots, a reserve price changed in the grid, the item preview.
        site.Get("~/Forward/HomepageSupplier.aspx");
        // Posted as a link from the supplier home page. The list holds the new lots and the seeded
        // c2_Coil lot two.
        site.Post("lblRequestedAuction", null, true);
        Assert.Contains(lots[1], site.Html);
        Assert.Contains("c2_Coil lot two", site.Html);
        // Edit opens the row's TextBox1 at its stored reserve of 500.00. Update with 650 is stored
        // and shown back with two decimals.
        site.GridCommand("C2A0002", "Edit");
        Assert.Contains("value=\"500.00\" name=\"" + site.Field("TextBox1") + "\"", site.Html);
        site.GridCommand("C2A0002", "Update", new Dictionary<string, string> { { site.Field("TextBox1"), "650" } });
        Assert.Equal("650.00", Site.One("SELECT ReservePrice FROM Auction WHERE AuctionId = 'C2A0002'"));
        Assert.Contains("650.00", site.Html);

        // The regex is case-sensitive, so the preview link must appear in lower case with this lot
        // id.
        site.Get(Regex.Match(site.Html, "href=\"([^\"]*auctionitemspreview.aspx\\?AuctionId=" + lots[0] + ")\"").Groups[1].Value);
        Assert.Contains("c2_cut plates 10 mm", site.Html);
        // ddlPresentCondition 1 shows as New. GST shows 18 and CGST shows -1, both values found
        // among the tax rows above.
        Assert.Matches(@"Present Condition</td><td><span id=""lblPresentCondition"">New</span>", site.Html);
        Assert.Contains("<td>GST</td><td>18</td>", site.Html);
        Assert.Contains("<td>CGST</td><td>-1</td>", site.Html);
    }

    /// <summary>
    /// Checks the two date rules of the dynamic auction request, in order, before the request is
    /// stored.
    /// </summary>
    [Fact]
    public void SellerRequestsADynamicAuction()
    {
        // Plain member sign-in, without choosing a purchasing group.
        var site = new Site().SignIn("c2_seller", "Seller@123");
        site.Get("~/Forward/Supplier/DynamicAuctionUpload.aspx");
        var f = new Dictionary<string, string> { { "txtItemDesc", "c2_surplus paper rolls" }, { "ddlIndustry", "Paper" }, { "AuctionKind", "rdbFeatured" },
            { "ddlFeatured", "5" }, { "txtTentativeDate", DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy") },
            { "txtContatDate", DateTime.Today.AddDays(2).ToString("dd/MM/yyyy") }, { "ddlHours", "03" }, { "ddlMin", "30" }, { "ddlAmPm", "PM" }, { "ddlCity", "2" } };
        // Yesterday as the auction date fails the first rule. Tomorrow, with the contact date two
        // days out, fails the second, because the contact must come before the auction. Ten days
        // out passes.
        site.Post("imgbtnPreview", f);
        Assert.Contains("alert('Auction date should be greater than todays date!')", site.Html);
        f["txtTentativeDate"] = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy");
        site.Post("imgbtnPreview", f);
        Assert.Contains("alert('Contact date should be less then Auction Date')", site.Html);
        f["txtTentativeDate"] = DateTime.Today.AddDays(10).ToString("dd/MM/yyyy");
        site.Post("imgbtnPreview", f);
        Assert.Contains("imgbtnSubmit", site.Html);
        // Submit redirects to the lower-case /forward/Homepage.aspx, which is compared exactly.
        site.Post("imgbtnSubmit");
        Assert.Equal("/forward/Homepage.aspx", site.Hops.First());
        // The request is stored with AuctionTypeId 5 from ddlFeatured, category Paper, city 2, the
        // auction date, and the contact date at 15:30 from 03:30 PM.
        Assert.Equal("5 Paper 2 " + DateTime.Today.AddDays(10).ToString("yyyy-MM-dd") + " " + DateTime.Today.AddDays(2).ToString("yyyy-MM-dd") + " 15:30:00", Site.One(
            "SELECT CONCAT_WS(' ', r.AuctionTypeId, r.Category, r.CityId, DATE(r.TentativeDate), r.ContactDateTime) FROM AuctionRequest r " +
            "JOIN Member m ON m.MemberId = r.AccountCd WHERE m.IELoginName = 'c2_seller' AND r.ItemDescription = 'c2_surplus paper rolls'"));
    }
}
