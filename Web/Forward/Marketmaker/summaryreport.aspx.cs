/*
 * Drives a monthly report for a session holding MMID. The first load fills the buyer list, and a
 * month and year pick becomes a first-to-last-day date range. BindReport runs the poreport stored
 * procedure for that range and buyer, narrows the rows in memory by location and decision, and
 * binds the grid. Changing the buyer reruns the procedure only to rebuild the location list.
 * Download rebinds and writes the rendered grid as an Excel-readable HTML file, while row events
 * format money cells and hide columns 20 and 21 depending on session values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Drawing;
using System.Data.OleDb;
using System.Web.UI;
using System.Text;
using DataLayer;
using BusinessLayer;

public partial class Forward_Marketmaker_summaryreport : System.Web.UI.Page
{
    BidderDetails bidderDetails = new BidderDetails();
    DataTable dt = new DataTable();
    private DataTable dt7 = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without MMID in session the user is sent to the login page; passing true ends the
        // response, so nothing below runs.
        if (Session["MMID"] == null)
        {
            Response.Redirect("MMLogin.aspx", true);
            return;
        }
        if (!IsPostBack)
        {
            if (Session["MMID"] != null)
            {
                string MemberId = Session["MMID"].ToString();
                GetBuyerDetails();
            }
            else
            {
                Response.Redirect("MMLogin.aspx", false);
            }
        }
    }

    private void GetBuyerDetails()
    {
        dt = bidderDetails.GetTotalBuyerDetails();
        if (dt != null && dt.Rows.Count > 0)
        {
            // ICName is shown and MemberId is posted back; BindReport later converts that value to
            // the integer @buyerid. A null or empty table leaves the dropdown as declared in
            // markup.
            ddlBuyerName.DataSource = dt;
            ddlBuyerName.DataTextField = "ICName";
            ddlBuyerName.DataValueField = "MemberId";
            ddlBuyerName.DataBind();
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int selectedMonth = Convert.ToInt32(ddlmonth.SelectedValue);
        int selectedYear = Convert.ToInt32(ddlyear.SelectedValue);

        // A value of 0 means no month or year was picked; DateTime would throw on month 0, so the
        // handler stops with an alert.
        if (selectedMonth == 0 || selectedYear == 0)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
      "<script>alert('Please select Month and Year.');</script>", false);

            return;
        }

        // Get first and last day of selected month
        DateTime firstDay = new DateTime(selectedYear, selectedMonth, 1);
        // DaysInMonth gives the last day, e.g. month 4 yields 30, so the range becomes 04-01 to
        // 04-30 of the chosen year in MM-dd-yyyy, which BindReport passes on as text.
        DateTime lastDay = new DateTime(selectedYear, selectedMonth, DateTime.DaysInMonth(selectedYear, selectedMonth));

        txtFromDate.Text = firstDay.ToString("MM-dd-yyyy");
        txtToDate.Text = lastDay.ToString("MM-dd-yyyy");

        BindReport();

    }

    protected void btnDownload_Click(object sender, EventArgs e)
    {
        // Rebinding first makes the grid reflect the current dates and filters; when poreport
        // returns nothing the grid is bound to null and the count check below blocks the download.
        BindReport();

        if (gvPOReport.Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(Page, GetType(), "alert", "alert('No data to download.');", true);
            return;
        }

        // 🔽 Export to Excel
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=MISReport.xls");
        Response.Charset = "";
        Response.ContentEncoding = System.Text.Encoding.UTF8;
        Response.ContentType = "application/vnd.ms-excel";
        // The byte-order mark precedes the body so Excel reads it as UTF-8; the .xls content is
        // really the grid's rendered HTML table.
        Response.BinaryWrite(System.Text.Encoding.UTF8.GetPreamble()); // Fix ₹ symbol

        using (StringWriter sw = new StringWriter())
        {
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            // Paging is switched off and the grid rebound so every filtered row is written, not
            // just the current page; the rebind reuses the DataView set by BindReport.
            gvPOReport.AllowPaging = false;
            gvPOReport.GridLines = GridLines.Both;
            gvPOReport.BorderStyle = BorderStyle.Solid;
            gvPOReport.BorderWidth = Unit.Pixel(1);
            gvPOReport.HeaderStyle.BackColor = Color.Green;
            gvPOReport.HeaderStyle.ForeColor = Color.White;
            // 🔐 Hide columns 20 & 21 for MMID 20
            if (Session["MMID"] != null && Session["MMID"].ToString() == "20")
            {
                gvPOReport.Columns[20].Visible = false;
                gvPOReport.Columns[21].Visible = false;
            }
            gvPOReport.DataBind();
            gvPOReport.RenderControl(hw);
            Response.Output.Write(sw.ToString());
            Response.Flush();
            Response.End();
        }



    }



    /// <summary>
    /// Left empty so RenderControl can render the grid into a StringWriter outside the page's form;
    /// the base check would otherwise throw.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {

    }
    protected void gvPOReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // These are fixed cell positions, so reordering or adding grid columns in the markup
            // shifts which cells get formatted or coloured.
            int roundingRateIndex = 13;
            int utilizexposureIndex = 14;
            int utilizexposurenumberIndex = 15;
            int SpotrateatbookingIndex = 18;
            int difftopayIndex = 20;
            int difftorecoveryIndex = 21;

            FormatCurrencyCell(e.Row.Cells[roundingRateIndex]);
            FormatCurrencyCell(e.Row.Cells[utilizexposureIndex]);
            FormatCurrencyCell(e.Row.Cells[utilizexposurenumberIndex]);
            FormatCurrencyCell(e.Row.Cells[SpotrateatbookingIndex]);
            FormatCurrencyCell(e.Row.Cells[difftopayIndex]);
            FormatCurrencyCell(e.Row.Cells[difftorecoveryIndex]);

            if (Session["MMID"] == null || Session["MMID"].ToString() != "20")
            {
                FormatCurrencyCell(e.Row.Cells[difftopayIndex]);
                FormatCurrencyCell(e.Row.Cells[difftorecoveryIndex]);
            }

            // Set background color for 'Discount / Loading' column
            int discountLoadingIndex = 16;
            e.Row.Cells[discountLoadingIndex].BackColor = System.Drawing.Color.Yellow;
        }
    }

    private void FormatCurrencyCell(TableCell cell)
    {
        // Parses with the current culture and prefixes the rupee sign to an N2 string, e.g.
        // "1234.5" becomes "₹ 1,234.50" under comma grouping; text that does not parse is left as
        // is.
        decimal value;
        if (decimal.TryParse(cell.Text, out value))
        {
            string formatted = value.ToString("N2");
            cell.Text = "₹ " + formatted;
        }
    }
    protected void gvPOReport_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // Applies to header, data and footer rows when a session exists and the login name differs
        // from one specific value. Cells are hidden per row here, apart from the column hiding
        // done for MMID "20".
        if (Session["MMID"] != null && Session["LoginName"].ToString() != "Syniseps")
        {
            if (e.Row.RowType == DataControlRowType.Header ||
                e.Row.RowType == DataControlRowType.DataRow ||
                e.Row.RowType == DataControlRowType.Footer)
            {
                // Ensure there are enough cells before hiding
                if (e.Row.Cells.Count > 21)
                {
                    // Index 21 needs at least 22 cells; the guard avoids an out-of-range error
                    // when a row has fewer.
                    e.Row.Cells[20].Visible = false;
                    e.Row.Cells[21].Visible = false;
                }
            }
        }
    }



    private void BindReport()
    {
        // Both date boxes must be non-blank. Their text goes to the procedure unparsed, so the
        // MM-dd-yyyy form set by the month handlers, or whatever the user typed, is passed as is.
        if (string.IsNullOrWhiteSpace(txtFromDate.Text))
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
      "<script>alert('Please provide From Date.');</script>", false);
            txtFromDate.Focus();
            return;
        }
        if (string.IsNullOrWhiteSpace(txtToDate.Text))
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
    "<script>alert('Please provide To Date.');</script>", false);
            txtToDate.Focus();
            return;
        }

        string fromdate = txtFromDate.Text.Trim();
        string todate = txtToDate.Text.Trim();
        int BuyerName = Convert.ToInt32(ddlBuyerName.SelectedValue);
        // Read selected filter values
        string selectedLocation = string.Empty;
        // A selected value of 0 stands for no filter; otherwise the item text, not the value, is
        // compared with the row data.
        if (!string.IsNullOrEmpty(ddlLocation.SelectedValue) && ddlLocation.SelectedValue != "0")
        {
            selectedLocation = ddlLocation.SelectedItem.Text.Trim();
        }

        string selectedDecision = string.Empty;
        if (!string.IsNullOrEmpty(ddldecision.SelectedValue) && ddldecision.SelectedValue != "0")
        {
            selectedDecision = ddldecision.SelectedItem.Text.Trim();
        }


        Dataaccess da = new DataLayer.Dataaccess();

        System.Collections.Hashtable hshtab = new System.Collections.Hashtable();
        hshtab.Add("@fromdate", fromdate);
        hshtab.Add("@todate", todate);
        hshtab.Add("@buyerid", BuyerName);

        // The procedure filters only by dates and buyer; location and decision are applied
        // afterwards on the returned table.
        dt7 = da.GetDatatableExecuteStoreProcedure("poreport", hshtab);

        if (dt7 != null && dt7.Rows.Count > 0)
        {
            DataView dv = dt7.DefaultView;

            // Create a filter string
            List<string> filterList = new List<string>();

            if (!string.IsNullOrEmpty(selectedLocation))
            {
                // Single quotes are doubled to escape them in the RowFilter literal, e.g. A'B
                // becomes Location = 'A''B'. DataTable comparisons are case-insensitive by
                // default, so upper-cased location names from the dropdown still match mixed-case
                // rows.
                filterList.Add("Location = '" + selectedLocation.Replace("'", "''") + "'");
            }

            if (!string.IsNullOrEmpty(selectedDecision))
            {
                filterList.Add("radecision = '" + selectedDecision.Replace("'", "''") + "'");
            }

            // Combine all conditions using AND
            if (filterList.Count > 0)
            {
                dv.RowFilter = string.Join(" AND ", filterList);
            }

            gvPOReport.DataSource = dv;
            // Hiding the columns before binding keeps those cells out of both the page and the
            // exported file.
            if (Session["MMID"] != null && Session["MMID"].ToString() == "20")
            {
                gvPOReport.Columns[20].Visible = false;
                gvPOReport.Columns[21].Visible = false;
            }
            gvPOReport.DataBind();
        }
        else
        {
            // Binding null clears earlier rows, which also makes the download handler's zero-row
            // check stop the export.
            gvPOReport.DataSource = null;
            gvPOReport.DataBind();
        }
    }

    protected void btnclearfilter_Click(object sender, EventArgs e)
    {
        txtFromDate.Text = string.Empty;
        txtToDate.Text = string.Empty;

        ddlmonth.SelectedIndex = 0;
        ddlyear.SelectedIndex = 0;
        ddlBuyerName.SelectedIndex = 0;

        ddlLocation.SelectedIndex = 0; // Reset Location dropdown
        gvPOReport.DataSource = null;
        gvPOReport.DataBind();
    }
    protected void ddlBuyerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        int selectedMonth = Convert.ToInt32(ddlmonth.SelectedValue);
        int selectedYear = Convert.ToInt32(ddlyear.SelectedValue);
        if (selectedMonth == 0 || selectedYear == 0)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                "alert('Please select Month and Year.');", true);
            return;
        }

        // Get first and last day of selected month
        DateTime firstDay = new DateTime(selectedYear, selectedMonth, 1);
        DateTime lastDay = new DateTime(selectedYear, selectedMonth, DateTime.DaysInMonth(selectedYear, selectedMonth));

        txtFromDate.Text = firstDay.ToString("MM-dd-yyyy");
        txtToDate.Text = lastDay.ToString("MM-dd-yyyy");

        string fromdate = txtFromDate.Text.Trim();
        string todate = txtToDate.Text.Trim();
        int BuyerName = Convert.ToInt32(ddlBuyerName.SelectedValue);

        Dataaccess da = new DataLayer.Dataaccess();

        System.Collections.Hashtable hshtab = new System.Collections.Hashtable();
        hshtab.Add("@fromdate", fromdate);
        hshtab.Add("@todate", todate);
        hshtab.Add("@buyerid", BuyerName);

        dt7 = da.GetDatatableExecuteStoreProcedure("poreport", hshtab);

        if (dt7 != null && dt7.Rows.Count > 0)
        {
            // Bind dropdown with distinct Location values
            List<string> locations = dt7.AsEnumerable()
                .Select(r => r.Field<string>("location").Trim().ToUpper()) // normalize to avoid case issues
                .Distinct()
                .OrderBy(x => x)
                .ToList();

            DataTable dtLocations = new DataTable();
            dtLocations.Columns.Add("location", typeof(string));
            foreach (string loc in locations)
            {
                dtLocations.Rows.Add(loc);
            }

            ddlLocation.DataSource = dtLocations;
            ddlLocation.DataTextField = "location";
            ddlLocation.DataValueField = "location";
            ddlLocation.DataBind();
        }
        else
        {
            // With no rows the location list is emptied, so BindReport sees an empty selected
            // value and applies no location filter.
            ddlLocation.DataSource = null;
            ddlLocation.DataBind();
        }
    }

}
