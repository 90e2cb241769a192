/*
 * Tests for the admin sign-in page. The page is driven through a Site session, and each test
 * checks where the session lands, what the page shows and what was written to AdminTrack. SignIn
 * returns a signed-in admin session, and other test classes reuse it for their admin steps.
 */
using System.Collections.Generic;
using Xunit;

public class AdminTests
{
    /// <summary>Signs in on AdminLogin.aspx, reading the captcha as a user would (a new image on a misread).</summary>
    public static Site SignIn(string user = "admin", string password = "Admin@123")
    {
        var site = new Site();
        site.Get("~/Forward/Admin/AdminLogin.aspx");
        return site.PostCaptcha("IbtnLogin", "txtCaptcha", new Dictionary<string, string> { { "txtUsername", user }, { "txtPassword", password } });
    }

    [Fact]
    public void AdminSignsInAndOut()
    {
        int before = Site.Query("SELECT COUNT(*) FROM AdminTrack WHERE LoginSuccess = 1").Count;
        var site = SignIn();
        Assert.EndsWith("/Forward/Admin/AdminPage.aspx", site.Url.AbsolutePath);
        Assert.Contains("Welcome Site Admin", site.Html);
        // This reads the newest successful sign-in for "admin". Assert.Single needs exactly one
        // row back. The row must begin with the loopback address and a space, so the request
        // address is stored before the second column.
        var track = Site.Query("SELECT CONCAT(ipaddress, ' ', MacAddress) FROM AdminTrack WHERE Username = 'admin' AND LoginSuccess = 1 ORDER BY TrackId DESC LIMIT 1");
        Assert.StartsWith("127.0.0.1 ", Assert.Single(track));

        // The relative URL resolves against the current page under /Forward/Admin/. After logout,
        // asking for AdminPage.aspx again must bounce to the login page, which shows the session
        // no longer counts as signed in.
        site.Get("adminlogout.aspx");
        Assert.EndsWith("/Forward/Admin/AdminLogin.aspx", site.Url.AbsolutePath);
        site.Get("AdminPage.aspx");
        Assert.EndsWith("/Forward/Admin/AdminLogin.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void WrongPasswordOrCaptchaIsRefused()
    {
        var site = SignIn("admin", "wrong");
        Assert.EndsWith("/Forward/Admin/AdminLogin.aspx", site.Url.AbsolutePath);
        Assert.Contains("Invalid Username/Password", site.Html);
        // The newest AdminTrack row holds 0, so a refused attempt is still logged.
        Assert.Contains("0", Site.Query("SELECT LoginSuccess FROM AdminTrack ORDER BY TrackId DESC LIMIT 1"));

        site.Get("~/Forward/Admin/AdminLogin.aspx");
        // A new captcha is fetched for this page, but the fixed wrong code is typed instead. The
        // correct user and password must then still be refused, with no admin session.
        site.Captcha();
        site.Post("IbtnLogin", new Dictionary<string, string> { { "txtUsername", "admin" }, { "txtPassword", "Admin@123" }, { "txtCaptcha", "zzzzz" } });
        Assert.Contains("alert('Invalid captcha code!')", site.Html);
        site.Get("AdminPage.aspx");
        Assert.EndsWith("/Forward/Admin/AdminLogin.aspx", site.Url.AbsolutePath);
    }
}
