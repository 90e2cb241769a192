using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Members' sign-in (Index.aspx), the Home.aspx router, sign-out, first login, passwords and log-off
/// (members from tests/members.sql).</summary>
public class MemberTests
{
    /// <summary>A browser that does not follow redirects itself, so a test sees each page a response sends it to.</summary>
    class Trail
    {
        readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        public string Html = "";

        /// <summary>Gets path, or posts the current page's hidden fields plus <paramref name="fields"/> to it, then
        /// follows the redirects; returns the paths redirected to, in order.</summary>
        public List<string> Go(string path, Dictionary<string, string> fields = null)
        {
            var uri = new Uri(new Uri(Site.Root), path);
            HttpResponseMessage r;
            if (fields == null) r = http.GetAsync(uri).Result;
            else
            {
                var form = Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\"").Cast<Match>()
                    .ToDictionary(m => m.Groups[1].Value, m => System.Web.HttpUtility.HtmlDecode(m.Groups[2].Value));
                foreach (var f in fields) form[f.Key] = f.Value;
                r = http.PostAsync(uri, new FormUrlEncodedContent(form)).Result;
            }
            var hops = new List<string>();
            while (r.StatusCode == HttpStatusCode.Found && hops.Count < 5)
            {
                uri = new Uri(uri, r.Headers.Location);
                hops.Add(uri.AbsolutePath);
                r = http.GetAsync(uri).Result;
            }
            Html = r.Content.ReadAsStringAsync().Result;
            return hops;
        }

