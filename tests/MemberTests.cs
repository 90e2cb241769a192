/*
 * Drives member sign-in, the role router, first login, password pages and bidder log-off end to
 * end through Site. Most tests start a fresh Site, move through pages with Get and Post, and check
 * the returned Html, the Url or the Hops list. They also read the database through Site.Query and
 * sent mail through Site.Mail. Password tests read the stored column after a rejected attempt as
 * well as after a successful one, so a refused change has to leave the row untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>Members' sign-in (Index.aspx), the Home.aspx router, sign-out, first login, passwords and log-off
/// (members from tests/members.sql).</summary>
public class MemberTests
{
    /// <summary>
    /// Taken one second before the instance is built, in UTC, and handed to Site.Mail with each
    /// address; xUnit builds a new instance per test, so each test has its own value.
    /// </summary>
    readonly DateTime began = DateTime.UtcNow.AddSeconds(-1);

    /// <summary>
    /// Single throws unless the login matches exactly one row, so a missing or duplicated login
    /// fails the test here rather than returning a wrong password.
    /// </summary>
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
        // A wrong password keeps the visitor on Index.aspx and shows the error; blank fields on
        // the next post get the same message.
        site.Post("btnLogin", new Dictionary<string, string> { { "txtUserName", "g1_bidder" }, { "txtPassword", "wrong" } });
        Assert.EndsWith("/Index.aspx", site.Url.AbsolutePath);
        Assert.Contains("Invalid UserName or Password.", site.Html);
        site.Post("btnLogin", new Dictionary<string, string> { { "txtUserName", "" }, { "txtPassword", "" } });
        Assert.Contains("Invalid UserName or Password.", site.Html);

        // Only the correct pair clears the error; the next page proves the session now carries the
        // login name.
        site.Post("btnLogin", new Dictionary<string, string> { { "txtUserName", "g1_bidder" }, { "txtPassword", "Bid@1234" } });
        Assert.DoesNotContain("Invalid UserName or Password.", site.Html);
        site.Get("~/Forward/Admin/ChangePassword.aspx");   // a bidder's page: the session holds him
        Assert.Contains("value=\"g1_bidder\"", site.Html);

        // Signing out offers a plain link back to Index.aspx.
        site.Get("~/IndexLogout.aspx");
        Assert.Contains("You are signed out", site.Html);
        Assert.Contains("href=\"Index.aspx\"", site.Html);
        // Once signed out, the same protected page ends at Indexlogout.aspx; EndsWith compares
        // case-sensitively, so this spelling differs from IndexLogout.aspx above.
        site.Get("~/Forward/Admin/ChangePassword.aspx");
        Assert.EndsWith("/Indexlogout.aspx", site.Url.AbsolutePath);

        // A fresh Site has no session, so admin.aspx sends it straight to the admin login in one
        // hop.
        var admin = new Site();
        admin.Get("~/admin.aspx");
        Assert.Equal(new[] { "/Forward/Admin/AdminLogin.aspx" }, admin.Hops);
    }

    [Fact]
    public void HomeSendsEachMemberWhereHisRolesLead()
    {
        // Take(2) pins only the first two hops: every role passes Home.aspx and then branches,
        // bidder to the agreement and seller to BuyerPGList.
        Assert.Equal(new[] { "/Forward/Home.aspx", "/Forward/BidderAgreement.aspx" }, new Site().SignIn("g1_bidder", "Bid@1234").Hops.Take(2));
        Assert.Equal(new[] { "/Forward/Home.aspx", "/Forward/BuyerPGList.aspx" }, new Site().SignIn("g1_seller", "Sel@1234").Hops.Take(2));
        // A member with no role is sent from Home back to Index.aspx, while a first-time member
        // skips Home and goes straight to FirstLogin.aspx.
        Assert.Equal(new[] { "/Forward/Home.aspx", "/Index.aspx" }, new Site().SignIn("g1_none", "None@1234").Hops);
        Assert.Equal(new[] { "/Forward/FirstLogin.aspx" }, new Site().SignIn("g1_new", "Sauto12345").Hops);

        // A member with both roles stays on Home, which shows his company and lets him pick a
        // side.
        var both = new Site().SignIn("g1_both", "Both@1234");
        Assert.Equal(new[] { "/Forward/Home.aspx" }, both.Hops);
        Assert.Contains("G1 Both Co", both.Html);
        both.Post("ibtnbuyer");
        Assert.Equal("/Forward/Buyer/Message.aspx", both.Hops.First());
        // Home is fetched again so the supplier image map is on the page before it is posted.
        both.Get("~/Forward/Home.aspx");
        both.Post("imapsupplier");
        Assert.Equal("/Forward/Supplier/Requestedauctionpreview.aspx", both.Hops.First());
        both.Get("~/Forward/Buyer/ViewProfile.aspx");   // now a seller: the seller's master, which redirects one without a seller name
        // FirstOrDefault gives null when nothing redirected, so the assertion fails with a message
        // instead of throwing.
        Assert.Equal("/IndexLogout.aspx", both.Hops.FirstOrDefault());
    }

    [Fact]
    public void FirstLoginTakesTheActivationCodeThenTheMembersOwnPassword()
    {
        var site = new Site();
        site.Get("~/Forward/FirstLogin.aspx");
        // Control names on this page go through site.Field before posting, unlike the bare names
        // other tests use.
        site.Post(site.Field("ibtnemailsubmit"), new Dictionary<string, string> { { site.Field("txtemail"), "nobody@example.test" } });
        Assert.Contains("Invalid emailid.", site.Html);
        // Only a registered email gets the mail, and it carries the current password that the next
        // sign-in uses.
        site.Post(site.Field("ibtnemailsubmit"), new Dictionary<string, string> { { site.Field("txtemail"), "g1_new@example.test" } });
        Assert.Contains("Password sent to you registered email address successfully.", site.Html);
        Assert.Contains("Your Password is :Sauto12345", Site.Mail("g1_new@example.test", began));

        // A new Site starts the activation path without the session from the email step.
        site = new Site();
        site.Get("~/Forward/FirstLogin.aspx");
        site.Post(site.Field("ibtnSubmit"), new Dictionary<string, string> { { site.Field("txtactivationcode"), "nocode" } });
        Assert.Contains("Invalid activation code.", site.Html);
        // The new-password fields appear only after a valid activation code.
        Assert.DoesNotContain("txtNewPassword", site.Html);
        site.Post(site.Field("ibtnSubmit"), new Dictionary<string, string> { { site.Field("txtactivationcode"), "G1act0001" } });
        Assert.Contains("txtNewPassword", site.Html);

        // This post has no passwordstrengthid field, and the weak password draws the strength
        // alert.
        site.Post(site.Field("ibtnSubmitpass"), new Dictionary<string, string> { { site.Field("txtOldPassword"), "Sauto12345" }, { site.Field("txtNewPassword"), "weak" } });
        Assert.Contains("alert('Password must containMinimum 8 characters atleast 1 Alphabet, 1 Number and 1 Special Character')", site.Html);
        // With the strength flag set, a wrong old password is refused and the stored password
        // stays the activation password.
        site.Post(site.Field("ibtnSubmitpass"), new Dictionary<string, string> { { site.Field("txtOldPassword"), "wrong" }, { site.Field("txtNewPassword"), "Own@12345" }, { site.Field("passwordstrengthid"), "true" } });
        Assert.Contains("alert('Incorrect existing password')", site.Html);
        Assert.Equal("Sauto12345", Password("g1_new"));

        site.Post(site.Field("ibtnSubmitpass"), new Dictionary<string, string> { { site.Field("txtOldPassword"), "Sauto12345" }, { site.Field("txtNewPassword"), "Own@12345" }, { site.Field("passwordstrengthid"), "true" } });
        // CONCAT joins the password and the Firstlogin flag with a space, so "Own@12345 N" shows
        // that both changed together.
        Assert.Equal("Own@12345 N", Site.Query("SELECT CONCAT(IEPassword, ' ', Firstlogin) FROM Member WHERE IELoginName = 'g1_new'").Single());
        Assert.Equal(new[] { "/Forward/Home.aspx", "/Index.aspx" }, new Site().SignIn("g1_new", "Own@12345").Hops);   // neither bidder nor auctioneer yet
    }

    [Fact]
    public void ForgottenPasswordIsMailedWhenLoginAndEmailMatch()
    {
        var site = new Site();
        site.Get("~/forgotPassword.aspx");
        // A login and email that do not belong together draw one alert, and blank fields draw a
        // different one.
        site.Post("ibtnRetrive", new Dictionary<string, string> { { "txtUserName", "g1_forgot" }, { "txtEmailId", "other@example.test" } });
        Assert.Contains("alert('You Have entered wrong login name or email ID. Kindly Contact system administrator for more details.')", site.Html);
        site.Post("ibtnRetrive", new Dictionary<string, string> { { "txtUserName", "" }, { "txtEmailId", "" } });
        Assert.Contains("alert('Invalid information. Please try again.')", site.Html);
        // Null confirms that neither refused attempt sent any mail after the test began.
        Assert.Null(Site.Mail("g1_forgot@example.test", began));

        site.Post("ibtnRetrive", new Dictionary<string, string> { { "txtUserName", "g1_forgot" }, { "txtEmailId", "g1_forgot@example.test" } });
        Assert.Contains("alert('Your Password has been sent to by  E-mail Id successfully.!!')", site.Html);
        // The mail for the matching pair has the retrieval subject and the stored password.
        string mail = Site.Mail("g1_forgot@example.test", began);
        Assert.Contains("Subject: Retrieve Your Password", mail);
        Assert.Contains("Forgot@123", mail);

        // The back button returns to the sign-in page.
        site.Post("ibtnback");
        Assert.Contains("Member sign-in", site.Html);
    }

    [Fact]
    public void ChangePasswordNeedsTheOldPassword()
    {
        var site = new Site();
        site.Get("~/ChangePassword.aspx");
        // This page takes the login name in the form, not from a session; a wrong old password is
        // refused and the stored value is unchanged.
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
        var site = new Site();
        // Without a session the bidder's change page bounces once to Indexlogout.aspx.
        site.Get("~/Forward/Admin/ChangePassword.aspx");
        Assert.Equal(new[] { "/Indexlogout.aspx" }, site.Hops);
        // Signing in on the same Site keeps the session for the page that follows.
        site.SignIn("g1_bidpw", "Bidpw@123");
        site.Get("~/Forward/Admin/ChangePassword.aspx");
        Assert.Contains("value=\"g1_bidpw\"", site.Html);

        // Builds the form with only the current password varying, so each post tests that one
        // field.
        Func<string, Dictionary<string, string>> change = old => new Dictionary<string, string> { { "txtloginid", "g1_bidpw" }, { "txtcurrpass", old }, { "txtnewpass", "Bidpw@456" } };
        // An empty current password gets a page message, while a wrong one gets an alert; both
        // leave the stored password as it was.
        site.Post("ibtnsubmit", change(""));
        Assert.Contains("Enter current password", site.Html);
        site.Post("ibtnsubmit", change("wrong"));
        Assert.Contains("alert('Enter correct old password');", site.Html);
        Assert.Equal("Bidpw@123", Password("g1_bidpw"));

        site.Post("ibtnsubmit", change("Bidpw@123"));
        // Success also scripts a move to Indexlogout.aspx two folders up, forcing a fresh sign-in.
        Assert.Contains("alert('Password changed successfully. You need to relogin website.');window.location='../../Indexlogout.aspx';", site.Html);
        Assert.Equal("Bidpw@456", Password("g1_bidpw"));
        site.Post("ImgBack");
        Assert.Equal("/Forward/Homepage.aspx", site.Hops.First());
    }

    [Fact]
    public void LogOffPagesTakeTheBidderOffHisBiddingScreens()
    {
        // Looks up the bidder's MemberId so the query strings and the AuctionBidder query can name
        // him.
        string id = Site.Query("SELECT MemberId FROM Member WHERE IELoginName = 'g1_bidder'").Single();
        // Returns one string per auction joining its id and LoggedIn flag, ordered by auction,
        // e.g. "G1A0001Y".
        Func<List<string>> loggedIn = () => Site.Query("SELECT CONCAT(AuctionId, LoggedIn) FROM AuctionBidder WHERE BuyerRegId = " + id + " ORDER BY AuctionId");

        var site = new Site();
        // A Buyerregid in the query string does not stand in for a session; the request bounces
        // and both flags stay Y.
        site.Get("~/Forward/Buyer/LogOff.aspx?closeevent=1&Auctionid=G1A0001&Buyerregid=" + id);
        Assert.Equal("/IndexLogout.aspx", site.Hops.First());   // only a signed-in bidder logs himself off
        Assert.Equal(new[] { "G1A0001Y", "G1A0002Y" }, loggedIn());

        site.SignIn("g1_bidder", "Bid@1234");
        // Signed in, with no Buyerregid given, the page clears only the named auction and returns
        // to the auction preview.
        site.Get("~/Forward/Buyer/LogOff.aspx?closeevent=1&Auctionid=G1A0001");
        Assert.Equal("/Forward/Buyer/RegisterAuctionPreview.aspx", site.Hops.First());
        Assert.Equal(new[] { "G1A0001N", "G1A0002Y" }, loggedIn());
        // The multi-bid page takes the buyer id wrapped in quotes, does not redirect, and clears
        // the remaining auction.
        site.Get("~/Forward/Buyer/LogOffMultibid.aspx?buyerregid='" + id + "'&closeevent=1");
        Assert.Empty(site.Hops);
        Assert.Contains("You are logged off", site.Html);
        Assert.Equal(new[] { "G1A0001N", "G1A0002N" }, loggedIn());
        site.Get("~/Forward/Admin/ChangePassword.aspx");
        Assert.Equal(new[] { "/Indexlogout.aspx" }, site.Hops);   // the session is gone

        // The login error page renders even with the session gone.
        site.Get("~/Forward/Buyer/BuyerLoginError.aspx");
        Assert.Contains("Login error", site.Html);
    }
}
