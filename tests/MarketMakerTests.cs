/*
 * Drives the market maker's tool pages and the admin's market-maker pages through Site, and checks
 * each page by its HTML, its redirect path, the database rows and the mail sent. MMTools and
 * AdminMM sign in and return a Site that is already on the tools menu or on the admin's
 * market-maker page, and every test starts from one of them. Dropdown changes and grid commands
 * are sent as ASP.NET postbacks that name the control in __EVENTTARGET. Row and Option read the
 * row index or option value out of the current HTML, so each must read the page that the next post
 * answers. Additions, edits and deletions are confirmed with Site.Query.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The market maker's tools (AuctionToolList and the pages it opens, the buyer grid export) and the
/// admin's market-maker pages (menu, market-maker logins, market trends, buyer master, buyer list); data in tests/market_makers.sql.</summary>
public class MarketMakerTests
{
    /// <summary>
    /// Joined in front of a control ID to give the name it posts under, as in P + "lblMarketMaker".
    /// </summary>
    const string P = "ctl00$ContentPlaceHolder1$"; // controls inside a master page

    /// <summary>Signs the market maker in on MarketmakerLogin.aspx, which opens the tools menu.</summary>
    static Site MMTools()
    {
        var site = new Site();
        site.Get("~/Forward/Marketmaker/MarketmakerLogin.aspx");
        // The login fields are posted with the image button. Reaching AuctionToolList is the only
        // check of the sign-in, so a failed login stops the test here instead of at some later
        // page.
        site.Post("ibtnLogin", new Dictionary<string, string> { { "txtUsername", "f10_mm" }, { "txtPassword", "Mm@f10" } });
        Assert.EndsWith("/Forward/Marketmaker/AuctionToolList.aspx", site.Url.AbsolutePath);
        return site;
    }

    /// <summary>Admin sign-in, then AdminPage's Market Maker link.</summary>
    static Site AdminMM()
    {
        var site = AdminTests.SignIn();
        // The Market Maker link sits in the master page's content, hence the P prefix. The assert
        // makes every admin test begin on MarketMaker.aspx.
        site.Post(P + "lblMarketMaker", null, true);
        Assert.EndsWith("/Forward/Admin/MarketMaker.aspx", site.Url.AbsolutePath);
        return site;
    }

    /// <summary>The row index of a grid command link (Edit$n, Delete$n) in the row that shows <paramref name="text"/>.</summary>
    static string Row(string html, string text, string command)
    {
        // The lazy match runs from the first place text appears to the nearest command$n after it,
        // and keeps only the digits. For example, "f10_Tin Desk</td>...Edit$3" gives "3", which
        // callers post as "Edit$3" in __EVENTARGUMENT.
        return Regex.Match(html, Regex.Escape(text) + @"[\s\S]*?" + command + @"\$(\d+)").Groups[1].Value;
    }

    /// <summary>
    /// Returns the value attribute of the option whose label is exactly text, because the label
    /// must sit between &gt; and &lt;. The value attribute must be the tag's last one. For example,
    /// &lt;option value="7"&gt;f10_Steel&lt;/option&gt; gives "7".
    /// </summary>
    static string Option(string html, string text)
    {
        return Regex.Match(html, "<option[^>]*value=\"([^\"]*)\">" + Regex.Escape(text) + "<").Groups[1].Value;
    }

    [Fact]
    public void CatwiseBuyerListsBuyersOfSubCategoryAndExports()
    {
        var site = MMTools();
        site.Post("ImageButton1");
        Assert.EndsWith("/Forward/Marketmaker/CatwiseBuyer.aspx", site.Url.AbsolutePath);
        // No main category chosen: the code's message.
        site.Post("ibtnsubmit");
        // Submitting with no main category chosen gives the first validation message.
        Assert.Contains("Please select Main Category.", site.Html);

        string steel = Option(site.Html, "f10_Steel");
        // Choosing the main category is its own postback of ddlMainCategory. The subcategory
        // options exist only in the page this post returns, so Option must read f10_Coils after
        // it.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", "ddlMainCategory" }, { "ddlMainCategory", steel } });
        site.Post("ibtnsubmit", new Dictionary<string, string> { { "ddlMainCategory", steel } });
        // A main category with no subcategory gives the second message.
        Assert.Contains("Please select Sub Category.", site.Html);
        site.Post("ibtnsubmit", new Dictionary<string, string> { { "ddlMainCategory", steel }, { "ddlSubcategory", Option(site.Html, "f10_Coils") } });
        Assert.Contains("f10_Alpha Metals", site.Html);
        Assert.Contains("f10_Beta Traders", site.Html);
        Assert.Contains("Total Records : 2", site.Html);

        // The export answers with the grid's data instead of the page. The response holds
        // f10_Chitra, which the on-screen checks don't look at, and it has no form.
        site.Post("lbtnExportExcel");
        Assert.Contains("f10_Chitra", site.Html);
        Assert.DoesNotContain("<form", site.Html);

        // The export response has no form to post from, so the page is fetched again and the
        // category chosen again before the next search.
        site.Get("CatwiseBuyer.aspx");
        steel = Option(site.Html, "f10_Steel");
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", "ddlMainCategory" }, { "ddlMainCategory", steel } });
        site.Post("ibtnsubmit", new Dictionary<string, string> { { "ddlMainCategory", steel }, { "ddlSubcategory", Option(site.Html, "f10_Sheets") } });
        // f10_Sheets returns no buyers, so the empty-result message shows.
        Assert.Contains("Sorry, No record found.", site.Html);
    }

    [Fact]
    public void ChangeRequestIsMailedFromMarketMakersAddress()
    {
        // Mail to the address is looked up from this time on. Starting two seconds back widens
        // that window.
        var since = DateTime.UtcNow.AddSeconds(-2);
        var site = MMTools();
        site.Post("ImageButton2");
        Assert.EndsWith("/Forward/Marketmaker/ChangeRequestForm.aspx", site.Url.AbsolutePath);
        // The form shows the signed-in market maker's name.
        Assert.Contains("f10_Market Maker", site.Html);
        site.Post("lbtnSubmit", new Dictionary<string, string> { { "txtExistingCompany", "f10_Alpha Metals" },
            { "txtNewCompany", "f10_Alpha Metals Ltd" }, { "txtloginId", "f10_buyer1" }, { "txtCity", "Pune" } });
        Assert.Contains("Your email has been sent", site.Html);
        // The request goes to the fixed requests address. The sender is the market maker's own
        // address, and the new company name is in the message.
        string mail = Site.Mail("requests@vendor.example", since);
        Assert.NotNull(mail);
        Assert.Contains("From: f10_mm@example.com", mail);
        Assert.Contains("f10_Alpha Metals Ltd", mail);

        // A market maker without an e-mail address is asked to add one; without sign-in the form sends to the login.
        var other = new Site();
        other.Get("~/Forward/Marketmaker/MarketmakerLogin.aspx");
        other.Post("ibtnLogin", new Dictionary<string, string> { { "txtUsername", "f10_mmnomail" }, { "txtPassword", "Mm@f10" } });
        other.Get("ChangeRequestForm.aspx");
        other.Post("lbtnSubmit");
        Assert.Contains("Please update your Emailaddress.", other.Html);
        // A Site with no sign-in is redirected from the form to the market maker login.
        var anonymous = new Site();
        anonymous.Get("~/Forward/Marketmaker/ChangeRequestForm.aspx");
        Assert.EndsWith("/Forward/Marketmaker/MarketmakerLogin.aspx", anonymous.Url.AbsolutePath);
    }

    [Fact]
    public void AllCompanyDetailsShowsCompaniesAndBuyerCounts()
    {
        var site = MMTools();
        site.Post("ImageButton5");
        Assert.EndsWith("/Forward/Marketmaker/AllCompanyDetails.aspx", site.Url.AbsolutePath);
        // Each company row shows its city and then two counts.
        Assert.Matches(@"f10_Alpha Metals</td><td>Pune</td><td>2</td><td>1</td>", site.Html);
        Assert.Matches(@"f10_Beta Traders</td><td>Mumbai</td><td>1</td><td>1</td>", site.Html);
        // The page's totals are compared with the database: all members that have a Buyer row, and
        // those with Active = 'Y'. Each total appears as "[ n ]".
        string total = Site.Query("SELECT COUNT(*) FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId")[0];
        string active = Site.Query("SELECT COUNT(*) FROM Member m JOIN Buyer b ON b.MemberId = m.MemberId WHERE m.Active = 'Y'")[0];
        Assert.Contains("[ " + total + " ]", site.Html);
        Assert.Contains("[ " + active + " ]", site.Html);
    }

    [Fact]
    public void RateReportsForDatesAndExport()
    {
        var site = MMTools();
        site.Post("ImageButton4");
        Assert.EndsWith("/Forward/Marketmaker/AllRateReports.aspx", site.Url.AbsolutePath);
        // Dates are posted day first, so 01/03/2030 to 31/03/2030 is March 2030, which holds the
        // 02/03/2030 copper row. That row's last cell is empty (&nbsp;).
        site.Post("ibtnSearch", new Dictionary<string, string> { { "txtfromdate", "01/03/2030" }, { "txtTodate", "31/03/2030" } });
        Assert.Matches(@"02/03/2030</td><td>f10_Copper</td><td>f10_Cathode</td><td>701.50</td><td>8450.00</td><td>&nbsp;</td>", site.Html);
        // The Word export holds 699.00, a rate the row check above doesn't cover.
        site.Post("lbtnExportWord");
        Assert.Contains("699.00", site.Html);
        // The page is fetched again because the export leaves no form. A January 2031 range gives
        // the no-record message.
        site.Get("AllRateReports.aspx");
        site.Post("ibtnSearch", new Dictionary<string, string> { { "txtfromdate", "01/01/2031" }, { "txtTodate", "31/01/2031" } });
        Assert.Contains("No Record Found for the Selected Dates.", site.Html);

        site.Get("AuctionToolList.aspx");
        // ImageButton3 on the tools menu opens ZenlenoRateReport.
        site.Post("ImageButton3");
        Assert.EndsWith("/Forward/Marketmaker/ZenlenoRateReport.aspx", site.Url.AbsolutePath);
        // Over 1 to 2 March the search lists f10_Hindalco and f10_LME Ring, and it must leave out
        // f10_NCDEX Desk.
        site.Post("lbtnSearch", new Dictionary<string, string> { { "txtfromdate", "01/03/2030" }, { "txtTodate", "02/03/2030" } });
        Assert.Contains("f10_Hindalco", site.Html);
        Assert.Contains("f10_LME Ring", site.Html);
        Assert.DoesNotContain("f10_NCDEX Desk", site.Html);
        site.Post("lbtnExportExcel");
        Assert.Contains("f10_LME Ring", site.Html);
        site.Get("ZenlenoRateReport.aspx");
        site.Post("lbtnSearch", new Dictionary<string, string> { { "txtfromdate", "01/01/2031" }, { "txtTodate", "31/01/2031" } });
        Assert.Contains("Sorry, No record found.", site.Html);
    }

    [Fact]
    public void BuyerGridExportsToExcelAndWord()
    {
        var site = MMTools();
        // Default.aspx resolves against the Marketmaker folder. Button1 exports its purchaser
        // grid: the response holds an e-mail address and no form.
        site.Get("Default.aspx");
        Assert.Contains("f10_Purchaser One", site.Html);
        site.Post("Button1");
        Assert.Contains("f10_p1@example.com", site.Html);
        Assert.DoesNotContain("<form", site.Html);
    }

    [Fact]
    public void AdminManagesMarketMakerLogins()
    {
        var site = AdminMM();
        site.Post("lblManageMarketMaker", null, true);
        Assert.EndsWith("/Forward/Admin/ManageMM.aspx", site.Url.AbsolutePath);
        Assert.Contains("f10_mm", site.Html);

        // The availability check runs on its own postback. An existing login (f10_mm) gets one
        // message, and an empty login gets another.
        site.Post(P + "lbtnavailable", new Dictionary<string, string> { { P + "txtloginid", "f10_mm" } }, true);
        Assert.Contains("Loginid is not available.", site.Html);
        site.Post(P + "lbtnavailable", new Dictionary<string, string> { { P + "txtloginid", "" } }, true);
        Assert.Contains("Loginid can not be blank.", site.Html);

        var fields = new Dictionary<string, string> { { P + "txtloginid", "f10_mmnew" }, { P + "txtname", "f10_New Maker" },
            { P + "txtemailid", "f10_new@example.com" }, { P + "txtpassword", "New@f10" }, { P + "txtconfirmpass", "New@f10" } };
        // The add stores the name and password as entered, as the CONCAT query shows. Posting the
        // same fields again is refused because f10_mmnew now exists.
        site.Post(P + "ibtnsubmit", fields);
        Assert.Contains("Market maker added successfully.", site.Html);
        Assert.Equal("f10_New Maker New@f10", Site.Query("SELECT CONCAT(MMName, ' ', Password) FROM MarketMaker WHERE LoginName = 'f10_mmnew'")[0]);
        site.Post(P + "ibtnsubmit", fields);
        Assert.Contains("Loginid is not available.", site.Html);

        // Edit through the list's link: the password is kept when none is given.
        string id = Site.Query("SELECT IEId FROM MarketMaker WHERE LoginName = 'f10_mmnew'")[0];
        // The edit page is reached the same way the list's link reaches it, with
        // ManageMM.aspx?mmid=<IEId>. It opens filled with the stored name.
        site.Get("ManageMM.aspx?mmid=" + id);
        Assert.Contains("value=\"f10_New Maker\"", site.Html);
        // Only the name and e-mail are posted. The query that follows shows the password New@f10
        // unchanged.
        site.Post(P + "ibtnsubmit", new Dictionary<string, string> { { P + "txtname", "f10_Renamed Maker" }, { P + "txtemailid", "f10_new@example.com" } });
        Assert.Contains("Market maker details updated successfully.", site.Html);
        Assert.Equal("f10_Renamed Maker New@f10", Site.Query("SELECT CONCAT(MMName, ' ', Password) FROM MarketMaker WHERE IEId = " + id)[0]);

        site.Get("ManageMM.aspx");
        // The delete is a grid command: __EVENTTARGET names grvmmlist, and __EVENTARGUMENT carries
        // Delete$n. Row takes n from the freshly loaded list, next to f10_Renamed Maker.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", P + "grvmmlist" }, { "__EVENTARGUMENT", "Delete$" + Row(site.Html, "f10_Renamed Maker", "Delete") } });
        Assert.Contains("Marketmaker deleted successfully.!", site.Html);
        Assert.Empty(Site.Query("SELECT IEId FROM MarketMaker WHERE LoginName = 'f10_mmnew'"));
    }

    [Fact]
    public void AdminKeepsMarketTrendsAndRateReports()
    {
        var site = AdminMM();
        site.Post("lblMarketTrends", null, true);
        Assert.EndsWith("/Forward/Admin/MarketTrends.aspx", site.Url.AbsolutePath);
        // MarketTrends control names are looked up with site.Field instead of being built with P.
        // The name returned is posted as the button or field key.
        site.Post(site.Field("ibtnSubmitcatname"), new Dictionary<string, string> { { site.Field("txtcatname"), "f10_Zinc" } });
        Assert.Contains("Category added successfully.", site.Html);
        // The new category's MaterialId, read from the database, is posted as the category
        // dropdown value in later steps.
        string zinc = Site.Query("SELECT MaterialId FROM Material WHERE MaterialDesc = 'f10_Zinc'")[0];
        site.Post(site.Field("ibtnsSubmitsubcat"), new Dictionary<string, string> { { site.Field("ddlCatelist"), zinc }, { site.Field("txtsubcatname"), "f10_Ingot" } });
        Assert.Contains("Subcategory added successfully.", site.Html);
        string ingot = Site.Query("SELECT MatSubCatId FROM MaterialSubCategory WHERE SubMaterialDesc = 'f10_Ingot'")[0];

        // A rate of the new material: choosing the category loads its subcategories.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", site.Field("ddlcatrate") }, { site.Field("ddlcatrate"), zinc } });
        Assert.Contains(">f10_Ingot<", site.Html);
        site.Post(site.Field("ibtnmatrates"), new Dictionary<string, string> { { site.Field("ddlratesource"), "2" }, { site.Field("ddlcatrate"), zinc },
            { site.Field("ddlsubcatrate"), ingot }, { site.Field("txtprice"), "2650.25" }, { site.Field("txtcity"), "London" },
            { site.Field("txtcompanyname"), "f10_Zinc Desk" }, { site.Field("txtratedate"), "05/03/2030" } });
        Assert.Contains("Rate added successfully.!", site.Html);
        // The date goes in as 05/03/2030 and is stored as 2030-03-05, so it is read day first. The
        // source and price are stored as posted.
        Assert.Equal("2 2650.25 2030-03-05", Site.Query("SELECT CONCAT(Source, ' ', Price, ' ', DATE(MaterialDate)) FROM MarketRate WHERE CompanyName = 'f10_Zinc Desk'")[0]);

        // Rate history of a source, then the material's rate report and the report of all materials.
        site.Post(site.Field("ibtnsearch"), new Dictionary<string, string> { { site.Field("ddlratesourcereport"), "2" }, { site.Field("ddlmaincatreport"), zinc },
            { site.Field("txtfromdate"), "01/03/2030" }, { site.Field("txttodate"), "31/03/2030" } });
        Assert.Contains("f10_Zinc Desk", site.Html);
        site.Post(site.Field("ibtnsearch"), new Dictionary<string, string> { { site.Field("ddlratesourcereport"), "1" }, { site.Field("ddlmaincatreport"), zinc },
            { site.Field("txtfromdate"), "01/03/2030" }, { site.Field("txttodate"), "31/03/2030" } });
        Assert.Contains("Sorry, No records found..!!", site.Html);

        string copper = Site.Query("SELECT MaterialId FROM Material WHERE MaterialDesc = 'f10_Copper'")[0];
        // This report takes dates in the form "01 Mar 2030" plus the copper MaterialId. Each dated
        // row shows two prices, each with its city.
        site.Post(site.Field("imbtnRateSearc"), new Dictionary<string, string> { { site.Field("txtRptFrmDate"), "01 Mar 2030" },
            { site.Field("txtRptToDate"), "31 Mar 2030" }, { site.Field("ddlMatCat"), copper } });
        Assert.Contains("Rate Report Dated 01 Mar 2030 to 31 Mar 2030 for Material f10_Copper", site.Html);
        Assert.Matches(@"02/03/2030</td><td>701.50</td><td>Mumbai</td><td>8450.00</td><td>London</td>", site.Html);
        // The all-materials report for March holds both the new zinc rate and copper's 699.00.
        // LinkButton1 then exports it without a form.
        site.Post(site.Field("imgBtnSearch2"), new Dictionary<string, string> { { site.Field("txtRateFrom"), "01 Mar 2030" }, { site.Field("txtRateTo"), "31 Mar 2030" } });
        Assert.Contains("2650.25", site.Html);
        Assert.Contains("699.00", site.Html);
        site.Post(P + "LinkButton1", null, true);
        Assert.Contains("2650.25", site.Html);
        Assert.DoesNotContain("<form", site.Html);
    }

    [Fact]
    public void AdminEditsAndDeletesMarketTrendRows()
    {
        var site = AdminMM();
        site.Post("lblMarketTrends", null, true);
        string tin = Site.Query("SELECT MaterialId FROM Material WHERE MaterialDesc = 'f10_Tin'")[0];
        string rate = Site.Query("SELECT RateId FROM MarketRate WHERE CompanyName = 'f10_Tin Desk'")[0];
        // The ids are read from the database so the stored rate can be checked afterwards.
        // Searching source 3 for April is what lists the f10_Tin Desk row.
        site.Post(site.Field("ibtnsearch"), new Dictionary<string, string> { { site.Field("ddlratesourcereport"), "3" }, { site.Field("ddlmaincatreport"), tin },
            { site.Field("txtfromdate"), "01/04/2030" }, { site.Field("txttodate"), "30/04/2030" } });
        // Edit$n puts the row in edit mode.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", P + "grvSubCategory" }, { "__EVENTARGUMENT", "Edit$" + Row(site.Html, "f10_Tin Desk", "Edit") } });
        // The row's text boxes post under a row-specific prefix. It is found by stripping the box
        // ID from the name site.Field gives: a name ending "$ctl02$txtcompname" leaves a prefix
        // ending "$ctl02$".
        string prefix = site.Field("txtcompname").Replace("txtcompname", "");
        Assert.Contains("value=\"f10_Tin Desk\"", site.Html);
        // Posting prefix + "ctl00" sends the row's update with only the price and city changed.
        // The query then checks those two stored values.
        site.Post(prefix + "ctl00", new Dictionary<string, string> { { prefix + "txtprice", "2150.75" }, { prefix + "txtcity", "Chennai" } }, true);
        Assert.Contains("Rate Updated successfully.!", site.Html);
        Assert.Equal("2150.75 Chennai", Site.Query("SELECT CONCAT(Price, ' ', City) FROM MarketRate WHERE RateId = " + rate)[0]);
        // Row reads the page again after the update to get the index for the delete.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", P + "grvSubCategory" }, { "__EVENTARGUMENT", "Delete$" + Row(site.Html, "f10_Tin Desk", "Delete") } });
        Assert.Contains("Rate deleted successfully.!", site.Html);
        Assert.Empty(Site.Query("SELECT RateId FROM MarketRate WHERE RateId = " + rate));

        // Rename the subcategory and the category in their grids.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", P + "grvSubcategories" }, { "__EVENTARGUMENT", "Edit$" + Row(site.Html, "f10_Bar", "Edit") } });
        prefix = site.Field("tbSubCat").Replace("tbSubCat", "");
        Assert.Contains("value=\"f10_Bar\"", site.Html);
        // The LIKE 'f10_Bar%' pattern below finds the new name whatever follows f10_Bar. The check
        // also shows the subcategory still belongs to f10_Tin.
        site.Post(prefix + "ctl00", new Dictionary<string, string> { { prefix + "tbSubCat", "f10_Bar 99%" } }, true);
        Assert.Contains("subcategory Updated successfully.!", site.Html);
        Assert.Equal("f10_Bar 99% " + tin, Site.Query("SELECT CONCAT(SubMaterialDesc, ' ', MaterialId) FROM MaterialSubCategory WHERE SubMaterialDesc LIKE 'f10_Bar%'")[0]);
        // The brackets in ">f10_Tin<" match only a cell that holds exactly f10_Tin, not f10_Tin
        // Desk and not a subcategory.
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", P + "grvcategorylist" }, { "__EVENTARGUMENT", "Edit$" + Row(site.Html, ">f10_Tin<", "Edit") } });
        prefix = site.Field("TextBox1").Replace("TextBox1", "");
        site.Post(prefix + "ctl00", new Dictionary<string, string> { { prefix + "TextBox1", "f10_Tin Metal" } }, true);
        Assert.Contains("Category Updated successfully.!", site.Html);
        Assert.Equal("f10_Tin Metal", Site.Query("SELECT MaterialDesc FROM Material WHERE MaterialId = " + tin)[0]);
    }

    [Fact]
    public void AdminKeepsBuyerMasterAndSeesBuyerList()
    {
        var site = AdminMM();
        site.Get("Buyermaster.aspx");
        Assert.Contains("f10_Purchaser One", site.Html);
        // A five-digit mobile number and no e-mail fail both checks in one submit.
        site.Post("btnSubmit", new Dictionary<string, string> { { "txtBuyerName", "f10_Purchaser Two" }, { "txtMobileNo", "98765" } });
        Assert.Contains("Mobile No must be a valid 10-digit number.", site.Html);
        Assert.Contains("Valid Email ID is required.", site.Html);
        site.Post("btnSubmit", new Dictionary<string, string> { { "txtBuyerName", "f10_Purchaser Two" }, { "txtMobileNo", "9876543210" },
            { "txtMailId", "f10_p2@example.com" }, { "txtdept", "Projects" }, { "txtcostcenter", "CC20" } });
        Assert.Contains("Buyer Details Saved Successfully", site.Html);
        Assert.Contains("f10_Purchaser Two", site.Html);

        // Edit the new row: set it inactive.
        string srno = Site.Query("SELECT srno FROM PurchaseBuyer WHERE buyername = 'f10_Purchaser Two'")[0];
        string row = Row(site.Html, "f10_Purchaser Two", "Edit");
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", "gvBuyerDetails" }, { "__EVENTARGUMENT", "Edit$" + row } });
        // The edit row's fields are posted under the prefix taken from txtMobile. ddlFlag N sets
        // the row inactive.
        string prefix = site.Field("txtMobile").Replace("txtMobile", "");
        site.Post(prefix + "ctl00", new Dictionary<string, string> { { prefix + "ddlFlag", "N" }, { prefix + "txtcostcenter2", "CC21" } }, true);
        Assert.Equal("N CC21", Site.Query("SELECT CONCAT(flag, ' ', costcenter) FROM PurchaseBuyer WHERE srno = " + srno)[0]);

        site.Get("MarketMaker.aspx");
        site.Get("BuyerList.aspx");
        Assert.Contains("f10_Purchaser Two", site.Html);
        // ImageButton1 exports the list as tab-separated text whose header begins
        // MemberId\tICName.
        site.Post("ImageButton1");
        Assert.Contains("f10_p2@example.com", site.Html);
        Assert.Contains("MemberId\tICName", site.Html);
    }

    [Fact]
    public void CatwiseBuyerCountsTheBuyersOfEachSubmit()
    {
        var site = MMTools();
        site.Post("ImageButton1");
        string steel = Option(site.Html, "f10_Steel");
        site.Post("__none", new Dictionary<string, string> { { "__EVENTTARGET", "ddlMainCategory" }, { "ddlMainCategory", steel } });
        var form = new Dictionary<string, string> { { "ddlMainCategory", steel }, { "ddlSubcategory", Option(site.Html, "f10_Coils") } };
        // The same form is submitted twice and must still report 2, not a total added across
        // submits. The closing </span> stops 20 or 21 from passing.
        site.Post("ibtnsubmit", form);
        site.Post("ibtnsubmit", form);
        Assert.Contains("Total Records : 2</span>", site.Html);
    }
}