        public List<string> SignIn(string user, string password)
        {
            Go("Index.aspx");
            return Go("Index.aspx", new Dictionary<string, string> { { "txtUserName", user }, { "txtPassword", password }, { "btnLogin", "Sign in" } });
        }
    }

    static Dictionary<string, string> Click(string imageButton, params string[] fields)
    {
        var d = new Dictionary<string, string> { { imageButton + ".x", "5" }, { imageButton + ".y", "5" } };
        for (int i = 0; i < fields.Length; i += 2) d[fields[i]] = fields[i + 1];
        return d;
    }

    /// <summary>The full name (with its master page's prefix) of the form field whose id ends in <paramref name="id"/>.</summary>
    static string Field(Site site, string id)
    {
        return Regex.Match(site.Html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
    }

    /// <summary>The newest mail to <paramref name="to"/> that the SMTP sink kept in MAIL_DIR (run.sh) since the test
    /// began, or null.</summary>
    string NewestMail(string to)
    {
        return new DirectoryInfo(Path.Combine(mailDir, "new")).GetFiles().Where(f => f.LastWriteTimeUtc >= began)
            .OrderByDescending(f => f.LastWriteTimeUtc).Select(f => File.ReadAllText(f.FullName)).FirstOrDefault(m => m.Contains("To: " + to));
    }

    readonly string mailDir = Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/tmp/auction-run-8080/mail";
    readonly DateTime began = DateTime.UtcNow.AddSeconds(-1);

    static string Password(string login)
    {
        return Site.Query("SELECT IEPassword FROM Member WHERE IELoginName = '" + login + "'").Single();
    }

    [Fact]
    public void MemberSignsInAtTheDefaultPageAndOut()
    {
        var site = new Site();
        site.Get("~/");
        Assert.Contains("Member sign-in", site.Html);
        site.Post("btnLogin", new Dictionary<string, string> { { "txtUserName", "g1_bidder" }, { "txtPassword", "wrong" } });
        Assert.EndsWith("/Index.aspx", site.Url.AbsolutePath);
        Assert.Contains("Invalid UserName or Password.", site.Html);
        site.Post("btnLogin", new Dictionary<string, string> { { "txtUserName", "" }, { "txtPassword", "" } });
        Assert.Contains("Invalid UserName or Password.", site.Html);

        site.Post("btnLogin", new Dictionary<string, string> { { "txtUserName", "g1_bidder" }, { "txtPassword", "Bid@1234" } });
        Assert.DoesNotContain("Invalid UserName or Password.", site.Html);
        site.Get("~/Forward/Admin/ChangePassword.aspx");   // a bidder's page: the session holds him
        Assert.Contains("value=\"g1_bidder\"", site.Html);

        site.Get("~/IndexLogout.aspx");
        Assert.Contains("You are signed out", site.Html);
        Assert.Contains("href=\"Index.aspx\"", site.Html);
        site.Get("~/Forward/Admin/ChangePassword.aspx");
        Assert.EndsWith("/Indexlogout.aspx", site.Url.AbsolutePath);

        Assert.Equal(new[] { "/Forward/Admin/AdminLogin.aspx" }, new Trail().Go("admin.aspx"));
    }

    [Fact]
    public void HomeSendsEachMemberWhereHisRolesLead()
    {
        Assert.Equal(new[] { "/Forward/Home.aspx", "/Forward/BidderAgreement.aspx" }, new Trail().SignIn("g1_bidder", "Bid@1234").Take(2));
        Assert.Equal(new[] { "/Forward/Home.aspx", "/Forward/BuyerPGList.aspx" }, new Trail().SignIn("g1_seller", "Sel@1234").Take(2));
        Assert.Equal(new[] { "/Forward/Home.aspx", "/Index.aspx" }, new Trail().SignIn("g1_none", "None@1234"));
        Assert.Equal(new[] { "/Forward/FirstLogin.aspx" }, new Trail().SignIn("g1_new", "Sauto12345"));

        var both = new Trail();
        Assert.Equal(new[] { "/Forward/Home.aspx" }, both.SignIn("g1_both", "Both@1234"));
        Assert.Contains("G1 Both Co", both.Html);
        Assert.Equal("/Forward/Buyer/Message.aspx", both.Go("Forward/Home.aspx", Click("ibtnbuyer")).First());
        both.Go("Forward/Home.aspx");
        Assert.Equal("/Forward/Supplier/Requestedauctionpreview.aspx", both.Go("Forward/Home.aspx", Click("imapsupplier")).First());
    }

    [Fact]
    public void FirstLoginTakesTheActivationCodeThenTheMembersOwnPassword()
    {
        var site = new Site();
        site.Get("~/Forward/FirstLogin.aspx");
        site.Post(Field(site, "ibtnemailsubmit"), new Dictionary<string, string> { { Field(site, "txtemail"), "nobody@example.test" } });
        Assert.Contains("Invalid emailid.", site.Html);
        site.Post(Field(site, "ibtnemailsubmit"), new Dictionary<string, string> { { Field(site, "txtemail"), "g1_new@example.test" } });
        Assert.Contains("Password sent to you registered email address successfully.", site.Html);
        Assert.Contains("Your Password is :Sauto12345", NewestMail("g1_new@example.test"));

        site = new Site();
        site.Get("~/Forward/FirstLogin.aspx");
        site.Post(Field(site, "ibtnSubmit"), new Dictionary<string, string> { { Field(site, "txtactivationcode"), "nocode" } });
        Assert.Contains("Invalid activation code.", site.Html);
        Assert.DoesNotContain("txtNewPassword", site.Html);
        site.Post(Field(site, "ibtnSubmit"), new Dictionary<string, string> { { Field(site, "txtactivationcode"), "G1act0001" } });
        Assert.Contains("txtNewPassword", site.Html);

        site.Post(Field(site, "ibtnSubmitpass"), new Dictionary<string, string> { { Field(site, "txtOldPassword"), "Sauto12345" }, { Field(site, "txtNewPassword"), "weak" } });
        Assert.Contains("alert('Password must containMinimum 8 characters atleast 1 Alphabet, 1 Number and 1 Special Character')", site.Html);
        site.Post(Field(site, "ibtnSubmitpass"), new Dictionary<string, string> { { Field(site, "txtOldPassword"), "wrong" }, { Field(site, "txtNewPassword"), "Own@12345" }, { Field(site, "passwordstrengthid"), "true" } });
        Assert.Contains("alert('Incorrect existing password')", site.Html);
        Assert.Equal("Sauto12345", Password("g1_new"));

        site.Post(Field(site, "ibtnSubmitpass"), new Dictionary<string, string> { { Field(site, "txtOldPassword"), "Sauto12345" }, { Field(site, "txtNewPassword"), "Own@12345" }, { Field(site, "passwordstrengthid"), "true" } });
        Assert.Equal("Own@12345 N", Site.Query("SELECT CONCAT(IEPassword, ' ', Firstlogin) FROM Member WHERE IELoginName = 'g1_new'").Single());
        Assert.Equal(new[] { "/Forward/Home.aspx", "/Index.aspx" }, new Trail().SignIn("g1_new", "Own@12345"));   // neither bidder nor auctioneer yet
    }

    [Fact]
    public void ForgottenPasswordIsMailedWhenLoginAndEmailMatch()
    {
        var site = new Site();
        site.Get("~/forgotPassword.aspx");
        site.Post("ibtnRetrive", new Dictionary<string, string> { { "txtUserName", "g1_forgot" }, { "txtEmailId", "other@example.test" } });
        Assert.Contains("alert('You Have entered wrong login name or email ID. Kindly Contact system administrator for more details.')", site.Html);
        site.Post("ibtnRetrive", new Dictionary<string, string> { { "txtUserName", "" }, { "txtEmailId", "" } });
        Assert.Contains("alert('Invalid information. Please try again.')", site.Html);
        Assert.Null(NewestMail("g1_forgot@example.test"));

        site.Post("ibtnRetrive", new Dictionary<string, string> { { "txtUserName", "g1_forgot" }, { "txtEmailId", "g1_forgot@example.test" } });
        Assert.Contains("alert('Your Password has been sent to by  E-mail Id successfully.!!')", site.Html);
        string mail = NewestMail("g1_forgot@example.test");
        Assert.Contains("Subject: Retrieve Your Password", mail);
        Assert.Contains("Forgot@123", mail);

        site.Post("ibtnback");
        Assert.Contains("Member sign-in", site.Html);
    }

    [Fact]
    public void ChangePasswordNeedsTheOldPassword()
    {
        var site = new Site();
        site.Get("~/ChangePassword.aspx");
        site.Post("ibtnSubmit", new Dictionary<string, string> { { "txtUserName", "g1_change" }, { "txtOldPassword", "wrong" }, { "txtNewPassword", "New@1234" } });
        Assert.Contains("alert('Invalid information. Please try again.')", site.Html);
        Assert.Equal("Change@123", Password("g1_change"));
        site.Post("ibtnSubmit", new Dictionary<string, string> { { "txtUserName", "g1_change" }, { "txtOldPassword", "Change@123" }, { "txtNewPassword", "New@1234" } });
        Assert.Contains("alert('Your Password has been changed.')", site.Html);
        Assert.Equal("New@1234", Password("g1_change"));
    }

    [Fact]
    public void BidderChangesHisPasswordAndSignsInAgain()
    {
        var trail = new Trail();
        Assert.Equal(new[] { "/Indexlogout.aspx" }, trail.Go("Forward/Admin/ChangePassword.aspx"));
        trail.SignIn("g1_bidpw", "Bidpw@123");
        trail.Go("Forward/Admin/ChangePassword.aspx");
        Assert.Contains("value=\"g1_bidpw\"", trail.Html);

        trail.Go("Forward/Admin/ChangePassword.aspx", Click("ibtnsubmit", "txtloginid", "g1_bidpw", "txtcurrpass", "", "txtnewpass", "Bidpw@456"));
        Assert.Contains("Enter current password", trail.Html);
        trail.Go("Forward/Admin/ChangePassword.aspx", Click("ibtnsubmit", "txtloginid", "g1_bidpw", "txtcurrpass", "wrong", "txtnewpass", "Bidpw@456"));
        Assert.Contains("alert('Enter correct old password');", trail.Html);
        Assert.Equal("Bidpw@123", Password("g1_bidpw"));

        trail.Go("Forward/Admin/ChangePassword.aspx", Click("ibtnsubmit", "txtloginid", "g1_bidpw", "txtcurrpass", "Bidpw@123", "txtnewpass", "Bidpw@456"));
        Assert.Contains("alert('Password changed successfully. You need to relogin website.');window.location='../../Indexlogout.aspx';", trail.Html);
        Assert.Equal("Bidpw@456", Password("g1_bidpw"));
        Assert.Equal("/Forward/Homepage.aspx", trail.Go("Forward/Admin/ChangePassword.aspx", Click("ImgBack")).First());
    }

    [Fact]
    public void LogOffPagesTakeTheBidderOffHisBiddingScreens()
    {
        string id = Site.Query("SELECT MemberId FROM Member WHERE IELoginName = 'g1_bidder'").Single();
        Func<List<string>> loggedIn = () => Site.Query("SELECT CONCAT(AuctionId, LoggedIn) FROM AuctionBidder WHERE BuyerRegId = " + id + " ORDER BY AuctionId");

        var trail = new Trail();
        Assert.Equal("/Forward/Buyer/RegisterAuctionPreview.aspx", trail.Go("Forward/Buyer/LogOff.aspx?closeevent=1&Auctionid=G1A0001&Buyerregid=" + id).First());
        Assert.Equal(new[] { "G1A0001N", "G1A0002Y" }, loggedIn());

        trail.SignIn("g1_bidder", "Bid@1234");
        Assert.Empty(trail.Go("Forward/Buyer/LogOffMultibid.aspx?buyerregid='" + id + "'&closeevent=1"));
        Assert.Contains("You are logged off", trail.Html);
        Assert.Equal(new[] { "G1A0001N", "G1A0002N" }, loggedIn());
        Assert.Equal(new[] { "/Indexlogout.aspx" }, trail.Go("Forward/Admin/ChangePassword.aspx"));   // the session is gone

        trail.Go("Forward/Buyer/BuyerLoginError.aspx");
        Assert.Contains("Login error", trail.Html);
    }
}
