/*
 * Walks members through what follows sign-in: the OTP page, where codes are mailed, checked and
 * limited; the bidder agreement; the digital certificate form; and the bidder and seller menus.
 * Otp builds the OTP form from an address and a code, and the tests learn the code from the mail
 * or confirm stored rows through Site.Query.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// A member's way in after sign-in: the OTP step (otpverification.aspx, OTP mailed), the agreement
/// (Forward/BidderAgreement.aspx, Forward/Supplier/SellerAgreement.aspx), the digital certificate and the menus.
/// </summary>
public class MemberFlowTests
{
    /// <summary>
    /// Puts the address in txtMobileno and one trimmed character of otp in each of the four boxes,
    /// so the default of four spaces posts the boxes empty. For example, "4821" gives 4, 8, 2 and
    /// 1. An otp shorter than four characters makes Substring throw.
    /// </summary>
    static Dictionary<string, string> Otp(string email, string otp = "    ")
    {
        return new Dictionary<string, string> { { "txtMobileno", email }, { "txtOTP1", otp.Substring(0, 1).Trim() },
            { "txtOTP2", otp.Substring(1, 1).Trim() }, { "txtOTP3", otp.Substring(2, 1).Trim() }, { "txtOTP4", otp.Substring(3, 1).Trim() } };
    }

    [Fact]
    public void BidderVerifiesMailedOtpThenAgrees()
    {
        // With the OTP step on, the router's agreement page sends the bidder to the OTP page first.
        Site site;
        // OTPOnOff is on only for this sign-in, and finally turns it off again even if sign-in
        // throws. The redirect asserted below is therefore decided during sign-in.
        Site.Query("UPDATE SiteSetting SET OTPOnOff = 'Y' WHERE SettingId = 1");
        try { site = new Site().SignIn("g2_bidder", "G2bid@123"); }
        finally { Site.Query("UPDATE SiteSetting SET OTPOnOff = 'N' WHERE SettingId = 1"); }
        Assert.EndsWith("/otpverification.aspx", site.Url.AbsolutePath);

        // An address that isn't the member's gets the invalid-address alert.
        site.Post("btnresend0", Otp("someone@example.test"));
        Assert.Contains("alert('Invalid Email Address')", site.Html);

        DateTime since = DateTime.UtcNow.AddSeconds(-2);
        site.Post("btnresend0", Otp("g2_bidder@example.test"));
        Assert.Contains("alert('OTP send successfully on Mail Id')", site.Html);
        // Singleline lets .*? cross line breaks in the mail to reach the four digits after "is".
        // The database must hold exactly one Otp row for the member, with the same value.
        string otp = Regex.Match(Site.Mail("g2_bidder@example.test", since),
            "One Time Password \\(OTP\\).*?is\\s+(\\d{4})", RegexOptions.Singleline).Groups[1].Value;
        Assert.Matches("^\\d{4}$", otp);
        Assert.Equal(otp, Assert.Single(Site.Query("SELECT o.OtpValue FROM Otp o JOIN Member m ON m.MemberId = o.MemberId WHERE m.IELoginName = 'g2_bidder'")));

        // btnresend is refused while the current code has not expired. The wrong code is 1111, or
        // 2222 when the real code is 1111.
        site.Post("btnresend", Otp("g2_bidder@example.test"));
        Assert.Contains("alert('Current OTP time is not expired')", site.Html);
        string wrong = otp == "1111" ? "2222" : "1111";
        site.Post("btnClick", Otp("g2_bidder@example.test", wrong));
        Assert.Contains("alert('Incorrect OTP. Please enter the correct one.')", site.Html);

        site.Post("btnClick", Otp("g2_bidder@example.test", otp));
        Assert.EndsWith("/Forward/BidderAgreement.aspx", site.Url.AbsolutePath);
        // The HTML is decoded first because the quotes in the text can arrive as entities.
        Assert.Contains("By clicking \"I Agree\"", System.Web.HttpUtility.HtmlDecode(site.Html));

        site.Post("btnAgree");
        Assert.Equal("/Forward/Buyer/checkbuyerscreen.aspx", site.Url.AbsolutePath, ignoreCase: true);
        // Agreeing stores status Y with the request address 127.0.0.1.
        Assert.Equal("Y 127.0.0.1", Assert.Single(Site.Query("SELECT CONCAT(a.BidderAgreementStaus, ' ', a.agreementipaddress) FROM BidderAgreement a JOIN Member m ON m.MemberId = a.MemberId WHERE m.IELoginName = 'g2_bidder'")));
    }

    [Fact]
    public void WrongOtpFiveTimesEndsTheOtp()
    {
        var site = new Site().SignIn("g2_otplimit", "G2lim@123");
        site.Get("~/otpverification.aspx");
        // Checking a code before one is generated for g2_otplimit gives the expiry alert.
        site.Post("btnClick", Otp("g2_otplimit@example.test", "1234"));
        Assert.Contains("alert('Current OTP  expired, kindly regenrate OTP.')", site.Html);

        site.Post("btnresend0", Otp("g2_otplimit@example.test"));
        string otp = Assert.Single(Site.Query("SELECT o.OtpValue FROM Otp o JOIN Member m ON m.MemberId = o.MemberId WHERE m.IELoginName = 'g2_otplimit'"));
        string wrong = otp == "1111" ? "2222" : "1111";
        // Four wrong codes each get the incorrect-code alert, and the fifth ends the OTP. After
        // that even the real code only asks for a new one, and the page stays.
        for (int i = 0; i < 4; i++)
        {
            site.Post("btnClick", Otp("g2_otplimit@example.test", wrong));
            Assert.Contains("alert('Incorrect OTP. Please enter the correct one.')", site.Html);
        }
        site.Post("btnClick", Otp("g2_otplimit@example.test", wrong));
        Assert.Contains("alert('Your attempt limit for OTP is over, kindly relogin again')", site.Html);
        site.Post("btnClick", Otp("g2_otplimit@example.test", otp));
        Assert.Contains("alert('Click on Generate OTP button , to generate OTP.')", site.Html);
        Assert.EndsWith("/otpverification.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void BidderRegistersDigitalCertificate()
    {
        var site = new Site().SignIn("g2_dcbidder", "G2dc@1234");
        Assert.EndsWith("/Forward/BidderAgreement.aspx", site.Url.AbsolutePath);
        site.Post("btnAgree");
        // After the agreement the member lands on the certificate page, which carries the member
        // id as a field value.
        Assert.EndsWith("/Forward/BidderDigitalcertificate.aspx", site.Url.AbsolutePath);
        string id = Assert.Single(Site.Query("SELECT MemberId FROM Member WHERE IELoginName = 'g2_dcbidder'"));
        Assert.Contains("value=\"" + id + "\"", site.Html);

        var fields = new Dictionary<string, string> { { "txt3", "3082010a0282" }, { "txt4", "CN=Test CA" }, { "txt5", "Digital Signature" },
            { "txt6", "not a date" }, { "txt7", "2030-01-31" }, { "txt8", "0A1B2C" }, { "txt9", "CN=G2 DC Co" }, { "txt1", "sha256RSA" } };
        // txt6 isn't a date, so the page answers with its loading error. With a real date the same
        // fields go through to Homepage.
        site.Post("btnSubmit", fields);
        Assert.Contains("alert('Error While loadind digital certificate')", site.Html);

        fields["txt6"] = "2024-02-01";
        site.Post("btnSubmit", fields);
        Assert.EndsWith("/Forward/Homepage.aspx", site.Url.AbsolutePath);
        Assert.Contains("G2 DC Co", site.Html);
        // Issuer, the two dates and the serial are stored, joined here by spaces.
        Assert.Equal("CN=Test CA 2024-02-01 2030-01-31 0A1B2C", Assert.Single(Site.Query(
            "SELECT CONCAT_WS(' ', IssuerName, DATE(ValidFromDate), DATE(ValidToDate), SerialNo) FROM DigitalCertificate WHERE UserID = " + id)));
    }

    [Fact]
    public void MenusLeadToTheirPages()
    {
        // Without a session the menus send the visitor to the log-off page.
        var anonymous = new Site();
        anonymous.Get("~/Forward/Homepage.aspx");
        Assert.Equal("/indexlogout.aspx", anonymous.Url.AbsolutePath, ignoreCase: true);
        anonymous.Get("~/Forward/HomepageSupplier.aspx");
        Assert.Equal("/IndexLogout.aspx", anonymous.Url.AbsolutePath, ignoreCase: true);

        var bidder = new Site().SignIn("g2_menu", "G2menu@123");
        foreach (var link in new Dictionary<string, string> { { "lblOPenLots", "/Forward/buyer/multibid.aspx" },
            { "lblOpenMultiplelots", "/Forward/buyer/multibid.aspx" }, { "lblCloseLots", "/Forward/buyer/checkbuyerscreen2.aspx" },
            { "lblChangePassword", "/Forward/buyer/viewprofile.aspx" }, { "lnkLogoff", "/indexlogout.aspx" } })
        {
            bidder.Get("~/Forward/Homepage.aspx");
            Assert.Contains("G2 Menu Co", bidder.Html);
            // Homepage is loaded again each round because the previous link moved away from it.
            // Bidder links carry the master-page prefix, and the seller's links don't.
            bidder.Post("ctl00$ContentPlaceHolder1$" + link.Key, null, true);
            Assert.Equal(link.Value, bidder.Url.AbsolutePath, ignoreCase: true);
        }

        var seller = new Site().SignIn("g2_seller", "G2sel@123");
        foreach (var link in new Dictionary<string, string> { { "lblRequestedAuction", "/Forward/supplier/Requestedauctionpreview.aspx" },
            { "lblRegisteredAuction", "/Forward/supplier/ViewRegisteredAuction.aspx" }, { "lblOPenLots", "/Forward/supplier/multibiding.htm" },
            { "lblCloseLots", "/Forward/supplier/AuctionType2.aspx" }, { "lblAuctionReport", "/Forward/supplier/AuctionBidTimeStampByDate.aspx" },
            { "lblChangePassword", "/Forward/supplier/SupplierProfile.aspx" }, { "lblUploadAuction", "/Forward/supplier/selleragreement.aspx" } })
        {
            seller.Get("~/Forward/HomepageSupplier.aspx");
            seller.Post(link.Key, null, true);
            Assert.Equal(link.Value, seller.Url.AbsolutePath, ignoreCase: true);
        }
        seller.Get("~/Forward/HomepageSupplier.aspx");
        // The seller's log-off is posted after the loop, so every other link is tried first.
        seller.Post("lnkLogoff", null, true);
        Assert.Equal("/indexlogout.aspx", seller.Url.AbsolutePath, ignoreCase: true);
    }
}
