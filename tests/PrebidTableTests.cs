/*
 * Drives the prebid-table pages, the RFQ category page and the lot update and export pages through
 * Site, then checks both the returned HTML and the rows left in the database. Form rebuilds what a
 * browser would post from the page last loaded. Excel builds an in-memory workbook and hands it
 * over as the upload field xlsUpload. Fields reads back one RFQ's stored field definitions as
 * "Fld|Header|Formula|Editable" strings. The tests step through the pages in the order the
 * application expects (upload, then SetAuctionfield, then AddEditableField) because each later
 * page reads what the earlier posts saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

/// <summary>The prebid tables (FormatTableforprebid, ManualTableheader, UploadAucexcel, SetAuctionfield,
/// AddEditableField; seller and admin copies), the RFQ category change and the lot update/export from Excel
/// (data from tests/prebid_tables.sql: RFQs E2R0001..E2R0004, lots E2A0001..E2A0006).</summary>
public class PrebidTableTests
{
    /// <summary>The form as a browser posts it: enabled text boxes and the selected option of each list, then the
    /// <paramref name="set"/> pairs (name, value, name, value ...).</summary>
    static Dictionary<string, string> Form(Site site, params string[] set)
    {
        // Later writes replace earlier ones, so the explicit pairs added at the end win over the
        // values scraped from the page.
        var form = new Dictionary<string, string>();
        // Only text boxes are collected, and a box whose tag contains "disabled" anywhere is
        // skipped, as a browser would skip it; a missing value attribute posts as an empty string.
        foreach (Match m in Regex.Matches(site.Html, "<input[^>]*type=\"text\"[^>]*>"))
            if (!m.Value.Contains("disabled")) form[Site.Attr(m.Value, "name")] = Site.Attr(m.Value, "value") ?? "";
        // Singleline lets the match run over options that span several lines; group 1 is the
        // list's name and group 2 its inner HTML.
        foreach (Match m in Regex.Matches(site.Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(m.Groups[2].Value, "<option[^>]*>").Cast<Match>().Select(o => o.Value).ToList();
            // A list with no option marked selected posts its first option, as a browser does.
            string chosen = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
            // A list with no options at all is left out of the form.
            if (chosen != null) form[m.Groups[1].Value] = Site.Attr(chosen, "value");
        }
        // The caller's pairs are read two at a time, so Form(site, "a", "1") sets form["a"] = "1".
        // An odd count throws at set[i + 1].
        for (int i = 0; i < set.Length; i += 2) form[set[i]] = set[i + 1];
        return form;
    }

    /// <summary>A workbook whose Sheet1 holds <paramref name="rows"/> as text cells (.xls, or .xlsx when <paramref name="xlsx"/>).</summary>
    static Dictionary<string, Tuple<string, byte[]>> Excel(string name, string[][] rows, bool xlsx = false)
    {
        // XSSF writes the .xlsx format and HSSF the older binary .xls. The file name passed in is
        // not tied to the format chosen.
        IWorkbook book = xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
        ISheet sheet = book.CreateSheet("Sheet1");
        for (int r = 0; r < rows.Length; r++)
        {
            IRow row = sheet.CreateRow(r);
            for (int c = 0; c < rows[r].Length; c++)
                if (rows[r][c] != "") row.CreateCell(c).SetCellValue(rows[r][c]);
        }
        var stream = new MemoryStream();
        book.Write(stream);
        // A single file under the form field xlsUpload, carrying the file name and the workbook
        // bytes.
        return new Dictionary<string, Tuple<string, byte[]>> { { "xlsUpload", Tuple.Create(name, stream.ToArray()) } };
    }

    static List<string> Fields(string rfq)
    {
        // IFNULL keeps the count of separators fixed, because MySQL's CONCAT_WS drops NULL
        // arguments. Without it a field with no formula would read "FLD1|Quantity|0" instead of
        // "FLD1|Quantity||0".
        return Site.Query("SELECT CONCAT_WS('|', Fld, Header, IFNULL(Formula, ''), Editable) FROM PrebidField WHERE AucId = '" + rfq + "' ORDER BY FieldId");
    }

    [Fact]
    public void AdminChangesAnRfqsCategory()
    {
        // The category id is looked up by its description because the test data assigns it.
        string timber = Site.Query("SELECT MainCatId FROM MainCategory WHERE MainCatDesc = 'e2_Timber'").Single();
        var site = AdminTests.SignIn();
        site.Get("UpdateCategory.aspx");
        Assert.Contains(">e2_Timber</option>", site.Html);
        // Category "0" is the list's placeholder and is refused.
        site.Post("btnUpdate", new Dictionary<string, string> { { "txtRFQID", "E2R0003" }, { "ddlcategory", "0" } });
        Assert.Contains("Please select a valid category.", site.Html);

        site.Post("btnUpdate", new Dictionary<string, string> { { "txtRFQID", "E2R0003" }, { "ddlcategory", timber } });
        Assert.Contains("Category updated successfully.", site.Html);
        // The grid row shows the RFQ, its item, the new category id and that category's
        // description.
        Assert.Matches("<td>E2R0003</td><td>e2 plates</td><td>" + timber + "</td><td>e2_Timber</td>", site.Html);
        Assert.Equal(timber, Site.Query("SELECT categoryid FROM RFQ WHERE RfqId = 'E2R0003'").Single());
    }

    [Fact]
    public void AdminUpdatesLotsOfARangeFromExcelAndExportsThem()
    {
        var site = AdminTests.SignIn();
        site.Get("UpdateAuctionDetails.aspx");
        // No range has been typed, so the upload is refused before any file is looked at.
        site.Post("btnUpload", Form(site));
        Assert.Contains("alert('Please insert Auction ID Range!')", site.Html);
        // The range is given but the workbook is an .xlsx, which this page refuses.
        site.Post("btnUpload", Form(site, "txtfromaucid", "E2A0004", "txttoaucid", "E2A0005"),
            files: Excel("e2lots.xlsx", new[] { new[] { "AuctionId" } }, true));
        Assert.Contains("alert('Only EXCEL(.xls) files are allowed!')", site.Html);

        // There is a header row, then E2A0004 inside the range with BidIncrement left blank, then
        // E2A0006 outside the range.
        var sheet = new[]
        {
            new[] { "AuctionId", "Item", "Description", "OpeningPrice", "BidIncrement", "Qty", "UOM", "Location", "GST", "CGST", "SGST", "IGST", "Brand", "BaseOn" },
            new[] { "E2A0004", "e2 plate 12", "12 mm plate", "1500", "", "9", "MT", "e2 Nagpur", "12", "", "", "", "e2 Tata", "e2 ex-works" },
            new[] { "E2A0006", "e2 coil new", "CR coil", "900", "5", "4", "MT", "e2 Pune", "5", "", "", "", "", "" },
        };
        site.Post("btnUpload", Form(site, "txtfromaucid", "E2A0004", "txttoaucid", "E2A0005"),
            files: Excel("e2lots.xls", sheet));
        // The success alert and the out-of-range alert come back in the same response, so the
        // in-range row is saved even though another row was rejected.
        Assert.Contains("alert('EXCEL file has been uploaded successfully!!'); window.location='SellerItemsPreview.aspx';", site.Html);
        Assert.Contains("alert('Auctionid not in range!')", site.Html);
        // The blank BidIncrement is stored as 1.00, and the numbers come back with their column's
        // decimals (1500 becomes 1500.00 and 9 becomes 9.000).
        Assert.Equal("e2 plate 12|12 mm plate|1500.00|1.00|9.000|MT|e2 Nagpur|e2 Tata|e2 ex-works",
            Site.Query("SELECT CONCAT_WS('|', ItemName, Description, OpeningPrice, BidIncrement, Quantity, UnitOfMeasurement, Location, Brand, BaseOn) FROM Auction WHERE AuctionId = 'E2A0004'").Single());
        // The out-of-range lot keeps its old item name and does not take "e2 coil new".
        Assert.Equal("e2 coil", Site.Query("SELECT ItemName FROM Auction WHERE AuctionId = 'E2A0006'").Single());
        site.Get("auctionItemDetailsPreview.aspx?AuctionId=E2A0004");   // the sheet's GST in the lot's tax grid
        Assert.Contains("<td>GST</td><td>12</td>", site.Html);
        // CGST 9 is shown although the sheet's CGST cell was blank.
        Assert.Contains("<td>CGST</td><td>9</td>", site.Html);
        // The page is reloaded so the export post starts from a fresh form.
        site.Get("UpdateAuctionDetails.aspx");

        // The export redirects to a page listing the lots from E2A0004 to E2A0005; E2A0006 lies
        // outside that range and is not listed.
        site.Post("btnExport", Form(site, "txtfromaucid", "E2A0004", "txttoaucid", "E2A0005"));
        Assert.Equal("/Forward/Admin/AucExporttoExcel.aspx", site.Url.AbsolutePath);
        Assert.Contains("<td>e2 plate 12</td>", site.Html);
        Assert.Contains("<td>e2 sheet</td>", site.Html);
        Assert.DoesNotContain("e2 coil", site.Html);
        // Posting again from the export page returns tab-separated text whose header repeats the
        // upload sheet's columns.
        site.Post("btnExport");
        var lines = site.Html.Split('\n');
        Assert.Equal("AuctionId\tItem\tDescription\tOpeningPrice\tBidIncrement\tQty\tUOM\tLocation\tGST\tCGST\tSGST\tIGST\tBrand\tBaseOn", lines[0]);
        Assert.Equal("E2A0004\te2 plate 12\t12 mm plate\t1500.00\t1.00\t9.000\tMT\te2 Nagpur\t12\t9\t9\t-2\te2 Tata\te2 ex-works", lines[1].TrimEnd('\r'));
        // Only the start of the E2A0005 row is checked, up to its GST column.
        Assert.StartsWith("E2A0005\te2 sheet\t2 mm sheet\t1000.00\t10.00\t6.000\tMT\te2 Pune\t18\t", lines[2]);
        // The text ends with a newline after the second lot, so the fourth piece is empty and
        // exactly two lots were exported.
        Assert.Equal("", lines[3]);
        var anonymous = new Site();   // a postback (?__EVENTTARGET= makes the GET one) without an admin session
        anonymous.Get("~/Forward/Admin/UpdateAuctionDetails.aspx?__EVENTTARGET=");
        // A new Site has no signed-in session, and Hops holds the redirects in the order they
        // happened.
        Assert.Equal("/Forward/Admin/adminlogout.aspx", anonymous.Hops.First());
    }

    [Fact]
    public void SellerDefinesAPrebidTableByHand()
    {
        var site = new Site().SignIn("e2_seller", "Sel@1234");
        site.Get("~/Forward/Supplier/FormatTableforprebid.aspx");
        // The Excel button carries the typed RFQ over to UploadAucexcel, where the RFQ box is
        // disabled and so Form would not post it.
        site.Post("Excel", new Dictionary<string, string> { { "txtAuctionid", "E2R0004" } });
        Assert.Equal("/Forward/Supplier/UploadAucexcel.aspx", site.Url.AbsolutePath);
        Assert.Contains("value=\"E2R0004\" name=\"TxtRfqID\" disabled=\"disabled\"", site.Html);

        // The relative path resolves against the current /Forward/Supplier/ address.
        site.Get("FormatTableforprebid.aspx");
        site.Post("Manual", new Dictionary<string, string> { { "txtAuctionid", "E2R0004" } });
        Assert.Equal("/Forward/Supplier/ManualTableheader.aspx", site.Url.AbsolutePath);
        // Each ButtonAdd post re-reads the form, so the rows already added and their values are
        // posted back.
        for (int i = 0; i < 3; i++) site.Post("ButtonAdd", Form(site));
        // Each added row's controls end in the same 32-hex-digit suffix. The map from FLD label to
        // suffix is what lets the save post name the right controls.
        var ids = Regex.Matches(site.Html, "value=\"(FLD\\d)\" name=\"txtName1([0-9a-f]{32})\"").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        Assert.Equal(new[] { "FLD1", "FLD2", "FLD3" }, ids.Keys);
        // FLD2 is made editable through ddlEdit = 1. FLD3 gets the formula FLD1 * FLD2 from its
        // checkbox, two field lists and a sign list.
        site.Post("ButtonSave", Form(site, "txtName" + ids["FLD1"], "Quantity", "txtName" + ids["FLD2"], "Rate", "ddlEdit" + ids["FLD2"], "1",
            "txtName" + ids["FLD3"], "Total", "chkformula" + ids["FLD3"], "on", "ddlfiledone" + ids["FLD3"], "FLD1", "ddlsign" + ids["FLD3"], "*",
            "ddlfiledtwo" + ids["FLD3"], "FLD2"));
        Assert.Equal("/Forward/Supplier/UploadAucexcel.aspx", site.Url.AbsolutePath);
        Assert.Equal("?AuctionId=E2R0004", site.Url.Query);
        // The formula is stored without a left-hand side, and only Rate is editable.
        Assert.Equal(new[] { "FLD1|Quantity||0", "FLD2|Rate||1", "FLD3|Total|FLD1*FLD2|0" }, Fields("E2R0004"));
    }

    [Fact]
    public void SellerUploadsAPrebidTableMapsItsFieldsAndMarksEditableOnes()
    {
        var site = new Site().SignIn("e2_seller", "Sel@1234");
        site.Get("~/Forward/Supplier/FormatTableforprebid.aspx");
        site.Post("Excel", new Dictionary<string, string> { { "txtAuctionid", "E2R0001" } });
        // The download is a tab-separated template: the RFQ's lots with their item details, and
        // Rate and Total left blank for the bidder.
        site.Post("BtnDownload");
        Assert.Equal("Auction ID\tItem\tDescription\tQuantity\tUOM\tRate\tTotal\nE2A0001\te2 pipe\t2 inch pipe\t100.000\tNos\t\t\nE2A0002\te2 bend\t90 degree bend\t40.000\tNos\t\t\n", site.Html);

        site.Get("UploadAucexcel.aspx?AuctionId=E2R0001");
        var rows = new[]
        {
            new[] { "Auction ID", "Item", "Description", "Quantity", "UOM", "Rate", "Total" },
            new[] { "E2A0001", "e2 pipe", "2 inch pipe", "100", "Nos", "", "" },
            new[] { "E2A0002", "e2 bend", "", "40", "Nos", "", "" },
        };
        // Unlike the admin lot update, this page accepts an .xlsx file.
        site.Post("btnUpload", Form(site), files: Excel("e2prebid.xlsx", rows, true));
        Assert.Contains("alert('EXCEL file has been uploaded successfully!!'); window.location='SetAuctionfield.aspx?AuctionId=E2R0001';", site.Html);
        // Every header cell becomes a field FLDn in column order, with no formula and none
        // editable.
        Assert.Equal(new[] { "FLD1|Auction ID||0", "FLD2|Item||0", "FLD3|Description||0", "FLD4|Quantity||0", "FLD5|UOM||0", "FLD6|Rate||0", "FLD7|Total||0" }, Fields("E2R0001"));
        // The quantity is kept as typed (100, not the 100.000 of the download). The row-1 string
        // ends in a separator because its last value is empty.
        Assert.Equal(new[] { "1|E2A0001|2 inch pipe|100|-|", "2|E2A0002|-|40|-|-" },
            Site.Query("SELECT CONCAT_WS('|', Sno, fld1, fld3, fld4, fld6, fld7) FROM PrebidRow WHERE AucId = 'E2R0001' ORDER BY Sno"));

        site.Get("SetAuctionfield.aspx?AuctionId=E2R0001");
        // The total field count is 7, one per header.
        Assert.Equal("7", Form(site)["TxtTtlContField"]);
        Assert.Contains("<option value=\"FLD7[Total]\">FLD7[Total]</option>", site.Html);
        // The quantity list posts back by itself and fills Txtquantityfield with the chosen
        // field's header.
        site.Post("Ddlquantity", Form(site, "Ddlquantity", "FLD4"), linkButton: true);
        Assert.Equal("Quantity", Form(site)["Txtquantityfield"]);
        site.Post("Ddlrate", Form(site, "Ddlrate", "FLD6"), linkButton: true);
        Assert.Equal("Rate", Form(site)["Txtratefield"]);
        // The formula lists hold "FLDn[Header]" values: fld3 is the result field and fld1 and fld2
        // are the operands, which gives FLD7=FLD4*FLD6.
        site.Post("ddlFormula1fld3", Form(site, "ddltotal", "FLD7",
            "ddlFormula1fld3", "FLD7[Total]", "ddlFormula1fld1", "FLD4[Quantity]", "ddlFormula1fld2", "FLD6[Rate]"), linkButton: true);
        Assert.Equal("FLD7=FLD4*FLD6", Form(site)["TxtFormula1"]);
        site.Post("btnsubmit", Form(site));
        Assert.Equal("/Forward/Supplier/AddEditableField.aspx", site.Url.AbsolutePath);
        // The auction field is FLD1, the Auction ID column. The formula is stored without the
        // "FLD7=" that the text box shows.
        Assert.Equal("FLD4|FLD6|FLD7|FLD1|7|FLD7|FLD4*FLD6", Site.Query(
            "SELECT CONCAT_WS('|', Quantityfield, Ratefield, Totalfield, Auctionfield, Totalnofields, fldtoupdate, Formula) FROM PrebidSheet WHERE AucId = 'E2R0001'").Single());

        Assert.Equal(7, Regex.Matches(site.Html, "name=\"(gvBidEdit\\$ctl\\d+\\$ddledit)\"").Count);
        // The grid lists the fields in order, so index 5 is the sixth one, FLD6 (Rate).
        string rate = Regex.Matches(site.Html, "name=\"(gvBidEdit\\$ctl\\d+\\$ddledit)\"")[5].Groups[1].Value;
        site.Post("ImageButton1", Form(site, rate, "1"));
        Assert.Contains("alert('Record Added Succesfully')", site.Html);
        Assert.Equal(new[] { "FLD6" }, Site.Query("SELECT Fld FROM PrebidField WHERE AucId = 'E2R0001' AND Editable = 1"));
        // Saving the editable fields also copies the sheet's formula onto FLD7's field row.
        Assert.Equal("FLD4*FLD6", Site.Query("SELECT Formula FROM PrebidField WHERE AucId = 'E2R0001' AND Fld = 'FLD7'").Single());
    }

    [Fact]
    public void AdminUploadsAPrebidTableMapsItsFieldsAndMarksEditableOnes()
    {
        var site = AdminTests.SignIn();
        site.Get("UploadAucexcel.aspx");
        site.Post("BtnDownload", Form(site));
        Assert.Contains("window.alert('Please Enter RFQID')", site.Html);
        // E2R0004 has no lots, so there is nothing to download.
        site.Post("BtnDownload", Form(site, "TxtRfqID", "E2R0004"));
        Assert.Contains("window.alert('No record available for respective auction')", site.Html);
        // An RFQ without a file is refused with a message on the page rather than an alert.
        site.Post("btnUpload", Form(site, "TxtRfqID", "E2R0002"));
        Assert.Contains("Please select file to upload.", site.Html);

        var rows = new[]
        {
            new[] { "Auction ID", "Item", "Quantity", "Rate", "Total" },
            new[] { "E2A0003", "e2 beam", "5", "", "" },
        };
        site.Post("btnUpload", Form(site, "TxtRfqID", "E2R0002"), files: Excel("e2admin.xls", rows));
        Assert.Contains("window.location='SetAuctionfield.aspx?AuctionId=E2R0002';", site.Html);
        // The five headers become five fields.
        Assert.Equal(5, Fields("E2R0002").Count);

        site.Get("SetAuctionfield.aspx?AuctionId=E2R0002");
        // Submitting before any field is chosen is refused.
        site.Post("btnsubmit", Form(site));
        Assert.Contains("alert('Quantity field shoud not be blank')", site.Html);
        site.Post("Ddlquantity", Form(site, "Ddlquantity", "FLD3"), linkButton: true);
        site.Post("Ddlrate", Form(site, "Ddlrate", "FLD4"), linkButton: true);
        // Here the postback comes from the second operand list; the last list changed is the one
        // that posts.
        site.Post("ddlFormula1fld2", Form(site, "ddltotal", "FLD5",
            "ddlFormula1fld3", "FLD5[Total]", "ddlFormula1fld1", "FLD3[Quantity]", "ddlFormula1fld2", "FLD4[Rate]"), linkButton: true);
        site.Post("btnsubmit", Form(site));
        // This redirect uses "Auctionid" with a lower-case i in its query.
        Assert.Contains("alert('Fields upadated successfully!!'); window.location='AddEditableField.aspx?Auctionid=E2R0002';", site.Html);
        Assert.Equal("FLD3|FLD4|FLD5|FLD5|FLD3*FLD4", Site.Query(
            "SELECT CONCAT_WS('|', Quantityfield, Ratefield, Totalfield, fldtoupdate, Formula) FROM PrebidSheet WHERE AucId = 'E2R0002'").Single());

        // An RFQ with no prebid data is reported with an alert.
        site.Get("AddEditableField.aspx?Auctionid=E2R0009");
        Assert.Contains("alert('No Record Present')", site.Html);
        site.Get("AddEditableField.aspx?Auctionid=E2R0002");
        var lists = Regex.Matches(site.Html, "name=\"(gvBidEdit\\$ctl\\d+\\$ddledit)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        Assert.Equal(5, lists.Count);
        // The third and fourth lists are FLD3 (Quantity) and FLD4 (Rate).
        site.Post("ImageButton1", Form(site, lists[2], "1", lists[3], "1"));
        Assert.Contains("alert('Fields set successfully!!'); window.location='Adminpage.aspx';", site.Html);
        Assert.Equal(new[] { "FLD3", "FLD4" }, Site.Query("SELECT Fld FROM PrebidField WHERE AucId = 'E2R0002' AND Editable = 1 ORDER BY Fld"));
    }

    [Fact]
    public void SellerTypesTheRfqOnSetAuctionfieldAndGoesOnToItsEditableFields()
    {
        var site = new Site().SignIn("e2_seller", "Sel@1234");
        // Without a query string the RFQ is typed into TxtRfqID, and submitting with no fields
        // chosen still moves on.
        site.Get("~/Forward/Supplier/SetAuctionfield.aspx");
        site.Post("btnsubmit", Form(site, "TxtRfqID", "E2R0003"));
        Assert.Equal("/Forward/Supplier/AddEditableField.aspx", site.Url.AbsolutePath);
        Assert.Equal("?Auctionid=E2R0003", site.Url.Query);
        Assert.Empty(Site.Query("SELECT AucId FROM PrebidSheet WHERE AucId = 'E2R0003'"));   // no fields were chosen
    }

    [Fact]
    public void ManualTableheaderGivesANewFieldAfterARemovedOneAFreshNumber()
    {
        var site = new Site().SignIn("e2_seller", "Sel@1234");
        site.Get("~/Forward/Supplier/ManualTableheader.aspx?AuctionId=E2R0004");
        for (int i = 0; i < 3; i++) site.Post("ButtonAdd", Form(site));
        // The remove button's name is "buttonRemove" followed by the suffix of the FLD2 row.
        site.Post("buttonRemove" + Regex.Match(site.Html, "value=\"FLD2\" name=\"txtName1([0-9a-f]{32})\"").Groups[1].Value, Form(site));
        site.Post("ButtonAdd", Form(site));
        // The new row is FLD4. Numbering neither reuses FLD2 nor takes row count + 1, which would
        // have given a second FLD3.
        Assert.Equal(new[] { "FLD1", "FLD3", "FLD4" }, Regex.Matches(site.Html, "value=\"(FLD\\d+)\" name=\"txtName1").Cast<Match>().Select(m => m.Groups[1].Value));
    }
}
