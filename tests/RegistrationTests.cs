/*
 * Registers through Forward/Registration.aspx by posting the whole form, then checks the Member,
 * Buyer, Product and FailedRegistration rows and the mail that was sent. Form builds a complete
 * registration post that differs per login and picks the main category id by its description.
 * Radios builds the small postbacks of single controls, which a browser sends together with the
 * two checked radio buttons. Posts that must get past the captcha go through PostCaptcha; posts
 * expected to be refused without it use Post. The seller's product form, the audio captcha and two
 * static pages are covered too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Self-registration (Forward/Registration.aspx) as buyer or seller, the seller's product form, the thank-you pages,
/// the audio captcha and the static pages. Registration.aspx slows down an IP after 20 requests a minute (RateLimiter, which
/// counts forgotPassword's too): these tests make about 16, and Site waits out a refusal.
/// </summary>
public class RegistrationTests
{
    static Dictionary<string, string> Form(string login, string mobile, bool seller)
    {
        // "Seller" registers a seller and "Supplier" a buyer. The company, address and mail are
        // derived from the login so that each test's registration is distinct.
        return new Dictionary<string, string> {
            { "ddlRegisteras", seller ? "Seller" : "Supplier" }, { "txtLogin", login }, { "txtCompanyName", login + " Co" },
            { "ICStatus", "rbtCompany" }, { "txtYourName", "Ravi Kumar" }, { "ddlDesignation", "3" },
            { "txtEmail", login + "@example.test" }, { "txtMobile", mobile }, { "txtPhone", "2212345678" },
            { "txtOfficeAddress", "1 " + login + " Road" }, { "txtCity", "Pune" }, { "txtPinCode", "411001" },
            { "ddlCountry", "54" }, { "ddlState", "21" }, { "ddlMainCategory", Site.One("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'Reg Metals'") },
            { "ddlAnnualTrunover", "2" }, { "ddlNumofEmployee", "2" }, { "ddlCurrency", "1" }, { "ddlPurchase", "2" },
            { "ddlImports", "1" }, { "DBIRS", "rbtDBIRSNo" }, { "ddlISOCertification", "None" }, { "chkAggreement", "on" } };
    }

    /// <summary>What a browser posts with every postback of the registration form: its checked radio buttons.</summary>
    static Dictionary<string, string> Radios(string field, string value)
    {
        // The two radio groups come first and the given field last, so a field named ICStatus or
        // DBIRS would replace its default.
        return new Dictionary<string, string> { { "ICStatus", "rbtCompany" }, { "DBIRS", "rbtDBIRSNo" }, { field, value } };
    }

    [Fact]
    public void BuyerRegistersGetsMailAndSignsIn()
    {
        // One second before now, so Site.Mail reads only mail sent from about the start of this
        // test.
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        var site = new Site();
        site.Get("~/Forward/Registration.aspx");
        site.PostCaptcha("btnSubmit", "txtCaptcha", Form("reg_buyer1", "9822222222", false));
        // Doubled slashes are collapsed and the path is lower-cased because the redirect's
        // spelling of the path varies.
        Assert.Equal("/forward/buyer/registrationthankyou.aspx", Regex.Replace(site.Url.AbsolutePath, "/+", "/").ToLower());
        string member = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'reg_buyer1' AND EMailAddress = 'reg_buyer1@example.test'");
        // The thank-you address carries the new member's id.
        Assert.Contains("LastMemberId=" + member, site.Url.Query);
        // A buyer gets exactly one category row, from the main category in the form.
        Assert.Equal("1", Site.One("SELECT COUNT(*) FROM Buyer b JOIN BuyerCategory c ON c.MemberId = b.MemberId WHERE b.MemberId = " + member));

        // The form posts no password, so the one stored at registration is read back and must also
        // appear in the mail.
        string password = Site.One("SELECT IEPassword FROM Member WHERE MemberId = " + member);
        string mail = Site.Mail("reg_buyer1@example.test", since);
        Assert.Contains("Registration Details.", mail);
        Assert.Contains("<th>reg_buyer1</th> <th>" + password + "</th>", mail);

        // The dashboard link on the buyer's thank-you page goes back to the home page.
        site.Post("lnkDash", null, true);
        Assert.Equal("/index.aspx", site.Url.AbsolutePath.ToLower());
        site.Post("btnLogin", new Dictionary<string, string> { { "txtUserName", "reg_buyer1" }, { "txtPassword", password } });
        // A first sign-in lands on FirstLogin.
        Assert.EndsWith("/Forward/FirstLogin.aspx", site.Url.AbsolutePath);

        var stranger = new Site();
        stranger.Get("~/Forward/Buyer/RegistrationThankyou.aspx");
        // Opening the thank-you page without having registered sends the visitor to the home page.
        Assert.Equal("/index.aspx", stranger.Url.AbsolutePath.ToLower());
    }

    [Fact]
    public void SellerRegistersAndAddsProduct()
    {
        var site = new Site();
        site.Get("~/Forward/Registration.aspx");
        var form = Form("reg_seller1", "9833333333", true);
        form["txtPANNo"] = "REGSP5678K";
        site.PostCaptcha("btnSubmit", "txtCaptcha", form);
        Assert.EndsWith("/Forward/ProductRegistrationTahnks.aspx", site.Url.AbsolutePath);
        string member = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'reg_seller1'");
        Assert.Contains("LastMemberId=" + member, site.Url.Query);
        // A seller's PAN is saved on his product row, and no buyer row is made for him.
        Assert.Equal("REGSP5678K", Site.One("SELECT panno FROM Product WHERE MemberId = " + member));
        Assert.Equal("0", Site.One("SELECT COUNT(*) FROM Buyer WHERE MemberId = " + member));

        // The product form: the main category chosen lists its sub-categories; the product goes in with its zones.
        site.Get("ProductRegistrationForm.aspx?LastMemberId=" + member);
        // Each main category posts back and reloads the sub-category list. The second choice
        // leaves Metals' sub-categories in the list, which is why Steel scrap appears.
        foreach (string category in new[] { "Reg Plastics", "Reg Metals" })
            site.Post(site.Field("ddlMainCategory"), new Dictionary<string, string> {
                { site.Field("ddlMainCategory"), Site.One("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = '" + category + "'") } }, true);
        Assert.Contains("Reg Steel scrap", site.Html);
        string copper = Site.One("SELECT SubCatId FROM SubCategory WHERE SubCatDesc = 'Reg Copper scrap'");
        // site.Field gives a control's full posted name on this page.
        site.Post(site.Field("imgbtnSumbmit"), new Dictionary<string, string> {
            { site.Field("ddlSubCategory"), copper }, { site.Field("ddlTypeOfSupplier"), "Trader" },
            { site.Field("txtProductDesc"), "Reg steel billets" }, { site.Field("ddlDesignation"), "3" },
            { site.Field("ddlHisDesignation"), "4" }, { site.Field("txtContactPerson"), "Ravi Kumar" },
            { site.Field("chkDealerCoverage$0"), "1" }, { site.Field("chkServiceCoverage$0"), "1" },
            { site.Field("rbExporterImportar"), "N" } });
        Assert.EndsWith("/Forward/ProductRegistrationTahnks.aspx", site.Url.AbsolutePath);
        string product = Site.One("SELECT ProdId FROM Product WHERE MemberId = " + member + " AND productdesc = 'Reg steel billets' AND SubCatId = " + copper);
        Assert.NotNull(product);
        // The first dealer and service coverage boxes give zone 1 one row each, of type D and S.
        Assert.Equal("D S", string.Join(" ", Site.Query("SELECT Type FROM ProductZone WHERE ZoneId = 1 AND ProdId = " + product + " ORDER BY Type")));

        site.Post("lnkDash", null, true);
        // From the seller's thank-you page the dashboard link goes to FirstLogin, not to the home
        // page as for a buyer.
        Assert.EndsWith("/Forward/FirstLogin.aspx", site.Url.AbsolutePath);
        var stranger = new Site();
        stranger.Get("~/Forward/ProductRegistrationTahnks.aspx");
        Assert.Equal("/index.aspx", stranger.Url.AbsolutePath.ToLower());
    }

    [Fact]
    public void TakenOrEmptyFieldsGetTheCodesMessages()
    {
        var site = new Site();
        site.Get("~/Forward/Registration.aspx");
        // The availability link checks the typed login against existing members.
        site.Post("lbtnavailable", Radios("txtLogin", "reg_taken"), true);
        Assert.Contains("alert('Loginid is not available. Please choose another!')", site.Html);
        site.Post("lbtnavailable", Radios("txtLogin", "reg_free"), true);
        Assert.Contains("alert('Loginid is available. You can continue with same LoginID!')", site.Html);

        // A taken mobile number is refused as soon as it is typed, and the attempt is logged.
        var typed = Radios("txtMobile", "9811111111");
        typed["txtCompanyName"] = "reg_dup Co";
        site.Post("txtMobile", typed, true);
        Assert.Contains("alert('Mobile No. already Registered , Try Different mobile No.')", site.Html);
        // The refused mobile is logged with its reason and the company name that was posted with
        // it.
        Assert.Equal("Mobile", Site.One("SELECT Reason FROM FailedRegistration WHERE ChkFld = '9811111111' AND Comp_name = 'reg_dup Co'"));
        // The PAN box posts back by itself as well, and a taken PAN is refused.
        site.Post("txtPANNo", Radios("txtPANNo", "REGPA1234N"), true);
        Assert.Contains("alert('PAN No. already Registered , Try Different PAN No.')", site.Html);

        // A taken login name stops the registration with its message.
        var form = Form("reg_taken", "9844444444", false);
        form["txtEmail"] = "reg_dup@example.test";
        site.PostCaptcha("btnSubmit", "txtCaptcha", form);
        Assert.Contains("alert('Login id already exist.')", site.Html);
        // The refused registration leaves no member with its mail address.
        Assert.Equal("0", Site.One("SELECT COUNT(*) FROM Member WHERE EMailAddress = 'reg_dup@example.test' OR IELoginName = ''"));

        form = Form("reg_noagree", "9855555555", false);
        // An unchecked box is simply not posted, as with a browser.
        form.Remove("chkAggreement");
        site.Post("btnSubmit", form);
        Assert.Contains("alert('You must have to accept agreement...!')", site.Html);

        // An empty mobile number is refused before the captcha.
        site.Post("btnSubmit", Form("reg_nomobile", "", false));
        Assert.Contains("alert('Please enter valid mobile number')", site.Html);

        form = Form("reg_nostate", "9866666667", false);
        form["ddlState"] = "-1";   // India with the "Select State" entry left
        site.PostCaptcha("btnSubmit", "txtCaptcha", form);
        Assert.Contains("alert('Please  select valid state')", site.Html);

        form = Form("reg_wrongcap", "9866666666", false);
        form["txtCaptcha"] = "zzzzz";
        site.Post("btnSubmit", form);
        Assert.Contains("alert('Invalid captcha code!')", site.Html);
        // None of the four refused registrations created a member.
        Assert.Equal("0", Site.One("SELECT COUNT(*) FROM Member WHERE IELoginName IN ('reg_noagree', 'reg_nomobile', 'reg_nostate', 'reg_wrongcap')"));
    }

    [Fact]
    public void AudioCaptchaSpeaksTheCurrentCode()
    {
        var site = new Site();
        // Captcha puts a code in this client's session; the audio page speaks that code.
        site.Captcha();
        site.Get("~/Forward/AudioPlayer.aspx");
        // The reply is WAVE audio: it starts with "RIFF" and holds "WAVE", and it is longer than
        // 10000 characters.
        Assert.StartsWith("RIFF", site.Html);
        Assert.Contains("WAVE", site.Html);
        Assert.True(site.Html.Length > 10000);

        var noCaptcha = new Site();
        noCaptcha.Get("~/Forward/AudioPlayer.aspx");
        // Without a captcha in the session no audio comes back.
        Assert.DoesNotContain("RIFF", noCaptcha.Html);
    }

    [Fact]
    public void InformationPagesShow()
    {
        var site = new Site();
        // Get returns the page's HTML.
        Assert.Contains("<h2>How it works</h2>", site.Get("~/HowItWorks.aspx"));
        Assert.Contains("<h2>Terms and conditions</h2>", site.Get("~/termandcondition.aspx"));
    }

    [Fact]
    public void ProductFormSavesTheExporterAnswer()
    {
        var site = new Site();
        // The lowest member id is used only to have an existing member; nothing is registered
        // first.
        site.Get("~/Forward/ProductRegistrationForm.aspx?LastMemberId=" + Site.One("SELECT MIN(MemberId) FROM Member"));
        foreach (string category in new[] { "Reg Plastics", "Reg Metals" })
            site.Post(site.Field("ddlMainCategory"), new Dictionary<string, string> {
                { site.Field("ddlMainCategory"), Site.One("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = '" + category + "'") } }, true);
        site.Post(site.Field("imgbtnSumbmit"), new Dictionary<string, string> {
            { site.Field("ddlTypeOfSupplier"), "Trader" }, { site.Field("txtProductDesc"), "Reg exported rods" },
            { site.Field("ddlDesignation"), "3" }, { site.Field("ddlHisDesignation"), "4" }, { site.Field("txtContactPerson"), "Ravi Kumar" },
            { site.Field("rbExporterImportar"), "Y" } });
        Assert.Equal("Y", Site.One("SELECT exporterimporter FROM Product WHERE productdesc = 'Reg exported rods'"));
    }
}
