using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The lot details as the bidder opens them from his bidding screen (Buyer/AuctionDetails.aspx) and as the seller opens
/// them from his requested auctions (Supplier/AuctionDetails.aspx), with that lot's bid time stamps (Admin/Timestamp.aspx),
/// on the data of tests/lot_details.sql.
/// </summary>
public class LotDetailsTests
{
    [Fact]
    public void BidderOpensTheLotDetailsFromHisBiddingScreen()
    {
        var began = DateTime.UtcNow;
        var site = new Site().SignIn("r2_bidder", "R2bid@123");
        site.Post("btnAgree");
        site.Get("AuctionMultibid2.aspx?auctionid=R2A0001");
        Assert.Contains("<td>GST</td><td><span id=\"lblGST\">18</span>", site.Html);
        site.Event("lnkAuctioniD");
        Assert.Contains("window.open(\"AuctionDetails.aspx\")", site.Html);
        site.Get("AuctionDetails.aspx");
        Assert.Contains("<span id=\"lblAuctionId\">R2A0001</span>", site.Html);
        Assert.Contains("<span id=\"lblSellerName\">r2 Seller Co</span>", site.Html);
        Assert.Contains("r2 mixed alloy turnings", site.Html);
        Assert.Contains("<span id=\"lblReservePrice\">80.00</span> <span id=\"lblResval\">%</span>", site.Html);
        Assert.Contains("<td>GST</td><td>18</td>", site.Html);
        Assert.Contains("<td>VAT</td><td>NA</td>", site.Html);

        // Withdraw reads the lot from a query string the bidder's link doesn't give: the page stays and no mail goes out.
        site.Post("btnDelete");
        Assert.Contains("Lot Details", site.Html);
        Assert.Null(Site.Mail("r2_seller@example.test", began));
    }

    [Fact]
    public void SellerOpensHisLotDetailsAndItsBidTimeStamps()
    {
        var began = DateTime.UtcNow;
        var site = new Site().SignInToGroup("r2_seller", "R2sel@123", "r2_Group", "r2_pg", "Pg@12345");
        site.Get("~/Forward/HomepageSupplier.aspx");
        site.Post("lblRequestedAuction", null, true);
        site.Event(site.LinkTarget("R2A0001"));
        Assert.Equal("/Forward/Supplier/AuctionDetails.aspx", site.Url.AbsolutePath);
        Assert.Contains("<span id=\"lblAuctionId\">R2A0001</span>", site.Html);
        Assert.Contains("<span id=\"lblQuantity\">12.000</span> <span id=\"lblUnitOfMeasurement\">MT</span>", site.Html);
        Assert.Contains("<td>GST</td><td>18</td>", site.Html);

        site.Post("btnDelete");
        Assert.Contains("Subject: Auction withdrawn", Site.Mail("r2_seller@example.test", began));
        site.Event(site.LinkTarget("Time stamp"));
        Assert.Equal("/Forward/Admin/Timestamp.aspx", site.Url.AbsolutePath);
        Assert.Contains("Bid Analysis is as under for Auction ID R2A0001", site.Html);
        var rows = Regex.Matches(site.Html, "<td>(r2 [^<]*)</td><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value);
        Assert.Equal(new[] { "r2 Bidder Co 990.00", "r2 Rival Co 980.00" }, rows);
    }
}
