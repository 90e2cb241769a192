/*
 * Tests the admin's member pages by posting their forms through a signed-in Site and checking the
 * outcome in the page and the database. Form builds a full registration post from a login, a
 * mobile and a role. Sms reads back the newest text kept for a mobile number, and Text strips
 * tabindex attributes so grid cells can be compared as plain runs. Tests that turn on site
 * settings, the SMS switch and the SMS API link, restore them in finally blocks. Counts other
 * tests may change are accepted if they equal the database count either before or after the page
 * load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The admin's member pages: registering members (with the SMS) and FA admins, the member lists,
/// the bidder register with its edit page, bidder totals, bidders' logins and the view login (data: tests/admin_members.sql).</summary>
public class AdminMembersTests
{
    /// <summary>
    /// Pages with a master page post their controls under this prefix; the others, such as
    /// Registration.aspx, post bare ids.
    /// </summary>
    const string P = "ctl00$ContentPlaceHolder1$"; // names of the controls inside the master page

    /// <summary>The page without the tab indexes the grids give their cells.</summary>
    static string Text(Site site) { return Regex.Replace(site.Html, " tabindex=\"\\d+\"", ""); }

    /// <summary>The newest SMS the gateway stand-in kept in SMS_DIR (run.sh) for this mobile number, or null.</summary>
    static string Sms(string mobile)
    {
        // Without SMS_DIR set, a fixed fallback directory is read; if that directory is missing,
        // GetFiles throws.
        string dir = Environment.GetEnvironmentVariable("SMS_DIR") ?? "/tmp/auction-run-8080/sms";
        // The greatest file name counts as newest. The "\n" after the number stops a prefix match,
        // so a search for 972220000 skips a file for 9722200001, whose next character is 1. With
        // no match, FirstOrDefault gives null, which the seller test asserts.
        return new DirectoryInfo(dir).GetFiles("*.txt").OrderByDescending(f => f.Name).Select(f => File.ReadAllText(f.FullName))
            .FirstOrDefault(m => m.StartsWith("mobile: " + mobile + "\n"));
    }

    /// <summary>
    /// The login feeds the company name, e-mail and address, so each registration is distinct. The
    /// mobile is separate because duplicate mobiles are refused, and the main category id is looked
    /// up by description because it is generated.
    /// </summary>
    static Dictionary<string, string> Form(string login, string mobile, string registerAs)
    {
        return new Dictionary<string, string> {
            { "ddlRegisteras", registerAs }, { "txtLogin", login }, { "txtCompanyName", login + " Co" }, { "ICStatus", "rbtCompany" },
            { "txtYourName", "Asha Rao" }, { "ddlDesignation", "3" }, { "txtEmail", login + "@example.test" }, { "txtMobile", mobile },
            { "txtOfficeAddress", "1 " + login + " Road" }, { "txtCity", "Pune" }, { "txtPinCode", "411001" }, { "ddlCountry", "54" },
            { "ddlState", "21" }, { "ddlMainCategory", Site.One("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'A1 Metals'") },
            { "ddlAnnualTrunover", "2" }, { "ddlNumofEmployee", "2" }, { "ddlCurrency", "1" }, { "ddlPurchase", "2" }, { "ddlImports", "1" },
            { "DBIRS", "rbtDBIRS1" }, { "ddlISOCertification", "None" }, { "chkAggreement", "on" } };
    }

    [Fact]
    public void AdminRegistersBuyerWhoGetsHisLoginBySms()
    {
        // The SMS switch is set on for this test only and set back to N in the outer finally.
        Site.Query("UPDATE SiteSetting SET SendMsgOnOff = 'Y' WHERE SettingId = 1");
        try
        {
            var site = AdminTests.SignIn();
            site.Get("Registration.aspx");
            site.PostCaptcha("btnSubmit", "txtCaptcha", Form("a1_newbuyer", "9722200001", "Bidder"));
            Assert.EndsWith("/Forward/Buyer/RegistrationThankyou.aspx", site.Url.AbsolutePath);
            // The new member is found by login, mobile and region 1, so a wrong mobile or region
            // fails this lookup.
            string member = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'a1_newbuyer' AND Mobile = '9722200001' AND RegionId = 1");
            Assert.Contains("LastMemberId=" + member, site.Url.Query);
            Assert.Equal("1", Site.One("SELECT COUNT(*) FROM Buyer b JOIN BuyerCategory c ON c.MemberId = b.MemberId WHERE b.MemberId = " + member));
            string password = Site.One("SELECT IEPassword FROM Member WHERE MemberId = " + member);
            // The SMS must carry the password the database holds for the new member.
            Assert.Contains("message: USER ID : a1_newbuyer, PASSWORD : " + password + " Please Don't Share", Sms("9722200001"));

            // The current API link is saved so the finally can put it back.
            string link = Site.One("SELECT APIlink FROM SmsApi LIMIT 1");
            // With the link pointing where nothing answers, registration must still reach the
            // thank-you page.
            Site.Query("UPDATE SmsApi SET APIlink = 'http://127.0.0.1:9/send?mobile='");   // the gateway is down
            try
            {
                site.Get("~/Forward/Admin/Registration.aspx");
                site.PostCaptcha("btnSubmit", "txtCaptcha", Form("a1_nosmsbuyer", "9722200005", "Bidder"));
                Assert.EndsWith("/Forward/Buyer/RegistrationThankyou.aspx", site.Url.AbsolutePath);
            }
            finally { Site.Query("UPDATE SmsApi SET APIlink = '" + link + "'"); }
        }
        finally { Site.Query("UPDATE SiteSetting SET SendMsgOnOff = 'N' WHERE SettingId = 1"); }
    }

    [Fact]
    public void AdminRegistersSellerAndTheFormRefusesMistakes()
    {
        var site = AdminTests.SignIn();
        site.Get("Registration.aspx");
        // The availability check posts the radio fields too; a1_bidone already exists, so it is
        // refused.
        site.Post("lbtnavailable", new Dictionary<string, string> { { "ICStatus", "rbtCompany" }, { "DBIRS", "rbtDBIRS1" }, { "txtLogin", "a1_bidone" } }, true);
        Assert.Contains("alert('Loginid is not available. Please choose another!')", site.Html);

        var form = Form("a1_noagree", "9722200002", "Buyer");
        // Without the agreement box the form is refused before anything is saved.
        form.Remove("chkAggreement");
        site.Post("btnSubmit", form);
        Assert.Contains("alert('You must have to accept agreement...!')", site.Html);
        site.Post("btnSubmit", Form("a1_nomobile", "", "Buyer"));
        Assert.Contains("alert('Please enter valid mobile number')", site.Html);
        form = Form("a1_nostate", "9722200004", "Buyer");
        form["ddlState"] = "-1";   // India with the "Select State" entry left
        site.PostCaptcha("btnSubmit", "txtCaptcha", form);
        Assert.Contains("alert('Please  select valid state')", site.Html);
        // 9711100001 is already the mobile of a1_bidone, so this registration is refused and
        // logged.
        site.PostCaptcha("btnSubmit", "txtCaptcha", Form("a1_dupmobile", "9711100001", "Buyer"));
        Assert.Contains("alert('Mobile No. already Registered , Try Different mobile No.')", site.Html);
        // A refused duplicate mobile leaves a FailedRegistration row with reason Mobile.
        Assert.Equal("Mobile", Site.One("SELECT Reason FROM FailedRegistration WHERE Comp_name = 'a1_dupmobile Co'"));
        // None of the refused logins may have created a member.
        Assert.Equal("0", Site.One("SELECT COUNT(*) FROM Member WHERE IELoginName IN ('a1_noagree', 'a1_nomobile', 'a1_nostate', 'a1_dupmobile')"));

        form = Form("a1_newseller", "9722200003", "Buyer");
        form["txtFax"] = "0201234570";   // a fax number without dashes
        site.PostCaptcha("btnSubmit", "txtCaptcha", form);
        // With this role the form ends on the product registration page rather than the buyer one.
        Assert.EndsWith("/Forward/ProductRegistrationTahnks.aspx", site.Url.AbsolutePath);
        string member = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'a1_newseller'");
        Assert.Contains("LastMemberId=" + member, site.Url.Query);
        // The new member gets exactly one Product row and no Buyer row.
        Assert.Equal("1 0", Site.One("SELECT CONCAT((SELECT COUNT(*) FROM Product WHERE MemberId = " + member + "), ' ', (SELECT COUNT(*) FROM Buyer WHERE MemberId = " + member + "))"));
        Assert.Null(Sms("9722200003"));   // the SMS switch is off
    }

    [Fact]
    public void RegAdminAddsAnAdminWhoSignsIn()
    {
        var site = AdminTests.SignIn();
        site.Get("Reg_admin.aspx");
        // Builds the admin registration post for a username and password; the password goes in
        // both password fields.
        Func<string, string, Dictionary<string, string>> form = (user, password) => new Dictionary<string, string> {
            { P + "txtFirstname", "Asha" }, { P + "txtLastname", "Admin" }, { P + "txtUsername", user }, { P + "txtPassword", password },
            { P + "txtConfirmpassword", password }, { P + "txtContactnumber", "9733300001" } };
        // The availability link answers an empty name, a taken name and a free name in turn.
        site.Post(P + "lbtnChkavailable", form("", ""), true);
        Assert.Contains("Please enter username", site.Html);
        site.Post(P + "lbtnChkavailable", form("a1_admin", ""), true);
        Assert.Contains("Username already exists", site.Html);
        site.Post(P + "lbtnChkavailable", form("a1_newadmin", ""), true);
        Assert.Contains("Username available", site.Html);

        site.Post(P + "ibtnsubmit", form("a1_newadmin", "A1new@123"));
        Assert.Contains("Admin user registered successfully.", site.Html);
        // The new admin is saved with the names, contact number and TypeId 2.
        Assert.Equal("Asha Admin 9733300001 2", Site.One("SELECT CONCAT_WS(' ', FirstName, LastName, ContactNo, TypeId) FROM Admin WHERE Username = 'a1_newadmin' AND Password = 'A1new@123'"));
        site.Post(P + "ibtnsubmit", form("a1_admin", "A1other@123"));
        // A taken username passes to the database on submit and the page shows its duplicate entry
        // error.
        Assert.Contains("Duplicate entry", site.Html);
        // The new admin must be able to sign in with the password just registered.
        Assert.Contains("Welcome Asha Admin", AdminTests.SignIn("a1_newadmin", "A1new@123").Html);
    }

    [Fact]
    public void BidderDetailsBehindItsGateListsExportsAndDeletesBidders()
    {
        var site = AdminTests.SignIn();
        // The bidder details pass through a separate login page first.
        site.Post(P + "lblMemberDetails", null, true);
        site.Post("lblBidderDetails", null, true);
        Assert.EndsWith("/Forward/Admin/BidderDetailsLogin.aspx", site.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        // The admin's own sign-in is refused at this gate; it takes its own credentials.
        site.Post(P + "IbtnLogin", new Dictionary<string, string> { { P + "txtUsername", "admin" }, { P + "txtPassword", "Admin@123" } });
        Assert.Contains("Username or password do not match.", site.Html);
        // The counts are taken before the list loads so the page's figures can be matched against
        // before or after.
        string counts = "SELECT CONCAT(COUNT(*), ' ', SUM(m.Active = 'Y')) FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId", before = Site.One(counts);
        site.Post(P + "IbtnLogin", new Dictionary<string, string> { { P + "txtUsername", "USERNAME_PLACEHOLDER" }, { P + "txtPassword", "PASSWORD_PLACEHOLDER" } });
        Assert.EndsWith("/Forward/Admin/BidderDetails.aspx", site.Url.AbsolutePath);
        // Result("$1 $2") joins the page's total and active counts into the same "total active"
        // form the query gives.
        Assert.Contains(Regex.Match(site.Html, "lbltotalbiddercount\">(\\d+)<.*?lblactivebiddercount\">(\\d+)<", RegexOptions.Singleline).Result("$1 $2"), new[] { before, Site.One(counts) });   // other tests may add bidders meanwhile
        Assert.Matches("<tr style=\"background-color:Pink;\">\\s*<td>\\d+</td><td>A1 Bidder Two Co</td>", site.Html);
        Assert.Matches("<tr>\\s*<td>\\d+</td><td>A1 Bidder One Co</td>", site.Html);

        // Each data row starts with a numeric first cell, so the list holds row start positions in
        // page order.
        var rows = Regex.Matches(site.Html, "<tr[^>]*>\\s*<td>\\d+</td>").Cast<Match>().Select(m => m.Index).ToList();
        // The last row starting before a1_delete's text is its row; if that is the third data row,
        // rows[2] is the last start before it, giving the argument Delete$2.
        int row = rows.FindLastIndex(i => i < site.Html.IndexOf("a1_delete"));
        site.Event(P + "grvmmlist", "Delete$" + row);
        Assert.Contains("Bidder deleted successfully.!", site.Html);
        Assert.DoesNotContain("a1_delete", site.Html);
        // The LEFT JOIN counts the member row even without categories, so 0 means the member
        // itself is gone.
        Assert.Equal("0", Site.One("SELECT COUNT(*) FROM Member m LEFT JOIN BuyerCategory c ON c.MemberId = m.MemberId WHERE m.IELoginName = 'a1_delete'"));

        // The export returns the grid as bare HTML, with no form in it.
        site.Post(P + "hlinkexcel", null, true);
        Assert.Contains("<td>A1 Bidder One Co</td><td>a1_bidone</td>", site.Html);
        Assert.DoesNotContain("<form", site.Html);
    }

    [Fact]
    public void BidderUpdateEditsAndDeletesABidder()
    {
        var site = AdminTests.SignIn();
        site.Get("BidderDetails.aspx");
        string member = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'a1_edit'");
        // The update page is opened through the memid link the grid renders for that member.
        site.Get(Regex.Match(site.Html, "href=\"(bidderupdate.aspx\\?memid=" + member + ")\"").Groups[1].Value);
        Assert.Contains("value=\"A1 Edit Co\"", site.Html);
        Assert.Contains(">a1_edit</span>", site.Html);

        var form = new Dictionary<string, string> { { P + "txtcompname", "A1 Edited Co" }, { P + "txtcontactperson", "Asha Edit" },
            { P + "txtemailid", "a1_edited@example.test" }, { P + "txtmatdesc", "Steel scrap" }, { P + "txtoffadd", "2 New Road" },
            { P + "txtgodoadd", "3 Godown Road" }, { P + "txtcity", "Nashik" }, { P + "ddlstate", "21" }, { P + "txtfax", "" },
            { P + "txtmobile", "9711100033" }, { P + "ddltypeofbidder", "Recycler" }, { P + "ddlregion", "West" } };
        site.Post(P + "ibtnsubmit", form);
        Assert.Contains("alert('User  updated successfully.')", site.Html);
        // The bidder type is stored in CompanyProfile, the region in MajorAwards and the godown
        // address in Address2.
        Assert.Equal("A1 Edited Co|Asha Edit|a1_edited@example.test|Nashik|21|9711100033|Recycler|West|3 Godown Road",
            Site.One("SELECT CONCAT_WS('|', ICName, UserName, EMailAddress, City, StateId, Mobile, CompanyProfile, MajorAwards, Address2) FROM Member WHERE MemberId = " + member));
        Assert.Contains("value=\"Nashik\"", site.Html);

        site.Post(P + "ibtndelete");
        Assert.Contains("alert('Bidder deleted successfully.')", site.Html);
        // Deleting removes the member's Buyer row.
        Assert.Equal("0", Site.One("SELECT COUNT(*) FROM Buyer WHERE MemberId = " + member));

        var bidder = new Site().SignIn("a1_bidone", "A1one@123");   // a member's session is no admin's
        bidder.Get("~/Forward/Admin/bidderupdate.aspx?memid=" + member);
        Assert.Equal("/Forward/Admin/adminlogout.aspx", bidder.Hops.First());
        bidder.Get("~/Forward/Admin/Reg_admin.aspx");
        Assert.Equal("/Forward/Admin/adminlogout.aspx", bidder.Hops.First());
    }

    [Fact]
    public void MemberListAndReportShowMembersRegisteredBetweenTwoDates()
    {
        var site = AdminTests.SignIn();
        site.Post(P + "lblMemberDetails", null, true);
        site.Post("lblRegistermemberDetails", null, true);
        Assert.EndsWith("/Forward/Admin/MemberList.aspx", site.Url.AbsolutePath);
        // The list keeps members registered between the two dates, a1_bidone, a1_bidtwo and
        // a1_seller in that order.
        site.Post(P + "ibtnSubmit", new Dictionary<string, string> { { P + "txtFromDate", "05/03/2001" }, { P + "txtToDate", "07/03/2001" } });
        Assert.Equal(new[] { "a1_bidone", "a1_bidtwo", "a1_seller" }, Regex.Matches(Text(site), "<td>(a1_\\w+)</td>").Cast<Match>().Select(m => m.Groups[1].Value));
        Assert.Contains("<td>A1 Seller Co</td><td>a1_seller</td><td>Anil Seller</td><td>a1_seller@example.test</td><td>9711100005</td><td>Pune</td><td>07/03/2001</td>", Text(site));
        site.Post(P + "ImgBack");
        Assert.EndsWith("/Forward/Admin/AdminPage.aspx", site.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);

        site.Get("MemberReports.aspx");
        site.Post("btnSearch", new Dictionary<string, string> { { "DateTextBox", "06/03/2001" }, { "txtToDate", "08/03/2001" } });
        // The report's later range drops a1_bidone and includes a1_plain.
        Assert.Equal(new[] { "a1_bidtwo", "a1_seller", "a1_plain" }, Regex.Matches(site.Html, "<td>(a1_\\w+)</td>").Cast<Match>().Select(m => m.Groups[1].Value));
        // A range with no registrations must show the empty message.
        site.Post("btnSearch", new Dictionary<string, string> { { "DateTextBox", "01/01/2000" }, { "txtToDate", "31/12/2000" } });
        Assert.Contains("No members registered between these dates.", site.Html);
    }

    [Fact]
    public void TotalBiddersCountsListsAndExports()
    {
        var site = AdminTests.SignIn();
        // The count is read before the page loads, since other tests may add bidders meanwhile.
        string bidders = "SELECT COUNT(*) FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId", before = Site.One(bidders);
        site.Get("TotalBidders.aspx");
        Assert.Contains(Regex.Match(site.Html, "lblTotBuyers\">(\\d+)<").Groups[1].Value, new[] { before, Site.One(bidders) });
        Assert.Contains("<td>A1 Bidder Two Co</td><td>a1_bidtwo</td><td>Anil Two</td>", Text(site));
        // The export answers tab-separated text that starts with the column names.
        site.Post("ImageButton1");
        Assert.StartsWith("MemberId\tICName\tIELoginName", site.Html);
        Assert.Contains("\tA1 Bidder One Co\ta1_bidone\tAnil One\ta1_bidone@example.test\t9711100001\t", site.Html);
        var anonymous = new Site();
        // A session without an admin is sent to the logout page.
        anonymous.Get("~/Forward/Admin/TotalBidders.aspx");
        Assert.Equal("/Forward/Admin/adminlogout.aspx", anonymous.Hops.First());
    }

    [Fact]
    public void BuyerMenuLeadsToBiddersLoginsAndTheAgreement()
    {
        var site = AdminTests.SignIn();
        site.Post(P + "lblBuyerRegistrationlink", null, true);
        site.Post("lblAgreement", null, true);
        // The agreement link ends, after its redirects, on this page, hence Hops.Last.
        Assert.EndsWith("/Forward/Admin/Agrrement.aspx", site.Hops.Last());
        site.Get("BuyerRegistrationLink.aspx");
        site.Post("lblViewBuyer", null, true);
        Assert.EndsWith("/Forward/Admin/ViewBuyerLoginDetails.aspx", site.Url.AbsolutePath);
        // The login grid shows each bidder's password as stored.
        Assert.Contains(">A1A0002</a></td><td>A1 Bidder One Co</td><td>a1_bidone</td><td>A1one@123</td>", Text(site));
        Assert.Contains("<td>A1 Bidder Two Co</td><td>a1_bidtwo</td><td>A1two@123</td>", Text(site));

        site.Post("lnkExporttoexcel", null, true);
        Assert.Contains("<td>a1_bidone</td><td>A1one@123</td>", site.Html);
        site.Get("ViewBuyerLoginDetails.aspx");
        // The auction id link posts the grid with an argument of the form AuctionID$n.
        var link = Regex.Match(site.Html, "__doPostBack\\(&#39;(gvBuyerLoginDetails)&#39;,&#39;(AuctionID\\$\\d+)&#39;\\)\">A1A0002<");
        site.Event(link.Groups[1].Value, link.Groups[2].Value);
        // The postback redirects to the enable/disable page with the auction id in the query.
        Assert.EndsWith("/Forward/Admin/EnableDisableBidder.aspx", site.Hops.First());
        Assert.Equal("?AuctionID=A1A0002", site.Url.Query);
    }

    [Fact]
    public void UpdateVLoginChangesTheViewLogin()
    {
        var site = new Site();
        site.Get("~/Forward/Admin/UpdateVLogin.aspx");
        // Unlike the other admin pages, this one sends a visitor without a session to the admin
        // login page.
        Assert.EndsWith("/Forward/Admin/AdminLogin.aspx", site.Url.AbsolutePath);

        site = AdminTests.SignIn();
        site.Get("UpdateVLogin.aspx");
        // An empty password is refused, and nothing is saved.
        site.Post("btnSubmit", new Dictionary<string, string> { { "txtLogin", "a1_view" }, { "txtPassword", "" } });
        Assert.Contains("alert('Please enter View Login and Password.')", site.Html);
        site.Post("btnSubmit", new Dictionary<string, string> { { "txtLogin", "a1_view" }, { "txtPassword", "A1view@123" } });
        Assert.Contains("alert('Successfully Updated.')", site.Html);
        // Both the view login and its password are saved in the site settings row.
        Assert.Equal("a1_view A1view@123", Site.One("SELECT CONCAT(ViewLogin, ' ', ViewPassword) FROM SiteSetting WHERE SettingId = 1"));
    }

    [Fact]
    public void ViewBuyerLoginExportHoldsTheRowsOfEveryPage()
    {
        var site = AdminTests.SignIn();
        site.Get("ViewBuyerLoginDetails.aspx");
        // The last bidder in the grid's order, by company name and then member id, is looked up
        // with a descending sort and LIMIT 1.
        string last = Site.One("SELECT m.IELoginName FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId ORDER BY m.ICName DESC, m.MemberId DESC LIMIT 1");
        Assert.DoesNotContain("<td>" + last + "</td>", Text(site));   // the grid shows 20 rows a page; the last bidder is on a later one
        site.Post("lnkExporttoexcel", null, true);
        // The export must hold that bidder, so it covers the rows of every page, not just the
        // first.
        Assert.Contains("<td>" + last + "</td>", site.Html);
    }
}
