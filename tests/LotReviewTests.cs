/*
 * Drives the admin's lot-review pages through a signed-in Site and checks the page reached, its
 * text, and the Auction, AuctionAttachment and AuctionTax rows. Form rebuilds what a browser would
 * post from the current HTML, so image-button and submit posts carry the shown values plus changes
 * keyed by control id. RowField, Row and Checkbox locate a grid row's controls from its auction
 * id. Upload posts one small file under a chosen file input, and mails are looked up from began.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

/// <summary>The admin's review of seller lots: item previews with uploads, reschedule, posting online, item views and
/// updates, photos (lots D2A* and members d2_* from tests/lot_review.sql).</summary>
public class LotReviewTests
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so this is that test's start, moved one
    /// second back, as passed to Site.Mail.
    /// </summary>
    readonly DateTime began = DateTime.UtcNow.AddSeconds(-1);

    /// <summary>The page's fields as a browser would post them: text boxes, text areas, chosen options, ticked boxes.</summary>
    internal static Dictionary<string, string> Form(Site site, Dictionary<string, string> changes = null)
    {
        var form = new Dictionary<string, string>();
        // An input with no type counts as text. Text inputs are always taken; radios and
        // checkboxes only when the tag contains 'checked'. Hidden, file and other types are left
        // out. A missing value posts "" for text and "on" for a ticked box, as browsers do.
        foreach (Match m in Regex.Matches(site.Html, "<input[^>]*>"))
        {
            string type = Site.Attr(m.Value, "type") ?? "text", name = Site.Attr(m.Value, "name");
            if (name != null && (type == "text" || ((type == "radio" || type == "checkbox") && m.Value.Contains("checked"))))
                form[name] = Site.Attr(m.Value, "value") ?? (type == "text" ? "" : "on");
        }
        // Textarea text is HTML-decoded and loses its leading line breaks, since a browser drops
        // the line break right after the opening tag. The pattern stops at the first '<' inside
        // the text.
        foreach (Match m in Regex.Matches(site.Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
            form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
        // Singleline lets the options span lines. The value is the first option with 'selected'
        // before its value, else the first option's value, else an empty string.
        foreach (Match m in Regex.Matches(site.Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var chosen = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"");
            form[m.Groups[1].Value] = HttpUtility.HtmlDecode(chosen.Success ? chosen.Groups[1].Value : Regex.Match(m.Groups[2].Value, "value=\"([^\"]*)\"").Groups[1].Value);
        }
        // Keys are control ids mapped to posted names through site.Field, overriding what was
        // read; { txtAucdate: 1/2027 } replaces that box's value.
        foreach (var c in changes ?? new Dictionary<string, string>()) form[site.Field(c.Key)] = c.Value;
        return form;
    }

    /// <summary>Posts the form with one file chosen in <paramref name="fileInput"/>, clicking the image button <paramref name="button"/>.</summary>
    static void Upload(Site site, string button, string fileInput, string fileName)
    {
        // Only the button and the file are posted. The bytes are the ASCII text 'd2 file', and the
        // file name gives the extension the page checks.
        site.Post(button, files: new Dictionary<string, Tuple<string, byte[]>> { { fileInput, Tuple.Create(fileName, Encoding.ASCII.GetBytes("d2 file")) } });
    }

    /// <summary>The posted name of control <paramref name="id"/> in the grid row of <paramref name="auctionId"/>.</summary>
    static string RowField(Site site, string auctionId, string id)
    {
        // Finds the __doPostBack of the lnkAuctionId link whose text is auctionId and keeps its
        // name up to $lnkAuctionId. For a row named X this gives X$ibtnUpload; with no such link
        // the result is just $id.
        return Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)\\$lnkAuctionId&#39;[^>]*>" + auctionId + "<").Groups[1].Value + "$" + id;
    }

    [Fact]
    public void AdminUploadsFilesForSellerItemsAndReschedulesOne()
    {
        var site = AdminTests.SignIn();
        site.Get("SellerItemsPreview.aspx");
        Assert.Contains("D2 Lathe", site.Html);
        Assert.Contains("D2 Boiler", site.Html);
        Assert.DoesNotContain("D2 Offline Crane", site.Html);
        Assert.True(site.Html.IndexOf("D2 Lathe") < site.Html.IndexOf("D2 Boiler"));
        // The sort list itself is posted as the postback target with its new value, which turns
        // the default Lathe-before-Boiler order around.
        site.Post(site.Field("ddlSortCriteria"), new Dictionary<string, string> { { site.Field("ddlSortCriteria"), "Item Name" } }, linkButton: true);
        Assert.True(site.Html.IndexOf("D2 Boiler") < site.Html.IndexOf("D2 Lathe"));

        // The D2A0002 photo is stored as UploadFileId 3 under Attachments/d2_seller. REPLACE turns
        // CHAR(92) backslashes into slashes so either separator passes. The .exe that follows is
        // refused.
        Upload(site, RowField(site, "D2A0002", "ibtnUpload"), RowField(site, "D2A0002", "fuPhoto1"), "boiler.jpg");
        Assert.Contains("Files Uploaded Successfully!!!", site.Html);
        Assert.Equal("3 Attachments/d2_seller/boiler.jpg", Site.One("SELECT CONCAT(UploadFileId, ' ', REPLACE(FileName, CHAR(92), '/')) FROM AuctionAttachment WHERE AuctionId = 'D2A0002'"));
        Upload(site, RowField(site, "D2A0002", "ibtnUpload"), RowField(site, "D2A0002", "fuTechnicalReport"), "report.exe");
        Assert.Contains("Some files had invalid extensions.", site.Html);

        // The lot-id link opens the details. Its date box reads day/month/year and its time lists
        // hold 03, 30 and PM.
        site.Post(RowField(site, "D2A0001", "lnkAuctionId"), linkButton: true);
        Assert.EndsWith("/Forward/Admin/SellerAuctionDetailsPreview.aspx", site.Url.AbsolutePath);
        Assert.Contains("D2 Seller Person", site.Html);
        var form = Form(site);
        Assert.Equal("10/01/2027", form[site.Field("txtAucdate")]);
        Assert.Equal(new[] { "03", "30", "PM" }, new[] { "ddlHours", "ddlMin", "ddlAmPm" }.Select(f => form[site.Field(f)]));

        // A date of 1/2027 is refused as invalid input.
        site.Post(site.Field("ImgbtnSubmit"), Form(site, new Dictionary<string, string> { { "txtAucdate", "1/2027" } }));
        Assert.Contains("Invalid Input", site.Html);
        // 12/01/2027 is stored as 2027-01-12, and hour 04 with the unchanged 30 and PM gives
        // 16:30. The end minutes were not changed, so 05 is what the page already held. The prebid
        // cut-off sits an hour before the start at 15:30, and rbthsYes sets HideSeller to Y.
        site.Post(site.Field("ImgbtnSubmit"), Form(site, new Dictionary<string, string> {
            { "txtAucdate", "12/01/2027" }, { "ddlHours", "04" }, { "txtaucEndDate", "12/01/2027" }, { "ddlendhrs", "06" }, { "hs", "rbthsYes" } }));
        Assert.Contains("Records updated successfully", site.Html);
        Assert.Equal("2027-01-12 16:30:00 2027-01-12 18:05:00 2027-01-12 15:30:00 Y",
            Site.One("SELECT CONCAT_WS(' ', StartTime, EndTime, PreBidCutOffTime, HideSeller) FROM Auction WHERE AuctionId = 'D2A0001'"));

        // The item-details button opens the item preview for the same lot. Reloading the details
        // with FLAG=ON shows the hide-seller choice kept, and Exit returns to the list.
        site.Post(site.Field("ImgbtnAucItemDet"), Form(site));
        Assert.Equal("/Forward/Admin/auctionItemDetailsPreview.aspx?AuctionId=D2A0001", site.Url.PathAndQuery);
        site.Get("SellerAuctionDetailsPreview.aspx?AuctionID=D2A0001&FLAG=ON");
        Assert.Contains("checked=\"checked\"", Regex.Match(site.Html, "<input[^>]*rbthsYes[^>]*>").Value);
        site.Post(site.Field("ImgbtnExit"), Form(site));
        Assert.EndsWith("/Forward/Admin/SellerItemsPreview.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void AdminUploadsForAnOfflineItemAndOpensIt()
    {
        var site = AdminTests.SignIn();
        site.Get("offlineItemsPreview.aspx");
        Assert.Contains("D2 Offline Crane", site.Html);
        Assert.DoesNotContain("D2 Lathe", site.Html);

        site.Post(RowField(site, "D2A0003", "ibtnUpload"));
        Assert.Contains("You have not specified a file.", site.Html);
        Upload(site, RowField(site, "D2A0003", "ibtnUpload"), RowField(site, "D2A0003", "fuAdditionalInfo"), "crane.pdf");
        Assert.Equal("1 Attachments/d2_seller/crane.pdf", Site.One("SELECT CONCAT(UploadFileId, ' ', REPLACE(FileName, CHAR(92), '/')) FROM AuctionAttachment WHERE AuctionId = 'D2A0003'"));
        Upload(site, RowField(site, "D2A0003", "ibtnUpload"), RowField(site, "D2A0003", "fuPhoto2"), "crane2.jpg");   // a second photo alone
        // The filter on UploadFileId 3 keeps Site.One to the photo row, since the earlier
        // crane.pdf row has id 1.
        Assert.Equal("3 Attachments/d2_seller/crane2.jpg", Site.One("SELECT CONCAT(UploadFileId, ' ', REPLACE(FileName, CHAR(92), '/')) FROM AuctionAttachment WHERE AuctionId = 'D2A0003' AND UploadFileId = 3"));

        site.Post(RowField(site, "D2A0003", "lnkAuctionId"), linkButton: true);
        // An offline lot's details open with FLAG=OFF.
        Assert.Equal("?AuctionID=D2A0003&FLAG=OFF", site.Url.Query);
        Assert.Contains("D2 Offline Crane lot", site.Html);
    }

    [Fact]
    public void AdminPostsSignedAuctionsOnlineAndGoesOnToAddBidders()
    {
        var site = AdminTests.SignIn();
        site.Get("~/Forward/PostAuctionNoticeOnline.aspx");
        Assert.Contains("D2 Unsigned Drum", site.Html);
        Assert.Equal(2, Regex.Matches(site.Html, "D2A000[45]</td>").Count);
        Assert.DoesNotContain("chkPostOnline", Row(site, "D2A0006"));
        Assert.Contains("chkPostOnline", Row(site, "D2A0004"));

        site.Post(Regex.Match(Row(site, "D2A0006"), "&#39;([^&]*lnkContactSeller)&#39;").Groups[1].Value, linkButton: true);
        Assert.Contains("AuctionAdminMailtoSeller.aspx?AuctionId=D2A0006", site.Html);
        site.Post(site.Field("btnPostOnline"));   // nothing ticked: the page stays
        Assert.EndsWith("/Forward/PostAuctionNoticeOnline.aspx", site.Url.AbsolutePath);
        site.Post(site.Field("btnPostOnline"), new Dictionary<string, string> { { Checkbox(site, "D2A0004"), "on" }, { Checkbox(site, "D2A0005"), "on" } });
        Assert.EndsWith("/Forward/Admin/AuctionSellerPostOnlineConfirm.aspx", site.Url.AbsolutePath);
        Assert.Contains("D2 Signed Press", site.Html);
        Assert.Contains("D2 Signed Pump", site.Html);
        Assert.Contains("Received", site.Html);
        Assert.Contains("Pending", site.Html);

        site.Post(site.Field("btnPostOnline"));
        Assert.EndsWith("/Forward/Admin/AddBidders.aspx", site.Url.AbsolutePath);
        Assert.Equal("?auctionid=D2A0004&toauctionid=D2A0005", site.Url.Query);
        Assert.Equal(new[] { "Online Y", "Online Y", "New N" },
            Site.Query("SELECT CONCAT(Status, ' ', AuctionConfirm) FROM Auction WHERE AuctionId IN ('D2A0004', 'D2A0005', 'D2A0006') ORDER BY AuctionId"));

        // A fresh admin session opening the confirm page directly finds no picked auction.
        var other = AdminTests.SignIn();
        other.Get("AuctionSellerPostOnlineConfirm.aspx");
        Assert.Contains("No auction was picked to go online.", other.Html);
    }

    /// <summary>The grid row of <paramref name="auctionId"/>.</summary>
    static string Row(Site site, string auctionId)
    {
        // Takes the text from the first cell whose content is exactly the auction id up to the
        // next </tr>. Cells before that cell are not included, and a missing id or row end makes
        // Substring throw.
        string rest = site.Html.Substring(site.Html.IndexOf(">" + auctionId + "</td>"));
        return rest.Substring(0, rest.IndexOf("</tr>"));
    }

    static string Checkbox(Site site, string auctionId)
    {
        // Gives the posted name of the row's chkPostOnline box, or an empty string when the row
        // has none, as for D2A0006.
        return Regex.Match(Row(site, auctionId), "name=\"([^\"]*\\$chkPostOnline)\"").Groups[1].Value;
    }

    [Fact]
    public void AdminViewsAnItemWithTaxesAndPhotosThenUpdatesIt()
    {
        var site = AdminTests.SignIn();
        site.Get("auctionItemDetailsPreview.aspx?AuctionId=D2A0007");
        Assert.Contains("D2 Copper Coil lot", site.Html);
        Assert.Contains("Excise Duty", site.Html);
        Assert.Contains("12.5", site.Html);
        Assert.Contains("value=\"2500.00\"", site.Html);
        Assert.Matches("lblRpval\">%<", site.Html);
        // Slashes become backslashes so the attachment path matches whichever separator the page
        // writes.
        Assert.Contains("Attachments\\d2_seller\\coil.pdf", site.Html.Replace("/", "\\"));

        site.Get("AuctionPhotosPreview.aspx?AuctionId=D2A0007");
        Assert.Contains("d2 coil front", site.Html);
        Assert.Contains("d2 coil side", site.Html);
        Assert.Contains("coil2.jpg", site.Html);

        site.Get("auctionItemDetailsPreview.aspx?AuctionId=D2A0007");
        // btnModify opens the update page. Form reads back its item name, % reserve and octroi
        // choice.
        site.Post(site.Field("btnModify"));
        Assert.EndsWith("/Forward/Admin/AuctionItemDetailsUpdate.aspx", site.Url.AbsolutePath);
        var form = Form(site);
        Assert.Equal("D2 Copper Coil", form[site.Field("txtItemName")]);
        Assert.Equal("%", form[site.Field("ddlReservePrice")]);
        Assert.Equal("Specific", form[site.Field("ddlOctoroi")]);

        // Choosing Specific in ddlExcise posts back and brings up txtExcise. The submit saves and
        // returns to the list, with 10% stored in AuctionTax as 10.
        site.Post(site.Field("ddlExcise"), Form(site, new Dictionary<string, string> { { "ddlExcise", "Specific" } }), linkButton: true);
        Assert.Contains(site.Field("txtExcise"), site.Html);
        site.Post(site.Field("btnSubmit"), Form(site, new Dictionary<string, string> {
            { "txtItemName", "D2 Copper Coil Grade A" }, { "txtReservePrice", "80" }, { "txtemd", "3000" }, { "txtExcise", "10%" } }));
        Assert.EndsWith("/Forward/Admin/SellerItemsPreview.aspx", site.Url.AbsolutePath);
        // Size and weight were not among the changes, so they keep their stored values.
        Assert.Equal("D2 Copper Coil Grade A 80.00 3000.00 % 2x2 m 500 kg", Site.One("SELECT CONCAT_WS(' ', ItemName, ReservePrice, EMD, ValueType, Size, Weight) FROM Auction WHERE AuctionId = 'D2A0007'"));
        Assert.Equal(new[] { "4 10", "5 -1", "6 12.5" }, Site.Query("SELECT CONCAT(TaxId, ' ', TaxAmount) FROM AuctionTax WHERE AuctionId = 'D2A0007' ORDER BY TaxId"));
    }

    [Fact]
    public void AdminWithdrawsAnAuctionByMailAndViewsItsRecord()
    {
        // Withdraw mails the seller a withdrawal subject. Modify and back then move between the
        // update page and the preview for D2A0008.
        var site = AdminTests.SignIn();
        site.Get("AuctionDetails.aspx?AuctionId=D2A0008");
        Assert.Contains("D2 Old Truck lot", site.Html);
        site.Post("btnDelete");
        string mail = Site.Mail("d2_seller@example.test", began);
        Assert.NotNull(mail);
        Assert.Contains("Subject: Auction withdrawn", mail);
        site.Post("btnModify");
        Assert.Equal("/Forward/Admin/AuctionItemDetailsUpdate.aspx?AuctionId=D2A0008", site.Url.PathAndQuery);
        Assert.Contains("value=\"D2 Old Truck\"", site.Html);
        site.Post(site.Field("btnBack"), Form(site));
        Assert.Equal("/Forward/Admin/auctionItemDetailsPreview.aspx?AuctionId=D2A0008", site.Url.PathAndQuery);

        // The view page shows the lot's type, payment and photo, and its photograph link opens the
        // photo preview.
        site.Get("AuctionDetailsView.aspx?AuctionId=D2A0008");
        Assert.Contains("English Auction", site.Html);
        Assert.Contains("Bank Transfer", site.Html);
        Assert.Contains("truck1.jpg", site.Html);
        site.Post(site.LinkField("lbtnPhotoGraph"), linkButton: true);
        Assert.EndsWith("/Forward/Admin/AuctionPhotosPreview.aspx", site.Url.AbsolutePath);
        Assert.Contains("d2 truck back", site.Html);

        // DeletePhoto removes every AuctionAttachment row of the given lot, after which the
        // preview says no photographs are uploaded.
        site.Get("DeletePhoto.aspx");
        site.Post(site.Field("btnSubmit"), new Dictionary<string, string> { { site.Field("txtAuctionId"), "D2A0008" } });
        Assert.Contains("Photos Deleted Sucessfully", site.Html);
        Assert.Equal("0", Site.One("SELECT COUNT(*) FROM AuctionAttachment WHERE AuctionId = 'D2A0008'"));
        site.Get("AuctionPhotosPreview.aspx?AuctionId=D2A0008");
        Assert.Contains("No photographs uploaded yet.", site.Html);
    }

    [Fact]
    public void BuyerAuctionDetailsNeedsASignedInMember()
    {
        var site = new Site();
        // Unsigned, the buyer's details page sends the visitor to AdminLogin.aspx; after a member
        // sign-in it shows Lot Details.
        site.Get("~/Forward/Buyer/AuctionDetails.aspx");
        Assert.EndsWith("/Forward/Admin/AdminLogin.aspx", site.Url.AbsolutePath);
        site.SignIn("d2_bidder", "Bid@1234");
        site.Get("~/Forward/Buyer/AuctionDetails.aspx");
        Assert.Contains("Lot Details", site.Html);
    }

    [Fact]
    public void ItemUpdateThatFailsIsNotTakenAsSaved()
    {
        var site = AdminTests.SignIn();
        site.Get("AuctionItemDetailsUpdate.aspx?AuctionId=D2A0008");
        // With the reserve price emptied, the update page stays put and alerts that the item could
        // not be updated.
        site.Post(site.Field("btnSubmit"), Form(site, new Dictionary<string, string> { { "txtReservePrice", "" } }));
        Assert.EndsWith("/Forward/Admin/AuctionItemDetailsUpdate.aspx", site.Url.AbsolutePath);
        Assert.Contains("alert('Item details could not be updated.')", site.Html);
    }
}
