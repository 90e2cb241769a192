/*
 * Exercises the admin pages that decide which bidders may take part in an auction or RFQ, then
 * reads AuctionBidder, Auction, Member and RfqBidder rows, and sent mail, to confirm each change.
 * Every test signs in, fills fields whose full names are looked up with admin.Field, and targets
 * grid rows through admin.RowField or admin.GridCommand using the text shown in the row. Q runs a
 * query and returns its rows as strings, and Bidder narrows that to one column of the link between
 * a lot and a login. Mail checks take a time one second before the action and ask Site.Mail for
 * messages since then, so older mail does not count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Who may bid: the admin adds bidders to an auction range (AddBidderAuctionRange → AddBidders), enables,
/// disables and deletes them (EnableDisableBidder, EnableDisableBidderRange with the RFQ invitation mail), sets their
/// quantities (addBidderquantity), enables a bid login on a range (FA), enables logins on a private auction
/// (AuctionSellerPrivateUpdate → AuctionBuyerLoginEnable → AuctionBuyerLoginEnablePreview), removes the bid cap
/// (AddLimitAuctionRange) and accepts a currency for an RFQ's suppliers (test data in tests/auction_access.sql, names i3_).</summary>
public class AuctionAccessTests
{
    static List<string> Q(string sql) { return Site.Query(sql); }

    static string Bidder(string auction, string login, string column)
    {
        // Single() throws unless exactly one AuctionBidder row links the lot and the login, so
        // every call also asserts that the link exists and is not duplicated.
        return Q("SELECT ab." + column + " FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId WHERE ab.AuctionId = '"
                 + auction + "' AND m.IELoginName = '" + login + "'").Single();
    }

    [Fact]
    public void AdminAddsBiddersToAnAuctionRange()
    {
        var admin = AdminTests.SignIn();
        admin.Post("ctl00$ContentPlaceHolder1$lblSellerRegistrationlink", null, true);
        admin.Post("lblAddmoreBidder", null, true);
        Assert.EndsWith("/Forward/Admin/AddBidderAuctionRange.aspx", admin.Url.AbsolutePath);
        // The two-lot range carries over to AddBidders, so bidders ticked there are added to both
        // lots.
        admin.Post("ibtnSubmit", new Dictionary<string, string> { { "txtFromAuctionId", "I3A0001" }, { "txtToAuctionId", "I3A0002" } });
        Assert.EndsWith("/Forward/Admin/AddBidders.aspx", admin.Url.AbsolutePath);
        Assert.Contains("i3_Steel", admin.Html);   // category list

        // After posting lbtnI, the list includes the bidder that is later left unticked, so the
        // tests can show it was not added.
        admin.Post("ctl00$ContentPlaceHolder1$lbtnI", null, true);
        Assert.Contains("i3_Gamma Alloys", admin.Html);
        // Only the two ticked rows are posted, and the other rows are left unchecked.
        admin.Post(admin.Field("ibtnSubmit"), new Dictionary<string, string> {
            { admin.RowField("i3_Alpha Steel", "chkbidders"), "on" }, { admin.RowField("i3_Beta Metals", "chkbidders"), "on" } });
        Assert.Contains("window.alert('Bidders added successfully')", admin.Html);
        foreach (string lot in new[] { "I3A0001", "I3A0002" })
        {
            // The first two bidders get per-bid amounts 0.001 and 0.002 on each lot and are
            // enabled at once.
            Assert.Equal("0.001", Bidder(lot, "i3_alpha", "PerBidAmount"));
            Assert.Equal("0.002", Bidder(lot, "i3_beta", "PerBidAmount"));
            Assert.Equal("Y", Bidder(lot, "i3_alpha", "Enabled"));
        }
        // The unticked bidder has no link to either lot.
        Assert.Empty(Q("SELECT 1 FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId WHERE m.IELoginName = 'i3_gamma' AND ab.AuctionId IN ('I3A0001','I3A0002')"));
        // The added bidders lose their tick box; the category search lists only the bidder of that category.
        Assert.Equal("", admin.RowField("i3_Alpha Steel", "chkbidders"));
        // A lot that has bidders goes on from its highest dummy prebid.
        admin.Post(admin.Field("ibtnSubmit"), new Dictionary<string, string> { { admin.RowField("i3_Gamma Alloys", "chkbidders"), "on" } });
        Assert.Contains("window.alert('Bidders added successfully')", admin.Html);
        // The lot already holds 0.001 and 0.002, so the next bidder added continues at 0.003.
        Assert.Equal("0.003", Bidder("I3A0002", "i3_gamma", "PerBidAmount"));
        string steel = Q("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'i3_Steel'").Single();
        // Searching by the category id lists only the bidder of that category.
        admin.Post(admin.Field("ibtnsearch"), new Dictionary<string, string> { { admin.Field("ddlCategory"), steel } });
        Assert.Contains("i3_Alpha Steel", admin.Html);
        Assert.DoesNotContain("i3_Beta Metals", admin.Html);
    }

    [Fact]
    public void AdminRemovesTheBidCapOfARange()
    {
        var admin = AdminTests.SignIn();
        admin.Get("AddLimitAuctionRange.aspx");
        admin.Post("ibtnSubmit", new Dictionary<string, string> { { "txtFromAuctionId", "I3A0012" }, { "txtToAuctionId", "I3A0013" } });
        Assert.Contains("window.alert('Auction cap removed successfully')", admin.Html);
        // The query spans one lot below the posted range, and only the two posted lots come back
        // with AuctionLimit Y, so the lot outside the range is unchanged.
        Assert.Equal(new[] { "I3A0012 Y", "I3A0013 Y" }, Q("SELECT CONCAT(AuctionId, ' ', AuctionLimit) FROM Auction WHERE AuctionId BETWEEN 'I3A0011' AND 'I3A0013' AND AuctionLimit = 'Y' ORDER BY AuctionId"));
    }

    [Fact]
    public void AdminEnablesDisablesAndDeletesBiddersOfAnAuction()
    {
        var admin = AdminTests.SignIn();
        admin.Get("EnableDisableBidder.aspx");
        // An unknown lot gives an alert instead of an empty grid.
        admin.Post(admin.Field("ibtnSubmit"), new Dictionary<string, string> { { admin.Field("txtAuctionId"), "I3A0999" } });
        Assert.Contains("alert('No Record Present')", admin.Html);

        admin.Post(admin.Field("ibtnSubmit"), new Dictionary<string, string> { { admin.Field("txtAuctionId"), "I3A0003" } });
        Assert.Contains("i3_Beta Metals", admin.Html);
        Assert.Contains("i3_Gamma Alloys", admin.Html);
        // ibtnReject disables only the ticked bidder, and the other bidder stays enabled.
        admin.Post(admin.Field("ibtnReject"), new Dictionary<string, string> { { admin.RowField("i3_Gamma Alloys", "chkitem"), "on" } });
        Assert.Equal("N", Bidder("I3A0003", "i3_gamma", "Enabled"));
        Assert.Equal("Y", Bidder("I3A0003", "i3_beta", "Enabled"));
        // The row's markup, confined to one tr by the tempered pattern, must now show the Disable
        // state.
        Assert.Contains(">Disable<", Regex.Match(admin.Html, "<tr[^>]*>(?:(?!</tr>).)*i3_Gamma Alloys.*?</tr>", RegexOptions.Singleline).Value);
        // ibtnUpdate re-enables the same ticked row.
        admin.Post(admin.Field("ibtnUpdate"), new Dictionary<string, string> { { admin.RowField("i3_Gamma Alloys", "chkitem"), "on" } });
        Assert.Equal("Y", Bidder("I3A0003", "i3_gamma", "Enabled"));

        admin.GridCommand("i3_Delta Traders", "Delete");
        Assert.Contains("Bidder deleted successfully.!", admin.Html);
        Assert.DoesNotContain("i3_Delta Traders", admin.Html);
        // Deleting from the grid removes the Member row itself, not only its link to the lot.
        Assert.Empty(Q("SELECT 1 FROM Member WHERE IELoginName = 'i3_delta'"));
    }

    [Fact]
    public void AdminEnablesBiddersOfARangeAndMailsTheRfqInvitation()
    {
        var admin = AdminTests.SignIn();
        admin.Get("EnableDisableBidderRange.aspx");
        // A range with only its start filled in is rejected with an alert.
        admin.Post(admin.Field("ibtnSubmit"), new Dictionary<string, string> { { admin.Field("txtAuctionIdFrom"), "I3A0004" } });
        Assert.Contains("alert('Please enter Auction Id range');", admin.Html);
        admin.Post(admin.Field("ibtnSubmit"), new Dictionary<string, string> { { admin.Field("txtAuctionIdFrom"), "I3A0004" }, { admin.Field("txtAuctionIdTo"), "I3A0005" } });
        Assert.Contains("i3_Gamma Alloys", admin.Html);
        admin.Post(admin.Field("ibtnUpdate"), new Dictionary<string, string> { { admin.RowField("i3_Gamma Alloys", "chkitem"), "on" } });
        Assert.Contains("alert('Bidders enabled sucessfully')", admin.Html);
        Assert.Equal("Y", Bidder("I3A0005", "i3_gamma", "Enabled"));
        admin.Post(admin.Field("ibtnReject"), new Dictionary<string, string> { { admin.RowField("i3_Beta Metals", "chkitem"), "on" } });
        Assert.Contains("alert('Bidders Disabled sucessfully')", admin.Html);
        Assert.Equal("N", Bidder("I3A0004", "i3_beta", "Enabled"));

        // The time is taken one second early so that a mail sent in the same second still counts.
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        // ibtnUpdate0 mails the RFQ invitation to the enabled bidders of the range.
        admin.Post(admin.Field("ibtnUpdate0"));
        Assert.Contains("alert('Emails sent successfully to enabled bidders');", admin.Html);
        string mail = Site.Mail("i3_gamma@example.test", since);
        Assert.NotNull(mail);
        Assert.Contains("I3RFQ02", mail);
        Assert.Contains("i3_coil tender", mail);
        Assert.NotNull(Site.Mail("i3_alpha@example.test", since));
        // The bidder disabled just before receives no invitation.
        Assert.Null(Site.Mail("i3_beta@example.test", since));
    }

    [Fact]
    public void AdminSetsBidderQuantities()
    {
        var admin = AdminTests.SignIn();
        admin.Get("addBidderquantity.aspx");
        admin.Post(admin.Field("ibtnSubmit"), new Dictionary<string, string> { { admin.Field("txtAuctionId"), "I3A0006" } });
        Assert.Contains("i3_Alpha Steel", admin.Html);
        Assert.Contains("i3_Beta Metals", admin.Html);

        admin.GridCommand("i3_Beta Metals", "Edit");
        // The edited row is posted with a minimum above its maximum, which is rejected and nothing
        // is saved.
        admin.GridCommand("i3_Beta Metals", "Update", new Dictionary<string, string> { { admin.RowField("i3_Beta Metals", "txtQuantitymax"), "5" }, { admin.RowField("i3_Beta Metals", "txtQuantitymin"), "10" } });
        Assert.Contains("alert('Min Qty is greater than Max Qty.!')", admin.Html);
        admin.GridCommand("i3_Beta Metals", "Update", new Dictionary<string, string> { { admin.RowField("i3_Beta Metals", "txtQuantitymax"), "50" }, { admin.RowField("i3_Beta Metals", "txtQuantitymin"), "10" } });
        Assert.Contains("alert('Quantity Updated successfully.!')", admin.Html);
        Assert.Equal("10.000 50.000", Q("SELECT CONCAT(ab.MinQty, ' ', ab.MaxQty) FROM AuctionBidder ab JOIN Member m ON m.MemberId = ab.BuyerRegId WHERE ab.AuctionId = 'I3A0006' AND m.IELoginName = 'i3_beta'").Single());
        // The bidder not edited keeps an empty minimum, and a NULL rendered as text counts as
        // empty.
        Assert.Equal("", Bidder("I3A0006", "i3_alpha", "MinQty").Replace("NULL", ""));

        // ibtnQty sets the increment, and btnquantity sets the minimum and maximum for every
        // bidder of the lot.
        admin.Post(admin.Field("ibtnQty"), new Dictionary<string, string> { { admin.Field("txtIncrement"), "2" } });
        Assert.Contains("alert('Increment Updated successfully.!')", admin.Html);
        admin.Post(admin.Field("btnquantity"), new Dictionary<string, string> { { admin.Field("txtmaxqty"), "100" }, { admin.Field("txtminqty"), "5" } });
        Assert.Contains("alert('Min, max quantity Updated successfully.!')", admin.Html);
        // Both bidder rows end at 5, 100 and 2, which overwrites the single bidder's 10 and 50
        // saved above.
        Assert.Equal(new[] { "5.000 100.000 2.000", "5.000 100.000 2.000" }, Q("SELECT CONCAT(MinQty, ' ', MaxQty, ' ', Incr) FROM AuctionBidder WHERE AuctionId = 'I3A0006'"));
    }

    [Fact]
    public void AdminEnablesAndDisablesARangeForABidLogin()
    {
        var admin = AdminTests.SignIn();
        admin.Get("FA.aspx");
        // The helper builds the whole form for the fixed two-lot range and varies only the login
        // and the action.
        Func<string, string, Dictionary<string, string>> form = (login, action) => new Dictionary<string, string> {
            { admin.Field("txtFromAuctionId"), "I3A0007" }, { admin.Field("txtToAuctionId"), "I3A0008" }, { admin.Field("txtBidLogin"), login }, { admin.Field("ddlAction"), action } };
        // An unknown login finds no auctions and changes nothing.
        admin.Post(admin.Field("btnSubmit"), form("i3_nobody", "Y"));
        Assert.Contains("No auctions are available.", admin.Html);
        admin.Post(admin.Field("btnSubmit"), form("i3_gamma", "Y"));
        Assert.Contains("Auctions are updated.", admin.Html);
        Assert.Equal("Y", Bidder("I3A0007", "i3_gamma", "Enabled"));
        Assert.Equal("Y", Bidder("I3A0008", "i3_gamma", "Enabled"));
        // Action N disables the bidder on both lots of the range.
        admin.Post(admin.Field("btnSubmit"), form("i3_gamma", "N"));
        Assert.Equal("N", Bidder("I3A0007", "i3_gamma", "Enabled"));
        Assert.Equal("N", Bidder("I3A0008", "i3_gamma", "Enabled"));
    }

    [Fact]
    public void AdminEnablesBuyerLoginsOnAPrivateAuction()
    {
        var admin = AdminTests.SignIn();
        admin.Post("ctl00$ContentPlaceHolder1$lblSellerRegistrationlink", null, true);
        admin.Post("lblPrivateAuctionItem", null, true);
        // The private-auction list shows the private lot and leaves out an ordinary one.
        Assert.Contains("i3_Private crane", admin.Html);
        Assert.DoesNotContain("i3_Plate lot one", admin.Html);
        // The enable page is opened from the list's own link for the private lot rather than from
        // a typed URL.
        admin.Get(Regex.Match(admin.Html, "href=\"(AuctionBuyerLoginEnable.aspx\\?AuctionId=I3A0009)\"").Groups[1].Value);
        Assert.Contains("i3_seller", admin.Html);
        Assert.Contains("i3_Pune", admin.Html);

        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        // Two logins are previewed, one known and one unknown, and each is marked CORRECT or
        // INCORRECT.
        admin.Post(admin.Field("btnpreview"), new Dictionary<string, string> { { admin.Field("txt1"), "i3_alpha" }, { admin.Field("txt2"), "i3_nobody" } });
        Assert.Contains("Enable Buyer Logins - Preview", admin.Html);
        Assert.Matches("i3_alpha</td><td>CORRECT<", admin.Html);
        Assert.Matches("i3_nobody</td><td>INCORRECT<", admin.Html);
        Assert.DoesNotContain("btnsubmit", admin.Html);   // a wrong login is mended before any is enabled
        // The page is reopened and only the valid login is previewed, so the submit button is
        // offered.
        admin.Get("AuctionBuyerLoginEnable.aspx?AuctionId=I3A0009");
        admin.Post(admin.Field("btnpreview"), new Dictionary<string, string> { { admin.Field("txt1"), "i3_alpha" } });
        admin.Post(admin.Field("btnsubmit"));
        Assert.Contains("alert('The selected member logins have been ENABLED')", admin.Html);
        // Enabling marks the link as private and enabled, and the bidder is mailed with the lot
        // id.
        Assert.Equal("Y", Bidder("I3A0009", "i3_alpha", "IsPrivate"));
        Assert.Equal("Y", Bidder("I3A0009", "i3_alpha", "Enabled"));
        string mail = Site.Mail("i3_alpha@example.test", since);
        Assert.NotNull(mail);
        Assert.Contains("I3A0009", mail);

        admin.Get("AuctionBuyerLoginEnable.aspx?AuctionId=I3A0009");
        // The newly enabled bidder is now listed on the page.
        Assert.Contains("i3_Alpha Steel", admin.Html);
    }

    [Fact]
    public void AdminAcceptsACurrencyForAllSuppliersOfAnRfq()
    {
        var admin = AdminTests.SignIn();
        admin.Get("SupplierCurrencyAccept.aspx");
        // The helper pairs an RFQ id with a currency value, and "0" stands for no currency chosen.
        Func<string, string, Dictionary<string, string>> form = (rfq, cur) => new Dictionary<string, string> { { admin.Field("txtAuctionId"), rfq }, { admin.Field("ddlCurrency"), cur } };
        admin.Post(admin.Field("btnSubmit"), form("", "2"));
        Assert.Contains("alert('Please enter RFQ ID');", admin.Html);
        admin.Post(admin.Field("btnSubmit"), form("I3RFQ03", "0"));
        Assert.Contains("alert('Select Your Currency');", admin.Html);
        admin.Post(admin.Field("btnSubmit"), form("I3RFQ99", "2"));
        Assert.Contains("alert('Please Enter Correct Rfqid');", admin.Html);
        // This RFQ is not yet open for acceptance, and the query below confirms that no supplier
        // row was written.
        admin.Post(admin.Field("btnSubmit"), form("I3RFQ04", "2"));
        Assert.Contains("You are not Allowed to Accept Currency Yet", admin.Html);
        Assert.Empty(Q("SELECT 1 FROM RfqBidder WHERE RfqId = 'I3RFQ04'"));
        admin.Post(admin.Field("btnSubmit"), form("I3RFQ03", "2"));
        // On success the page redirects to the admin menu.
        Assert.EndsWith("/Forward/Admin/AdminPage.aspx", admin.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        // After acceptance, exactly one supplier row for the RFQ holds currency 2.
        Assert.Equal(new[] { "i3_alpha 2" }, Q("SELECT CONCAT(m.IELoginName, ' ', r.CurrencyId) FROM RfqBidder r JOIN Member m ON m.MemberId = r.MemberId WHERE r.RfqId = 'I3RFQ03'"));
    }
}
