/*
 * Builds a savings dashboard for one buyer. The user picks months, years and, optionally,
 * locations and categories. The page sends these choices to the stored procedure
 * "summariseporeportcriteria" through Dataaccess, binds the rows to gvMISReport, and draws column
 * charts of savings converted from rupees to crores (divided by 10,000,000). Page_Load fills the
 * month, year and buyer lists on the first request only. Changing the buyer fills the location and
 * category lists. Submit and the criteria dropdown send the request to one of two binding methods,
 * chosen by the first checked month. While the grid binds, RowDataBound uses several counter
 * fields to insert a total row for each month. The export handler writes the grid and the saved
 * chart images as an .xls attachment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Linq;
using System.Drawing;
using System.Net.Mail;
using System.IO;
using System.Globalization;
using System.ComponentModel;
using System.Data.SqlClient;
using DataLayer;

public partial class Forward_Marketmaker_olddahboard : System.Web.UI.Page
{
    /// <summary>
    /// Left empty so that gvMISReport.RenderControl in btnExportExcel_Click can render the grid
    /// outside the page's server form; the base check would throw there.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    DataTable dt7 = new DataTable();

    /// <summary>
    /// Shared by GetBuyerDetails, LoadLocations and LoadCategories. The location and category
    /// loaders set MemberID on it immediately before each query, so the query uses the buyer
    /// currently selected in ddlBuyerName.
    /// </summary>
    BusinessLayer.BidderDetails bidderDetails = new BusinessLayer.BidderDetails();
    protected string labels = "";
    protected string savingPrice = "";
    protected string savingPct = "";

    /// <summary>
    /// Fills the filter lists and sets the default selections. On postbacks the lists come back
    /// from view state, so this runs on the first request only.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The loaders append items without clearing the lists first, so running them on every
        // postback would add a second copy of every month, year and buyer.
        if (!IsPostBack)
        {
            LoadMonths();
            LoadYears();
            // Only buyers are loaded here. Locations and categories wait until
            // ddlBuyerName_SelectedIndexChanged, because they depend on the chosen buyer.
            GetBuyerDetails();

            // Reset the year checklist to select first available year
            lstYears.ClearSelection();
            // LoadYears starts at the current year, so index 0 selects the current year.
            if (lstYears.Items.Count > 0)
                lstYears.SelectedIndex = 0;

            // With "All" checked by default, a first Submit goes down the all-months path of
            // btnSubmit_Click. The specific months stay enabled, because
            // chkMonths_SelectedIndexChanged does not run for this server-side selection.
            if (chkMonths.Items.FindByValue("All") != null)
            {
                chkMonths.ClearSelection();
                chkMonths.Items.FindByValue("All").Selected = true;
            }
        }
    }

    /// <summary>
    /// If "All" is selected in the month CheckBoxList, uncheck all other months (and disable them).
    /// </summary>
    protected void chkMonths_SelectedIndexChanged(object sender, EventArgs e)
    {
        // If "All" is checked, clear selection of others
        ListItem allItem = chkMonths.Items.FindByValue("All");
        // Keeps "All" exclusive. While it is checked, every specific month is unchecked and
        // disabled. Unchecking it re-enables the months but does not restore earlier ticks, so the
        // user starts again from nothing.
        if (allItem != null && allItem.Selected)
        {
            foreach (ListItem li in chkMonths.Items)
            {
                if (li.Value != "All")
                {
                    li.Enabled = false;
                    li.Selected = false;
                }
            }
        }
        else
        {
            foreach (ListItem li in chkMonths.Items)
            {
                if (li.Value != "All")
                {
                    li.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Gives the location list the same exclusive "All" behaviour as the month list. FindByValue
    /// returns null when the list was never filled or had no rows, and then the else branch only
    /// re-enables whatever items exist.
    /// </summary>
    protected void lstLocations_SelectedIndexChanged(object sender, EventArgs e)
    {
        // If "All" is checked, clear selection of others
        ListItem allItem = lstLocations.Items.FindByValue("All");
        if (allItem != null && allItem.Selected)
        {
            foreach (ListItem li in lstLocations.Items)
            {
                if (li.Value != "All")
                {
                    li.Enabled = false;
                    li.Selected = false;
                }
            }
        }
        else
        {
            foreach (ListItem li in lstLocations.Items)
            {
                if (li.Value != "All")
                {
                    li.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Gives the category list the same exclusive "All" behaviour. The null check covers a list
    /// that LoadCategories left without an "All" item because the query returned no rows.
    /// </summary>
    protected void lstCategories_SelectedIndexChanged(object sender, EventArgs e)
    {
        // If "All" is checked, clear selection of others
        ListItem allItem = lstCategories.Items.FindByValue("All");
        if (allItem != null && allItem.Selected)
        {
            foreach (ListItem li in lstCategories.Items)
            {
                if (li.Value != "All")
                {
                    li.Enabled = false;
                    li.Selected = false;
                }
            }
        }
        else
        {
            foreach (ListItem li in lstCategories.Items)
            {
                if (li.Value != "All")
                {
                    li.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Adds "All" at index 0, then twelve months with values "1" to "12". The labels come from the
    /// current culture, so under en-US item 3 reads "March" with value "3". The method appends, so
    /// it must run only once per list lifetime.
    /// </summary>
    private void LoadMonths()
    {
        // Add the "All" option first
        chkMonths.Items.Add(new ListItem("All", "All"));

        // For each month
        for (int i = 1; i <= 12; i++)
        {
            // GetMonthName is 1-based, which matches the loop and the stored values that the
            // procedures later receive as @monthid.
            string monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i);
            chkMonths.Items.Add(new ListItem(monthName, i.ToString()));
        }
    }

    private void LoadYears()
    {
        int currentYear = DateTime.Now.Year;
        for (int i = currentYear; i <= (currentYear + 5); i++)
        {
            lstYears.Items.Add(new ListItem(i.ToString(), i.ToString()));
        }
    }

    private void LoadLocations()
    {
        bidderDetails.MemberID = ddlBuyerName.SelectedValue;
        DataTable dtLocations = bidderDetails.GetTotalLocations();

        // When the query returns null or no rows, the list is not touched and gets no "All" item.
        if (dtLocations != null && dtLocations.Rows.Count > 0)
        {
            lstLocations.DataSource = dtLocations;
            lstLocations.DataTextField = "location";
            lstLocations.DataValueField = "location";
            // "All" is inserted after DataBind, because binding rebuilds the item list and would
            // otherwise drop it.
            lstLocations.DataBind();

            // Add "All" option at the top
            lstLocations.Items.Insert(0, new ListItem("All", "All"));
        }
    }


    private void LoadCategories()
    {
        bidderDetails.MemberID = ddlBuyerName.SelectedValue;
        DataTable dtCategories = bidderDetails.GetTotalCategories();

        if (dtCategories != null && dtCategories.Rows.Count > 0)
        {
            lstCategories.DataSource = dtCategories;
            lstCategories.DataTextField = "MainCatDesc";
            lstCategories.DataValueField = "MainCatDesc";
            lstCategories.DataBind();

            // Add "All" option at the top
            lstCategories.Items.Insert(0, new ListItem("All", "All"));
        }
    }

    //-----Submit button
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The export button appears once a report has been requested. Nothing here hides it again.
        btnExportExcel.Visible = true;

        // For a list control, Text returns the value of the lowest-index checked item. "All" sits
        // at index 0, so this is true exactly when "All" is among the checked months.
        if (chkMonths.Text == "All")
        {
            BindBarChartbarchart();
            ddlcriteria.Visible = false;
        }
        else
        {
            // The criteria dropdown is shown only for specific months. Its value ("category" or
            // anything else) picks the X axis in BindBarChartbarchartcriteria.
            ddlcriteria.Visible = true;
            BindBarChartbarchartcriteria(ddlcriteria.SelectedValue.ToString());
        }
    }

    /// <summary>
    /// Repeats the routing of btnSubmit_Click, so changing the criteria redraws the charts with the
    /// current filters. The specific-months branch leaves the dropdown's visibility as it is.
    /// </summary>
    protected void ddlcriteria_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (chkMonths.Text == "All")
        {
            BindBarChartbarchart();
            ddlcriteria.Visible = false;
        }
        else
        {
            string selectedCriteria = ddlcriteria.SelectedValue;
            BindBarChartbarchartcriteria(selectedCriteria);
        }
    }
    /// <summary>
    /// Builds the report when "All" is the first checked month. It validates the filters, runs
    /// summariseporeportcriteria, binds the grid, and adds crore and percentage columns. It then
    /// draws either the location charts (Chart1, Chart2) or the twelve-month chart (Chart3). Both
    /// callers reach this method only when chkMonths.Text is "All", which makes
    /// chkMonths.SelectedValue "All" too. From those calls the later checks therefore hide Chart1
    /// and Chart2 and build Chart3.
    /// </summary>
    private void BindBarChartbarchart()
    {
        // Each failed check registers one alert script under the key "alert" and returns, so the
        // user sees only the first problem found.
        if (!chkMonths.Items.Cast<ListItem>().Any(i => i.Selected))
        {
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('Please select at least one Month.');", true);
            return;
        }
        if (!lstYears.Items.Cast<ListItem>().Any(i => i.Selected))
        {
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('Please select at least one Year.');", true);
            return;
        }
        // "0" and an empty value both count as no buyer chosen.
        if (ddlBuyerName.SelectedValue == "0" || string.IsNullOrEmpty(ddlBuyerName.SelectedValue))
        {
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('Please select a Buyer.');", true);
            return;
        }

        // Joins the checked values with commas. Months 3 and 4 give "3,4". With "All" checked, the
        // other months are unchecked by chkMonths_SelectedIndexChanged, which gives "All".
        string selectedMonths = string.Join(",", chkMonths.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string selectedYears = string.Join(",", lstYears.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));

        // These two strings are empty when the user picked nothing, or when the lists were never
        // filled because no buyer change posted back.
        string selectedlocations = string.Join(",", lstLocations.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string selectedcategories = string.Join(",", lstCategories.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        // Check if at least one filter is selected
        if (string.IsNullOrEmpty(selectedMonths) && string.IsNullOrEmpty(selectedYears) && string.IsNullOrEmpty(selectedlocations) && string.IsNullOrEmpty(selectedcategories))
        {
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('Please select at least one filter (Month, Year, Location, or Category).');", true);
            return;
        }
        // The Hashtable maps procedure parameter names to values. Filters left empty are not added
        // at all, rather than sent as empty strings.
        Dataaccess objData = new Dataaccess();
        Hashtable hash = new Hashtable();

        hash.Add("@buyerid", ddlBuyerName.SelectedValue);

        // Add parameters only if filters are selected
        if (!string.IsNullOrEmpty(selectedMonths))
            hash.Add("@monthid", selectedMonths); // comma-separated values
        if (!string.IsNullOrEmpty(selectedYears))
            hash.Add("@yearid", selectedYears);
        if (!string.IsNullOrEmpty(selectedlocations))
            hash.Add("@locationvar", selectedlocations);
        if (!string.IsNullOrEmpty(selectedcategories))
            hash.Add("@categoryvar", selectedcategories);
        // The same result table feeds the grid and, after the extra columns are added and the rows
        // filtered, the charts.
        DataTable dt = objData.GetDatatableExecuteStoreProcedure("summariseporeportcriteria", hash);

        // The grid binds here, so gvMISReport_RowDataBound inserts the month totals now. The grid
        // rows are built before Total_Saving_Cr and Saving_Percent are added to the table, and
        // before the table is filtered.
        gvMISReport.DataSource = dt;
        gvMISReport.DataBind();

        // Convert Total_Savings to Crores
        if (!dt.Columns.Contains("Total_Saving_Cr"))
            dt.Columns.Add("Total_Saving_Cr", typeof(double));
        // Converts rupees to crores. A Total_Savings of 25,000,000 becomes 2.5. A null or
        // unparsable value becomes 0, so the filter below drops that row. Parsing uses the
        // server's current culture.
        foreach (DataRow row in dt.Rows)
        {
            if (row["Total_Savings"] != DBNull.Value && double.TryParse(row["Total_Savings"].ToString(), out double savings))
            {
                row["Total_Saving_Cr"] = savings / 10000000;
            }
            else
            {
                row["Total_Saving_Cr"] = 0;
            }
        }

        // The query is lazy. Any() and CopyToDataTable() each run it, and CopyToDataTable throws
        // on an empty sequence, which is why the Any() check comes first.
        var filtered = dt.AsEnumerable()
                 .Where(r => r.Field<double>("Total_Saving_Cr") > 0);

        if (filtered.Any())
        {
            dt = filtered.CopyToDataTable();   // keep only positive savings
        }
        else
        {
            // With no positive rows, Chart1 and Chart2 get a red message title and lose their
            // series. Chart3 and the visibility flags are left as they were, and the grid keeps
            // the unfiltered rows it was bound with.
            dt.Rows.Clear();
            Chart1.Titles.Clear();
            Chart1.Titles.Add(new Title("No positive savings data available", Docking.Top, new Font("Arial", 12, FontStyle.Bold), Color.Red));
            Chart1.Series.Clear();

            Chart2.Titles.Clear();
            Chart2.Titles.Add(new Title("No positive savings data available", Docking.Top, new Font("Arial", 12, FontStyle.Bold), Color.Red));
            Chart2.Series.Clear();
            return;
        }
        // Counts the remaining rows, not distinct location names. The result appears as
        // "Locations:" in Chart1's title.
        int totalLocations = dt.AsEnumerable().Count();
        double totalSavings = dt.AsEnumerable().Sum(r => r.Field<double>("Total_Saving_Cr"));

        if (!dt.Columns.Contains("Saving_Percent"))
            dt.Columns.Add("Saving_Percent", typeof(double));

        // Each row's share of the filtered total. Rows of 3 Cr and 1 Cr give 75 and 25. The filter
        // kept only positive rows, so the total here is above zero.
        foreach (DataRow row in dt.Rows)
        {
            double saving = row.Field<double>("Total_Saving_Cr");
            if (totalSavings > 0)
                row["Saving_Percent"] = (saving / totalSavings) * 100;
            else
                row["Saving_Percent"] = 0;
        }


        // When the lowest checked month is "All", the location charts and the criteria dropdown
        // are hidden and only Chart3, built below, is shown.
        if (chkMonths.SelectedValue == "All")
        {
            Chart1.Visible = false;
            Chart2.Visible = false;
            ddlcriteria.Visible = false;
        }
        else
        {
            Chart1.Visible = true;
            Chart2.Visible = true;
            ddlcriteria.Visible = true;

            // Chart1 shows crores per location. Its Y axis is hidden because each column carries
            // its value as a label.
            Chart1.Series.Clear();
            Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
            Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
            Chart1.ChartAreas["ChartArea1"].AxisY.Enabled = AxisEnabled.False;

            Chart1.ChartAreas["ChartArea1"].AxisX.Interval = 1;
            Chart1.ChartAreas["ChartArea1"].BackColor = Color.White;

            // Savings in Cr
            Series seriesSaving = new Series("Total Saving by Location");
            seriesSaving.ChartType = SeriesChartType.Column;
            seriesSaving.XValueMember = "location";
            seriesSaving.YValueMembers = "Total_Saving_Cr";
            seriesSaving.IsValueShownAsLabel = true;
            // "#VALY{N2}" prints the point's Y value with two decimals, for example 2.50.
            seriesSaving.Label = "#VALY{N2}";  // Only value, no "Cr"
            seriesSaving.LabelForeColor = Color.Gray;
            seriesSaving.Font = new Font("Arial", 9, FontStyle.Bold);
            seriesSaving.Color = Color.FromArgb(25, 118, 150);
            Chart1.Series.Add(seriesSaving);

            // SelectedItem is the first checked month, so the title names only that month,
            // followed by the comma-joined years.
            Title title = new Title(
    $"Total Rs {totalSavings:N2} Cr | Locations: {totalLocations} | {chkMonths.SelectedItem.Text}-{selectedYears}",
    Docking.Top, new Font("Arial", 14, FontStyle.Bold), Color.Black);
            title.BackColor = Color.LightGray;
            Chart1.Titles.Clear();
            Chart1.Titles.Add(title);
            // The annotation position uses the chart's relative coordinates, which place it near
            // the top-left corner. Chart1.Annotations is not cleared, so each rebuild within a
            // request adds another annotation.
            TextAnnotation annotation = new TextAnnotation();
            // Top-left annotation
            annotation.X = 10;  // small margin from left
            annotation.Y = 5;   // small margin from top

            annotation.Font = new Font("Arial", 12, FontStyle.Bold);
            annotation.ForeColor = Color.Black;
            annotation.BackColor = Color.LightYellow;

            Chart1.Annotations.Add(annotation);

            // Saving %
            Chart2.Series.Clear();
            Chart2.ChartAreas["ChartArea2"].AxisX.MajorGrid.Enabled = false;
            Chart2.ChartAreas["ChartArea2"].AxisY.MajorGrid.Enabled = false;
            Chart2.ChartAreas["ChartArea2"].AxisY.Enabled = AxisEnabled.True;
            Chart2.ChartAreas["ChartArea2"].AxisX.Interval = 1;
            Chart2.ChartAreas["ChartArea2"].BackColor = Color.White;
            Chart2.ChartAreas["ChartArea2"].AxisY.LabelStyle.Format = "{0}%";
            // Shares can never exceed 100, so the percent axis is capped at 100.
            Chart2.ChartAreas["ChartArea2"].AxisY.Maximum = 100;

            Series seriesSavingPct = new Series("Saving % by Location");
            seriesSavingPct.ChartType = SeriesChartType.Column;
            seriesSavingPct.XValueMember = "location";
            seriesSavingPct.YValueMembers = "Saving_Percent";
            seriesSavingPct.IsValueShownAsLabel = true;
            seriesSavingPct.Label = "#VALY{N2}%";
            seriesSavingPct.LabelForeColor = Color.Gray;
            seriesSavingPct.Font = new Font("Arial", 9, FontStyle.Bold);
            seriesSavingPct.Color = Color.FromArgb(76, 175, 80);
            Chart2.Series.Add(seriesSavingPct);

            // Both charts bind after their series are configured, so XValueMember and
            // YValueMembers read "location" and the computed columns from the filtered table.
            Chart2.DataSource = dt;
            Chart2.DataBind();
            Chart2.ChartAreas["ChartArea2"].AxisX.Title = "Location";
            Chart2.ChartAreas["ChartArea2"].AxisY.Title = "Saving %";
            Chart1.DataSource = dt;
            Chart1.DataBind();
            Chart1.ChartAreas["ChartArea1"].AxisX.Title = "Location";
            Chart1.ChartAreas["ChartArea1"].AxisY.Title = "Saving (Cr)";
        }


        // Builds a twelve-column chart by running poreportmonthwise once per calendar month. It
        // passes only the month, the comma-joined years and the buyer, so location and category
        // filters do not affect it.
        if (chkMonths.SelectedValue == "All")
        {
            Chart3.Visible = true;
            Chart3.Series.Clear();
            Chart3.ChartAreas["ChartArea3"].AxisX.MajorGrid.Enabled = false;
            Chart3.ChartAreas["ChartArea3"].AxisY.MajorGrid.Enabled = false;
            Chart3.ChartAreas["ChartArea3"].AxisX.Interval = 1;
            Chart3.ChartAreas["ChartArea3"].BackColor = Color.White;
            // Prepare a DataTable for month-wise data
            DataTable dtMonthWise = new DataTable();
            dtMonthWise.Columns.Add("Month", typeof(string));
            dtMonthWise.Columns.Add("Total_Saving_Cr", typeof(double));

            // The comma-joined year list is passed as is, as the criteria method does for the
            // same procedure.
            string selectedYear = selectedYears;

            // All twelve months are queried, whichever months are checked. A month with no rows
            // gets a 0 column, so the X axis always lists every month in order.
            for (int m = 1; m <= 12; m++)
            {
                // Fetch data for this month and year
                Hashtable hashMonth = new Hashtable();
                hashMonth.Add("@monthid", m.ToString());
                hashMonth.Add("@yearid", selectedYear);
                hashMonth.Add("@buyerid", ddlBuyerName.SelectedValue);

                DataTable dtMonthData = objData.GetDatatableExecuteStoreProcedure("poreportmonthwise", hashMonth);

                // Sum Total_Savings for the month
                double monthTotalSaving = 0;
                // Values from all rows for the month are summed in crores. Rows of 10,000,000 and
                // 5,000,000 give 1.5. Null or unparsable values add nothing.
                if (dtMonthData != null && dtMonthData.Rows.Count > 0)
                {
                    foreach (DataRow row in dtMonthData.Rows)
                    {
                        if (row["Total_Savings"] != DBNull.Value && double.TryParse(row["Total_Savings"].ToString(), out double saving))
                            monthTotalSaving += saving / 10000000; // convert to Cr
                    }
                }

                // Month names come from the current culture, the same as the labels in the month
                // checklist.
                string monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m);
                dtMonthWise.Rows.Add(monthName, monthTotalSaving);
            }

            // Add series for month-wise saving
            Series seriesMonthSaving = new Series("Month Wise Saving");
            // The column labels add " Cr" here, unlike Chart1's plain "#VALY{N2}" labels.
            seriesMonthSaving.ChartType = SeriesChartType.Column;
            seriesMonthSaving.XValueMember = "Month";
            seriesMonthSaving.YValueMembers = "Total_Saving_Cr";
            seriesMonthSaving.IsValueShownAsLabel = true;
            seriesMonthSaving.Label = "#VALY{N2} Cr";
            seriesMonthSaving.LabelForeColor = Color.DarkBlue;
            seriesMonthSaving.Font = new Font("Arial", 9, FontStyle.Bold);
            seriesMonthSaving.Color = Color.FromArgb(255, 152, 0);
            Chart3.Series.Add(seriesMonthSaving);

            // selectedYear can be a list such as "Y1,Y2" when several years are checked. The title
            // shows it exactly as joined.
            string chart3Title = string.Format(
    "Month-wise Savings for Year {0} | Buyer: {1}",
    selectedYear,
    ddlBuyerName.SelectedItem.Text
);

            // Create title
            Title title = new Title(
                chart3Title,
                Docking.Top,
                new Font("Arial", 14, FontStyle.Bold),
                Color.Black
            );

            // Set background color
            title.BackColor = Color.LightGray;

            // Attach title to Chart3
            Chart3.Titles.Clear();
            Chart3.Titles.Add(title);

            // Bind DataTable
            Chart3.DataSource = dtMonthWise;
            // Chart3 binds to the month table built above, not to the procedure's result table.
            Chart3.DataBind();

            // Axis titles
            Chart3.ChartAreas["ChartArea3"].AxisX.Title = "Month";
            Chart3.ChartAreas["ChartArea3"].AxisY.Title = "Saving (Cr)";
        }

        else
        {
            // When a specific month comes first, the month-wise chart is hidden and only Chart1
            // and Chart2 remain.
            Chart3.Visible = false;
        }
    }

    /// <summary>
    /// Builds the report when specific months are checked. Validation, the procedure call, grid
    /// binding and the crore and percent columns match BindBarChartbarchart. After that, either
    /// every month is checked and Chart3 gets one column per month, or Chart1 and Chart2 get one
    /// column series per month returned, with location or category on the X axis.
    /// </summary>
    private void BindBarChartbarchartcriteria(string criteria)
    {
        // Validate selections
        if (!chkMonths.Items.Cast<ListItem>().Any(i => i.Selected))
        {
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('Please select at least one Month.');", true);
            return;
        }
        if (!lstYears.Items.Cast<ListItem>().Any(i => i.Selected))
        {
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('Please select at least one Year.');", true);
            return;
        }
        // Same buyer rule as the all-months method: "0" or an empty value stops the request with
        // an alert.
        if (ddlBuyerName.SelectedValue == "0" || string.IsNullOrEmpty(ddlBuyerName.SelectedValue))
        {
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('Please select a Buyer.');", true);
            return;
        }

        string selectedMonths = string.Join(",", chkMonths.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string selectedYears = string.Join(",", lstYears.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));

        string selectedlocations = string.Join(",", lstLocations.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        // Same joining as the all-months method. Here the month string holds only numeric values,
        // such as "1,2,3", because "All" is unchecked on this path.
        string selectedcategories = string.Join(",", lstCategories.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        // Check if at least one filter is selected
        if (string.IsNullOrEmpty(selectedMonths) && string.IsNullOrEmpty(selectedYears) && string.IsNullOrEmpty(selectedlocations) && string.IsNullOrEmpty(selectedcategories))
        {
            ClientScript.RegisterStartupScript(GetType(), "alert", "alert('Please select at least one filter (Month, Year, Location, or Category).');", true);
            return;
        }

        // Fetch data
        Dataaccess objData = new Dataaccess();
        Hashtable hash = new Hashtable();
        hash.Add("@buyerid", ddlBuyerName.SelectedValue);
        if (!string.IsNullOrEmpty(selectedMonths))
            hash.Add("@monthid", selectedMonths);
        if (!string.IsNullOrEmpty(selectedYears))
            hash.Add("@yearid", selectedYears);
        if (!string.IsNullOrEmpty(selectedlocations))
            hash.Add("@locationvar", selectedlocations);
        if (!string.IsNullOrEmpty(selectedcategories))
            hash.Add("@categoryvar", selectedcategories);
        // Same procedure and parameter set as BindBarChartbarchart, so both views show the same
        // rows in the grid.
        DataTable dt = objData.GetDatatableExecuteStoreProcedure("summariseporeportcriteria", hash);
        gvMISReport.DataSource = dt;
        gvMISReport.DataBind();

        if (!dt.Columns.Contains("Total_Saving_Cr"))
            dt.Columns.Add("Total_Saving_Cr", typeof(double));

        foreach (DataRow row in dt.Rows)
        {
            // Same rupee-to-crore conversion. A null or unparsable value becomes 0 and is dropped
            // by the filter that follows.
            if (row["Total_Savings"] != DBNull.Value && double.TryParse(row["Total_Savings"].ToString(), out double savings))
            {
                row["Total_Saving_Cr"] = savings / 10000000;
            }
            else
            {
                row["Total_Saving_Cr"] = 0;
            }
        }

        // Keep only rows with positive savings
        var filtered = dt.AsEnumerable()
            .Where(r => r.Field<double>("Total_Saving_Cr") > 0);

        // CopyToDataTable throws on an empty sequence, so it runs only when at least one positive
        // row exists.
        if (filtered.Any())
        {
            dt = filtered.CopyToDataTable();
        }
        else
        {
            // The empty case matches the all-months method: Chart1 and Chart2 show a red message,
            // and Chart3 is left as it was.
            dt.Rows.Clear();
            Chart1.Titles.Clear();
            Chart1.Titles.Add(new Title("No positive savings data available", Docking.Top, new Font("Arial", 12, FontStyle.Bold), Color.Red));
            Chart1.Series.Clear();
            Chart2.Titles.Clear();
            Chart2.Titles.Add(new Title("No positive savings data available", Docking.Top, new Font("Arial", 12, FontStyle.Bold), Color.Red));
            Chart2.Series.Clear();
            return;
        }

        // Counts rows, not distinct names, so a location that appears in two months counts twice
        // in the title.
        int totalLocations = dt.AsEnumerable().Count();
        double totalSavings = dt.AsEnumerable().Sum(r => r.Field<double>("Total_Saving_Cr"));

        // Calculate Saving_Percent only for filtered rows (not for dropped ones)
        if (!dt.Columns.Contains("Saving_Percent"))
            dt.Columns.Add("Saving_Percent", typeof(double));

        // Each row's share of the filtered total. Rows of 6, 3 and 1 Cr give 60, 30 and 10.
        foreach (DataRow row in dt.Rows)
        {
            double saving = row.Field<double>("Total_Saving_Cr");
            row["Saving_Percent"] = totalSavings > 0 ? (saving / totalSavings) * 100 : 0;
        }

        // ---- Decide X-axis based on criteria ----
        string xAxis = (criteria.ToLower() == "category") ? "category" : "location";
        // Only "category", in any letter case, switches the axis to categories. Every other value
        // uses "location", so the procedure's result must have columns with these names.
        string xAxisTitle = (criteria.ToLower() == "category") ? "Category" : "Location";
        // "All" is unchecked whenever this method runs, so the count covers specific months only.
        // More than 11 means all twelve are checked.
        int totalMonths = chkMonths.Items.Cast<ListItem>().Count(i => i.Selected);
        // ---------------------------
        // MONTH-WISE CHART (totalMonths > 11)
        // ---------------------------
        if (totalMonths > 11)
        {

            // ---------------------------
            // RESTORE MONTH vs TOTAL_SAVINGS CHART
            // ---------------------------
            Chart1.Visible = false;
            // The month-wise view replaces the location and category charts and the criteria
            // dropdown.
            Chart2.Visible = false;
            ddlcriteria.Visible = false;
            Chart3.Visible = true;

            Chart3.Series.Clear();
            Chart3.ChartAreas["ChartArea3"].AxisX.MajorGrid.Enabled = false;
            Chart3.ChartAreas["ChartArea3"].AxisY.MajorGrid.Enabled = false;
            Chart3.ChartAreas["ChartArea3"].AxisX.Interval = 1;
            Chart3.ChartAreas["ChartArea3"].BackColor = Color.White;

            // Prepare a DataTable for month-wise data
            DataTable dtMonthWise = new DataTable();
            dtMonthWise.Columns.Add("Month", typeof(string));
            dtMonthWise.Columns.Add("Total_Saving_Cr", typeof(double));
            // Queries poreportmonthwise only for checked months, in list order. Here that is all
            // twelve, January first. Location and category filters are not sent.
            foreach (ListItem li in chkMonths.Items)
            {
                if (li.Selected)
                {
                    // The value is the month number "1" to "12", set by LoadMonths. It goes to
                    // @monthid as an int, where the all-months method sends a string.
                    int m = Convert.ToInt32(li.Value);
                    // Fetch data for this month and year
                    Hashtable hashMonth = new Hashtable();
                    hashMonth.Add("@monthid", m);
                    hashMonth.Add("@yearid", selectedYears);
                    hashMonth.Add("@buyerid", ddlBuyerName.SelectedValue);

                    DataTable dtMonthData = objData.GetDatatableExecuteStoreProcedure("poreportmonthwise", hashMonth);

                    // Sum Total_Savings for the month
                    double monthTotalSaving = 0;
                    // Sums the month's rows in crores. Null or unparsable values add nothing, and
                    // a month with no rows gets a 0 column.
                    if (dtMonthData != null && dtMonthData.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtMonthData.Rows)
                        {
                            if (row["Total_Savings"] != DBNull.Value && double.TryParse(row["Total_Savings"].ToString(), out double saving))
                                monthTotalSaving += saving / 10000000; // convert to Cr
                        }
                    }

                    string monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m);
                    dtMonthWise.Rows.Add(monthName, monthTotalSaving);
                }

            }

            // Add month-wise saving series
            Series seriesMonthSaving = new Series("Month Wise Saving");
            seriesMonthSaving.ChartType = SeriesChartType.Column;
            seriesMonthSaving.XValueMember = "Month";
            seriesMonthSaving.YValueMembers = "Total_Saving_Cr";
            seriesMonthSaving.IsValueShownAsLabel = true;
            seriesMonthSaving.Label = "#VALY{N2} Cr";
            seriesMonthSaving.LabelForeColor = Color.DarkBlue;
            seriesMonthSaving.Font = new Font("Arial", 9, FontStyle.Bold);
            // Uses the same blue as Chart1 in the all-months method, where the all-months Chart3
            // uses orange.
            seriesMonthSaving.Color = Color.FromArgb(25, 118, 150);
            Chart3.Series.Add(seriesMonthSaving);

            //---------width of th bar
            int pointCount = Chart3.Series[0].Points.Count;

            if (pointCount <= 2)
            {
                // PointWidth is the fraction of each X slot that a column fills. 0.4 keeps one or
                // two columns from stretching across the chart.
                Chart3.Series[0]["PointWidth"] = "0.4";  // narrow bars
            }
            else
            {
                Chart3.Series[0]["PointWidth"] = "0.8";  // default
            }

            //--------
            string chart3Title = string.Format(
             "Month-wise Savings for Year(s) {0} | Buyer: {1}",
             selectedYears,           // year(s) selected
             ddlBuyerName.SelectedItem.Text  // buyer name
         );

            // Create title
            Title monthTitle = new Title(
                chart3Title,
                Docking.Top,
                new Font("Arial", 14, FontStyle.Bold),
                Color.Black
            );

            // Set background color
            monthTitle.BackColor = Color.LightGray;

            // Attach title to Chart3
            Chart3.Titles.Clear();
            Chart3.Titles.Add(monthTitle);

            // Bind DataTable
            Chart3.DataSource = dtMonthWise;
            // Binding fills the series from dtMonthWise through the Month and Total_Saving_Cr
            // members set above.
            Chart3.DataBind();

            // Axis titles
            Chart3.ChartAreas["ChartArea3"].AxisX.Title = "Month";
            Chart3.ChartAreas["ChartArea3"].AxisY.Title = "Saving (Cr)";
            // Returns so that the location and category charts below are not built or shown.
            return; // Stop the rest of the function
        }

        // ---------------------------
        // LOCATION / CATEGORY CHART
        // ---------------------------
        Chart1.Visible = true;
        Chart2.Visible = true;
        // The month-wise chart is hidden when the per-month location or category charts are shown.
        Chart3.Visible = false;
        Chart1.Series.Clear();
        Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
        Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
        Chart1.ChartAreas["ChartArea1"].AxisY.Enabled = AxisEnabled.True;
        Chart1.ChartAreas["ChartArea1"].AxisX.Interval = 1;
        Chart1.ChartAreas["ChartArea1"].BackColor = Color.White;

        // A five-colour palette cycled by series index. The sixth month returned reuses the first
        // colour (5 % 5 = 0).
        Color[] barColors = {
    Color.FromArgb(25, 118, 150),
    Color.FromArgb(76, 175, 80),
    Color.FromArgb(255, 152, 0),
    Color.FromArgb(244, 67, 54),
    Color.FromArgb(156, 39, 176)
};

        // Each month gets its own series → values will align to axis automatically
        List<string> months = dt.AsEnumerable().Select(r => r["monthid"].ToString()).Distinct().ToList();

        // One series per distinct monthid, in the order the rows come back. Each series is filled
        // from only its month's rows and shares the location or category X axis, so the month
        // columns for one X value stand side by side.
        for (int i = 0; i < months.Count; i++)
        {
            string month = months[i];
            Series seriesSaving = new Series("Saving - " + month);
            seriesSaving.ChartType = SeriesChartType.Column;
            seriesSaving.XValueMember = xAxis;
            seriesSaving.YValueMembers = "Total_Saving_Cr";
            seriesSaving.IsValueShownAsLabel = true;
            seriesSaving.Label = "#VALY{N2}";
            seriesSaving.LabelForeColor = Color.Black;
            seriesSaving.Font = new Font("Arial", 9, FontStyle.Bold);
            seriesSaving["LabelStyle"] = "Top";
            seriesSaving.SmartLabelStyle.Enabled = true;
            seriesSaving.SmartLabelStyle.AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.Yes;
            // The dt.Select filter compares monthid as text, for example "monthid = '3'".
            // Points.DataBind then takes X from the chosen axis column and Y from Total_Saving_Cr.
            seriesSaving.Color = barColors[i % barColors.Length];

            // filter rows for this month
            seriesSaving.Points.DataBind(dt.Select($"monthid = '{month}'"), xAxis, "Total_Saving_Cr", null);

            Chart1.Series.Add(seriesSaving);
        }

        Title title = new Title(
            $"Total Rs {totalSavings:N2} Cr | {xAxisTitle}: {totalLocations} | Months: {selectedMonths} | Year(s): {selectedYears}",
            Docking.Top,
            new Font("Arial", 14, FontStyle.Bold),
            Color.Black
        );
        title.BackColor = Color.LightGray;
        Chart1.Titles.Clear();
        Chart1.Titles.Add(title);
        // The series already hold their points from Points.DataBind, so this bind adds no rows
        // from a data source.
        Chart1.DataBind();

        // At least one row survived the filter, so at least one series exists. The bar width
        // follows the point count of the first month's series only.
        int pointCount1 = Chart1.Series[0].Points.Count;
        if (pointCount1 <= 2)
        {
            Chart1.Series[0]["PointWidth"] = "0.4";  // narrow bars
        }
        else
        {
            Chart1.Series[0]["PointWidth"] = "0.8";  // default
        }

        Chart1.ChartAreas["ChartArea1"].AxisX.Title = xAxisTitle;
        Chart1.ChartAreas["ChartArea1"].AxisY.Title = "Saving (Cr)";

        // ---------------------------
        // SAVING PERCENTAGE CHART
        // ---------------------------
        Chart2.Series.Clear();
        Chart2.ChartAreas["ChartArea2"].AxisX.MajorGrid.Enabled = false;
        Chart2.ChartAreas["ChartArea2"].AxisY.MajorGrid.Enabled = false;
        Chart2.ChartAreas["ChartArea2"].AxisY.LineWidth = 0;
        Chart2.ChartAreas["ChartArea2"].AxisY.MajorTickMark.Enabled = true;
        Chart2.ChartAreas["ChartArea2"].AxisY.LabelStyle.Enabled = true;
        // Format "#" shows whole numbers on the percent axis, such as 25 rather than 25.00.
        Chart2.ChartAreas["ChartArea2"].AxisY.LabelStyle.Format = "#";
        Chart2.ChartAreas["ChartArea2"].AxisY.Enabled = AxisEnabled.True;
        Chart2.ChartAreas["ChartArea2"].AxisX.Interval = 1;
        Chart2.ChartAreas["ChartArea2"].BackColor = Color.White;
        Chart2.ChartAreas["ChartArea2"].AxisY.Maximum = 100;

        for (int i = 0; i < months.Count; i++)
        {
            string month = months[i];
            Series seriesPct = new Series("Saving% - " + month);
            seriesPct.ChartType = SeriesChartType.Column;
            seriesPct.XValueMember = xAxis;
            // The percent columns read the procedure's own "total_savingper" column for each
            // month's rows, and the labels round to whole numbers ("#VALY{N0}").
            seriesPct.YValueMembers = "total_savingper";
            seriesPct.IsValueShownAsLabel = true;
            seriesPct.Label = "#VALY{N0}";
            seriesPct.LabelForeColor = Color.Black;
            seriesPct.Font = new Font("Arial", 9, FontStyle.Bold);
            seriesPct["LabelStyle"] = "Top";
            seriesPct.SmartLabelStyle.Enabled = true;
            seriesPct.SmartLabelStyle.AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.Yes;
            seriesPct.Color = barColors[i % barColors.Length];
            seriesPct.Points.DataBind(dt.Select($"monthid = '{month}'"), xAxis, "total_savingper", null);
            Chart2.Series.Add(seriesPct);

        }

        Chart2.DataBind();

        // As with Chart1, the first series' point count decides the column width for the whole
        // chart.
        int pointCount2 = Chart2.Series[0].Points.Count;
        if (pointCount2 <= 2)
        {
            Chart2.Series[0]["PointWidth"] = "0.4";  // narrow bars
        }
        else
        {
            Chart2.Series[0]["PointWidth"] = "0.8";  // default
        }
        Chart2.ChartAreas["ChartArea2"].AxisX.Title = xAxisTitle;
        Chart2.ChartAreas["ChartArea2"].AxisY.Title = "Saving %";
    }

    private void GetBuyerDetails()
    {
        DataTable dt7 = bidderDetails.GetTotalBuyerDetails();
        if (dt7 != null && dt7.Rows.Count > 0)
        {
            ddlBuyerName.DataSource = dt7;
            ddlBuyerName.DataTextField = "ICName";
            ddlBuyerName.DataValueField = "MemberId";
            ddlBuyerName.DataBind();
        }
    }

    protected void btnclearfilter_Click(object sender, EventArgs e)
    {
        // Sends the browser to Final_DashBoard.aspx, so nothing selected on this page carries
        // over.
        Response.Redirect("Final_DashBoard.aspx");
    }
    /// <summary>
    /// These counters belong to the page instance of one request. They carry one month's running
    /// sums between gvMISReport_RowDataBound calls, and AddMonthTotalRow reads them to build each
    /// total row.
    /// </summary>
    private string currentMonth = "";
    private decimal monthSavingTotal = 0;
    private decimal monthSavingPctTotal = 0;
    private decimal monthAvgSavingPctTotal = 0;
    private int monthVendorTotal = 0;
    private int rowCount = 0;
    /// <summary>
    /// Adds a total row at each month break. It assumes rows arrive grouped by Monthid. For rows
    /// with months 3, 3, 4: the first row sets currentMonth to "3" and both "3" rows accumulate.
    /// The "4" row inserts "3 - Total" above itself, resets the counters and switches to "4". The
    /// footer then adds "4 - Total".
    /// </summary>
    protected void gvMISReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string rowMonth = DataBinder.Eval(e.Row.DataItem, "Monthid").ToString();
            // The first data row starts the first group instead of causing a break.
            if (string.IsNullOrEmpty(currentMonth)) currentMonth = rowMonth;

            if (rowMonth != currentMonth)
            {
                int rowIndex = e.Row.RowIndex;
                int headerRowIndex = gvMISReport.Rows.Count > 0 ? gvMISReport.Rows[0].RowIndex : 0; // row after header
                // Controls[0] is the grid's inner table, whose Rows include the header. Inserting
                // at this row's own index places the total directly above the first row of the new
                // month.
                int insertAt = ((Table)gvMISReport.Controls[0]).Rows.GetRowIndex(e.Row);
                // Insert month total row BEFORE this new month
                AddMonthTotalRow(currentMonth, insertAt);

                // reset counters for new month
                monthSavingTotal = 0;
                monthSavingPctTotal = 0;
                monthAvgSavingPctTotal = 0;
                monthVendorTotal = 0;
                rowCount = 0;

                // update month
                currentMonth = rowMonth;
            }

            // Accumulate current row values
            decimal saving = 0, savingPct = 0, avgSavingPct = 0;
            int vendorCount = 0;

            if (e.Row.DataItem != null)
            {
                // A missing or unparsable value leaves its variable at 0, so the month still
                // counts the row in rowCount.
                decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "Total_Savings").ToString(), out saving);
                decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "total_savingper").ToString(), out savingPct);
                int.TryParse(DataBinder.Eval(e.Row.DataItem, "total_Vendorcnt").ToString(), out vendorCount);
                decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "avg_loc_cat_month_percentage").ToString(), out avgSavingPct);
            }

            monthSavingTotal += saving;
            monthSavingPctTotal += savingPct;
            monthAvgSavingPctTotal += avgSavingPct;
            monthVendorTotal += vendorCount;
            // rowCount is the divisor for the month's average percentage in AddMonthTotalRow.
            rowCount++;
        }
        else if (e.Row.RowType == DataControlRowType.Footer)
        {
            // Add last month's footer
            int insertAt = ((Table)gvMISReport.Controls[0]).Rows.GetRowIndex(e.Row);
            // Closes the last month's group. Without this call, only months that are followed by
            // another month would get a total row.
            AddMonthTotalRow(currentMonth, insertAt);
        }
    }

    /// <summary>
    /// Builds a six-cell row: the month label, a blank cell, the vendor total, the average of
    /// avg_loc_cat_month_percentage, and two dashes. The cells line up with the grid's columns by
    /// position only. It reads the counters as they stand, so it must be called before they are
    /// reset.
    /// </summary>
    private void AddMonthTotalRow(string month, int insertIndex)
    {
        GridViewRow totalRow = new GridViewRow(0, 0, DataControlRowType.DataRow, DataControlRowState.Normal);

        TableCell monthCell = new TableCell();
        monthCell.Text = month + " - Total";
        // A ColumnSpan of 0 renders no colspan attribute, so the label fills just the first
        // column.
        monthCell.ColumnSpan = 0;
        monthCell.Font.Bold = true;
        monthCell.BackColor = System.Drawing.Color.LightGray;
        totalRow.Cells.Add(monthCell);

        totalRow.Cells.Add(new TableCell());

        // Vendor count total
        TableCell vendorTotalCell = new TableCell();
        vendorTotalCell.Text = monthVendorTotal.ToString();
        vendorTotalCell.Font.Bold = true;
        totalRow.Cells.Add(vendorTotalCell);

        // Average saving percentage
        TableCell avgSavingPctCell = new TableCell();
        // A plain mean over the month's rows. Values of 10 and 20 give 15.00, and the rowCount
        // check avoids dividing by zero.
        decimal avgSavingPctTotal = rowCount > 0 ? monthAvgSavingPctTotal / rowCount : 0;
        avgSavingPctCell.Text = avgSavingPctTotal.ToString("N2");
        avgSavingPctCell.Font.Bold = true;
        totalRow.Cells.Add(avgSavingPctCell);

        // Extra columns
        TableCell extra1 = new TableCell();
        extra1.Text = "-";
        totalRow.Cells.Add(extra1);

        TableCell extra2 = new TableCell();
        extra2.Text = "-";
        totalRow.Cells.Add(extra2);

        // Insert at given index
        ((Table)gvMISReport.Controls[0]).Rows.AddAt(insertIndex, totalRow);
    }

    /// <summary>
    /// The location and category lists depend on the buyer, so both are reloaded whenever the buyer
    /// changes.
    /// </summary>
    protected void ddlBuyerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadLocations();
        LoadCategories();
    }

    /// <summary>
    /// Sends the grid's HTML, with image tags for the visible charts, under an Excel content type
    /// and an attachment name. Excel opens that HTML as a sheet. The charts are not rebuilt here,
    /// so the output reflects their state in this request.
    /// </summary>
    protected void btnExportExcel_Click(object sender, EventArgs e)
    {
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=Summary_Report.xls");
        Response.Charset = "";
        Response.ContentType = "application/vnd.ms-excel";

        using (StringWriter sw = new StringWriter())
        {
            using (HtmlTextWriter hw = new HtmlTextWriter(sw))
            {

                // This rendering works outside the server form because of the
                // VerifyRenderingInServerForm override.
                gvMISReport.RenderControl(hw);
                // 2️⃣ Add Chart1 only if it has a valid series
                if (Chart1.Visible && Chart1.Series.Any(s => s.Points.Count > 0))
                {
                    // Each export overwrites the same chart1.png file. The img src is the server's
                    // physical path returned by MapPath, and the run of line breaks after the
                    // image leaves room before the next item in the sheet.
                    string path1 = Server.MapPath("~/Forward/MarketMaker/ExcelFilesWithChart/chart1.png");
                    Chart1.SaveImage(path1, ChartImageFormat.Png);
                    hw.Write("<br/><br/><img src='" + path1 + "' /><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/>");
                }

                // 3️⃣ Add Chart2 only if valid
                if (Chart2.Visible && Chart2.Series.Any(s => s.Points.Count > 0))
                {
                    // Chart2 is written only when it is visible and at least one of its series has
                    // points, so the empty-data message charts are left out.
                    string path2 = Server.MapPath("~/Forward/MarketMaker/ExcelFilesWithChart/chart2.png");
                    Chart2.SaveImage(path2, ChartImageFormat.Png);
                    hw.Write("<br/><br/><img src='" + path2 + "' /><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/>");
                }

                // 4️⃣ Add Chart3 only if valid
                if (Chart3.Visible && Chart3.Series.Any(s => s.Points.Count > 0))
                {
                    // Chart3 is saved to its own fixed file name with the same visibility and
                    // points check, so it appears only after a month-wise view.
                    string path3 = Server.MapPath("~/Forward/MarketMaker/ExcelFilesWithChart/chart3.png");
                    Chart3.SaveImage(path3, ChartImageFormat.Png);
                    hw.Write("<br/><br/><img src='" + path3 + "' /><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/>");
                }
                Response.Output.Write(sw.ToString());
                Response.Flush();
                // Response.End stops the request after the flush, so no page markup follows the
                // exported content.
                Response.End();
            }
        }

    }
}
