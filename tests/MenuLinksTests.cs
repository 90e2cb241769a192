using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The menus' links, followed from each role's home page: the admin's Reports and Settings pages, the seller's
/// Upload Auction, Auction Report, Profile, Closed Lots and Rate Auction, the bidder's Closed Lots and Open Multiple Lots,
/// the catalogue's I Disagree (test data in tests/menulinks.sql, names m20_, and the seeded p9_/c2_/b1_/n5_/m8_ data).</summary>
public class MenuLinksTests
{
    /// <summary>Opens the admin home's menu link <paramref name="link"/> and each page it lists; none may fail.</summary>
    static Site AdminMenu(string link, string path)
    {
        var admin = AdminTests.SignIn();
        // The link sits inside the master's content placeholder, so its postback name carries the
        // placeholder prefix; the final true posts it as a link-button postback.
        admin.Post("ctl00$ContentPlaceHolder1$" + link, null, true);
        Assert.Equal(path, admin.Url.AbsolutePath);
        // Every href on the menu page counts as a listed page, and each one is resolved under
        // /Forward/Admin/ below.
        var pages = Regex.Matches(admin.Html, "<a href=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        foreach (var page in pages)
        {
            admin.Get("~/Forward/Admin/" + page);
            // An ending other than the listed page means it redirected elsewhere, such as to the
            // logout page. The case is ignored because hrefs and server paths may differ in case.
            Assert.True(admin.Url.AbsolutePath.EndsWith("/" + page, StringComparison.OrdinalIgnoreCase), page + " went to " + admin.Url);
            // A failed page is recognised by its title starting with "Error ".
            Assert.DoesNotContain("<title>Error ", admin.Html);
        }
        // Going back to the menu page lets callers make relative requests from it, as
        // PostAuctionLinks.aspx does.
        admin.Get(path);
        return admin;
    }

    [Fact]
    public void AdminReportsListTheReportPages()
    {
        var admin = AdminMenu("lblReports", "/Forward/Admin/Report.aspx");
        admin.Get("PostAuctionLinks.aspx");
        Assert.Contains("N5 Copper Scrap", admin.Html);
        var anonymous = new Site();
        anonymous.Get("~/Forward/Admin/Report.aspx");
        // Without a session, the first redirect must land on the admin logout page.
        Assert.Equal("/Forward/Admin/adminlogout.aspx", anonymous.Hops.First());
    }

    [Fact]
    public void AdminSettingsOpenPurchasingGroupsAndEvents()
    {
        var admin = AdminMenu("lblSetting", "/Forward/Admin/setting.aspx");
        // Its GET forms: a member id opens his purchasing groups, a purchasing-group id its events.
        foreach (var form in new[] { new[] { "buyerDetail.aspx", Site.MemberId("b1_pgowner"), "B1 North" },
            new[] { "PGDetail.aspx", Site.One("SELECT PurchasingGroupId FROM PurchasingGroup WHERE Login = 'c2_pg'"), "c2_Spring disposal" } })
        {
            admin.Get("setting.aspx");
            // The GET form's first input name is read from the page, so the query becomes "<that
            // name>=<id>" whatever the field is called.
            admin.Get(form[0] + "?" + Regex.Match(admin.Html, "action=\"" + form[0] + "\">[^<]*<input name=\"(\\w+)\"").Groups[1].Value + "=" + form[1]);
            Assert.Contains(form[2], admin.Html);
        }
    }

    /// <summary>Clicks the seller home's menu link <paramref name="link"/>.</summary>
    static Site SellerMenu(Site seller, string link)
    {
        // Each click starts from the seller home, so the link's postback goes to that page's form.
        seller.Get("~/Forward/HomepageSupplier.aspx");
        seller.Post(link, null, true);
        return seller;
    }

    [Fact]
    public void SellerUploadAuctionAgreesOnToHisEventsInProgress()
    {
        var seller = SellerMenu(new Site().SignInToGroup("c2_seller", "Seller@123", "c2_Event Group", "c2_pg", "Pg@12345"), "lblUploadAuction");
        Assert.Contains("By clicking", seller.Html);
        seller.Post("btnAgree");
        Assert.EndsWith("/Forward/Supplier/InprogressEventListofPG.aspx", seller.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("c2_Spring disposal", seller.Html);
    }

    [Fact]
    public void SellerAuctionReportListsBidsOnHisLotsBetweenDates()
    {
        var seller = SellerMenu(new Site().SignIn("m20_seller", "Seller@123"), "lblAuctionReport");
        Assert.EndsWith("/Forward/Supplier/AuctionBidTimeStampByDate.aspx", seller.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        seller.Post("btnSubmit", Site.Fields("txtDateFrom", DateTime.Today.AddDays(-3).ToString("dd/MM/yyyy"), "txtDateTo", DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy")));
        // The -3 to -1 day window must return exactly these two bids on M20A0001, in this order.
        Assert.Equal(new[] { "480.00", "450.00" }, Regex.Matches(seller.Html, "<td>M20A0001</td><td>m20_Aluminium lot</td><td>m20_Bidder Co</td><td>(\\d+\\.\\d\\d)</td>")
            .Cast<Match>().Select(m => m.Groups[1].Value));
        Assert.DoesNotContain("P9A", seller.Html);   // another seller's lots
        // A window of today alone holds none of that lot's bids, so the empty-range message shows.
        seller.Post("btnSubmit", Site.Fields("txtDateFrom", DateTime.Today.ToString("dd/MM/yyyy"), "txtDateTo", DateTime.Today.ToString("dd/MM/yyyy")));
        Assert.Contains("No bids on your lots between these dates.", seller.Html);
    }

    [Fact]
    public void SellerProfileShowsHisCompany()
    {
        var seller = SellerMenu(new Site().SignIn("m20_seller", "Seller@123"), "lblChangePassword");
        Assert.EndsWith("/Forward/Supplier/SupplierProfile.aspx", seller.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("m20_Seller Co", seller.Html);
    }

    [Fact]
    public void SellerRatesTheAuctionAfterHisDecision()
    {
        var seller = new Site().SignIn("m20_seller", "Seller@123");
        seller.Get("~/Forward/Supplier/AuctionOverPreview.aspx?Aucid=M20A0001");
        // Accepting comes first; the rate button is used only after that decision.
        seller.Post("IbtnAccept");
        seller.Post("ibtnRateAuction");
        Assert.EndsWith("/Forward/Supplier/RateAuction.aspx", seller.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("m20_Aluminium lot", seller.Html);
        Assert.Contains("m20_Bidder Co", seller.Html);
        seller.Post("ibtnsubmit", Site.Fields("rblRegistration", "Easy", "rblInfo", "No", "rblAuctionQuery", "Yes", "rblTechnical", "No",
            "rblOverallrate", "5", "txtFeedBack", "m20_sold well"));
        // CONCAT_WS joins rating and feedback with one space: 5 and "m20_sold well" give "5
        // m20_sold well".
        Assert.Equal("5 m20_sold well", Site.One("SELECT CONCAT_WS(' ', Rating, Feedback) FROM Rating WHERE AuctionId = 'M20A0001' AND BuyerSellerId = " + Site.MemberId("m20_seller")));
    }

    [Fact]
    public void ClosedLotsLeadSellerAndBidderToTheirClosedRfqs()
    {
        var seller = SellerMenu(new Site().SignInToGroup("p9_seller", "Seller@123", "p9_After Group", "p9_pg", "Pg@12345"), "lblCloseLots");
        Assert.EndsWith("/Forward/Supplier/AuctionType2.aspx", seller.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        seller.GridCommand("p9_metal lots", "P9RFQ01");
        Assert.EndsWith("/Forward/Supplier/ClosedAuction.aspx", seller.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("p9_Copper lot", seller.Html);

        var bidder = new Site().SignIn("p9_bidder1", "Bidder@123");
        bidder.Get("~/Forward/Homepage.aspx");
        // Unlike the seller home's link, the bidder home's link is posted under the placeholder
        // prefix.
        bidder.Post("ctl00$ContentPlaceHolder1$lblCloseLots", null, true);
        Assert.EndsWith("/Forward/Buyer/checkbuyerscreen2.aspx", bidder.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        bidder.GridCommand("p9_metal lots", "P9RFQ01");
        Assert.EndsWith("/Forward/Buyer/ClosedAuction.aspx", bidder.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("p9_Brass lot", bidder.Html);
    }

    [Fact]
    public void BidderOpensMultipleLotsAndLeavesTheCatalogue()
    {
        var bidder = new Site().SignIn("m8_bidder", "M8bid@123");
        bidder.Get("~/Forward/Homepage.aspx");
        bidder.Post("ctl00$ContentPlaceHolder1$lblOpenMultiplelots", null, true);
        Assert.EndsWith("/Forward/Buyer/multibid.aspx", bidder.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("name=\"main\"", bidder.Html);
        bidder.Get("~/Forward/Buyer/Catalogue_View.aspx?RFQId=M8R02");
        // Disagreeing with the catalogue must return the bidder to his home page, which shows his
        // company.
        bidder.Post("btndisagree");
        Assert.EndsWith("/Forward/Homepage.aspx", bidder.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("M8 Bidder Co", bidder.Html);
    }
}
