/*
 * Builds a filtered report for a logged-in session. The user picks months, years and a buyer, and
 * may also pick locations and categories. The choices are joined into comma-separated strings and
 * passed to the poreportcriteria stored procedure. BindReport runs that query, binds the grid and
 * sums amounts and outcomes into the summary labels; both the search and the Excel download call
 * it. Row events format amount cells, hide cells for some logins and apply column-visibility flags
 * read through the shared auctionBidTimeStamps object. Locations and categories load only after a
 * buyer is chosen, because both lookups use that buyer's member id.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataLayer;
using System.Net.Mail;
using System.Security.Authentication;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Security.Cryptography;
using System.Collections;
using BusinessLayer;

public partial class Forward_Marketmaker_MarketMaker : System.Web.UI.Page
{
    protected CheckBoxList chkMonths;
    protected CheckBoxList lstYears;
    protected CheckBoxList lstLocations;
    protected CheckBoxList lstCategories;
    protected DropDownList ddlBuyerName;
    protected Label lblnuprera;
    protected Label lblnupostra;
    protected Label lbltotalsaving;
    protected Label lbltotalauction;
    protected Label lbltotalsuccess;
    protected Label lbltotalunsuccess;
    protected Button btnSubmit;
    protected Button btnclearfilter;
    protected Button btnDownload;
    protected GridView gvPOReport;
    /// <summary>
    /// Holds the buyer table loaded by GetBuyerDetails; the local dt in LoadLocations and
    /// LoadCategories is a separate variable that hides this field.
    /// </summary>
    DataTable dt = new DataTable();
    /// <summary>
    /// Shared lookup object; LoadLocations and LoadCategories set its MemberID to the selected
    /// buyer before each query.
    /// </summary>
    BidderDetails bidderDetails = new BidderDetails();
    /// <summary>
    /// Reused for every flag lookup in Currentstatus; Columnname and Pagename are overwritten
    /// before each query, so each read depends on the values set just before it.
    /// </summary>
    AuctionBidTimeStamps auctionBidTimeStamps = new AuctionBidTimeStamps();
    DataTable dt7 = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        // A request without MMID in session goes back to the login page; passing true ends the
        // response, so nothing below runs.
        if (Session["MMID"] == null)
        {
            Response.Redirect("MMLogin.aspx", true);
        }
        // Lists are filled only on the first request, because adding items again on every postback
        // would duplicate them.
        if (!IsPostBack)
        {
            LoadMonths();
            LoadYears();

            if (Session["MMID"] != null)
            {
                string marketid = Session["MMID"].ToString();
                GetBuyerDetails();
                // The summary labels show "-" until a search returns rows.
                this.lblnuprera.Text = "-";
                this.lblnupostra.Text = "-";
                this.lbltotalsaving.Text = "-";
                this.lbltotalauction.Text = "-";
                this.lbltotalsuccess.Text = "-";
                this.lbltotalunsuccess.Text = "-";
            }
            else
            {
                Response.Redirect("MMLogin.aspx", false);
            }
        }
    }

    /// <summary>
    /// Ticking All clears and disables every single month, so only "All" is sent to the procedure;
    /// unticking it re-enables the months but does not restore earlier picks.
    /// </summary>
    protected void chkMonths_SelectedIndexChanged(object sender, EventArgs e)
    {
        ListItem allItem = chkMonths.Items.FindByValue("All");
        if (allItem != null && allItem.Selected)
        {
            foreach (ListItem item in chkMonths.Items)
            {
                if (item.Value != "All")
                {
                    item.Enabled = false;
                    item.Selected = false;
                }
            }
        }
        else
        {
            foreach (ListItem item in chkMonths.Items)
            {
                if (item.Value != "All")
                {
                    item.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Same All behaviour for locations; the All item exists only after LoadLocations has bound
    /// rows, hence the null check.
    /// </summary>
    protected void lstLocations_SelectedIndexChanged(object sender, EventArgs e)
    {
        ListItem allItem = lstLocations.Items.FindByValue("All");
        if (allItem != null && allItem.Selected)
        {
            foreach (ListItem item in lstLocations.Items)
            {
                if (item.Value != "All")
                {
                    item.Enabled = false;
                    item.Selected = false;
                }
            }
        }
        else
        {
            foreach (ListItem item in lstLocations.Items)
            {
                if (item.Value != "All")
                {
                    item.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Same All behaviour for categories, guarded in the same way because All is added only when
    /// categories were found.
    /// </summary>
    protected void lstCategories_SelectedIndexChanged(object sender, EventArgs e)
    {
        ListItem allItem = lstCategories.Items.FindByValue("All");
        if (allItem != null && allItem.Selected)
        {
            foreach (ListItem item in lstCategories.Items)
            {
                if (item.Value != "All")
                {
                    item.Enabled = false;
                    item.Selected = false;
                }
            }
        }
        else
        {
            foreach (ListItem item in lstCategories.Items)
            {
                if (item.Value != "All")
                {
                    item.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Each month's value is its number, so choosing January and March sends "1,3"; the display
    /// names follow the current culture.
    /// </summary>
    private void LoadMonths()
    {
        chkMonths.Items.Add(new ListItem("All", "All"));
        for (int i = 1; i <= 12; i++)
        {
            string month = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i);
            chkMonths.Items.Add(new ListItem(month, i.ToString()));
        }
    }

    private void LoadYears()
    {
        // Adds six entries, 2025 through 2030 inclusive, with the year as both text and value.
        int currentYear = 2025;
        for (int i = currentYear; i <= currentYear + 5; i++)
        {
            lstYears.Items.Add(new ListItem(i.ToString(), i.ToString()));
        }
    }

    /// <summary>
    /// DataBind replaces earlier items, so All is inserted at index 0 after binding; when the
    /// lookup returns no rows the list is not rebound.
    /// </summary>
    private void LoadLocations()
    {
        bidderDetails.MemberID = ddlBuyerName.SelectedValue;
        DataTable dt = bidderDetails.GetTotalLocations();
        if (dt != null && dt.Rows.Count > 0)
        {
            lstLocations.DataSource = dt;
            lstLocations.DataTextField = "location";
            lstLocations.DataValueField = "location";
            lstLocations.DataBind();
            lstLocations.Items.Insert(0, new ListItem("All", "All"));
        }
    }

    private void LoadCategories()
    {
        bidderDetails.MemberID = ddlBuyerName.SelectedValue;
        DataTable dt = bidderDetails.GetTotalCategories();
        if (dt != null && dt.Rows.Count > 0)
        {
            lstCategories.DataSource = dt;
            lstCategories.DataTextField = "MainCatDesc";
            lstCategories.DataValueField = "MainCatDesc";
            lstCategories.DataBind();
            lstCategories.Items.Insert(0, new ListItem("All", "All"));
        }
    }



    private void GetBuyerDetails()
    {
        dt = bidderDetails.GetTotalBuyerDetailsMM();
        if (dt != null && dt.Rows.Count > 0)
        {
            ddlBuyerName.DataSource = dt;
            ddlBuyerName.DataTextField = "ICName";
            ddlBuyerName.DataValueField = "MemberId";
            ddlBuyerName.DataBind();
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Step 1: Validate each checkbox list to ensure at least one item is selected
        if (!chkMonths.Items.Cast<ListItem>().Any(i => i.Selected))
        {
            // Each failed check shows a browser alert and returns before any query runs.
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please select at least one Month.');", true);
            return;
        }

        if (!lstYears.Items.Cast<ListItem>().Any(i => i.Selected))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please select at least one Year.');", true);
            return;
        }

        // Both "0" and an empty value count as no buyer selected.
        if (ddlBuyerName.SelectedValue == "0" || string.IsNullOrEmpty(ddlBuyerName.SelectedValue))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please select a Buyer.');", true);
            return;
        }

        // Step 2: Convert selected values to comma-separated strings
        string monthids = string.Join(",", chkMonths.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        // For example, years 2025 and 2026 give "2025,2026"; the location and category strings may
        // be empty because those lists are optional.
        string yearids = string.Join(",", lstYears.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string locationids = string.Join(",", lstLocations.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string categoryids = string.Join(",", lstCategories.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));

        if (string.IsNullOrEmpty(monthids) && string.IsNullOrEmpty(yearids) && string.IsNullOrEmpty(locationids) && string.IsNullOrEmpty(categoryids))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please select at least one filter (Month, Year, Location, or Category).');", true);
            return;
        }
        // Step 3: Call the stored procedure with the formatted parameters
        Dataaccess dataAccess = new Dataaccess();
        // Only non-empty filters become parameters, so an unselected location or category is left
        // out of the call entirely.
        Hashtable hashParams = new Hashtable();
        hashParams.Add("@buyerid", ddlBuyerName.SelectedValue);
        if (!string.IsNullOrEmpty(monthids))
        {
            hashParams.Add("@monthid", monthids);
        }
        if (!string.IsNullOrEmpty(yearids))
        {
            hashParams.Add("@yearid", yearids);
        }

        if (!string.IsNullOrEmpty(locationids))
        {
            hashParams.Add("@locationvar", locationids);
        }
        if (!string.IsNullOrEmpty(categoryids))
        {
            hashParams.Add("@categoryvar", categoryids);
        }

        // The results are bound here first; BindReport then repeats the checks and the query,
        // binds again and fills the summary labels.
        DataTable searchResults = dataAccess.GetDatatableExecuteStoreProcedure("poreportcriteria", hashParams);
            // Step 4: Bind the result set to the GridView
            gvPOReport.DataSource = searchResults;
            gvPOReport.DataBind();

        BindReport();
    }


    protected void btnDownload_Click(object sender, EventArgs e)
    {
        // Rebinds from the current selections so the file matches the filters at download time;
        // the row check below stops an empty download.
        BindReport();

        if (gvPOReport.Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(
                this.Page,
                this.GetType(),
                "alert",
                "alert('No data to download.');",
                true
            );
            return;
        }

        // Clears any buffered page output so the response holds only the exported table.
        Response.Clear();
        Response.Buffer = true;

        // Set the filename and content type for the Excel file
        Response.AddHeader("content-disposition", "attachment;filename=MISReport.xls");
        Response.Charset = "";
        // UTF-8 together with the preamble written below lets Excel read the rupee sign that
        // FormatCurrencyCell adds.
        Response.ContentEncoding = System.Text.Encoding.UTF8; // Use UTF8 encoding
        // The body is HTML table markup served under an Excel content type and an .xls name.
        Response.ContentType = "application/vnd.ms-excel";

        // Add the BOM (Byte Order Mark) only once for Excel files
        Response.BinaryWrite(System.Text.Encoding.UTF8.GetPreamble()); // Write BOM to the response

        using (System.IO.StringWriter stringWrite = new System.IO.StringWriter())
        {
            // RenderControl writes into the StringWriter through this writer, and the text is then
            // copied to the response.
            System.Web.UI.HtmlTextWriter htmlWrite = new System.Web.UI.HtmlTextWriter(stringWrite);

            // Configure GridView for export
            gvPOReport.AllowPaging = false;
            gvPOReport.GridLines = GridLines.Both;
            gvPOReport.BorderStyle = BorderStyle.Solid;
            gvPOReport.BorderWidth = Unit.Pixel(1);
            gvPOReport.HeaderStyle.BackColor = System.Drawing.Color.Green;
            gvPOReport.HeaderStyle.ForeColor = System.Drawing.Color.White;

            // Hide specific columns if necessary (e.g., users from MMID 20)
            if (Session["MMID"] != null && Session["MMID"].ToString() == "20")
            {
                // Indices follow the grid's declared column order; an index past the last column
                // throws.
                gvPOReport.Columns[22].Visible = false;  // Hide specific column for this user
                gvPOReport.Columns[23].Visible = false;  // Hide specific column for this user
            }

            // Rebinding after the style and visibility changes runs RowCreated and RowDataBound
            // again, so the exported cells are formatted too.
            gvPOReport.DataBind();

            // Render GridView content to HtmlTextWriter
            gvPOReport.RenderControl(htmlWrite);

            // Write the content of the GridView to the response stream
            Response.Output.Write(stringWrite.ToString());

            // End the response, which sends the data to the browser
            Response.Flush();  // Ensure all content is flushed
            // Ending the response stops the page's own HTML from being appended to the file.
            Response.End();
        }
    }


    /// <summary>
    /// The base method throws when a control renders outside a server form; the empty override lets
    /// RenderControl export the grid.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
        /* Allows the GridView to be rendered for export */
    }

    /// <summary>
    /// For each data row this formats amount cells by fixed position, highlights cell 18 and
    /// applies the column flags; the indices must match the grid's column layout.
    /// </summary>
    protected void gvPOReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            int colIndex0 = 8;
            int colIndex2 = 10;
            int colIndex3 = 11;
            int colIndex4 = 12;
            int colIndex5 = 14;
            int colIndex6 = 15;
            int colIndex7 = 16;
            int colIndex8 = 20;
            int colIndex9 = 19;
            int colIndex10 = 23;
            // A cell formatted once is not changed by a later call, because the rupee prefix stops
            // its text from parsing.
            FormatCurrencyCell(e.Row.Cells[colIndex0]);
            FormatCurrencyCell(e.Row.Cells[colIndex3]);
            FormatCurrencyCell(e.Row.Cells[colIndex4]);
            FormatCurrencyCell(e.Row.Cells[colIndex4]);
            FormatCurrencyCell(e.Row.Cells[colIndex5]);
            FormatCurrencyCell(e.Row.Cells[colIndex6]);
            FormatCurrencyCell(e.Row.Cells[colIndex7]);
            FormatCurrencyCell(e.Row.Cells[colIndex8]);
            FormatCurrencyCell(e.Row.Cells[colIndex9]);
            FormatCurrencyCell(e.Row.Cells[colIndex2]);


            // Check if the user is not from mmid 20
            if (Session["MMID"] == null || Session["MMID"].ToString() != "20")
            {
                // Cell 23 gets currency formatting only when MMID is not "20".
                FormatCurrencyCell(e.Row.Cells[colIndex9]);
                FormatCurrencyCell(e.Row.Cells[colIndex10]);
            }


            e.Row.Cells[18].BackColor = System.Drawing.Color.Yellow;


            // Runs once per data row, so each bound row triggers four flag queries; the outcome
            // only sets column visibility.
            Currentstatus();
        }
    }
    private void FormatCurrencyCell(TableCell cell)
    {
        decimal value;

        // Text that fails to parse under the current culture, such as an empty cell or a value
        // that is already prefixed, is left unchanged. For example, 1234.5 becomes "₹ 1,234.50"
        // where the culture groups by thousands.
        if (decimal.TryParse(cell.Text, out value))
        {
           string formattedValue = value.ToString("N2");  // Format with commas and two decimal points
            cell.Text = "₹ " + formattedValue;  // Prepend the Indian Rupee symbol
        }
    }

    protected void gvPOReport_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // When MMID is set and the login name differs from the one name checked here, cells 20 and
        // 21 are hidden in header, data and footer rows. Because this fires for every row, they
        // stay hidden in the export as well.
        if (Session["MMID"] != null && Session["LoginName"].ToString() != "Syniseps")
        {
            if (e.Row.RowType == DataControlRowType.Header ||
       e.Row.RowType == DataControlRowType.DataRow ||
       e.Row.RowType == DataControlRowType.Footer)
            {
                // The count check avoids an index error on rows with fewer cells.
                if (e.Row.Cells.Count > 21) // Ensure the row has at least 22 cells
                {
                    // Hide the 21st column cell (index 20)
                    e.Row.Cells[20].Visible = false;

                    // Hide the 22nd column cell (index 21) for both header and data rows
                    e.Row.Cells[21].Visible = false;
                }
            }
        }
        
    }


    /// <summary>
    /// Repeats the submit checks and query, binds the grid only when rows come back, and computes
    /// the summary totals. Any failed check leaves the grid and labels as they were; an empty
    /// result clears the grid and resets the labels to "-".
    /// </summary>
    private void BindReport()
    {
        // Step 1: Validate each checkbox list to ensure at least one item is selected
        if (!chkMonths.Items.Cast<ListItem>().Any(i => i.Selected))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please select at least one Month.');", true);
            return;
        }

        if (!lstYears.Items.Cast<ListItem>().Any(i => i.Selected))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please select at least one Year.');", true);
            return;
        }

        if (ddlBuyerName.SelectedValue == "0" || string.IsNullOrEmpty(ddlBuyerName.SelectedValue))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please select a Buyer.');", true);
            return;
        }

       

        // Step 2: Convert selected values to comma-separated strings
        string monthids = string.Join(",", chkMonths.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string yearids = string.Join(",", lstYears.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string locationids = string.Join(",", lstLocations.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string categoryids = string.Join(",", lstCategories.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));

        if (string.IsNullOrEmpty(monthids) && string.IsNullOrEmpty(yearids) && string.IsNullOrEmpty(locationids) && string.IsNullOrEmpty(categoryids))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please select at least one filter (Month, Year, Location, or Category).');", true);
            return;
        }

        // Step 3: Call the stored procedure with the formatted parameters
        Dataaccess dataAccess = new Dataaccess();
        Hashtable hashParams = new Hashtable();

        hashParams.Add("@buyerid", ddlBuyerName.SelectedValue);



        if (!string.IsNullOrEmpty(monthids))
        {
            hashParams.Add("@monthid", monthids);
        }
        if (!string.IsNullOrEmpty(yearids))
        {
            hashParams.Add("@yearid", yearids);
        }
        if (!string.IsNullOrEmpty(locationids))
        {
            hashParams.Add("@locationvar", locationids);
        }
        if (!string.IsNullOrEmpty(categoryids))
        {
            hashParams.Add("@categoryvar", categoryids);
        }

        DataTable searchResults = dataAccess.GetDatatableExecuteStoreProcedure("poreportcriteria", hashParams);

        // A null result and a zero-row result both go to the reset branch below.
        if (searchResults != null && searchResults.Rows.Count > 0)
        {
            // Step 4: Bind the result set to the GridView
            gvPOReport.DataSource = searchResults;

            // Check if the user is from mmid 20
            if (Session["MMID"] != null && Session["MMID"].ToString() == "20")
            {
                // Ensure the grid has more than 21 columns and hide the columns
                if (gvPOReport.Columns.Count > 21)
                {
                    // For MMID "20", columns 20 and 21 are hidden before binding; Currentstatus
                    // also keeps column 20 hidden for this id.
                    gvPOReport.Columns[20].Visible = false;
                    gvPOReport.Columns[21].Visible = false;
                }
            }

            gvPOReport.DataBind();

            // Step 5: Initialize counters for total values
            decimal totalNUP_RA = 0;
            decimal totalPRARA = 0;
            decimal totalSavings = 0;
            int totalSuccessful = 0;
            int totalUnsuccessful = 0;
            // Every returned row counts as one auction.
            int totalAuctions = searchResults.Rows.Count; // Total number of auctions (rows)

            // Step 6: Loop through the DataTable and calculate totals
            foreach (DataRow row in searchResults.Rows)
            {
                // Accumulate NUP by RA and PRA by RA
                decimal nupRA;
                decimal postRa;
                decimal savings;

                // A DBNull or non-numeric value turns into text that fails TryParse and adds
                // nothing; savings of 1000, empty and 2500 total 3500.
                if (decimal.TryParse(row["preranegotiated"].ToString(), out nupRA))
                {
                    totalNUP_RA += nupRA;
                }

                if (decimal.TryParse(row["postra"].ToString(), out postRa))
                {
                    totalPRARA += postRa;
                }

                if (decimal.TryParse(row["savings"].ToString(), out savings))
                {
                    totalSavings += savings;
                }

                // Count successful and unsuccessful auctions
                string eventStatus = row["radecision"].ToString();
                // Only radecision equal to Success after trimming, in any case, counts as
                // successful. Empty or any other text counts as unsuccessful, so successful plus
                // unsuccessful always equals totalAuctions.
                if (eventStatus.Trim().Equals("Success", StringComparison.OrdinalIgnoreCase))
                {
                    totalSuccessful++;
                }
                else
                {
                    totalUnsuccessful++;
                }
            }



            // Convert And Format total values to Lakhs and Crore
            lblnuprera.Text = FormatIndianNumberWithUnits(totalNUP_RA);  // Bind total NUP RA in lakhs and crore
            lblnupostra.Text = FormatIndianNumberWithUnits(totalPRARA);  // Bind total PRA RA in lakhs and crore
            // The count labels get two line breaks appended, which render as markup in the label
            // output.
            lbltotalsaving.Text = FormatIndianNumberWithUnits(totalSavings) + "<br /><br />";  // Bind total Savings in lakhs and crore
            lbltotalsuccess.Text = totalSuccessful.ToString() + "<br /><br />";  // Bind total successful auctions
            lbltotalunsuccess.Text = totalUnsuccessful.ToString() + "<br /><br />";  // Bind total unsuccessful auctions
            lbltotalauction.Text = totalAuctions.ToString() + "<br /><br />";  // Bind total auctions (rows count)
        }
        else
        {
            // If no data found, clear the GridView
            gvPOReport.DataSource = null;
            // Binding null empties the grid.
            gvPOReport.DataBind();

            // Clear labels or set them to "-"
            lblnuprera.Text = "-";
            lblnupostra.Text = "-";
            lbltotalsaving.Text = "-";
            lbltotalauction.Text = "-";
            lbltotalsuccess.Text = "-";
            lbltotalunsuccess.Text = "-";
        }
    }


    /// <summary>
    /// Redirecting reloads the page as a fresh request, so every list is rebuilt and all filters
    /// and totals are reset.
    /// </summary>
    protected void btnclearfilter_Click(object sender, EventArgs e)
    {
        Response.Redirect("marketmaker.aspx");
    }

    /// <summary>
    /// Reloads locations and categories for the newly chosen buyer; rebinding discards the earlier
    /// selections in those lists.
    /// </summary>
    protected void ddlBuyerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadLocations();
        LoadCategories();
    }


    /// <summary>
    /// Returns the full number with Indian grouping, followed by a short form in K, L or Cr chosen
    /// by size. Zero returns "0", and values below 1000, including every negative value, get no
    /// suffix.
    /// </summary>
    public string FormatIndianNumberWithUnits(decimal value)
    {
        if (value == 0)
            return "0"; // Return "0" directly if the value is zero

        // en-IN groups the last three digits and then pairs, so 98982190 becomes 9,89,82,190.
        CultureInfo indianCulture = new CultureInfo("en-IN");  // Indian culture for lakhs and crore commas

        // Format the number with Indian-style comma separators (e.g., 9,89,82,190)
        string formattedValue = string.Format(indianCulture, "{0:N0}", value);

        // Prepare the broken-down string for Lakhs and Crores
        string lakhCroreRepresentation = "";

        // Check if the value exceeds the thresholds and convert accordingly
        if (value < 1000)
        {
            return formattedValue; // For values less than 1,000, return as is
        }
        else if (value >= 1000 && value < 100000)
        {
            // For values between 1,000 and 99,999, display in "Thousands"
            decimal inLakhs = value / 1000;
            // 1500 gives "1,500 (1.5K)"; the "0.##" format drops trailing zeros, so 2000 gives
            // "2K".
            lakhCroreRepresentation = $"{inLakhs:0.##}K"; // Format it in thousands
        }
        else if (value >= 100000 && value < 10000000)
        {
            // For values between 100,000 and 9,999,999, display in "Lakhs"
            decimal inLakhs = value / 100000; // Convert to Lakhs
            // 250000 / 100000 = 2.5, giving "2,50,000 (2.5L)".
            lakhCroreRepresentation = $"{inLakhs:0.##}L"; // Format it in lakhs
        }
        else if (value >= 10000000)
        {
            // For values of 10,000,000 and above, display in "Crores"
            decimal inCrores = value / 10000000; // Convert to Crores
            // 98982190 / 10000000 = 9.898219, rounded to "9.9", giving "9,89,82,190 (9.9Cr)".
            lakhCroreRepresentation = $"{inCrores:0.##}Cr"; // Format it in crores
        }

        // Combine the Indian number format with the lakhs/crore representation
        return $"{formattedValue} ({lakhCroreRepresentation})";
    }


    /// <summary>
    /// Reads four on/off flags for page "mis", each keyed by a column name, and shows or hides grid
    /// columns 10, 19, 20 and 22. A first cell equal to "1" shows the column and any other value
    /// hides it; when no row comes back, that column's visibility is left as it is.
    /// </summary>
    public void Currentstatus()
    {
        auctionBidTimeStamps.Columnname = "DRAROVIO";
        auctionBidTimeStamps.Pagename = "mis";
        DataTable dt = auctionBidTimeStamps.Getcurrentstatusflag();
        if (dt.Rows.Count > 0)
        {
            if (dt.Rows[0][0].ToString() == "1")
            {
                gvPOReport.Columns[10].Visible = true;
            }
            else
            {
                gvPOReport.Columns[10].Visible = false;
            }
        }


        auctionBidTimeStamps.Columnname = "synchrg";
        auctionBidTimeStamps.Pagename = "mis";
        DataTable dt8 = auctionBidTimeStamps.Getcurrentstatusflag();
        if (dt8.Rows.Count > 0)
        {
            if (dt8.Rows[0][0].ToString() == "1")
            {
                gvPOReport.Columns[19].Visible = true;
            }
            else
            {
                gvPOReport.Columns[19].Visible = false;
            }
        }


        auctionBidTimeStamps.Columnname = "syninv";
        auctionBidTimeStamps.Pagename = "mis";
        DataTable dt9 = auctionBidTimeStamps.Getcurrentstatusflag();
        if (dt9.Rows.Count > 0)
        {
            // Column 20 stays hidden for MMID "20" whatever the flag says, in line with
            // BindReport.
            if (dt9.Rows[0][0].ToString() == "1" && !(Session["MMID"] != null && Session["MMID"].ToString() == "20"))
            {
                gvPOReport.Columns[20].Visible = true;
            }
            else
            {
                gvPOReport.Columns[20].Visible = false;
            }
        }


        auctionBidTimeStamps.Columnname = "status";
        auctionBidTimeStamps.Pagename = "mis";
        DataTable dt11 = auctionBidTimeStamps.Getcurrentstatusflag();
        if (dt11.Rows.Count > 0)
        {
            // Column 22 likewise stays hidden for MMID "20" whatever the flag says.
            if (dt11.Rows[0][0].ToString() == "1" && !(Session["MMID"] != null && Session["MMID"].ToString() == "20"))
            {
                gvPOReport.Columns[22].Visible = true;
            }
            else
            {
                gvPOReport.Columns[22].Visible = false;
            }
        }


    }
}
