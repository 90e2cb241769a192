/*
 * Exercises the market maker's MIS pages and the admin's MIS tools against fixed rows, posting
 * ASP.NET forms as a browser would. MMSignIn gives each test a signed-in Site, F and With build
 * forms whose control names carry the master page prefix, and Buyer finds a buyer's option value
 * by its label. Chart pulls the PNG bytes of a named inline chart, so tests can compare what a
 * page showed with what its export embeds. Dashboard tests post the buyer dropdown first so the
 * dependent lists are filled before btnSubmit. The admin tests change RfqInvoice and PageColumn
 * rows and read them back through Site.Query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

/// <summary>The MIS pages: the market maker's MIS landing, summary report and saving dashboards, the admin's MIS
/// column switches and the per-RFQ invoice/saving records (BuyerAuctionkyc) that feed them; data in tests/mis.sql.</summary>
public class MisTests
{
    const string P = "ctl00$ContentPlaceHolder1$"; // controls inside the market-maker master

    /// <summary>
    /// Each call builds a new Site and signs in through the captcha form; the returned Site is on
    /// MarketMaker.aspx, so relative Gets resolve inside that folder.
    /// </summary>
    static Site MMSignIn()
    {
        var site = new Site();
        site.Get("~/Forward/Marketmaker/MMLogin.aspx");
        return site.PostCaptcha(P + "IbtnLogin", P + "txtCaptcha", new Dictionary<string, string> { { P + "txtUsername", "g10_mm" }, { P + "txtPassword", "G10@pass" } });
    }

    /// <summary>
    /// Takes the digits of the first option whose text is exactly name, e.g.
    /// value="12"&gt;g10_Buyer One&lt; gives "12"; with no match the group is empty and "" is
    /// returned.
    /// </summary>
    static string Buyer(Site site, string name) { return Regex.Match(site.Html, "value=\"(\\d+)\">" + name + "<").Groups[1].Value; }

    /// <summary>The page's form with these controls (inside the master) set.</summary>
    static Dictionary<string, string> F(params string[] nameValues)
    {
        // Reads the arguments as name, value pairs, so an odd count throws on the last name, and a
        // repeated name keeps its last value.
        var f = new Dictionary<string, string>();
        // Names already starting with ctl00 or belonging to the grvrfqdata grid are kept as they
        // are; any other name gets P in front, e.g. "ddlyear" becomes
        // "ctl00$ContentPlaceHolder1$ddlyear".
        for (int i = 0; i < nameValues.Length; i += 2) f[(nameValues[i].StartsWith("ctl00") || nameValues[i].Contains("grvrfqdata") ? "" : P) + nameValues[i]] = nameValues[i + 1];
        return f;
    }

    static Dictionary<string, string> With(Dictionary<string, string> f, params string[] nameValues)
    {
        // Copies first so a base form can be reused across posts; the new pairs, prefixed by F,
        // replace keys already there, e.g. With(form, "ddlmonth", "All").
        var g = new Dictionary<string, string>(f);
        foreach (var kv in F(nameValues)) g[kv.Key] = kv.Value;
        return g;
    }

    /// <summary>The PNG the page shows as chart <paramref name="id"/>.</summary>
    static byte[] Chart(string html, string id)
    {
        // The pattern needs src to come before the id inside the tag, and the id to be the
        // control's client id. If nothing matches, the group is "" and FromBase64String returns an
        // empty array, which the whole-year test relies on.
        return Convert.FromBase64String(Regex.Match(html, "src=\"data:image/png;base64,([^\"]*)\"[^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"").Groups[1].Value);
    }

    [Fact]
    public void MisLandingShowsPoGridTotalsAndDownload()
    {
        var site = MMSignIn();
        Assert.EndsWith("/Forward/Marketmaker/MarketMaker.aspx", site.Url.AbsolutePath);
        site.Post(P + "btnSubmit");
        // Submitting with no month checked draws the month alert.
        Assert.Contains("alert('Please select at least one Month.')", site.Html);

        string b1 = Buyer(site, "g10_Buyer One");
        // Posting the buyer dropdown on its own fills the location and category lists for that
        // buyer.
        site.Post(P + "ddlBuyerName", F("ddlBuyerName", b1), true);
        Assert.Contains(">g10_Jharia<", site.Html);
        Assert.Contains(">g10_Spares<", site.Html);
        // Checkbox items three and four carry months 3 and 4, with list entry zero for 2025,
        // giving March and April 2025.
        var form = F("ddlBuyerName", b1, "chkMonths$3", "3", "chkMonths$4", "4", "lstYears$0", "2025");
        site.Post(P + "btnSubmit", form);
        Assert.Contains("3,50,000 (3.5L)", site.Html);   // pre-RA value
        Assert.Contains("60,000 (60K)", site.Html);      // total saving
        // The regexes accept any span attributes and check the successful and unsuccessful counts
        // in their cells.
        Assert.Matches("Successful</td><td><span[^>]*>2<br", site.Html);
        Assert.Matches("Unsuccessful</td><td><span[^>]*>1<br", site.Html);
        Assert.Contains("₹ 50,000.00", site.Html);
        Assert.DoesNotContain("g10_R8", site.Html);       // another year

        // The download adds a location filter, and its reply is the data without the page's form.
        site.Post(P + "btnDownload", With(form, "lstLocations$2", "g10_Jharia"));
        Assert.DoesNotContain("<form", site.Html);
        Assert.Contains("g10_R5", site.Html);
        Assert.DoesNotContain("g10_R4", site.Html);       // g10_Angul
    }

    [Fact]
    public void SummaryReportFiltersAMonthAndDownloads()
    {
        var site = MMSignIn();
        // A relative path, resolved against MarketMaker.aspx in the same folder.
        site.Get("summaryreport.aspx");
        site.Post(P + "btnSubmit");
        Assert.Contains("alert('Please select Month and Year.')", site.Html);

        var form = F("ddlmonth", "3", "ddlyear", "2025", "ddlBuyerName", Buyer(site, "g10_Buyer One"));
        // After the buyer postback the location list shows names in upper case, and the filter
        // posts them that way.
        site.Post(P + "ddlBuyerName", form, true);
        Assert.Contains(">G10_ANGUL<", site.Html);
        site.Post(P + "btnSubmit", With(form, "ddlLocation", "G10_JHARIA"));
        Assert.Contains("g10_R3", site.Html);
        Assert.Contains("₹ 100,000.00", site.Html);
        Assert.DoesNotContain("g10_R4", site.Html);
        // The April row is absent because the form names month 3 only.
        Assert.DoesNotContain("g10_R5", site.Html);       // April
        // The download posts the form without the location, and the March row is still in its
        // output.
        site.Post(P + "btnDownload", form);
        Assert.DoesNotContain("<form", site.Html);
        Assert.Contains("g10_R3", site.Html);
    }

    [Fact]
    public void DashboardReportShowsMonthTotalsAndChartData()
    {
        var site = MMSignIn();
        site.Get("Dashboard_Report.aspx");                  // the master's "Reports" link
        var form = F("ddlmonth", "3", "ddlyear", "2025", "ddlBuyerName", Buyer(site, "g10_Buyer One"));
        site.Post(P + "btnSubmit", form);
        // One month in one year gives a date range that starts and ends on the first of that
        // month.
        Assert.Contains("MIS/Dashboard Report (01 March 2025 - 01 March 2025)", site.Html);
        Assert.Contains("<td>Total</td>", site.Html);
        Assert.Contains("10,000.00", site.Html);
        Assert.Contains("var labels = ['01-Mar-2025','01-Mar-2025']", site.Html);
        // Reads the script array savingPct and expects a 10.00 among its values.
        Assert.Contains("10.00", Regex.Match(site.Html, "var savingPct = \\[([^\\]]*)\\]").Groups[1].Value);
    }

    [Fact]
    public void DetailSummaryTotalsSavingsWithChart()
    {
        var site = MMSignIn();
        site.Get("DetailSummary.aspx");
        site.Post(P + "btnSubmit");
        // Submitting with no filter draws an alert naming all four filters.
        Assert.Contains("alert('Please select at least one filter (Month, Year, Location, or Category).')", site.Html);
        // Month and year are posted as list names without an item index.
        site.Post(P + "btnSubmit", F("lstMonths", "5", "lstYears", "2025"));
        Assert.Contains("Sellanex Steel Jharia", site.Html);
        Assert.Contains("60000.00", site.Html);
        Assert.Contains("5000.00", site.Html);
        Assert.Contains("src=\"data:image/png;base64,", site.Html);
    }

    [Fact]
    public void DigitalDashboardsChartSavingsByLocationAndMonth()
    {
        // Both dashboard pages must pass the same checks, each with its own sign-in.
        foreach (string page in new[] { "DigitalDash.aspx", "Digital_Dashboard.aspx" })
        {
            var site = MMSignIn();
            site.Get(page);
            var form = F("ddlmonth", "3", "ddlyear", "2025", "ddlBuyerName", Buyer(site, "g10_Buyer One"));
            site.Post(P + "btnSubmit", form);
            Assert.Contains("<td>g10_Jharia</td><td>g10_Coal</td><td>10000.00</td>", site.Html);
            Assert.Contains("3 - Total", site.Html);
            // At least two inline PNG charts must be on the page.
            Assert.True(Regex.Matches(site.Html, "src=\"data:image/png;base64,").Count >= 2);
            // With month "All" the grid also shows the April total.
            site.Post(P + "btnSubmit", With(form, "ddlmonth", "All"));
            Assert.Matches("4 - Total</td><td></td><td[^>]*>50,000.00", site.Html);
        }
    }

    [Fact]
    public void SavingAnalysisSwitchesToAnnualizedAndExportsCharts()
    {
        var site = MMSignIn();
        site.Get("Final_DashBoard.aspx");                  // the master's "Summary" link
        // Kept to prove later that the exported charts are not this data-less one.
        byte[] empty = Chart(site.Html, "Chart1");
        var form = F("savingtype", "rdoSaving", "chkMonths$0", "All", "lstYears", "2025");
        site.Post(P + "btnSubmit", form);
        // Submitting before a buyer is chosen draws the buyer alert.
        Assert.Contains("alert('Please select a Buyer.')", site.Html);
        form = With(form, "ddlBuyerName", Buyer(site, "g10_Buyer One"));
        site.Post(P + "ddlBuyerName", form, true);
        site.Post(P + "btnSubmit", form);
        Assert.Matches("3 - Total</td><td>-</td><td[^>]*>[1-9]", site.Html);   // the month's vendors
        Assert.Contains("<td>50000.00</td><td>50000</td>", site.Html);   // April: saving, annualised
        // btngrp with the annualised radio switches the page heading.
        site.Post(P + "btngrp", With(form, "savingtype", "rdoAnnualized"));
        Assert.Contains("Annualized Saving Analysis", site.Html);
        // Captured in this order because the export is expected to embed the same charts in the
        // same order.
        var shown = new[] { "Chart4", "Chart5", "Chart1", "Chart2", "Chart6" }.Select(c => Chart(site.Html, c)).ToList();
        site.Post(P + "btnExportExcel", With(form, "savingtype", "rdoAnnualized"));
        Assert.Contains("<h2 style='color:green;'>Saving Report</h2>", site.Html);
        Assert.Contains("g10_Jharia", site.Html);
        // Export images are inline base64 in single-quoted src values. Assert.Equal then compares
        // the two lists item by item and byte by byte.
        var exported = Regex.Matches(site.Html, "data:image/png;base64,([^']*)").Cast<Match>().Select(m => Convert.FromBase64String(m.Groups[1].Value)).ToList();
        Assert.Equal(shown, exported);                     // the charts the page showed, drawn from the data
        Assert.DoesNotContain(empty, exported);
    }

    [Fact]
    public void OldDashboardShowsThisYearAndExports()
    {
        var site = MMSignIn();
        site.Get("olddahboard.aspx");
        byte[] empty = Chart(site.Html, "Chart1");
        // The year comes from the clock, so these checks expect rows dated in the current year;
        // boxes one and two are ticked.
        var form = F("chkMonths$1", "1", "chkMonths$2", "2", "lstYears", DateTime.Now.Year.ToString(), "ddlBuyerName", Buyer(site, "g10_Buyer One"));
        site.Post(P + "ddlBuyerName", form, true);
        site.Post(P + "btnSubmit", form);
        Assert.Contains("<td>1</td><td>g10_Jharia</td><td>g10_Coal</td><td>5</td>", site.Html);
        // The month total row's vendor count cell must hold 5.
        Assert.Matches("1 - Total</td><td></td><td[^>]*>5<", site.Html);   // the month's vendors
        Assert.Contains("2 - Total", site.Html);
        var shown = new[] { Chart(site.Html, "Chart1"), Chart(site.Html, "Chart2") };
        site.Post(P + "btnExportExcel", form);
        Assert.DoesNotContain("<form", site.Html);
        Assert.Contains("g10_Angul", site.Html);
        // the sheet's images are files on the server, named by their path there
        var exported = Regex.Matches(site.Html, "<img src='([^']*)'").Cast<Match>().Select(m => File.ReadAllBytes(m.Groups[1].Value)).ToList();
        // Reading the paths from disk only works when the test runs where the server wrote the
        // files.
        Assert.Equal(shown, exported);
        Assert.DoesNotContain(empty, exported);
    }

    [Fact]
    public void AdminHidesMisColumnsTheMarketMakerSees()
    {
        var admin = AdminTests.SignIn();
        admin.Get("Miscolumnsetting.aspx");
        // The first hide sets visible to 0 for the mis page's charges column; a second hide
        // reports that it is already hidden and changes nothing.
        admin.Post("btnHideZenlenoCharges");
        Assert.Contains("alert('Zenleno Charges Column set Hidden')", admin.Html);
        Assert.Equal("0", Site.Query("SELECT visible FROM PageColumn WHERE pagename = 'mis' AND columnname = 'synchrg'").Single());
        admin.Post("btnHideZenlenoCharges");
        Assert.Contains("alert('Zenleno Charges Column is already Hidden')", admin.Html);

        var site = MMSignIn();
        // With the column hidden, the market maker's grid drops its heading but keeps the others,
        // such as Status.
        site.Post(P + "btnSubmit", F("ddlBuyerName", Buyer(site, "g10_Buyer One"), "chkMonths$3", "3", "lstYears$0", "2025"));
        Assert.Contains("g10_R3", site.Html);
        Assert.DoesNotContain("Zenleno Charges", site.Html);
        Assert.Contains(">Status</th>", site.Html);

        // Unhiding restores visible to 1 for the tests that follow.
        admin.Post("btnUnhideZenlenoCharges");
        Assert.Contains("VISIBLE", admin.Html);
        Assert.Equal("1", Site.Query("SELECT visible FROM PageColumn WHERE pagename = 'mis' AND columnname = 'synchrg'").Single());
    }

    [Fact]
    public void BuyerAuctionRecordIsKeptFromAnRfqAndEdited()
    {
        var site = AdminTests.SignIn();
        site.Get("BuyerAuctionkyc.aspx");
        // Picks the event option whose label is digits followed by " - g10_Coal event".
        string ev = Regex.Match(site.Html, "value=\"(\\d+)\">\\d+ - g10_Coal event<").Groups[1].Value;
        site.Post("btneventsubmit", new Dictionary<string, string> { { "ddleventid", ev } });
        Assert.Contains("g10_R1 - g10_Coal lots", site.Html);
        // The RFQ dropdown is posted on its own before details are fetched.
        site.Post("ddlrfq", new Dictionary<string, string> { { "ddleventid", ev }, { "ddlrfq", "g10_R1" } }, true);
        site.Post("btn_getdetails", new Dictionary<string, string> { { "ddlrfq", "g10_R1" } });
        Assert.Contains("value=\"15000.00\" name=\"txtranegoprice\"", site.Html);   // 1000 x 10 + 500 x 10
        Assert.Contains("value=\"14000.00\" name=\"txtpostra\"", site.Html);        // lowest bid 900 on the first lot
        // The saving is (15000 - 14000) / 15000 x 100 = 6.666..., shown rounded to 6.67.
        Assert.Contains("value=\"6.67\" name=\"txtpercentage\"", site.Html);

        string coal = Regex.Match(site.Html, "<option (?:selected=\"selected\" )?value=\"(\\d+)\">g10_Coal<").Groups[1].Value;
        // The category is blank and the vendor count is "x" so the next two submits hit each check
        // in turn.
        var form = new Dictionary<string, string> { { "ddlrfq", "g10_R1" }, { "ddlbuyername", Buyer(site, "g10_Buyer Two") },
            { "ddllocation", "g10_Jharia" }, { "ddlCategory", "" }, { "ddlpricestatus", "Negotiated" }, { "ddlradecision", "Success" },
            { "ddlmonth", "3" }, { "ddlyear", "2025" }, { "txtqty", "20" }, { "txtranegoprice", "15000" }, { "txtpostra", "14000" },
            { "txtpercentage", "6.67" }, { "txttenure", "6" }, { "txtvender", "x" } };
        site.Post("btnSubmit", form);
        Assert.Contains("alert('Please select Category')", site.Html);
        form["ddlCategory"] = coal;
        site.Post("btnSubmit", form);
        Assert.Contains("alert('Please enter a valid number for Vendor Count')", site.Html);
        form["txtvender"] = "2";
        // Only a copy gets quantity 30; the recalculated price is 45000.00, while form keeps
        // quantity 20 for the save.
        site.Post("Calculateimg", new Dictionary<string, string>(form) { ["txtqty"] = "30" });
        Assert.Contains("value=\"45000.00\" name=\"txtranegoprice\"", site.Html);
        site.Post("btnSubmit", form);
        Assert.Contains("alert('Details Saved Successfully')", site.Html);
        // The saved row joins buyer and category names and keeps the entered prices, decision and
        // period.
        Assert.Equal("g10_Buyer Two g10_Jharia g10_Coal 15000.00 14000.00 Success 3 2025",
            Site.Query("SELECT CONCAT_WS(' ', b.buyername, i.location, c.MainCatDesc, i.preranegoprice, i.postra, i.radecision, i.monthid, i.yearid) FROM RfqInvoice i JOIN PurchaseBuyer b ON b.srno = i.buyerid JOIN MainCategory c ON c.MainCatId = i.categoryid WHERE i.rfqid = 'g10_R1'").Single());

        // Fetching details again for a saved RFQ is refused and points to the grid.
        site.Post("btn_getdetails", new Dictionary<string, string> { { "ddlrfq", "g10_R1" } });
        Assert.Contains("alert('RFQID Found With Data.If you want to edit then go for Data edit in below grid Table')", site.Html);
        // The search narrows the grid to the saved RFQ, so another RFQ's row is gone.
        site.Post("btnserachrfqid", new Dictionary<string, string> { { "txtsearchrfqid", "g10_R1" } });
        Assert.DoesNotContain("g10_R3", site.Html);
        // __EVENTTARGET and __EVENTARGUMENT raise the grid's Edit command on row 0; ctl02 below is
        // that row's naming container.
        site.Post("x", new Dictionary<string, string> { { "__EVENTTARGET", "grvrfqdata" }, { "__EVENTARGUMENT", "Edit$0" } });
        site.Post("grvrfqdata$ctl02$ctl00", new Dictionary<string, string> { { "grvrfqdata$ctl02$txtPrNo", "g10_PR1" } }, true);
        Assert.Contains("alert('Record updated successfully.')", site.Html);
        Assert.Equal("g10_PR1", Site.Query("SELECT prno FROM RfqInvoice WHERE rfqid = 'g10_R1'").Single());
        // The Delete command on the same row is refused, and the row remains.
        site.Post("x", new Dictionary<string, string> { { "__EVENTTARGET", "grvrfqdata" }, { "__EVENTARGUMENT", "Delete$0" } });
        Assert.Contains("alert('You are not allowed to delete this record. Please contact IT team.')", site.Html);
        Assert.Single(Site.Query("SELECT srno FROM RfqInvoice WHERE rfqid = 'g10_R1'"));
    }

    [Fact]
    public void BuyerAuctionRecordsComeFromAnExcelSheet()
    {
        var site = AdminTests.SignIn();
        site.Get("BuyerAuctionkyc.aspx");
        // Posting upload with no file draws the file alert.
        site.Post("upload");
        Assert.Contains("alert('Please select an Excel file.')", site.Html);

        string b2 = Site.Query("SELECT srno FROM PurchaseBuyer WHERE buyername = 'g10_Buyer Two'").Single();
        string spares = Site.Query("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'g10_Spares'").Single();
        // The header row is followed by three data rows covering update, insert and skip.
        var rows = new[] {
            new[] { "rfqid", "Buyeridint", "radecision", "catgoryid", "monthid", "year", "location", "preranegprice", "postra", "percentage" },
            new[] { "g10_R10", b2, "Success", spares, "6", "2025", "g10_Angul", "2000", "1500", "25" },   // kept: updated
            new[] { "g10_R2", b2, "Success", spares, "7", "2025", "g10_Angul", "800", "600", "25" },      // new: inserted
            new[] { "g10_R11", b2, "", spares, "7", "2025", "g10_Angul", "1", "1", "0" } };               // no decision: skipped
        IWorkbook book = new HSSFWorkbook();
        ISheet sheet = book.CreateSheet("Sheet1");
        for (int r = 0; r < rows.Length; r++)
            for (int c = 0; c < rows[r].Length; c++)
                if (rows[r][c] != "") (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
        var stream = new MemoryStream();
        // HSSFWorkbook writes the binary .xls format, matching the uploaded file's extension.
        book.Write(stream);
        site.Post("upload", files: new Dictionary<string, Tuple<string, byte[]>> { { "fileUploadExcel", Tuple.Create("g10_records.xls", stream.ToArray()) } });
        Assert.Contains("alert('Excel uploaded and data from Sheet1 processed successfully.')", site.Html);
        // Only two rows come back, ordered by srno: g10_R10 with its new values, then the newly
        // inserted g10_R2.
        Assert.Equal(new[] { "g10_R10 2000.00 1500.00 Success 6", "g10_R2 800.00 600.00 Success 7" },
            Site.Query("SELECT CONCAT_WS(' ', rfqid, preranegoprice, postra, radecision, monthid) FROM RfqInvoice WHERE rfqid IN ('g10_R10', 'g10_R2', 'g10_R11') ORDER BY srno"));
    }

    [Fact]
    public void OldDashboardDrawsItsChartsAgainAfterAWholeYear()
    {
        var site = MMSignIn();
        site.Get("olddahboard.aspx");
        var form = F("lstYears", DateTime.Now.Year.ToString(), "ddlBuyerName", Buyer(site, "g10_Buyer One"));
        site.Post(P + "ddlBuyerName", form, true);
        var year = new Dictionary<string, string>(form);
        // Boxes one to twelve carry months 1 to 12, ticking the whole year.
        for (int m = 1; m <= 12; m++) year[P + "chkMonths$" + m] = m.ToString();
        site.Post(P + "btnSubmit", year);
        Assert.Empty(Chart(site.Html, "Chart1"));   // the twelve months' chart instead
        // Back to two months on the same Site, Chart1 is drawn again, so the whole-year choice
        // does not stick.
        site.Post(P + "btnSubmit", With(form, "chkMonths$1", "1", "chkMonths$2", "2"));
        Assert.NotEmpty(Chart(site.Html, "Chart1"));
    }

    [Fact]
    public void PickingAnRfqKeepsTheBuyerAndStatusLists()
    {
        var site = AdminTests.SignIn();
        site.Get("BuyerAuctionkyc.aspx");
        string ev = Regex.Match(site.Html, "value=\"(\\d+)\">\\d+ - g10_Coal event<").Groups[1].Value;
        site.Post("btneventsubmit", new Dictionary<string, string> { { "ddleventid", ev } });
        // After the RFQ postback the status and buyer lists must still have their options.
        site.Post("ddlrfq", new Dictionary<string, string> { { "ddleventid", ev }, { "ddlrfq", "g10_R1" } }, true);
        Assert.Contains(">Negotiated</option>", site.Html);
        Assert.Contains(">g10_Buyer Two</option>", site.Html);
    }
}
