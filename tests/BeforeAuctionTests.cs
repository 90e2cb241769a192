/*
 * Exercises the bidder's pages before an auction, using Site sessions signed in as seeded m8_
 * members. Each step is checked through alert texts, page HTML and rows read back by SQL. Bidder
 * signs in, and Alert pulls the first alert message out of a response. Form rebuilds a page's text
 * and select values the way a browser posts them, and Sheet builds an Excel workbook for upload.
 * Grid controls are addressed by their rendered names, such as gvRegisterAuction$ctl02$TxtBid, so
 * each posted name must match a row the page renders. Some tests change stored data that others
 * rely on, such as the m8_profile password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

/// <summary>
/// The bidder before the auction (currency, catalogue, prebids, cost break-up), his profile and messages.
/// Data from tests/before_auction.sql (m8_*, M8...).
/// </summary>
public class BeforeAuctionTests
{
    /// <summary>
    /// Defaults to m8_bidder; other seeded members pass their own credentials.
    /// </summary>
    static Site Bidder(string user = "m8_bidder", string password = "M8bid@123") { return new Site().SignIn(user, password); }

    /// <summary>
    /// The pattern stops at the first single quote, so it returns the message of the first
    /// alert('...') call. It returns an empty string when the page has none, and alerts written
    /// with double quotes are not matched.
    /// </summary>
    static string Alert(Site site) { return Regex.Match(site.Html, "alert\\('([^']*)'\\)").Groups[1].Value; }

    /// <summary>The page's text boxes and drop-down choices as the browser would post them, with <paramref name="set"/> changed.</summary>
    static Dictionary<string, string> Form(Site site, params string[] set)
    {
        // Later entries replace earlier ones with the same name, and the set pairs are applied
        // last so they override what the page shows.
        var form = new Dictionary<string, string>();
        // Covers text and password inputs only. Each gives its name and its HTML-decoded value, or
        // an empty string when it has no value attribute. Hidden, checkbox and radio inputs are
        // left out.
        foreach (Match m in Regex.Matches(site.Html, "<input[^>]*type=\"(text|password)\"[^>]*>"))
            form[Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value] = System.Web.HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
        // Singleline lets .*? span the option lines, and the lazy match ends at the select's own
        // closing tag. A select with no option marked selected="selected" (written before value)
        // posts an empty string.
        foreach (Match m in Regex.Matches(site.Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            form[m.Groups[1].Value] = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        // set is read as name and value pairs, for example ("txtmobileNo", "0981234567"). An odd
        // count throws on the missing value.
        for (int i = 0; i < set.Length; i += 2) form[set[i]] = set[i + 1];
        return form;
    }

    /// <summary>
    /// Lists the online RFQs and accepts a currency for M8R01. It then checks the entry rules for
    /// M8R04, M8R03 and M8R05.
    /// </summary>
    [Fact]
    public void OnlineRfqLeadsToCurrencyThenToExcelPrebid()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/CheckExcelUploadPrebid.aspx");
        foreach (var rfq in new[] { "M8R01", "M8R02", "M8R03", "M8R04" }) Assert.Contains(rfq, site.Html);
        // M8R05 is absent from the list; it is reached by URL later to check the currency refusal.
        Assert.DoesNotContain("M8R05", site.Html);

        site.Post(site.LinkTarget("M8R01"), null, true);
        Assert.EndsWith("/Forward/Buyer/CurrencyAcceptance.aspx", site.Url.AbsolutePath);
        Assert.Contains(">USD<", site.Html);
        // Option 0 counts as no choice. Option 2 is accepted, redirects to CheckbuyerScreen and is
        // saved on the bidder's RfqBidder row.
        site.Post("btnSubmit", new Dictionary<string, string> { { "ddlCurrency", "0" } });
        Assert.Equal("Select Your Currency", Alert(site));
        site.Post("btnSubmit", new Dictionary<string, string> { { "ddlCurrency", "2" } });
        Assert.Equal("/Forward/Buyer/CheckbuyerScreen.aspx", site.Hops[0]);
        Assert.Equal("2", Site.One("SELECT r.CurrencyId FROM RfqBidder r JOIN Member m ON m.MemberId = r.MemberId WHERE m.IELoginName = 'm8_bidder' AND r.RfqId = 'M8R01'"));

        // With a prebid on every line he is enabled for (M8R04), the bidder is let into the Excel prebid screen.
        site.Get("~/Forward/Buyer/CheckExcelUploadPrebid.aspx");
        // Entering the page records the bidder as logged in, with the request's address, on lot
        // M8A0401, even though the prebid time is over.
        site.Post(site.LinkTarget("M8R04"), null, true);
        Assert.EndsWith("/Forward/Buyer/ExcelUploadWithPrebid.aspx", site.Url.AbsolutePath);
        Assert.Contains("alert('Auction prebid time is over')", site.Html);
        Assert.Equal("Y 127.0.0.1", Site.One("SELECT CONCAT(b.LoggedIn, ' ', b.IPAddress) FROM AuctionBidder b JOIN Member m ON m.MemberId = b.BuyerRegId WHERE m.IELoginName = 'm8_bidder' AND b.AuctionId = 'M8A0401'"));

        // Lines without his prebid keep him out; a bidder not enabled at all may not accept the RFQ's currency.
        site.Get("~/Forward/Buyer/CheckExcelUploadPrebid.aspx");
        // M8R03 is refused with an alert instead of navigating.
        site.Post(site.LinkTarget("M8R03"), null, true);
        Assert.Equal("You are not registered", Alert(site));
        site.Get("~/Forward/Buyer/CurrencyAcceptance.aspx?Rfqid=M8R05");
        site.Post("btnSubmit", new Dictionary<string, string> { { "ddlCurrency", "1" } });
        Assert.StartsWith("You are not Allowed to Accept Currency Yet", Alert(site));
    }

    /// <summary>
    /// The agreement box must be ticked before the catalogue is accepted. Acceptance stores the
    /// file name and time and leads to multibid.
    /// </summary>
    [Fact]
    public void CatalogueMustBeAcceptedBeforeBidding()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/Catalogue_View.aspx?RFQId=M8R01");
        Assert.Contains("/Forward/Catalogue_Files/m8_catalogue.pdf", site.Html);
        site.Post("btnaggre");
        Assert.Equal("You must have to accept agreement...!", Alert(site));
        site.Post("btnaggre", new Dictionary<string, string> { { "chkAggreement", "on" } });
        Assert.Equal("/Forward/Buyer/multibid.aspx", site.Hops[0]);
        Assert.Equal("m8_catalogue.pdf", Site.One("SELECT r.cataloguename FROM RfqBidder r JOIN Member m ON m.MemberId = r.MemberId WHERE m.IELoginName = 'm8_bidder' AND r.RfqId = 'M8R01' AND r.CatalogueAcceptedOn IS NOT NULL"));

        // An RFQ without a catalogue shows a notice in place of the link.
        site.Get("~/Forward/Buyer/Catalogue_View.aspx?RFQId=M8R02");
        Assert.Contains("No Catalogue Available.", site.Html);
    }

    /// <summary>
    /// Writes every cell as text, so numbers such as 4800 reach the upload as string cells.
    /// HSSFWorkbook produces the .xls format used by the m8prebid.xls upload below, in a sheet
    /// named AuctionData.
    /// </summary>
    static byte[] Sheet(params string[][] rows)
    {
        IWorkbook book = new HSSFWorkbook();
        ISheet sheet = book.CreateSheet("AuctionData");
        for (int r = 0; r < rows.Length; r++)
        {
            IRow row = sheet.CreateRow(r);
            for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
        }
        var ms = new MemoryStream();
        book.Write(ms);
        return ms.ToArray();
    }

    /// <summary>
    /// Downloads the prebid sheet, then uploads a filled one and checks which amounts were stored
    /// for RFQ M8R01.
    /// </summary>
    [Fact]
    public void ExcelPrebidSheetDownloadsAndUploads()
    {
        var site = Bidder("m8_other", "M8oth@123");
        site.Get("~/Forward/Buyer/ExcelUploadWithPrebid.aspx?Rfqid=M8R01");
        Assert.Contains("m8 scrap by sheet", site.Html);
        Assert.Contains("m8 brass scrap", site.Html);
        string page = site.Html;
        // The download replaces the page HTML with the sheet's content, so the page is loaded
        // again before the upload.
        site.Post("btndownload");
        Assert.Contains("M8A0102", site.Html);
        Assert.Contains("Enter PreBid", site.Html);

        site.Get("~/Forward/Buyer/ExcelUploadWithPrebid.aspx?Rfqid=M8R01");
        // Only Auction ID, Enter PreBid and Remark carry values; the rest of each data row is left
        // blank.
        var rows = new[] {
            new[] { "Sr No", "Auction ID", "Description", "Item Name", "Quantity", "UOM", "Start Price", "Bid Decrement", "My PreBid", "Enter PreBid", "Remark" },
            new[] { "1", "M8A0101", "", "", "", "", "", "", "", "4800", "m8 ex yard" },
            new[] { "2", "M8A0102", "", "", "", "", "", "", "", "2900.5", "" },
            new[] { "3", "M8A0201", "", "", "", "", "", "", "", "700", "" } };
        site.Post("btnUpload", null, files: new Dictionary<string, Tuple<string, byte[]>> { { "fuExcel", Tuple.Create("m8prebid.xls", Sheet(rows)) } });
        Assert.Equal("Excel uploaded successfully.", Alert(site));
        Assert.Contains("59,602.00", site.Html);
        // Only M8A01 lots are read. 2900.5 is stored as 2900.50, and an empty remark leaves a
        // trailing space after CONCAT.
        Assert.Equal(new List<string> { "M8A0101 4800.00 m8 ex yard", "M8A0102 2900.50 " }, Site.Query(
            "SELECT CONCAT(p.AuctionId, ' ', p.PrebidAmount, ' ', p.Remark) FROM PreBid p JOIN Member m ON m.MemberId = p.BuyerRegId WHERE m.IELoginName = 'm8_other' AND p.AuctionId LIKE 'M8A01%' ORDER BY p.AuctionId"));

        // The prebid window of M8R04 is closed, so opening its sheet page alerts at once.
        site.Get("~/Forward/Buyer/ExcelUploadWithPrebid.aspx?Rfqid=M8R04");
        Assert.Contains("alert('Auction prebid time is over')", site.Html);
    }

    /// <summary>
    /// Tries a prebid on the first grid row against the opening price and against the minimum of 1.
    /// A valid bid with a remark is then stored.
    /// </summary>
    [Fact]
    public void PerLotPrebidWithRemark()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/MultilineAuctionprebid.aspx?rfqid=M8R02");
        Assert.Contains("m8 copper wire", site.Html);
        // txtHide is sent with every post. In ASP.NET GridView naming, ctl02 is the first data row
        // of gvRegisterAuction.
        var bid = new Dictionary<string, string> { { "txtHide", "Yes" }, { "gvRegisterAuction$ctl02$TxtBid", "900" } };
        site.Post("gvRegisterAuction$ctl02$btnSubmit", bid);
        // 900 is refused as not below the opening price and 0.5 is refused as under 1. 750 is
        // saved together with its remark and the request address.
        Assert.Equal("Bid Value must be less than opening price", Alert(site));
        bid["gvRegisterAuction$ctl02$TxtBid"] = "0.5";
        site.Post("gvRegisterAuction$ctl02$btnSubmit", bid);
        Assert.Equal("Bid must be greater than or equal to 1", Alert(site));
        bid["gvRegisterAuction$ctl02$TxtBid"] = "750";
        bid["gvRegisterAuction$ctl02$Txtremark"] = "m8 delivery in May";
        site.Post("gvRegisterAuction$ctl02$btnSubmit", bid);
        Assert.Equal("Bid submitted successfully", Alert(site));
        Assert.Contains("15,000.00", site.Html);
        Assert.Equal("750.00 m8 delivery in May 127.0.0.1", Site.One("SELECT CONCAT_WS(' ', p.PrebidAmount, p.Remark, p.IPAddress) FROM PreBid p JOIN Member m ON m.MemberId = p.BuyerRegId WHERE m.IELoginName = 'm8_bidder' AND p.AuctionId = 'M8A0201'"));
    }

    /// <summary>
    /// Runs the older copy of the per-lot page. A lot link opens its details in a new window, and a
    /// prebid on the second row is checked and stored with Type Single.
    /// </summary>
    [Fact]
    public void OlderPerLotPrebidAndLotLink()
    {
        var site = Bidder("m8_other", "M8oth@123");
        site.Get("~/Forward/Buyer/multillineauctionprebidorig.aspx?rfqid=M8R02");
        site.Post(site.LinkTarget("M8A0202"), null, true);
        Assert.Contains("window.open(\"AuctionDetails.aspx?AuctionId=M8A0202\")", site.Html);
        var bid = new Dictionary<string, string> { { "txtHide", "Yes" }, { "gvRegisterAuction$ctl03$TxtBid", "650" } };
        // On this page 650 is refused and 580 is accepted; the saved amount is shown with two
        // decimals.
        site.Post("gvRegisterAuction$ctl03$btnSubmit", bid);
        Assert.Equal("Bid Value must be greater than opening price", Alert(site));
        bid["gvRegisterAuction$ctl03$TxtBid"] = "580";
        site.Post("gvRegisterAuction$ctl03$btnSubmit", bid);
        Assert.Equal("Bid submitted successfully", Alert(site));
        Assert.Contains(">580.00<", site.Html);
        Assert.Equal("580.00 Single", Site.One("SELECT CONCAT_WS(' ', p.PrebidAmount, p.Type) FROM PreBid p JOIN Member m ON m.MemberId = p.BuyerRegId WHERE m.IELoginName = 'm8_other' AND p.AuctionId = 'M8A0202'"));
    }

    /// <summary>
    /// Checks the single prebid form's numeric rule and its opening-price rule. It also checks that
    /// a second bidder cannot repeat an amount already submitted for the lot.
    /// </summary>
    [Fact]
    public void SinglePrebidForALot()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/SubmitSinglePrebid.aspx?auctionid=M8A0101");
        Assert.Contains("m8 metals event", site.Html);
        Assert.Contains("5000.00", site.Html);
        site.Post("btnsubmit", new Dictionary<string, string> { { "txtprebid", "abc" } });
        Assert.Equal("PreBid Amount must be numeric value", Alert(site));
        // 5100 is above the 5000.00 opening price shown on the page; 4700 is below it and is
        // saved.
        site.Post("btnsubmit", new Dictionary<string, string> { { "txtprebid", "5100" } });
        Assert.Equal("PreBid Amount must be less than opening price", Alert(site));
        site.Post("btnsubmit", new Dictionary<string, string> { { "txtprebid", "4700" } });
        Assert.Equal("PreBid Amount Inserted Successfully", Alert(site));
        Assert.Contains("value=\"4700.00\"", site.Html);
        Assert.Equal("4700.00", Site.One("SELECT p.PrebidAmount FROM PreBid p JOIN Member m ON m.MemberId = p.BuyerRegId WHERE m.IELoginName = 'm8_bidder' AND p.AuctionId = 'M8A0101'"));

        var other = Bidder("m8_other", "M8oth@123");
        other.Get("~/Forward/Buyer/SubmitSinglePrebid.aspx?auctionid=M8A0101");
        // The same 4700 from m8_other is refused because m8_bidder already submitted it for
        // M8A0101.
        other.Post("btnsubmit", new Dictionary<string, string> { { "txtprebid", "4700" } });
        Assert.Equal("Same prebid Amount already Submitted,Please Revise your Prebid", Alert(other));
    }

    /// <summary>
    /// Submitting line rates needs the grand total computed in the browser first. Once the hidden
    /// totals are present, the lines and the total are stored and shown again on reload.
    /// </summary>
    [Fact]
    public void LineItemPrebidGridWithGrandTotal()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/MultilinePrebid.aspx?AuctionId=M8R06");
        Assert.Contains("value=\"m8 valve\"", site.Html);
        Assert.DoesNotContain("alert(", site.Html); // its lines' totals are still blank: no failure to report
        // The submit button is found by its caption, trailing space included.
        string submit = Regex.Match(site.Html, "name=\"([^\"]*)\" value=\"Submit Prebid \"").Groups[1].Value;
        // Rates for the two grid rows: row ctl02 carries txtRate0 and row ctl03 carries txtRate1.
        var rates = new Dictionary<string, string> { { "gvRegisterAuction$ctl02$txtRate0", "250" }, { "gvRegisterAuction$ctl03$txtRate1", "40" } };
        site.Post(submit, rates);
        Assert.Equal("first Calculate Grand Total and submit Prebid ", Alert(site));
        // What the page's script leaves after the rates are typed: the line totals and the grand total.
        rates["hdnTotalValues"] = "1000,400";
        rates["hdngrandtotal"] = "1400";
        site.Post(submit, rates);
        Assert.Contains("alert('Prebid submitted  successfully!!'); window.location='checkbuyerscreen.aspx';", site.Html);
        // Each line is stored with its row number, item, quantity, rate, total and PostBid N. The
        // grand total goes on the bidder's row for lot M8A0601.
        Assert.Equal(new List<string> { "1 m8 pump 4 250 1000 N", "2 m8 valve 10 40 400 N" }, Site.Query(
            "SELECT CONCAT_WS(' ', p.fld1, p.fld2, p.fld3, p.fld4, p.fld5, p.PostBid) FROM MultilinePrebid p JOIN Member m ON m.MemberId = p.bidderid WHERE m.IELoginName = 'm8_bidder' AND p.AuctionId = 'M8R06' ORDER BY p.RowId"));
        Assert.Equal("1400.00", Site.One("SELECT b.GrandTotal FROM AuctionBidder b JOIN Member m ON m.MemberId = b.BuyerRegId WHERE m.IELoginName = 'm8_bidder' AND b.AuctionId = 'M8A0601'"));
        // A reload shows the saved grand total and rates in the boxes.
        site.Get("~/Forward/Buyer/MultilinePrebid.aspx?AuctionId=M8R06");
        Assert.Contains("value=\"1400.00\"", site.Html);
        Assert.Contains("value=\"250\"", site.Html);
    }

    /// <summary>
    /// The older grid shows item names read-only, with the third box editable at 0 and carrying key
    /// and change handlers.
    /// </summary>
    [Fact]
    public void OlderLineItemGridShowsTheSheet()
    {
        var site = Bidder("m8_other", "M8oth@123");
        site.Get("~/Forward/Buyer/MultilinePrebidold.aspx?AuctionId=M8R06");
        Assert.Matches("<input type=\"text\" value=\"m8 valve\" readonly=\"ReadOnly\" name=\"gvRegisterAuction\\$ctl03\\$txtboxname1\"", site.Html);
        Assert.Matches("<input type=\"text\" value=\"0\" onkeypress=\"[^\"]*\" onchange=\"[^\"]*\" name=\"gvRegisterAuction\\$ctl03\\$txtboxname3\"", site.Html);
        Assert.DoesNotContain("alert(", site.Html); // its lines' totals are still blank: no failure to report
    }

    /// <summary>
    /// Anonymous access redirects to the index page. A signed-in bidder sees the grid without its
    /// ID column, with Tid23 editable and Tid22 disabled.
    /// </summary>
    [Fact]
    public void PrebidColumnGridOffersTheEditableColumns()
    {
        var anonymous = new Site();
        anonymous.Get("~/Forward/Buyer/SubmitmultilinePrebid.aspx?AuctionId=M8R06");
        Assert.Equal("/index.aspx", anonymous.Url.AbsolutePath, ignoreCase: true);
        var site = Bidder("m8_other", "M8oth@123");
        site.Get("~/Forward/Buyer/SubmitmultilinePrebid.aspx?AuctionId=M8R06");
        Assert.Contains("<th scope=\"col\">Quantity</th>", site.Html);
        Assert.DoesNotContain("<th scope=\"col\">ID</th>", site.Html);
        Assert.Matches("<input type=\"text\" value=\"0\" [^>]*name=\"gvData\\$ctl03\\$Tid23\"", site.Html);
        Assert.Matches("name=\"gvData\\$ctl03\\$Tid22\" disabled=\"disabled\"", site.Html);
    }

    [Fact]
    public void MultilinePrebidGridEchoesAnEntry()
    {
        var site = Bidder("m8_other", "M8oth@123");
        site.Get("~/Forward/Buyer/PrebidMultilineSubmit.aspx?AuctionId=M8R06");
        Assert.Contains("m8 valve", site.Html);
        // Changing Tid23 posts back, and the page echoes the entry in an alert. Button1 then
        // stores no line for this bidder.
        site.Post("gvData$ctl03$Tid23", new Dictionary<string, string> { { "gvData$ctl03$Tid23", "45" } }, true);
        Assert.Contains("alert('45 fired OnTextChanged event')", site.Html);
        site.Post("Button1");
        Assert.Empty(Site.Query("SELECT p.RowId FROM MultilinePrebid p JOIN Member m ON m.MemberId = p.bidderid WHERE m.IELoginName = 'm8_other' AND p.AuctionId = 'M8R06'"));
    }

    /// <summary>
    /// Matching the line prices leads to the final cost break-up, where the landed cost is
    /// calculated, saved and shown again. A second visit to the matching page is turned away.
    /// </summary>
    [Fact]
    public void CostBreakupMatchPriceThenLandedCost()
    {
        var site = Bidder("m8_other", "M8oth@123");
        site.Get("~/Forward/Buyer/costbreakup.aspx?AuctionId=M8R06");
        Assert.DoesNotContain("alert(", site.Html); // its lines' totals are still blank: no failure to report
        // cmdSubmit sits in row ctl04, after the two line rows ctl02 and ctl03. The rates 300 and
        // 55 are stored against lot M8A0601.
        site.Post("gvRegisterAuction$ctl04$cmdSubmit", new Dictionary<string, string> {
            { "gvRegisterAuction$ctl02$txtRate0", "300" }, { "gvRegisterAuction$ctl03$txtRate1", "55" } });
        Assert.Contains("alert('Matched Price successfully!!'); window.location='Finalecostbreakup.aspx';", site.Html);
        Assert.Equal(new List<string> { "M8A0601 1 m8 pump 4 300", "M8A0601 2 m8 valve 10 55" }, Site.Query(
            "SELECT CONCAT_WS(' ', p.AuctionId, p.fld1, p.fld2, p.fld3, p.fld4) FROM MultilinePrebid p JOIN Member m ON m.MemberId = p.bidderid WHERE m.IELoginName = 'm8_other' ORDER BY p.RowId"));

        site.Get("Finalecostbreakup.aspx");
        Assert.Contains("M8A0601", site.Html);
        Assert.Contains("m8 line items", site.Html);
        Assert.Contains("value=\"100000.00\"", site.Html);
        // A blank GST stops the save with an alert.
        var cost = new Dictionary<string, string> { { "txtBasicPrice", "1800" }, { "txtFreight", "150" }, { "txtOtherCost", "50" }, { "txtGST", "" } };
        site.Post("btnSubmit", cost);
        Assert.Equal("Please enter GST.", Alert(site));
        cost["txtGST"] = "324";
        // btncal adds up the costs. The landed total is 1800 + 150 + 50 + 324 = 2324, and the net
        // without GST is 1800 + 150 + 50 = 2000.
        site.Post("btncal", cost);
        Assert.Contains("value=\"2324.00\"", site.Html);
        Assert.Contains("value=\"2000.00\"", site.Html);
        // Posted with no fields after the calculation; all six stored amounts are checked in one
        // CONCAT_WS string.
        site.Post("btnSubmit");
        Assert.Equal("Cost Breakup Saved successfully.", Alert(site));
        Assert.Equal("1800.00 150.00 50.00 324.00 2324.00 2000.00", Site.One("SELECT CONCAT_WS(' ', c.Basic, c.Freight, c.AnyOtherCost, c.GSTAmount, c.TotalLanded, c.LandedNet) FROM CostBreakup c JOIN Member m ON m.MemberId = c.SupplierId WHERE m.IELoginName = 'm8_other' AND c.AuctionId = 'M8A0601'"));
        site.Get("Finalecostbreakup.aspx");
        Assert.Contains("value=\"1800.00\"", site.Html);   // the saved basic price, not the opening price

        site.Get("costbreakup.aspx?AuctionId=M8R06");
        // Once the prices are matched, the matching page sends the bidder straight to the final
        // break-up.
        Assert.Contains("alert('Price already matched by you!!'); window.location='Finalecostbreakup.aspx';", site.Html);
    }

    [Fact]
    public void RegisteredAuctionsOfTheBidder()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/ViewRegisteredAuctions.aspx");
        Assert.Contains("M8A0102", site.Html);
        Assert.Contains("m8 wire", site.Html);
        // Line breaks and tabs are removed first, because . does not match a newline without
        // Singleline. The lazy .*? then finds Disabled after the M8A0301 cell pair.
        Assert.Matches("M8A0301</td><td>M8R03</td>.*?Disabled", site.Html.Replace("\n", "").Replace("\r", "").Replace("\t", ""));
        // M8A0501 must not appear among his registrations.
        Assert.DoesNotContain("M8A0501", site.Html);
    }

    /// <summary>
    /// Reaches the profile from the home menu, edits it through Form, then changes the password,
    /// which a later test reads back instead of assuming.
    /// </summary>
    [Fact]
    public void ProfileFromTheMenuThenEditAndPassword()
    {
        var site = Bidder("m8_profile", "M8pro@123");
        site.Get("~/Forward/Homepage.aspx");
        site.Post("ctl00$ContentPlaceHolder1$lblChangePassword", null, true);
        Assert.Contains("M8 Profile Co", site.Html);
        Assert.Contains("Maharashtra", site.Html);
        Assert.Contains("Purchase Manager", site.Html);
        site.Post(site.Field("ibtnUpdate"));
        Assert.EndsWith("/Forward/Buyer/EditProfile.aspx", site.Url.AbsolutePath);
        Assert.Contains("<option selected=\"selected\" value=\"54\">India</option>", site.Html);

        // A mobile number starting with 0 is refused; next, a PAN that another member already
        // holds is refused.
        site.Post("ibtnSave", Form(site, "txtmobileNo", "0981234567"));
        Assert.Equal("Please enter valid mobile number", Alert(site));
        site.Post("ibtnSave", Form(site, "txtmobileNo", "9800000084", "txtPan", "AAAPM8002B"));
        Assert.Equal("PAN No. already Registered , Try Different PAN No.", Alert(site));
        // Form keeps the page's other values, so CountryId 54, StateId 21 and DesigId 8 are
        // expected unchanged next to the new city, mobile and department.
        site.Post("ibtnSave", Form(site, "txtmobileNo", "9811111184", "txtPan", "AAAPM8004D", "txtCity", "Nashik", "txtDepartment", "Stores"));
        Assert.Equal("Profile updated successfully", Alert(site));
        Assert.Equal("Nashik 9811111184 Stores 54 21 8", Site.One("SELECT CONCAT_WS(' ', City, Mobile, UserDepartment, CountryId, StateId, DesigId) FROM Member WHERE IELoginName = 'm8_profile'"));

        // A wrong old password is refused; the right one stores the new password as typed.
        site.Post("ibtnChangePassword", new Dictionary<string, string> { { "txtOldPassword", "wrong" }, { "txtNewPassword", "M8new@123" } });
        Assert.Contains("Sorry, Invalid information !", site.Html);
        site.Post("ibtnChangePassword", new Dictionary<string, string> { { "txtOldPassword", "M8pro@123" }, { "txtNewPassword", "M8new@123" } });
        Assert.Contains("Password has been changed !", site.Html);
        Assert.Equal("M8new@123", Site.One("SELECT IEPassword FROM Member WHERE IELoginName = 'm8_profile'"));
    }

    [Fact]
    public void SellerSeesHisProfile()
    {
        var site = new Site().SignIn("m8_seller", "M8sel@123");
        site.Get("~/Forward/Supplier/SupplierProfile.aspx");
        foreach (var text in new[] { "M8 Seller Co", "m8 scrap metals", "Up to 1 Crore", "INR", "m8 recyclers since 1990", "m8 bank", "Maharashtra" })
            Assert.Contains(text, site.Html);
        // btnOk leaves the profile for /Index.aspx.
        site.Post("btnOk");
        Assert.EndsWith("/Index.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void CommonMessagesForTheBidder()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/CommonMessage.aspx");
        string text = site.Html;
        Assert.Contains("<b>Msg 2 :</b>", text);
        // The seller's copper notice must come before the common one, and a notice from another
        // seller must not be shown.
        Assert.True(text.IndexOf("m8 seller notice on copper") < text.IndexOf("m8 common notice"), "newest first");
        Assert.DoesNotContain("m8 notice of another seller", text);
    }

    [Fact]
    public void MessagePopupShowsOnLoad()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/Message.aspx");
        Assert.Contains("change your password from your profile", site.Html);
        // The script call at the end of the page shows the popup on load.
        Assert.Contains("show();})();", site.Html);
    }

    [Fact]
    public void ForumQuestionToTheSeller()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/AuctionBuyerForum.aspx?AuctionID=M8A0102");
        Assert.Contains("value=\"m8 brass\"", site.Html);
        // AddrTo picks the seller as addressee. The question is stored disabled (N) with parent 0.
        site.Post("ibtnSubmit", new Dictionary<string, string> { { "AddrTo", "rbtnSeller" }, { "txtSubject", "m8 inspection" },
            { "txtQuestion", "Can the brass be inspected on site?" } });
        Assert.Contains("Your Question has been sent.", site.Html);
        Assert.Equal("Seller m8 inspection Can the brass be inspected on site? N 0", Site.One("SELECT CONCAT_WS(' ', f.AddTo, f.Subject, f.Question, f.Enabled, f.Parent) FROM Forum f JOIN Member m ON m.MemberId = f.SellBuyId WHERE m.IELoginName = 'm8_bidder' AND f.AuctionId = 'M8A0102'"));
    }

    [Fact]
    public void FeedbackIsMailed()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/Feedback.aspx");
        Assert.Contains("hide();})();", site.Html);
        // Mail is looked up from two seconds before the post. The address was typed in mixed case
        // and is looked up in lower case.
        DateTime since = DateTime.UtcNow.AddSeconds(-2);
        site.Post("ibtnSubmit", new Dictionary<string, string> { { "txtName", "m8 Bidder" }, { "txtEmailId", "M8_Bidder@example.test" },
            { "ddlMailFor", "Suggestion" }, { "ddlLayout", "Good" }, { "ddlGeneralContent", "Average" }, { "ddlResponseTime", "Good" },
            { "txtSpecificModule", "m8 prebids" }, { "txtSpecificCategory", "m8 scrap" }, { "txtAnyOtherFeedback", "m8 more lots please" } });
        // After sending, the page's script shows the popup it hid on load.
        Assert.Contains("show();})();", site.Html);
        string mail = Site.Mail("m8_bidder@example.test", since);
        Assert.NotNull(mail);
        Assert.Contains("Subject: Feedback", mail);
        Assert.Contains("corporates@portal.example", mail);
        Assert.Contains("m8 more lots please", mail);
    }

    [Fact]
    public void BlankPerLotPrebidIsRefused()
    {
        var site = Bidder();
        site.Get("~/Forward/Buyer/MultilineAuctionprebid.aspx?rfqid=M8R02");
        // The blank bid on row ctl03 is refused, and the count of prebids for M8A0202 stays 0.
        site.Post("gvRegisterAuction$ctl03$btnSubmit", new Dictionary<string, string> { { "txtHide", "Yes" }, { "gvRegisterAuction$ctl03$TxtBid", "" } });
        Assert.Equal("Bid should not be blank", Alert(site));
        Assert.Equal("0", Site.One("SELECT COUNT(*) FROM PreBid p JOIN Member m ON m.MemberId = p.BuyerRegId WHERE m.IELoginName = 'm8_bidder' AND p.AuctionId = 'M8A0202'"));
    }

    [Fact]
    public void NonNumericPerLotPrebidIsReported()
    {
        var site = Bidder();
        // Both copies of the page must report a non-numeric bid and store no prebid.
        foreach (string page in new[] { "MultilineAuctionprebid.aspx", "multillineauctionprebidorig.aspx" })   // the page and its older copy
        {
            site.Get("~/Forward/Buyer/" + page + "?rfqid=M8R02");
            // 75O ends in the letter O, not a zero.
            site.Post("gvRegisterAuction$ctl03$btnSubmit", new Dictionary<string, string> { { "txtHide", "Yes" }, { "gvRegisterAuction$ctl03$TxtBid", "75O" } });
            // This alert uses double quotes, so it is checked with Contains rather than with the
            // Alert helper.
            Assert.Contains("alert(\"Bid not saved: ", site.Html);
            Assert.Equal("0", Site.One("SELECT COUNT(*) FROM PreBid p JOIN Member m ON m.MemberId = p.BuyerRegId WHERE m.IELoginName = 'm8_bidder' AND p.AuctionId = 'M8A0202'"));
        }
    }

    [Fact]
    public void ProfileIsSavedWithAFaxNumberWithoutDashes()
    {
        // The password is read from Member because ProfileFromTheMenuThenEditAndPassword may
        // already have changed it.
        var site = Bidder("m8_profile", Site.One("SELECT IEPassword FROM Member WHERE IELoginName = 'm8_profile'"));
        site.Get("~/Forward/Buyer/EditProfile.aspx");
        // A fax number of digits only, with no dashes, must still save.
        site.Post("ibtnSave", Form(site, "txtFax", "0201234570"));
        Assert.Equal("Profile updated successfully", Alert(site));
    }
}
