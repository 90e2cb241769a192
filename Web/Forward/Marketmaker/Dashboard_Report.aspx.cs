/*
 * Builds a market-maker dashboard report for one buyer and one calendar month. A login held in
 * session is checked on every load, and the buyer dropdown is filled only on the first load. A
 * month and year become a date range, which is written to the date textboxes and sent with the
 * buyer id to the "poreport" stored procedure. Changing the buyer uses that result to fill the
 * location list. Submitting runs the procedure again, filters the rows in memory by location and
 * decision, binds the grid with a totals footer, and builds two comma-separated chart strings.
 */
using BusinessLayer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Marketmaker_Dashboard_Report : System.Web.UI.Page
{

   
    /// <summary>
    /// Hides the base Master with a typed cast; a master page of any other type throws
    /// InvalidCastException here.
    /// </summary>
    new public MasterPage_MarketMakerMaster Master
    {

        get { return (MasterPage_MarketMakerMaster)base.Master; }

    }
    /// <summary>
    /// A new page instance serves each request, so this table holds procedure rows only during the
    /// buyer-change request that fills it.
    /// </summary>
    DataTable dt7 = new DataTable();
    BidderDetails bidderDetails = new BidderDetails();
    /// <summary>
    /// labels and savingPct are rebuilt by LoadGraphData as comma-joined lists and cleared by the
    /// clear button.
    /// </summary>
    protected string labels = "";
    protected string savingPrice = "";
    protected string savingPct = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // With endResponse true, Redirect ends the response, so an expired session stops all
        // postback handling.
        if (IsPostBack && Session["MMID"] == null)
        {
            Response.Redirect("MMLogin.aspx", true);
            return;
        }

        // On the first load the buyer list is bound once, and view state keeps it across
        // postbacks; Redirect(false) lets the page lifecycle keep running.
        if (!IsPostBack)
        {
            if (Session["MMID"] != null)
            {
                string UserName = Session["MMID"].ToString();                
             
                GetBuyerDetails();
                
            }
            else
            {
                Response.Redirect("MMLogin.aspx", false);
            }

        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // A value of 0 in either dropdown means nothing was chosen, and a value that is not
        // numeric throws FormatException.
        int month = Convert.ToInt32(ddlmonth.SelectedValue);
        int year = Convert.ToInt32(ddlyear.SelectedValue);

        if (month == 0 || year == 0)
        {
             ScriptManager.RegisterStartupScript(
        this.Page,
        this.GetType(),
        "temp",
        "<script>alert('Please select Month and Year.');</script>",
        false
    );
            return;
        }

       // Month start
        DateTime fromDate = new DateTime(year, month, 1);

        // Month end
        DateTime toDate = new DateTime(
            year,
            month,
            DateTime.DaysInMonth(year, month)
        );

       
        // For month 2, year 2024, DaysInMonth gives 29, so the textboxes get 02-01-2024 and
        // 02-29-2024, and the procedure receives these strings.
        txtFromDate.Text = fromDate.ToString("MM-dd-yyyy");
        txtToDate.Text = toDate.ToString("MM-dd-yyyy");

        // The textboxes were just filled, so the empty checks in LoadGraphData pass on this path.
        LoadGraphData();
    }

    private void LoadGraphData()
    {
        // Validation
        if (string.IsNullOrWhiteSpace(txtFromDate.Text))
        {
            // addScriptTags is false because the script string already carries its own script
            // tags.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script>alert('Please provide From Date.');</script>", false);
            txtFromDate.Focus();
            return;
        }

        if (string.IsNullOrWhiteSpace(txtToDate.Text))
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script>alert('Please provide To Date.');</script>", false);
            txtToDate.Focus();
            return;
        }

        string fromdate = txtFromDate.Text.Trim();
        string todate = txtToDate.Text.Trim();
        // An empty buyer list makes SelectedValue "", and Convert.ToInt32("") throws
        // FormatException.
        int buyerid = Convert.ToInt32(ddlBuyerName.SelectedValue);

        // Location from dropdown
        string selectedLocation = string.Empty;
        // A value of "0" means all locations; the item's text, not its value, becomes the filter.
        if (!string.IsNullOrEmpty(ddlLocation.SelectedValue) && ddlLocation.SelectedValue != "0")
        {
            selectedLocation = ddlLocation.SelectedItem.Text.Trim();
        }

        // Decision from dropdown
        string selectedDecision = string.Empty;
        if (!string.IsNullOrEmpty(ddldecision.SelectedValue) && ddldecision.SelectedValue != "0")
        {
            selectedDecision = ddldecision.SelectedItem.Text.Trim();
        }

        // Get data from stored procedure
        DataLayer.Dataaccess data = new DataLayer.Dataaccess();
        Hashtable collection = new Hashtable();
        collection.Add("@fromdate", fromdate);
        collection.Add("@todate", todate);
        collection.Add("@buyerid", buyerid);

        // The procedure returns every row for the buyer and range, and location and decision are
        // narrowed afterward in memory.
        DataTable dt1 = data.GetDatatableExecuteStoreProcedure("poreport", collection);

        // Apply filters on datatable based on selected dropdowns
        DataView dv = dt1.DefaultView;
        // Doubling single quotes keeps the RowFilter literal intact, e.g. O'Hare becomes
        // 'O''Hare'; string matching follows the table's CaseSensitive setting, which is false by
        // default.
        List<string> filters = new List<string>();

        if (!string.IsNullOrEmpty(selectedLocation))
        {
            // Filter rows where location column = selected location
            filters.Add("Location = '" + selectedLocation.Replace("'", "''") + "'");
        }

        if (!string.IsNullOrEmpty(selectedDecision))
        {
            filters.Add("radecision = '" + selectedDecision.Replace("'", "''") + "'");
        }

        // Join all filters with AND, then assign to RowFilter
        dv.RowFilter = filters.Count > 0 ? string.Join(" AND ", filters) : "";

        // Get filtered table
        labels = "";
        // Reset so that an empty result leaves both chart strings blank.
        savingPct = "";

        // ToTable copies only the rows that pass RowFilter into a new table, so the columns added
        // below do not touch dt1.
        DataTable dt = dv.ToTable();

        if (dt != null && dt.Rows.Count > 0)
        {
            // Ensure new columns exist
            if (!dt.Columns.Contains("Month"))
                dt.Columns.Add("Month", typeof(string));

            if (!dt.Columns.Contains("MonthNum"))
                dt.Columns.Add("MonthNum", typeof(int));

            // Track min & max dates
            DateTime minDate = DateTime.MaxValue;
            DateTime maxDate = DateTime.MinValue;

            // Populate Month, MonthNum, and find min/max dates
            foreach (DataRow dr in dt.Rows)
            {
                // Every row needs an endtime; DBNull makes Convert.ToDateTime throw
                // InvalidCastException.
                DateTime endTime = Convert.ToDateTime(dr["endtime"]);
                dr["Month"] = endTime.ToString("MMMM");
                dr["MonthNum"] = endTime.Month;

                // minDate starts at MaxValue and maxDate at MinValue, so the first row sets both;
                // the header then shows the earliest and latest endtime among the filtered rows.
                if (endTime < minDate) minDate = endTime;
                if (endTime > maxDate) maxDate = endTime;
            }

            // Update report header with date range
            litReportHeader.Text = $"MIS/Dashboard Report ({minDate.ToString("dd MMMM yyyy")} - {maxDate.ToString("dd MMMM yyyy")})";

            // Sort by MonthNum then endtime
            DataView dvSorted = dt.DefaultView;
            // Ranges built here span a single month, so MonthNum is equal for all rows and endtime
            // decides the order; the month number ignores the year.
            dvSorted.Sort = "MonthNum ASC, endtime ASC";

            labels = "";
            savingPct = "";

            foreach (DataRowView drv in dvSorted)
            {
                DateTime endTime = Convert.ToDateTime(drv["endtime"]);
                // Rows for 05-Mar-2024 with savingper 12.5 and 20-Mar-2024 with null savingper
                // give labels '05-Mar-2024','20-Mar-2024' and savingPct 12.5,0.
                labels += "'" + endTime.ToString("dd-MMM-yyyy") + "',";

                decimal savingP = 0;
                if (drv["savingper"] != DBNull.Value)
                    savingP = Convert.ToDecimal(drv["savingper"]);

                // The invariant culture keeps the decimal point a dot, so commas act only as list
                // separators.
                savingPct += savingP.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
            }
            //Trim trailing commas
            if (labels.EndsWith(",")) labels = labels.TrimEnd(',');
            // Each value adds a trailing comma in the loop, so the last one is removed here.
            if (savingPct.EndsWith(",")) savingPct = savingPct.TrimEnd(',');

            // Bind grid
            gvMISReport.DataSource = dvSorted;
            gvMISReport.DataBind();

            // The totals walk the same sorted view that was bound, so the footer matches the grid
            // rows.
            if (gvMISReport.Rows.Count > 0)
            {
                gvMISReport.ShowFooter = true;
                int totalAuctions = 0;
                int successfulCount = 0;
                decimal totalSavings = 0;
                int totalVendorCnt = 0;

                foreach (DataRowView item in dvSorted)
                {
                    totalAuctions += item["numberofauctions"] != DBNull.Value ? Convert.ToInt32(item["numberofauctions"]) : 0;
                    totalVendorCnt += item["vendorcnt"] != DBNull.Value ? Convert.ToInt32(item["vendorcnt"]) : 0;
                    totalSavings += item["savings"] != DBNull.Value ? Convert.ToDecimal(item["savings"]) : 0;

                    // Only an exact, case-sensitive "Success" counts as a successful auction.
                    if (item["radecision"] != DBNull.Value && Convert.ToString(item["radecision"]) == "Success")
                    {
                        successfulCount++;
                    }
                }

                // The fixed cell indexes 0, 4, 5, 6 and 8 depend on the grid's column order;
                // savings use N2 in the current culture.
                GridViewRow footerRow = gvMISReport.FooterRow;
                footerRow.Cells[0].Text = "Total";
                footerRow.Cells[4].Text = totalAuctions.ToString();
                footerRow.Cells[5].Text = successfulCount.ToString();
                footerRow.Cells[6].Text = totalSavings.ToString("N2");
                footerRow.Cells[8].Text = totalVendorCnt.ToString();

                // Alignment
                footerRow.Cells[4].HorizontalAlign = HorizontalAlign.Center;
                footerRow.Cells[5].HorizontalAlign = HorizontalAlign.Center;
                footerRow.Cells[6].HorizontalAlign = HorizontalAlign.Right;
                footerRow.Cells[8].HorizontalAlign = HorizontalAlign.Center;
                footerRow.Font.Bold = true;
            }
        }
        else
        {
            // No matching rows: the header drops the date range and the grid is bound empty.
            litReportHeader.Text = "MIS/Dashboard Report";
            gvMISReport.DataSource = null;
            gvMISReport.DataBind();
        }
    }

    private void GetBuyerDetails()
    {
        // If no buyers come back, the dropdown keeps only the items it already has.
        DataTable dt = bidderDetails.GetTotalBuyerDetails();
        if (dt != null && dt.Rows.Count > 0)
        {
            ddlBuyerName.DataSource = dt;
            ddlBuyerName.DataTextField = "ICName";
            ddlBuyerName.DataValueField = "MemberId";
            ddlBuyerName.DataBind();

        }


    }




    /// <summary>
    /// Repeats the month-to-range step and the procedure call, using the rows only to rebuild the
    /// location list; here the alert passes addScriptTags true.
    /// </summary>
    protected void ddlBuyerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        int month = Convert.ToInt32(ddlmonth.SelectedValue);
        int year = Convert.ToInt32(ddlyear.SelectedValue);

        if (month == 0 || year == 0)
        {


            ScriptManager.RegisterStartupScript(this.Page,this.GetType(), "temp", "alert('Please select Month and Year.');", true);

            return;
        }

        // Month start
        DateTime fromDate = new DateTime(year, month, 1);

        // Month end
        DateTime toDate = new DateTime(
            year,
            month,
            DateTime.DaysInMonth(year, month)
        );


        txtFromDate.Text = fromDate.ToString("MM-dd-yyyy");
        txtToDate.Text = toDate.ToString("MM-dd-yyyy");

        string fromdate = txtFromDate.Text.Trim();
       string todate = txtToDate.Text.Trim();
        int buyerid = Convert.ToInt32(ddlBuyerName.SelectedValue);

        DataLayer.Dataaccess data = new DataLayer.Dataaccess();
        Hashtable collection = new Hashtable();
        collection.Add("@fromdate", fromdate);
        collection.Add("@todate", todate);
        collection.Add("@buyerid", buyerid);

        dt7 = data.GetDatatableExecuteStoreProcedure("poreport", collection);

        if (dt7 != null && dt7.Rows.Count > 0)
        {
            // Trimming and upper-casing before Distinct merges variants, e.g. "Pune " and "pune"
            // both become PUNE; a null location throws NullReferenceException.
            List<string> locationList = dt7.AsEnumerable()
                .Select(r => r.Field<string>("location").Trim().ToUpper())
                .Distinct()
                .OrderBy(x => x)
                .ToList();


            DataTable distinctLocation = new DataTable();
            distinctLocation.Columns.Add("location", typeof(string));

            foreach (var loc in locationList)
                distinctLocation.Rows.Add(loc);

            // Text and value are the same string, which LoadGraphData then uses as the filter.
            ddlLocation.DataSource = distinctLocation;
            ddlLocation.DataTextField = "location";
            ddlLocation.DataValueField = "location";
            ddlLocation.DataBind();
        }
        else
        {
            // No rows: the location list is bound empty.
            ddlLocation.DataSource = null;
            ddlLocation.DataBind();
        }



    }


    /// <summary>
    /// Resets the text fields, the month, year, buyer and location dropdowns and the grid; the
    /// chart strings go back to empty.
    /// </summary>
    protected void btnclearfilter_Click(object sender, EventArgs e)
    {
        txtFromDate.Text = string.Empty;
        txtToDate.Text = string.Empty;
        ddlmonth.SelectedIndex = 0;
        ddlyear.SelectedIndex = 0;
        ddlBuyerName.SelectedIndex = 0;
        ddlLocation.SelectedIndex = 0;
        gvMISReport.DataSource = null;
        gvMISReport.DataBind();
        labels = "";
        savingPct = "";

    }

}
