/*
 * Drives the admin pages through Site, the shared HTTP client, and checks each outcome twice: in
 * the returned HTML (labels, alert scripts, grid cells) and in the database through Site.One and
 * Site.Query, which give values as text. Every test starts from Admin(), so paths such as
 * buyerDetail.aspx are reached from the Forward/Admin folder of the signed-in admin. Grid links
 * are followed through Command, which sends the same __doPostBack target and argument the link
 * carries. Tests that change site-wide state (the agreement text, the OTP switch) put it back in a
 * finally block, so later sign-ins see the seeded state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

/// <summary>
/// The admin's purchasing-group pages (buyerDetail, NewPGCreation), category pages (category, ManageCategories,
/// ManageSubCategories, CategorywiseBidder, Categoriesaddtobidder, BidderCategoryEdit), the agreement text, the
/// per-seller switches and the sign-in OTP switch; test data in tests/admin_categories.sql (names b1_*).
/// </summary>
public class AdminCategoriesTests
{
    // One admin sign-in for the class (its tests run one after another): fewer captcha images drawn at once.
    static readonly Lazy<Site> admin = new Lazy<Site>(() => AdminTests.SignIn());

    /// <summary>The signed-in admin, back on AdminPage.aspx.</summary>
    static Site Admin()
    {
        // Reloading AdminPage puts the shared session on a known page before each test, and the
        // Welcome check fails the test at once if the shared admin is no longer signed in.
        admin.Value.Get("~/Forward/Admin/AdminPage.aspx");
        Assert.Contains("Welcome Site Admin", admin.Value.Html);
        return admin.Value;
    }

    /// <summary>Clicks the grid row's link <paramref name="text"/> (Edit, Update, Delete ...) as its __doPostBack does.</summary>
    static void Command(Site site, string text, string rowText, Dictionary<string, string> fields = null)
    {
        // The row is HTML-decoded first because the href encodes the quotes of
        // __doPostBack('target','argument'); the pattern ends in the exact link text and </a>, so
        // "Edit" does not match an "Edit category" link.
        var link = Regex.Match(HttpUtility.HtmlDecode(site.Row(rowText)), "__doPostBack\\('([^']*)','([^']*)'\\)\">" + text + "</a>");
        Assert.True(link.Success, text + " link in the row of " + rowText);
        // Groups 1 and 2 are the event target and argument; fields carries inputs the page needs
        // again on this postback, such as the search box that chose the grid rows.
        site.Event(link.Groups[1].Value, link.Groups[2].Value, fields);
    }

    [Fact]
    public void BuyerDetailListsExportsAndAddsPurchasingGroups()
    {
        // The owner's id is read from the seeded data, so the test does not depend on identity
        // values.
        string owner = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'b1_pgowner'");
        var site = Admin();
        site.Get("buyerDetail.aspx?memid=" + owner);
        Assert.Contains("B1 North PG", site.Html);
        Assert.Contains("b1_pgsouth", site.Html);

        // ImageButton1 is the export: the response is tab-separated text with a header line, not
        // HTML.
        site.Post("ImageButton1");
        Assert.StartsWith("PurchasingGroupId\tPGName\tLogin\tDateOfCreation\n", site.Html);
        Assert.Contains("\tB1 South PG\tb1_pgsouth\t", site.Html);

        // The export replaced the page held in Html, so the grid page is loaded again before Add
        // More is clicked.
        site.Get("buyerDetail.aspx?memid=" + owner);
        site.Post("ibtnAddMore");
        Assert.Equal("/Forward/Admin/NewPGCreation.aspx?Flag=1&memberid=" + owner, site.Url.PathAndQuery);
        Assert.Contains("B1 North PG", site.Html);
        // A new Site has no session; the first redirect it follows must go to adminlogout.aspx
        // instead of serving the grid.
        var anonymous = new Site();
        anonymous.Get("~/Forward/Admin/buyerDetail.aspx?memid=" + owner);
        Assert.Equal("/Forward/Admin/adminlogout.aspx", anonymous.Hops.First());
    }

    [Fact]
    public void NewPGCreationCreatesAndEditsPurchasingGroupLogins()
    {
        string owner = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'b1_pgowner'");
        var site = Admin();
        site.Get("NewPGCreation.aspx?Flag=1&memberid=" + owner);
        // b1_pgnorth is already a PG login, so this first submit is refused with 'PG details not
        // updated.'
        var pg = new Dictionary<string, string> { { "txtname", "B1 East PG" }, { "txtloginid", "b1_pgnorth" }, { "txtpassword", "B1east@1" }, { "txtconfirmpass", "B1east@1" } };
        site.Post("ibtnsubmit", pg);
        Assert.Contains("alert('PG details not updated.')", site.Html);

        // The space is dropped on insert: the stored login is b1_pgeast.
        pg["txtloginid"] = "b1_pg east";
        site.Post("ibtnsubmit", pg);
        Assert.Contains("alert('PG details Inserted successfully.')", site.Html);
        Assert.Contains("B1 East PG", site.Html);
        // CONCAT_WS joins with spaces, so the expected text is the owner id, the cleaned login and
        // the password as typed.
        Assert.Equal(owner + " b1_pgeast B1east@1", Site.One("SELECT CONCAT_WS(' ', MemberId, Login, Password) FROM PurchasingGroup WHERE PGName = 'B1 East PG'"));

        // Follows the link of the B1 North PG row; the href is decoded because the & in its query
        // string is written as &amp;.
        site.Get(HttpUtility.HtmlDecode(Regex.Match(site.Html, "<td>B1 North PG</td>.*?href=\"([^\"]*)\"", RegexOptions.Singleline).Groups[1].Value));
        Assert.Contains("value=\"b1_pgnorth\"", site.Html);
        // Keeping the row's own login b1_pgnorth is accepted on update, whereas the same login was
        // refused for a new group.
        site.Post("ibtnsubmit", new Dictionary<string, string> { { "txtname", "B1 North-West PG" }, { "txtloginid", "b1_pgnorth" }, { "txtpassword", "B1nw@123" }, { "txtconfirmpass", "B1nw@123" } });
        Assert.Contains("alert('PG details updated successfully.')", site.Html);
        Assert.Equal("B1 North-West PG B1nw@123", Site.One("SELECT CONCAT_WS(' ', PGName, Password) FROM PurchasingGroup WHERE Login = 'b1_pgnorth'"));

        // Add More on the edit page goes back to buyerDetail for the same owner, which now lists
        // the renamed and the new group.
        site.Post("ibtnAddMore");
        Assert.Equal("/Forward/Admin/buyerDetail.aspx?memid=" + owner, site.Url.PathAndQuery);
        Assert.Contains("B1 North-West PG", site.Html);
        Assert.Contains("B1 East PG", site.Html);
    }

    [Fact]
    public void CategoryMenuFillsMainAndSubCategories()
    {
        var site = Admin();
        site.Post("ctl00$ContentPlaceHolder1$lblCategory", null, true); // AdminPage's Category link
        site.Post("lblManageCategories", null, true);
        Assert.EndsWith("/Forward/Admin/ManageCategories.aspx", site.Url.AbsolutePath);
        // txtMainCat serves both Add and Search, which is why the search below posts a name
        // fragment into the same box.
        site.Post("btnAdd", new Dictionary<string, string> { { "txtMainCat", "B1 Glass" } });
        Assert.Contains("Category added successfully.", site.Html);
        Assert.Contains("<td>B1 Glass</td>", site.Html);
        // The id, not the text, is kept because ddlMainCat is posted by value in the sub-category
        // steps.
        string glass = Site.One("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'B1 Glass'");
        site.Post("btnAdd", new Dictionary<string, string> { { "txtMainCat", "B1 Wood" } });
        Command(site, "Edit", "B1 Wood");
        // The edit box sits inside the grid row, so its posted name is taken from site.Field
        // rather than written out.
        Command(site, "Update", "B1 Wood", new Dictionary<string, string> { { site.Field("tbMainCat"), "B1 Timber" } });
        Assert.Contains("Category updated successfully.", site.Html);
        // "Timb" matches the renamed category by part of its name, and the result hides B1 Glass.
        site.Post("btnSearch", new Dictionary<string, string> { { "txtMainCat", "Timb" } });
        Assert.Contains("<td>B1 Timber</td>", site.Html);
        Assert.DoesNotContain("B1 Glass", site.Html);
        Command(site, "Delete", "B1 Timber");
        Assert.Contains("Category deleted successfully.", site.Html);
        // Neither the old nor the new name may remain, proving Update renamed the row and Delete
        // removed it.
        Assert.Empty(Site.Query("SELECT MainCatId FROM MainCategory WHERE MainCatDesc IN ('B1 Wood', 'B1 Timber')"));

        site.Get("category.aspx");
        site.Post("lblManageSubCategory", null, true);
        Assert.EndsWith("/Forward/Admin/ManageSubCategories.aspx", site.Url.AbsolutePath);
        Assert.Contains("B1 Copper", site.Html);
        Action<string> add = name =>
        {
            site.Get("ManageSubCategories.aspx");
            Assert.DoesNotContain("tbSubCat", site.Html);    // the row to fill in is hidden until Add shows it
            // The first click only reveals the input row; the second posts it with the main
            // category id and the name.
            site.Post(site.Field("ibtnAddSubCategory"));
            site.Post(site.Field("ibtnAddSubCategory"), new Dictionary<string, string> { { site.Field("ddlMainCat"), glass }, { site.Field("tbSubCat"), name } });
        };
        add("B1 Bottles");
        Assert.Contains("Sub Category added successfully.!", site.Html);
        Assert.Equal(glass, Site.One("SELECT MainCatId FROM SubCategory WHERE SubCatDesc = 'B1 Bottles'"));
        // Adding the same name under the same main category a second time is refused.
        add("B1 Bottles");
        Assert.Contains("Sub category already exists.", site.Html);

        Command(site, "Edit", "B1 Bottles");
        Command(site, "Update", "B1 Bottles", new Dictionary<string, string> { { site.Field("ddlgridmaincategory"), glass }, { site.Field("tbSubCat"), "B1 Jars" } });
        Assert.Contains("Sub category updated successfully.!", site.Html);
        Assert.Equal(glass, Site.One("SELECT MainCatId FROM SubCategory WHERE SubCatDesc = 'B1 Jars'"));
        Command(site, "Delete", "B1 Jars");
        Assert.Contains("Sub category deleted successfully.!", site.Html);
        Assert.Empty(Site.Query("SELECT SubCatId FROM SubCategory WHERE SubCatDesc IN ('B1 Bottles', 'B1 Jars')"));

        site.Get("ManageSubCategories.aspx");
        site.Post(site.Field("ibtnSearch")); // shows the row to fill in
        // Search filters by main category id and name fragment: "Ste" keeps B1 Steel and drops B1
        // Copper.
        site.Post(site.Field("ibtnSearch"), new Dictionary<string, string> { { site.Field("ddlMainCat"), Site.One("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'B1 Metals'") }, { site.Field("tbSubCat"), "Ste" } });
        Assert.Contains(">B1 Steel<", site.Html);
        Assert.DoesNotContain(">B1 Copper<", site.Html);
    }

    [Fact]
    public void MessageSearchFindsCannedMessagesByName()
    {
        var site = Admin();
        site.Get("ManageMessages.aspx");
        Assert.Contains("B1 bidding closes", site.Html);
        site.Post(site.Field("ibtnSearch")); // shows the row to fill in
        // The fragment b1_Tend finds b1_Tender, and its message text follows in the next cell.
        site.Post(site.Field("ibtnSearch"), new Dictionary<string, string> { { site.Field("tbName"), "b1_Tend" } });
        Assert.Matches(">b1_Tender</td><td[^>]*>B1 tenders close at noon<", site.Html);
        Assert.DoesNotContain("B1 bidding closes", site.Html);
    }

    [Fact]
    public void CategorywiseBidderListsTheBiddersOfASubCategory()
    {
        var site = Admin();
        site.Post("ctl00$ContentPlaceHolder1$lblCategory", null, true); // AdminPage's Category link
        site.Get("CategorywiseBidder.aspx");
        string plastics = Site.One("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'B1 Plastics'");
        // Changing the main category posts back and refills ddlSubCategory, so B1 PVC appears as
        // an option.
        site.Post("ddlmainCategory", new Dictionary<string, string> { { "ddlmainCategory", plastics } }, true);
        Assert.Contains(">B1 PVC</option>", site.Html);
        // Both lists are posted, since the sub-category choice depends on the main category
        // chosen.
        site.Post("btnSubmit", new Dictionary<string, string> { { "ddlmainCategory", plastics }, { "ddlSubCategory", Site.One("SELECT SubCatId FROM SubCategory WHERE SubCatDesc = 'B1 PET'") } });
        Assert.Contains("<td>B1 Bidder One Co</td>", site.Html);
        Assert.Contains("<td>B1 Bidder Two Co</td>", site.Html);
    }

    [Fact]
    public void CategoriesAreAddedToABidderFromHisUpdatePage()
    {
        string bidder = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'b1_catbidder'");
        var site = Admin();
        site.Get("bidderupdate.aspx?memid=" + bidder);
        // The update page only opens Categoriesaddtobidder in a new window; loaded here with no
        // member id in the URL, it must find the bidder from the session left by bidderupdate.
        Assert.Contains("window.open('Categoriesaddtobidder.aspx'", site.Html);
        site.Get("Categoriesaddtobidder.aspx");
        // btnselect ticks every box: the count of checked attributes must equal the count of
        // checkboxes.
        site.Post("btnselect");
        Assert.Equal(Regex.Matches(site.Html, "type=\"checkbox\"").Count, Regex.Matches(site.Html, "checked=\"checked\"").Count);
        // Only the two boxes posted as "on" count as ticked, since a form post leaves out
        // unchecked boxes.
        Func<string, string> box = sub => Regex.Match(site.Row("<td>" + sub + "</td>"), "name=\"([^\"]*CheckBox1)\"").Groups[1].Value;
        site.Post("ibtnadd", new Dictionary<string, string> { { box("B1 Steel"), "on" }, { box("B1 PVC"), "on" } });
        // Exactly these two main and sub category pairs, in order, must be stored for the bidder.
        Assert.Equal(new[] { "B1 Metals B1 Steel", "B1 Plastics B1 PVC" }, Site.Query("SELECT CONCAT(c.MainCatDesc, ' ', s.SubCatDesc) FROM BuyerCategory bc " +
            "JOIN SubCategory s ON s.SubCatId = bc.SubCatId JOIN MainCategory c ON c.MainCatId = bc.MainCatId WHERE bc.MemberId = " + bidder + " ORDER BY 1"));
    }

    [Fact]
    public void BidderCategoryEditChangesACategoryAndDeletesABid()
    {
        var site = Admin();
        site.Post("ctl00$ContentPlaceHolder1$lblCategory", null, true); // AdminPage's Category link
        site.Get("BidderCategoryEdit.aspx");
        // An auction id with no bids gives the 'No Record Present' alert.
        site.Post("ibtnSubmit", new Dictionary<string, string> { { "txtAuctionId", "B1NONE" } });
        Assert.Contains("alert('No Record Present')", site.Html);

        var auction = new Dictionary<string, string> { { "txtAuctionId", "B1A0001" } };
        site.Post("ibtnSubmit", auction);
        // B1A0001 has two bids by Bidder One and at least one by Bidder Two.
        Assert.Equal(2, Regex.Matches(site.Html, ">B1 Bidder One Co</td>").Count);
        Assert.Contains(">B1 Bidder Two Co</td>", site.Html);
        // The auction id goes with each postback, as a browser would send the still-filled text
        // box.
        Command(site, "Edit category", "B1 Bidder Two Co", auction);
        string plastics = Site.One("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'B1 Plastics'");
        Command(site, "Update", "B1 Bidder Two Co", new Dictionary<string, string>(auction) { { site.Field("ddlcategory"), plastics } });
        // The change lands on the bidder's main-category row (SubCatId IS NULL) and is logged in
        // BidTrack with Status Update.
        Assert.Equal(plastics, Site.One("SELECT bc.MainCatId FROM BuyerCategory bc JOIN Member m ON m.MemberId = bc.MemberId WHERE m.IELoginName = 'b1_bidtwo' AND bc.SubCatId IS NULL"));
        Assert.Equal("Update", Site.One("SELECT Status FROM BidTrack ORDER BY TrackId DESC LIMIT 1"));

        Command(site, "Delete bid", ">100.00</td>", auction);
        Assert.Contains("alert('Bid deleted successfully.!')", site.Html);
        Assert.Equal(new[] { "105.00", "110.00" }, Site.Query("SELECT BidAmount FROM Bid WHERE AuctionId = 'B1A0001' ORDER BY BidAmount"));
        Assert.Equal("B1A0001 100.00 Delete 127.0.0.1", Site.One("SELECT CONCAT_WS(' ', AuctionId, NewBidAmount, Status, IPAddress) FROM BidTrack ORDER BY TrackId DESC LIMIT 1"));
    }

    [Fact]
    public void BidderCategoryEditDeletesABidOnTheSecondPageAndFoundByName()
    {
        var site = Admin();
        site.Get("BidderCategoryEdit.aspx");
        var auction = new Dictionary<string, string> { { "txtAuctionId", "B1A0002" } };
        site.Post("ibtnSubmit", auction);
        // Page$2 is the GridView paging argument: the 221.00 bid is only on the second page.
        site.Event("gvBidEdit", "Page$2", auction);
        Command(site, "Delete bid", ">221.00</td>", auction);
        Assert.Contains("alert('Bid deleted successfully.!')", site.Html);
        Assert.Equal("B1A0002 221.00 Delete", Site.One("SELECT CONCAT_WS(' ', AuctionId, NewBidAmount, Status) FROM BidTrack ORDER BY TrackId DESC LIMIT 1"));

        // The search by name runs with an empty auction id; Txticname holds the start of the
        // company name.
        var name = new Dictionary<string, string> { { "txtAuctionId", "" }, { "Txticname", "B1 Bidder Two" } };
        site.Post("ibtnSubmit", name);
        Command(site, "Delete bid", ">201.00</td>", name);
        Assert.Contains("alert('Bid deleted successfully.!')", site.Html);
        // The count comes back as the text "0", as Site.One gives strings.
        Assert.Equal("0", Site.One("SELECT COUNT(*) FROM Bid WHERE AuctionId = 'B1A0002' AND BidAmount = 201"));
    }

    [Fact]
    public void AgreementTextIsEditedForTheBidders()
    {
        var site = Admin();
        site.Get("Agrrement.aspx");
        // area captures the textarea's attributes and text; the optional line break after the
        // opening tag is skipped, as HTML parsing drops it.
        Func<Match> area = () => Regex.Match(site.Html, "<textarea([^>]*)>\\r?\\n?(.*?)</textarea>", RegexOptions.Singleline);
        string text = HttpUtility.HtmlDecode(area().Groups[2].Value);
        Assert.Contains("By clicking", text);
        // The agreement is read-only until Edit is clicked.
        Assert.Contains("readonly", area().Groups[1].Value);
        site.Post("btnEdit");
        Assert.DoesNotContain("readonly", area().Groups[1].Value);
        // The posted text is the old text plus one line, so saving the old text in finally
        // restores the seeded agreement.
        site.Post("btnSave", new Dictionary<string, string> { { "TxtAgreement", text + "\nB1: every bid is final." } });
        try
        {
            // A fresh bidder sign-in lands on BidderAgreement and must show the saved line.
            var bidder = new Site().SignIn("b1_agree", "B1agr@123");
            Assert.EndsWith("/Forward/BidderAgreement.aspx", bidder.Url.AbsolutePath);
            Assert.Contains("B1: every bid is final.", bidder.Html);
        }
        finally
        {
            // The restore runs even when an assert fails, with Edit first because the box is
            // read-only again after Save.
            site.Post("btnEdit");
            site.Post("btnSave", new Dictionary<string, string> { { "TxtAgreement", text } });
        }
        // After the restoring save, the admin page no longer shows the added line.
        Assert.DoesNotContain("B1:", site.Html);
    }

    [Theory]
    [InlineData("ApplyDigitalcertificate.aspx", "DCStatus", "Enable", "Disable")]
    [InlineData("SetEMDForSailer.aspx", "EMDStatus", "Enable", "Disable")]
    [InlineData("applyautobid.aspx", "AutoBidStatus", "Enable Autobid", "Disable Autobid")]
    public void SellerSwitchIsTurnedOnAndOff(string page, string column, string enable, string disable)
    {
        string seller = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'b1_sellone'");
        var site = Admin();
        site.Get(page);
        Assert.Contains(">B1 Seller Two Co</option>", site.Html);
        // The two checks are reached in order: no seller chosen, then a seller with no status,
        // before a real change.
        site.Post("btnSubmit", new Dictionary<string, string> { { "ddlname", "Select Seller" }, { "ddlOption", "Select" } });
        Assert.Contains("alert('Select Seller Name')", site.Html);
        site.Post("btnSubmit", new Dictionary<string, string> { { "ddlname", seller }, { "ddlOption", "Select" } });
        Assert.Contains("alert('Select Status')", site.Html);

        // The option text posted is also what the alert shows; the column is then Y.
        site.Post("btnSubmit", new Dictionary<string, string> { { "ddlname", seller }, { "ddlOption", enable } });
        Assert.Contains("alert('B1 Seller One Co is " + enable + "')", site.Html);
        Assert.Equal("Y", Site.One("SELECT " + column + " FROM Member WHERE MemberId = " + seller));
        // LinkButton1 fills ddlDCList with the sellers that have the switch on, on each of the
        // three pages.
        site.Post("LinkButton1", null, true);
        Assert.Contains(">B1 Seller One Co</option>", Regex.Match(site.Html, "<select name=\"ddlDCList\".*?</select>", RegexOptions.Singleline).Value);
        // Disabling at the end returns the seller to N for the other theory rows and tests.
        site.Post("btnSubmit", new Dictionary<string, string> { { "ddlname", seller }, { "ddlOption", disable } });
        Assert.Equal("N", Site.One("SELECT " + column + " FROM Member WHERE MemberId = " + seller));
    }

    [Fact]
    public void OtpSwitchTurnsTheMembersOtpStepOnAndOff()
    {
        var site = Admin();
        site.Get("OTP_ON_OFF.aspx");
        // OTPOnOff starts as N in the seeded settings.
        Assert.Contains("<td>N</td>", site.Html);
        Site bidder;
        // Turning OTP on is undone in finally, so a failed assert cannot leave OTP on for other
        // tests' sign-ins.
        site.Post("btnActive");
        try
        {
            Assert.Contains("alert('First bid Status ON Sucessfully.')", site.Html);
            Assert.Contains("<td>Y</td>", site.Html);
            bidder = new Site().SignIn("b1_otp", "B1otp@123");
        }
        finally { site.Post("btnInActive"); }
        // With OTP on, the bidder's sign-in ended on otpverification.aspx; the check runs only
        // after the switch is off again.
        Assert.EndsWith("/otpverification.aspx", bidder.Url.AbsolutePath);
        Assert.Contains("alert('First bid Status OFF Sucessfully.')", site.Html);
        Assert.Equal("N", Site.One("SELECT OTPOnOff FROM SiteSetting WHERE SettingId = 1"));
        // With OTP off, the same bidder goes straight to BidderAgreement.
        Assert.EndsWith("/Forward/BidderAgreement.aspx", new Site().SignIn("b1_otp", "B1otp@123").Url.AbsolutePath);
    }
}
