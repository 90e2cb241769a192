/*
 * Signs market makers in on the captcha page and on the older page, and a member through the
 * purchasing-group list and its login. Each step checks where the post lands and which alert text
 * comes back. MMSignIn fills the prefixed fields and leaves the captcha to Site.PostCaptcha, while
 * the other pages take plain field names.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Sign-ins of market makers (MMLogin.aspx with captcha, MarketmakerLogin.aspx) and purchasing groups
/// (BuyerPGList.aspx, PGLogin.aspx); test data in tests/groups.sql.</summary>
public class GroupTests
{
    /// <summary>
    /// For example, P + "txtUsername" gives ctl00$ContentPlaceHolder1$txtUsername.
    /// </summary>
    const string P = "ctl00$ContentPlaceHolder1$"; // names of the controls inside the market-maker master

    /// <summary>Signs in on MMLogin.aspx, reading the captcha as a user would (a new image on a misread).</summary>
    static Site MMSignIn(string user, string password)
    {
        var site = new Site();
        site.Get("~/Forward/Marketmaker/MMLogin.aspx");
        return site.PostCaptcha(P + "IbtnLogin", P + "txtCaptcha", new Dictionary<string, string> { { P + "txtUsername", user }, { P + "txtPassword", password } });
    }

    [Fact]
    public void MarketMakerSignsInWithCaptcha()
    {
        // A good sign-in lands on MarketMaker.aspx showing the MIS report with month names.
        var site = MMSignIn("i_mm1", "Mm1@pass");
        Assert.EndsWith("/Forward/Marketmaker/MarketMaker.aspx", site.Url.AbsolutePath);
        Assert.Contains("MIS Report", site.Html);
        Assert.Contains("January", site.Html);
    }

    [Fact]
    public void MarketMakerWrongPasswordOrCaptchaIsRefused()
    {
        // A wrong password keeps the user on MMLogin.aspx with the invalid-login alert.
        var site = MMSignIn("i_mm1", "wrong");
        Assert.EndsWith("/Forward/Marketmaker/MMLogin.aspx", site.Url.AbsolutePath);
        Assert.Contains("window.alert('Sorry, invalid Username or Password .')", site.Html);

        // These fields are posted three ways: with the captcha left empty, then with a wrong
        // password, then with a wrong captcha code.
        var fields = new Dictionary<string, string> { { P + "txtUsername", "i_mm1" },
            { P + "txtPassword", "Mm1@pass" }, { P + "txtCaptcha", "" } };
        site.Get("MMLogin.aspx");
        site.Captcha();
        site.Post(P + "IbtnLogin", fields);
        Assert.Contains("alert('Please enter captcha code!')", site.Html);
        fields[P + "txtPassword"] = "wrong";   // no password is tried before the captcha
        site.Post(P + "IbtnLogin", fields);
        Assert.Contains("alert('Please enter captcha code!')", site.Html);
        Assert.DoesNotContain("invalid Username or Password", site.Html);
        // A code of zzzzz is refused as an invalid captcha, and the page stays on MMLogin.aspx.
        fields[P + "txtCaptcha"] = "zzzzz";
        site.Post(P + "IbtnLogin", fields);
        Assert.Contains("alert('Invalid captcha code!')", site.Html);
        Assert.EndsWith("/Forward/Marketmaker/MMLogin.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void MarketMakerSignsInOnOldLoginPage()
    {
        var site = new Site();
        // The older page has no captcha. A wrong password gets the same alert, and the right one
        // goes on to AuctionToolList.aspx.
        site.Get("~/Forward/Marketmaker/MarketmakerLogin.aspx");
        site.Post("ibtnLogin", new Dictionary<string, string> { { "txtUsername", "i_mm2" }, { "txtPassword", "wrong" } });
        Assert.EndsWith("/Forward/Marketmaker/MarketmakerLogin.aspx", site.Url.AbsolutePath);
        Assert.Contains("window.alert('Sorry, invalid Username or Password .')", site.Html);

        site.Post("ibtnLogin", new Dictionary<string, string> { { "txtUsername", "i_mm2" }, { "txtPassword", "Mm2@pass" } });
        Assert.EndsWith("/Forward/Marketmaker/AuctionToolList.aspx", site.Url.AbsolutePath);
        Assert.Contains("Category-wise Buyers", site.Html);
    }

    [Fact]
    public void MemberPicksPurchasingGroupAndSignsIn()
    {
        var site = new Site();
        // Without a session both group pages send the visitor to IndexLogout.aspx.
        site.Get("~/Forward/BuyerPGList.aspx");
        Assert.EndsWith("/IndexLogout.aspx", site.Url.AbsolutePath);
        site.Get("~/Forward/PGLogin.aspx");
        Assert.EndsWith("/IndexLogout.aspx", site.Url.AbsolutePath);

        // The auctioneer signs in as a member; Home.aspx sends him on to the list of his purchasing groups.
        site.SignIn("i_seller", "Seller@123");
        Assert.EndsWith("/Forward/BuyerPGList.aspx", site.Url.AbsolutePath);
        Assert.Contains("i_Paper Group", site.Html);
        // The group's link target is posted as a link-button event, opening PGLogin.aspx.
        string steel = site.LinkTarget("i_Steel Group");
        site.Post(steel, null, true);
        Assert.EndsWith("/Forward/PGLogin.aspx", site.Url.AbsolutePath);

        // An empty field, a wrong password, or another group's login: the code's message.
        foreach (var bad in new[] { new[] { "", "" }, new[] { "i_pgsteel", "wrong" }, new[] { "i_pgpaper", "Paper@123" } })
        {
            site.Post("IbtnLogin", new Dictionary<string, string> { { "txtUsername", bad[0] }, { "txtPassword", bad[1] } });
            Assert.EndsWith("/Forward/PGLogin.aspx", site.Url.AbsolutePath);
            Assert.Contains("Invalid Username/Password", site.Html);
        }
        // The steel group's own login goes on to the supplier's AuctionType.aspx.
        site.Post("IbtnLogin", new Dictionary<string, string> { { "txtUsername", "i_pgsteel" }, { "txtPassword", "Steel@123" } });
        Assert.EndsWith("/Forward/supplier/AuctionType.aspx", site.Url.AbsolutePath);
    }
}
