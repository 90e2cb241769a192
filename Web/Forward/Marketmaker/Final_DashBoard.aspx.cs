/*
 * Builds a savings dashboard for one buyer. On the first request it fills the month, year and
 * buyer pickers, and choosing a buyer then loads that buyer's locations and categories. Submit,
 * criteria change and saving-type switch all lead to BindBarChartbarchartcriteria, which checks
 * the filters, runs a stored procedure, binds gvMISReport and draws either the month-wise Chart3
 * or Chart1, Chart2 and Chart6 plus the Pre/Post RA charts from BindRAChart. The saving type lives
 * in ViewState["SavingType"] and defaults to "Saving" when unset. While the grid binds, per-month
 * subtotals build up in instance fields and are inserted as extra rows. The export saves the
 * charts as PNG files and serves the grid and images as a Word-readable HTML download.
 */
using BusinessLayer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;

public partial class Forward_Marketmaker_Final_DashBoard : System.Web.UI.Page
{
    DataTable dt7 = new DataTable();
    /// <summary>
    /// Shared by GetBuyerDetails, LoadLocations and LoadCategories; the last two set MemberID to
    /// the selected buyer before each query.
    /// </summary>
    BidderDetails bidderDetails = new BidderDetails();
    protected string labels = "";
    protected string savingPrice = "";
    protected string savingPct = "";
    /// <summary>
    /// Running state for gvMISReport_RowDataBound: currentMonth holds the monthid of the group
    /// being summed, and the fields below collect that group's sums until AddMonthTotalRow writes
    /// them out and they are reset.
    /// </summary>
    string currentMonth = "";
    decimal monthSavingTotal;
    decimal monthSavingPctTotal;
    decimal monthAvgSavingPctTotal;
    int monthVendorTotal;
    int rowCount;

    /// <summary>
    /// Setup runs only on the first GET; on postbacks the list items come back through view state,
    /// so filling them again would duplicate them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Hd1.Text = "Saving Analysis";
            LoadMonths();
            LoadYears();
            // Only buyers are loaded here; locations and categories stay empty until
            // ddlBuyerName_SelectedIndexChanged runs for a chosen buyer.
            GetBuyerDetails();
            lstYears.ClearSelection();
            // Preselects the first year so the year check in BindBarChartbarchartcriteria passes
            // by default.
            if (lstYears.Items.Count > 0)
                lstYears.SelectedIndex = 0;
            // Starts with "All" ticked, but the other months stay enabled here because only
            // chkMonths_SelectedIndexChanged disables them.
            if (chkMonths.Items.FindByValue("All") != null)
            {
                chkMonths.ClearSelection();
                chkMonths.Items.FindByValue("All").Selected = true;
            }
        }

    }

    /// <summary>
    /// Makes "All" exclusive. Example: with January ticked, ticking All clears and disables
    /// January, so the joined selection becomes just "All". Unticking All enables the months again
    /// but ticks none of them.
    /// </summary>
    protected void chkMonths_SelectedIndexChanged(object sender, EventArgs e)
    {
        var allItem = chkMonths.Items.FindByValue("All");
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
    /// Same exclusive-"All" rule as the month list, applied to the location list.
    /// </summary>
    protected void lstLocations_SelectedIndexChanged(object sender, EventArgs e)
    {
        var all = lstLocations.Items.FindByValue("All");
        if (all != null && all.Selected)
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
    /// Same exclusive-"All" rule as the month list, applied to the category list.
    /// </summary>
    protected void lstCategories_SelectedIndexChanged(object sender, EventArgs e)
    {
        var all = lstCategories.Items.FindByValue("All");
        if (all != null && all.Selected)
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
    /// Item values are month numbers "1" to "12", and the text is the current culture's month name.
    /// "All" sits first, at index 0, and these values are later joined with commas for the stored
    /// procedures.
    /// </summary>
    void LoadMonths()
    {
        chkMonths.Items.Add(new ListItem("All", "All"));
        for (int m = 1; m <= 12; m++)
        {
            string monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m);
            chkMonths.Items.Add(new ListItem(monthName, m.ToString()));
        }
    }

    void LoadYears()
    {
        // Fills six entries, 2025 through 2030 inclusive.
        int currentYear = 2025;
        for (int y = currentYear; y <= currentYear + 5; y++)
        {
            lstYears.Items.Add(new ListItem(y.ToString(), y.ToString()));
        }
    }
    /// <summary>
    /// Clearing first keeps items from a previously selected buyer from piling up. Text and value
    /// both come from the location column, so the procedure gets location names.
    /// </summary>
    void LoadLocations()
    {
        bidderDetails.MemberID = ddlBuyerName.SelectedValue;
        DataTable dt5 = bidderDetails.GetTotalLocations();
        lstLocations.Items.Clear();
        if (dt5 != null && dt5.Rows.Count > 0)
        {
            lstLocations.DataSource = dt5;
            lstLocations.DataTextField = "location";
            lstLocations.DataValueField = "location";
            lstLocations.DataBind();
            // Inserted after DataBind because binding replaces all the items. If the buyer has no
            // locations, the list stays empty.
            lstLocations.Items.Insert(0, new ListItem("All", "All"));
        }
    }
    /// <summary>
    /// Same as LoadLocations, using the MainCatDesc column for both text and value.
    /// </summary>
    void LoadCategories()
    {
        bidderDetails.MemberID = ddlBuyerName.SelectedValue;
        DataTable dt6 = bidderDetails.GetTotalCategories();
        lstCategories.Items.Clear();
        if (dt6 != null && dt6.Rows.Count > 0)
        {
            lstCategories.DataSource = dt6;
            lstCategories.DataTextField = "MainCatDesc";
            lstCategories.DataValueField = "MainCatDesc";
            lstCategories.DataBind();
            // As with locations, "All" is added only when the buyer has categories.
            lstCategories.Items.Insert(0, new ListItem("All", "All"));
        }
    }
    /// <summary>
    /// The export button and criteria dropdown are shown before validation, so they stay visible
    /// even when a check below returns early.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        btnExportExcel.Visible = true;
        ddlcriteria.Visible = true;
        BindBarChartbarchartcriteria(ddlcriteria.SelectedValue.ToString());
    }

    /// <summary>
    /// Redraws with the new criteria while reusing the current month, year, location and category
    /// selections.
    /// </summary>
    protected void ddlcriteria_SelectedIndexChanged(object sender, EventArgs e)
    {
        string selectedCriteria = ddlcriteria.SelectedValue;
        BindBarChartbarchartcriteria(selectedCriteria);

    }

    /// <summary>
    /// Draws every chart for the current filters. A criteria value of "category", in any case,
    /// groups by category, and any other value groups by location.
    /// </summary>
    private void BindBarChartbarchartcriteria(string criteria)
    {
        string savingType = "Saving";
        // Stays unset until btngrp_Click stores a value, so the default "Saving" applies.
        if (this.ViewState["SavingType"] != null)
        {
            savingType = this.ViewState["SavingType"].ToString();
        }

        bool isMonthSelected = chkMonths.Items.Cast<ListItem>().Any(i => i.Selected);
        bool isYearSelected = lstYears.Items.Cast<ListItem>().Any(i => i.Selected);

        // Each check returns right after registering its alert, so at most one script under the
        // "alert" key is registered per call.
        if (!isMonthSelected)
        {
            ClientScript.RegisterStartupScript(
                this.GetType(),
                "alert",
                "alert('Please select at least one Month.');",
                true);
            return;
        }
        if (!isYearSelected)
        {
            ClientScript.RegisterStartupScript(
                this.GetType(),
                "alert",
                "alert('Please select at least one Year.');",
                true);
            return;
        }
        // Both "0" and an empty value count as no buyer.
        if (ddlBuyerName.SelectedValue == "0" || string.IsNullOrEmpty(ddlBuyerName.SelectedValue))
        {
            ClientScript.RegisterStartupScript(
                this.GetType(),
                "alert",
                "alert('Please select a Buyer.');",
                true);
            return;
        }

        // Produces strings such as "1,3,5" or "All", which go to the procedure as single
        // comma-separated parameters.
        string selectedMonths = string.Join(",",
           chkMonths.Items.Cast<ListItem>()
           .Where(i => i.Selected)
           .Select(i => i.Value));

        string selectedYears = string.Join(",",
            lstYears.Items.Cast<ListItem>()
            .Where(i => i.Selected)
            .Select(i => i.Value));

        string selectedLocations = string.Join(",",
            lstLocations.Items.Cast<ListItem>()
            .Where(i => i.Selected)
            .Select(i => i.Value));

        string selectedCategories = string.Join(",",
            lstCategories.Items.Cast<ListItem>()
            .Where(i => i.Selected)
            .Select(i => i.Value));

        if (string.IsNullOrEmpty(selectedMonths) &&
        string.IsNullOrEmpty(selectedYears) &&
        string.IsNullOrEmpty(selectedLocations) &&
        string.IsNullOrEmpty(selectedCategories))
        {
            ClientScript.RegisterStartupScript(
                this.GetType(),
                "alert",
                "alert('Please select at least one filter (Month, Year, Location, or Category).');",
                true);
            return;
        }

        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        // Keys are the procedure's parameter names. Optional filters are left out when nothing is
        // ticked; for example, no location ticked means @locationvar is absent.
        Hashtable ht = new Hashtable();

        ht.Add("@buyerid", ddlBuyerName.SelectedValue);

        if (!string.IsNullOrEmpty(selectedMonths))
            ht.Add("@monthid", selectedMonths);

        if (!string.IsNullOrEmpty(selectedYears))
            ht.Add("@yearid", selectedYears);

        if (!string.IsNullOrEmpty(selectedLocations))
            ht.Add("@locationvar", selectedLocations);

        if (!string.IsNullOrEmpty(selectedCategories))
            ht.Add("@categoryvar", selectedCategories);


        // The rest of the method reads Total_Savings, total_annulaisedsavings, monthid,
        // total_savingper and the location or category column from this result.
        DataTable dt = dataaccess.GetDatatableExecuteStoreProcedure("summariseporeportcriteria", ht);


        // The grid is bound to the full result before the positive-only filter below, so it lists
        // every row. gvMISReport_RowDataBound runs during this call and inserts the month
        // subtotals.
        gvMISReport.DataSource = dt;
        gvMISReport.DataBind();
        // 2) Convert Total Saving to Crores
        DataTable dt11 = dt.Copy();
        // dt11, copied just above, keeps the unfiltered rows without this column; Chart6 groups it
        // later.
        if (!dt.Columns.Contains("Total_Saving_Cr"))
            dt.Columns.Add("Total_Saving_Cr", typeof(double));

        // Example: a Total_Savings of 25,000,000 becomes 2.5. A null or unparsable value becomes
        // 0, which the positive filter below then drops.
        foreach (DataRow row in dt.Rows)
        {
            double savingValue;
            if (row["Total_Savings"] != DBNull.Value &&
                double.TryParse(row["Total_Savings"].ToString(), out savingValue))
                row["Total_Saving_Cr"] = savingValue / 10000000; // convert to crores
            else
                row["Total_Saving_Cr"] = 0; // default if DBNull or cannot parse
        }
        // Determine which column to filter on
        string savingColumn = "Total_Saving_Cr"; // default normal savings
        // The annualised column stays in rupees while the default one is in crores: the filter
        // tests only its sign, the shares are ratios, and Chart1 divides it into crores.
        if (savingType == "Annualized")
        {
            savingColumn = "total_annulaisedsavings";
        }

        // 3) Positive savings only
        var positiveSavings = dt.AsEnumerable()
            .Where(r => r[savingColumn] != DBNull.Value && Convert.ToDouble(r[savingColumn]) > 0);


        // positiveSavings is a deferred query that runs again at each use. CopyToDataTable throws
        // on an empty sequence, which is why Any is tested first.
        if (positiveSavings.Any()) // at least one positive row
        {
            // show chart
            dt = positiveSavings.CopyToDataTable();
        }
        else
        {
            // No positive savings → show "No data" message
            dt.Rows.Clear();

            // Only Chart1 and Chart2 are cleared here. The grid is already bound, and Chart3 to
            // Chart6 keep whatever they last showed.
            Chart1.Titles.Clear();
            Chart1.Titles.Add(new Title("No positive savings data available",
                Docking.Top, new System.Drawing.Font("Arial", 12, FontStyle.Bold), Color.Red));
            Chart1.Series.Clear();

            Chart2.Titles.Clear();
            Chart2.Titles.Add(new Title("No positive savings data available",
                Docking.Top, new System.Drawing.Font("Arial", 12, FontStyle.Bold), Color.Red));
            Chart2.Series.Clear();

            return; // stop, don’t draw chart
        }      // Total Savings + number of auctions

        int auctionCount = dt.AsEnumerable().Count();     // Number of rows (auctions)
        // Summed over positive rows only, in the units of savingColumn: crores by default, rupees
        // for Annualized.
        double totalSaving = dt.AsEnumerable().Sum(r => Convert.ToDouble(r[savingColumn]));

        if (!dt.Columns.Contains("Saving_Percent")) dt.Columns.Add("Saving_Percent", typeof(double));

        foreach (DataRow row in dt.Rows)
        {
            double currentSaving = Convert.ToDouble(row[savingColumn]);
            // Each row's share of the total. Example: savings of 3 and 1 give 75 and 25.
            row["Saving_Percent"] = totalSaving > 0 ? (currentSaving / totalSaving) * 100 : 0;
        }
        string xAxisField = criteria.ToLower() == "category" ? "category" : "location";
        // ===== Axis Title Mapping =====
        string xAxisTitle = criteria.ToLower() == "category" ? "Category" : "Location";

        // The count includes the "All" item. Ticking only All gives 1 and the normal branch, 11
        // months also give the normal branch, and all twelve months ticked give 12 and the
        // month-wise view.
        int selectedMonthCount = chkMonths.Items
    .Cast<ListItem>()
    .Count(i => i.Selected);

        // ======= Month-wise Savings when >11 Months =======
        if (selectedMonthCount > 11)
        {
            // The month-wise view replaces Chart1 and Chart2. The other branch shows them again.
            Chart1.Visible = false;
            Chart2.Visible = false;
            ddlcriteria.Visible = false;
            // Chart3 is cleared and reconfigured on every call, so series from earlier requests
            // don't stack up.
            Chart3.Visible = true;
            Chart3.Series.Clear();

            // --- Chart settings ---
            Chart3.ChartAreas["ChartArea3"].AxisX.MajorGrid.Enabled = false;
            Chart3.ChartAreas["ChartArea3"].AxisY.MajorGrid.Enabled = false;
            Chart3.ChartAreas["ChartArea3"].AxisX.Interval = 1;       // Show all months
            Chart3.ChartAreas["ChartArea3"].BackColor = Color.White;  // Plot area white

            // --- Prepare DataTable ---
            DataTable dt22 = new DataTable();
            dt22.Columns.Add("Month", typeof(string));
            dt22.Columns.Add("Total_Saving_Cr", typeof(double));

            // Loop selected months in order
            foreach (ListItem item in chkMonths.Items)
            {
                if (item.Selected)
                {
                    // Item values here are month numbers, which GetMonthName below turns into axis
                    // labels.
                    int monthId = Convert.ToInt32(item.Value);

                    // --- Call stored procedure to get total savings for this month ---
                    Hashtable monthHt = new Hashtable();
                    monthHt.Add("@monthid", monthId);
                    // One procedure call per ticked month. The year parameter is the full comma
                    // list, and location and category are not passed, so these monthly totals
                    // ignore those filters.
                    monthHt.Add("@yearid", selectedYears);
                    monthHt.Add("@buyerid", ddlBuyerName.SelectedValue);

                    DataTable monthDt = dataaccess.GetDatatableExecuteStoreProcedure("poreportmonthwise", monthHt);

                    // Sum up Total_Savings
                    double monthSaving = 0;
                    if (monthDt != null && monthDt.Rows.Count > 0)
                    {
                        foreach (DataRow row in monthDt.Rows)
                        {
                            if (row["Total_Savings"] != DBNull.Value &&
                                double.TryParse(row["Total_Savings"].ToString(), out double val))
                            {
                                // Each month's rows are added up in crores, and months with no
                                // rows plot as 0.
                                monthSaving += val / 10000000; // Convert INR → Crores
                            }
                        }
                    }

                    // Month name → for X-axis
                    string monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(monthId);

                    // Add row to chart dataset
                    dt22.Rows.Add(monthName, monthSaving);
                }
            }

            // --- Series ---
            Series s3 = new Series("Month Wise Saving");
            // The label template shows each bar's value with two decimals and a "Cr" suffix.
            s3.ChartType = SeriesChartType.Column;
            s3.XValueMember = "Month";
            s3.YValueMembers = "Total_Saving_Cr";
            s3.IsValueShownAsLabel = true;
            s3.Label = "#VALY{N2} Cr";
            s3.LabelForeColor = Color.DarkBlue;
            s3.Font = new System.Drawing.Font("Arial", 9, FontStyle.Bold);
            s3.Color = Color.FromArgb(25, 118, 150);

            Chart3.Series.Add(s3);
            // ✅ Dynamic bar width based on number of months
            int monthCount = dt22.Rows.Count;
            // One or two bars are drawn narrower (0.4) so they don't fill the whole width; three
            // or more use 0.8.
            if (monthCount <= 2)
                Chart3.Series[0]["PointWidth"] = "0.4";
            else
                Chart3.Series[0]["PointWidth"] = "0.8";

            // --- Title (Years as title) ---
            string titleText = string.Format("Month-wise Savings for Year(s) {0} | Buyer: {1}",
                                    selectedYears,
                                    ddlBuyerName.SelectedItem.Text);

            Title tt = new Title(titleText,
                                 Docking.Top,
                                 new System.Drawing.Font("Arial", 14, FontStyle.Bold),
                                 Color.Black);
            tt.BackColor = Color.LightGray;

            Chart3.Titles.Clear();
            Chart3.Titles.Add(tt);

            // Binding goes through XValueMember and YValueMembers, and the bars follow dt22's row
            // order, which is the list's January-to-December order.
            Chart3.DataSource = dt22;
            Chart3.DataBind();

            // --- Axis labels ---
            Chart3.ChartAreas["ChartArea3"].AxisX.Title = "Month";
            Chart3.ChartAreas["ChartArea3"].AxisY.Title = "Saving (Cr)";

        }
        else
        {
            // Shows Chart1 and Chart2 again and hides Chart3, in case an earlier request used the
            // month-wise view.
            Chart1.Visible = true;
            Chart2.Visible = true;
            ddlcriteria.Visible = true;
            Chart3.Visible = false;
            //2.TOP: Auction Value (Saving)
            Color[] monthColors = new Color[]
            {
    Color.FromArgb(25, 118, 150),   // Ocean Blue
    Color.FromArgb(76, 175, 80),     // Forest Green
    Color.FromArgb(255, 152, 0),     // Warm Orange
    Color.FromArgb(244, 67, 54),     // Signal Red
    Color.FromArgb(156, 39, 176)     // Deep Violet
            };
            // Months come in the order they first appear in the positive rows. Each one becomes a
            // Chart2 series coloured from monthColors by index modulo 5, so the sixth month reuses
            // the first colour.
            List<string> distinctMonths = dt.AsEnumerable()
                                            .Select(r => r["monthid"].ToString())
                                            .Distinct()
                                            .ToList();

            Chart1.Series.Clear();
            Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
            Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
            Chart1.ChartAreas["ChartArea1"].AxisY.Enabled = AxisEnabled.True;

            Chart1.ChartAreas["ChartArea1"].AxisX.Interval = 1;// Show all months
            Chart1.ChartAreas["ChartArea1"].BackColor = Color.White;

            // ---- Group by Location or Category for single series ---
            var groupedData = dt.AsEnumerable()
                .GroupBy(r => r.Field<string>(xAxisField))
                .Select(g => new
                {
                    Category = g.Key,
                    TotalSavingCr = g.Sum(r => Convert.ToDecimal(r[savingColumn])) / (savingType == "Annualized" ? 10000000m : 1m)
                })
                .ToList();

            // groupedData above sums savingColumn per location or category across all months.
            // Annualized sums are divided by 10,000,000 there, and the default column is already
            // in crores, so every bar is in crores. Example: two Pune rows of 1.2 and 0.3 give one
            // Pune bar of 1.5.
            var s1 = new Series("Total Saving")
            {
                ChartType = SeriesChartType.Column,
                IsValueShownAsLabel = true,
                Label = "#VALY{N2} Cr",
                LabelForeColor = Color.Black,
                Font = new System.Drawing.Font("Arial", 9, FontStyle.Bold),
                Color = Color.FromArgb(25, 118, 150)
            };

            // your x-axis field
            foreach (var item in groupedData)
            {
                // Points are added one by one rather than through a data source, one per group in
                // grouping order.
                s1.Points.AddXY(item.Category, item.TotalSavingCr);
            }
            Chart1.Series.Add(s1);

            // Y-axis always with Cr
            Chart1.ChartAreas["ChartArea1"].AxisY.LabelStyle.Format = "N2";
            // Recalculates the axis scale now that the points are in place.
            Chart1.ChartAreas["ChartArea1"].RecalculateAxesScale();

            // ---- Title ---
            decimal totalSaving1 = groupedData.Sum(x => x.TotalSavingCr);
            // The total in the title is the sum of the bars, and the count is the number of
            // distinct locations or categories.
            Title title1 = new Title(
                $"Total Rs {totalSaving1:N2} Cr | {xAxisTitle}: {groupedData.Count} | Year(s): {selectedYears}",
                Docking.Top,
                new System.Drawing.Font("Arial", 14, FontStyle.Bold),
                Color.Black)
            { BackColor = Color.LightGray };

            Chart1.Titles.Clear();
            Chart1.Titles.Add(title1);
            int pointCount = s1.Points.Count;
            // Same width rule as Chart3: 0.4 for up to two bars, otherwise 0.8.
            s1.CustomProperties = pointCount <= 2 ? "PointWidth=0.4" : "PointWidth=0.8";
            // ---- Axis Titles ---
            Chart1.ChartAreas["ChartArea1"].AxisX.Title = xAxisTitle;
            // Only the Y-axis title depends on the saving type; the values are crores in both
            // cases.
            if (savingType == "Annualized")
            { Chart1.ChartAreas["ChartArea1"].AxisY.Title = "Total Annualized Saving (Cr)"; }
            else { Chart1.ChartAreas["ChartArea1"].AxisY.Title = "Total Saving (Cr)"; }

            Chart1.ChartAreas["ChartArea1"].AxisY.LabelStyle.Format = "N2";

            Chart1.DataBind();


            //2. Avg Saving % chart

            Chart2.Series.Clear();
            Chart2.ChartAreas["ChartArea2"].AxisX.MajorGrid.Enabled = false;
            Chart2.ChartAreas["ChartArea2"].AxisY.MajorGrid.Enabled = false;
            Chart2.ChartAreas["ChartArea2"].AxisY.LineWidth = 0;      // hide line
            Chart2.ChartAreas["ChartArea2"].AxisY.MajorTickMark.Enabled = true;
            Chart2.ChartAreas["ChartArea2"].AxisY.LabelStyle.Enabled = true;
            Chart2.ChartAreas["ChartArea2"].AxisY.LabelStyle.Format = "#";
            Chart2.ChartAreas["ChartArea2"].AxisY.Enabled = AxisEnabled.True;

            Chart2.ChartAreas["ChartArea2"].AxisX.Interval = 1;// Show all months
            Chart2.ChartAreas["ChartArea2"].BackColor = Color.White;
            // Fixes the top of the percentage axis at 100.
            Chart2.ChartAreas["ChartArea2"].AxisY.Maximum = 100;

            for (int i = 0; i < distinctMonths.Count; i++)
            {
                string month = distinctMonths[i];

                // The month is part of the series name because series names must be unique within
                // a chart, and distinctMonths has no repeats.
                Series s = new Series(savingType == "Annualized"
                    ? "Average Of Annualized Saving% - " + month
                    : "Average Of Saving% - " + month)
                {
                    ChartType = SeriesChartType.Column,
                    XValueMember = xAxisField,
                    YValueMembers = "total_savingper",
                    IsValueShownAsLabel = true,
                    Label = "#VALY{N0}",
                    LabelForeColor = Color.Black,
                    Font = new System.Drawing.Font("Arial", 9, FontStyle.Bold),
                    ["LabelStyle"] = "Top",
                    SmartLabelStyle = { Enabled = true, AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.Yes },
                    Color = monthColors[i % monthColors.Length]
                };
                // Axis titles are set on every pass with the same values, so the last pass decides
                // nothing new.
                Chart2.ChartAreas["ChartArea2"].AxisX.Title = xAxisTitle;
                if (savingType == "Annualized")
                    Chart2.ChartAreas["ChartArea2"].AxisY.Title = "Annualized Average Of Saving %";
                else
                    Chart2.ChartAreas["ChartArea2"].AxisY.Title = "Average Of Saving %";
                // Binds the positive rows of this month only, with x from the grouping column and
                // y from total_savingper. Rows are not grouped here, so two rows for the same
                // location give two points.
                s.Points.DataBind(dt.Select("monthid = '" + month + "'"), xAxisField, "total_savingper", null);

                Chart2.Series.Add(s);
            }
            // The series are already filled from DataRow arrays, so this call has no DataSource of
            // its own to bind.
            Chart2.DataBind();

            // ✅ Auto bar width based on number of points
            int monthCount = Chart2.Series[0].Points.Count;
            // The width rule is applied to the first month's series only, and is based on that
            // series' point count; the other series keep the default width.
            if (monthCount <= 2)
                Chart2.Series[0]["PointWidth"] = "0.4";
            else
                Chart2.Series[0]["PointWidth"] = "0.8";


            // dt11 is the unfiltered snapshot, so Chart6 includes zero and negative rows and does
            // not follow savingType.
            DataTable allBuyerDt = dt11;


            // Chart6 is rebuilt from empty collections, so its area, titles and legend don't build
            // up across postbacks.
            Chart6.Series.Clear();
            Chart6.ChartAreas.Clear();
            Chart6.Titles.Clear();
            Chart6.Legends.Clear();

            // -------- Make chart BIGGER --------
            Chart6.Height = Unit.Pixel(550);

            // ===== ChartArea =====
            ChartArea ca = new ChartArea("ChartArea6");

            ca.AxisX.MajorGrid.Enabled = false;
            ca.AxisY.MajorGrid.Enabled = false;
            // An interval of 1 puts a label under every category.
            ca.AxisX.Interval = 1;
            ca.AxisY.Enabled = AxisEnabled.True;
            ca.BackColor = Color.White;
            ca.AxisX.Title = "Category";
            ca.AxisY.Title = "Values (Cr)";

            ca.AxisX.Title = "Category";
            ca.AxisX.TitleFont = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
            ca.AxisY.TitleFont = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
            // Y labels use two decimals, to match the crore values.
            ca.AxisY.LabelStyle.Format = "N2";
            Chart6.ChartAreas.Add(ca);

            // -------- Chart area bigger --------
            ca.Position = new ElementPosition(5, 5, 90, 90);
            // Positions are percentages of the chart (Position) and of the area
            // (InnerPlotPosition), which makes the plot larger than the default layout.
            ca.InnerPlotPosition = new ElementPosition(10, 5, 85, 85);

            // ===== Savings Series =====
            Series s1z = new Series("Savings (Cr)")
            {
                ChartType = SeriesChartType.Column,
                Color = System.Drawing.Color.SeaGreen,
                IsValueShownAsLabel = true,
                LabelForeColor = System.Drawing.Color.Black,
                Font = new System.Drawing.Font("Arial", 9, FontStyle.Bold)
            };
            // This width is replaced below once the number of categories is known.
            s1z["PointWidth"] = "0.4";
            // ===== Annualized Series =====
            Series s2 = new Series("Annualised Savings (Cr)")
            {
                ChartType = SeriesChartType.Column,
                Color = System.Drawing.Color.CornflowerBlue,
                IsValueShownAsLabel = true,
                LabelForeColor = System.Drawing.Color.Black,
                Font = new System.Drawing.Font("Arial", 9, FontStyle.Bold)
            };
            s2["PointWidth"] = "0.4";
            // Groups on "categoryname" if the table has it, then "category", then the grouping
            // column used by the other charts. Both sums below treat DBNull as 0 and always divide
            // by 10,000,000, and the groups are sorted by name.
            string categoryField =
                allBuyerDt.Columns.Contains("categoryname") ? "categoryname" :
                allBuyerDt.Columns.Contains("category") ? "category" :
                xAxisField;

            // ===== Group by Category Field =====
            var grouped = allBuyerDt.AsEnumerable()
                .GroupBy(r => r.Field<string>(categoryField))
                .Select(g => new
                {
                    Category = g.Key,
                    TotalSavingCr = g.Sum(r => r["Total_Savings"] == DBNull.Value ? 0m : Convert.ToDecimal(r["Total_Savings"])) / 10000000m,
                    TotalAnnualizedCr = g.Sum(r => r["total_annulaisedsavings"] == DBNull.Value ? 0m : Convert.ToDecimal(r["total_annulaisedsavings"])) / 10000000m
                })
                .OrderBy(x => x.Category)
                .ToList();

            // ===== Fill Series + Show text INSIDE chart =====
            foreach (var item in grouped)
            {
                // Add points and capture indexes for per-point label decoration
                int pointIndexS1 = s1z.Points.AddXY(item.Category, item.TotalSavingCr);
                // Both series get one point per group in the same order, so their indices line up.
                // The returned index is used to style that exact point.
                int pointIndexS2 = s2.Points.AddXY(item.Category, item.TotalAnnualizedCr);

                // Show values inside bar always visible
                s1z.Points[pointIndexS1].Label = $"{item.TotalSavingCr:N2} Cr";
                // A per-point label overrides the series label, so every bar shows its value with
                // two decimals and "Cr".
                s2.Points[pointIndexS2].Label = $"{item.TotalAnnualizedCr:N2} Cr";

                // Better visibility
                s1z.Points[pointIndexS1].LabelForeColor = Color.Black;
                s2.Points[pointIndexS2].LabelForeColor = Color.Black;

                // Keep text straight and inside bars
                s1z.Points[pointIndexS1].LabelAngle = 0;
                s2.Points[pointIndexS2].LabelAngle = 0;
            }


            // ✅ Calculate max value for Y-axis padding
            double maxValue = (double)Math.Ceiling(grouped.Max(x => Math.Max(x.TotalSavingCr, x.TotalAnnualizedCr)) * 1.2m);

            // ✅ Apply to chart area
            ca.AxisY.Maximum = maxValue; // adds 20% padding above tallest bar
            // Example: a tallest bar of 4.3 gives 4.3 × 1.2 = 5.16, rounded up to 6. The axis then
            // runs from -0.3 to 6, which leaves room for labels above the bars and a little space
            // below zero.
            ca.AxisY.Minimum = -(maxValue * 0.05);

            // ===== Add Series AFTER labels adjusted =====
            Chart6.Series.Add(s1z);
            // Series are added in this order, so savings bars sit to the left of the annualised
            // bars in each category.
            Chart6.Series.Add(s2);

            int pointCount2 = grouped.Count;

            // Savings & annualised series
            s1z["PointWidth"] = pointCount2 <= 2 ? "0.4" : "0.8";
            // Same width rule as Chart1, based on the number of categories.
            s2["PointWidth"] = pointCount2 <= 2 ? "0.4" : "0.8";


            // ===== Title =====
            Title title6 = new Title("Category-wise Savings", Docking.Top,
                        new System.Drawing.Font("Arial", 14, FontStyle.Bold), Color.Black);

            title6.BackColor = Color.LightGray;

            Chart6.Titles.Add(title6);

            // ===== Legend =====
            Legend legend = new Legend("Legend6")
            {
                Docking = Docking.Bottom,
                Alignment = StringAlignment.Center,
                BackColor = Color.White
            };
            // The legend docks at the bottom and is centred.
            Chart6.Legends.Add(legend);

            s1z.LegendText = "Savings (Cr)";
            // Legend text matches the series names. BindRAChart, which draws Chart4 and Chart5, is
            // called next only in this branch, so the month-wise view leaves those charts
            // unchanged.
            s2.LegendText = "Annualised Savings (Cr)";


            // ======= Bottom: Round-wise progress (RA Chart) =======
            BindRAChart();
        }
    }
    void GetBuyerDetails()
    {
        DataTable dt2 = bidderDetails.GetTotalBuyerDetailsMM();

        if (dt2 != null && dt2.Rows.Count > 0)
        {
            ddlBuyerName.DataSource = dt2;
            ddlBuyerName.DataTextField = "ICName";
            ddlBuyerName.DataValueField = "MemberId";
            ddlBuyerName.DataBind();
        }
    }

    protected void btnclearfilter_Click(object sender, EventArgs e)
    {
        // Redirecting produces a fresh GET, so Page_Load rebuilds every picker and the ViewState
        // saving type is lost.
        Response.Redirect("Final_DashBoard.aspx");
    }

    /// <summary>
    /// Rows arrive in the procedure's order and are grouped by consecutive monthid. Example: rows
    /// for months 1, 1, 2 add "1 - Total" above the first month-2 row. The footer branch then adds
    /// the last group's subtotal.
    /// </summary>
    protected void gvMISReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string month = DataBinder.Eval(e.Row.DataItem, "Monthid").ToString();

            // An empty currentMonth means this is the first data row, so it only starts the first
            // group.
            if (string.IsNullOrEmpty(currentMonth))
                currentMonth = month;

            if (month != currentMonth)
            {
                int index = e.Row.RowIndex;
                int headerrowindex = gvMISReport.Rows.Count > 0 ? gvMISReport.Rows[0].RowIndex : 0;
                // The position in the grid's inner Table counts the header and any subtotal rows
                // already inserted, unlike RowIndex. Inserting at this position puts the subtotal
                // directly above the current row.
                int indexway = ((Table)gvMISReport.Controls[0]).Rows.GetRowIndex(e.Row);

                AddMonthTotalRow(currentMonth, indexway);
                // The accumulators are reset after the previous group is written, so the current
                // row is counted in the new group.
                monthSavingTotal = 0;
                monthSavingPctTotal = 0;
                monthAvgSavingPctTotal = 0;
                monthVendorTotal = 0;
                rowCount = 0;
                currentMonth = month;
            }

            decimal total = 0;
            decimal per = 0;
            decimal avgMonth = 0;
            int totalVendor = 0;

            // DBNull values turn into empty strings, TryParse fails on them and leaves 0, so
            // missing values add nothing.
            if (e.Row.DataItem != null)
            {
                decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "Total_Savings").ToString(), out total);
                decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "total_savingper").ToString(), out per);
                int.TryParse(DataBinder.Eval(e.Row.DataItem, "total_Vendorcnt").ToString(), out totalVendor);
                decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "avgmonth").ToString(), out avgMonth);
            }

            monthSavingTotal += total;
            monthSavingPctTotal += per;
            monthAvgSavingPctTotal += avgMonth;
            monthVendorTotal += totalVendor;
            rowCount++;
        }
        else if (e.Row.RowType == DataControlRowType.Footer)
        {
            // This index is just above the footer, so the final month's subtotal comes after its
            // last data row.
            int index = ((Table)gvMISReport.Controls[0]).Rows.GetRowIndex(e.Row);
            AddMonthTotalRow(currentMonth, index);
        }
    }

    /// <summary>
    /// Builds a seven-cell row: the month label, the vendor count and the mean of avgmonth, with
    /// "-" in the other cells. Example: avgmonth values of 10 and 20 over 2 rows give 15.00; zero
    /// rows give 0.
    /// </summary>
    void AddMonthTotalRow(string month, int insertIndex)
    {

        GridViewRow totalRow = new GridViewRow(0, 0, DataControlRowType.DataRow, DataControlRowState.Normal);

        // Month name cell
        TableCell cell0 = new TableCell();
        cell0.Text = month + " - Total";
        cell0.Font.Bold = true;
        cell0.BackColor = Color.LightGray;
        totalRow.Cells.Add(cell0);

        TableCell cell1 = new TableCell();
        cell1.Text = "-";
        totalRow.Cells.Add(cell1);

        TableCell cell2 = new TableCell();
        cell2.Text = monthVendorTotal.ToString();
        cell2.Font.Bold = true;
        totalRow.Cells.Add(cell2);


        // Avg Saving %
        TableCell cell3 = new TableCell();
        decimal avgTotal = rowCount > 0 ? (monthAvgSavingPctTotal / rowCount) : 0;
        cell3.Text = avgTotal.ToString("N2");
        cell3.Font.Bold = true;
        totalRow.Cells.Add(cell3);

        TableCell cell5 = new TableCell();
        cell5.Text = "-";
        totalRow.Cells.Add(cell5);

        TableCell cell7 = new TableCell();
        cell7.Text = "-";
        totalRow.Cells.Add(cell7);

        TableCell cell9 = new TableCell();
        cell9.Text = "-";
        totalRow.Cells.Add(cell9);

        // Inserts into the grid's child Table so the row renders in place without changing the
        // bound data.
        gvMISReport.Controls[0].Controls.AddAt(insertIndex, totalRow);
    }

    /// <summary>
    /// Both lists are reloaded for the newly selected buyer, which also drops any earlier location
    /// or category choices.
    /// </summary>
    protected void ddlBuyerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadLocations();
        LoadCategories();
    }
    /// <summary>
    /// Left empty so that gvMISReport.RenderControl in the export does not throw the usual error
    /// for a control rendered outside a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    /// <summary>
    /// Builds its procedure parameters from the current control selections, in the same shape as
    /// the main query, but calls a different procedure.
    /// </summary>
    private DataTable GetRAReport(string monthid, string yearid, int buyerid, string location, string category)
    {
        DataTable dt = new DataTable();
        string selectedMonths = string.Join(",", chkMonths.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string selectedYears = string.Join(",", lstYears.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string selectedLocations = string.Join(",", lstLocations.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string selectedCategories = string.Join(",", lstCategories.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));

        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        Hashtable ht = new Hashtable();

        ht.Add("@buyerid", ddlBuyerName.SelectedValue);

        if (!string.IsNullOrEmpty(selectedMonths))
            ht.Add("@monthid", selectedMonths);

        if (!string.IsNullOrEmpty(selectedYears))
            ht.Add("@yearid", selectedYears);

        if (!string.IsNullOrEmpty(selectedLocations))
            ht.Add("@locationvar", selectedLocations);

        if (!string.IsNullOrEmpty(selectedCategories))
            ht.Add("@categoryvar", selectedCategories);


        // BindRAChart reads this result by column position and by the names monthid, totalcnt,
        // pretotalvalue and saving.
        dt = dataaccess.GetDatatableExecuteStoreProcedure("summarisepreportvalue", ht);
        return dt;
    }


    /// <summary>
    /// Draws Chart4 (Pre vs Post RA totals with a savings callout) and Chart5 (monthly cases, value
    /// and savings) from one procedure result.
    /// </summary>
    private void BindRAChart()
    {
        string monthid = string.Join(",", chkMonths.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string yearid = string.Join(",", lstYears.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string location = string.Join(",", lstLocations.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        string category = string.Join(",", lstCategories.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));

        int minMonth;
        int maxMonth;

        // Case 1: ALL selected
        if (!string.IsNullOrEmpty(monthid) && monthid.Contains("All"))
        {
            minMonth = 1;
            maxMonth = 12;
        }
        else
        {
            // Case 2: Range / Multiple selection
            string[] months = monthid.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Example: a selection of "3,5,11" gives a title range of March to November. The
            // months in between are not checked.
            var monthnums = months.Select(m => Int32.Parse(m)).ToArray();

            minMonth = monthnums.Min();
            maxMonth = monthnums.Max();
        }

        // Convert numeric month → month name
        DateTime startMonthDate = new DateTime(2000, minMonth, 1);
        // The year 2000 only gives a valid date for formatting; "MMMM" yields the current
        // culture's month name.
        DateTime endMonthDate = new DateTime(2000, maxMonth, 1);

        string minMonthName = startMonthDate.ToString("MMMM");
        string maxMonthName = endMonthDate.ToString("MMMM");

        DataTable dt = GetRAReport(monthid, yearid, Convert.ToInt32(ddlBuyerName.SelectedValue), location, category);


        // With no rows, Chart4 and Chart5 are not cleared and keep what they last showed.
        if (dt.Rows.Count > 0)
        {
            string savingType = "Saving";
            if (this.ViewState["SavingType"] != null)
            {
                savingType = this.ViewState["SavingType"].ToString();
            }

            decimal preRA = 0;
            decimal postRA = 0;

            if (savingType == "Annualized")
            {
                // Totals are read by position from the first row only: columns 9 and 10 for
                // Annualized, 5 and 6 otherwise, and 8 for the case count. A change in the
                // procedure's column order would shift these values.
                preRA = Convert.ToDecimal(dt.Rows[0][9]);
                postRA = Convert.ToDecimal(dt.Rows[0][10]);
            }
            else
            {
                preRA = Convert.ToDecimal(dt.Rows[0][5]);
                postRA = Convert.ToDecimal(dt.Rows[0][6]);
            }

            // The difference is taken in rupees before conversion. Example: 50,000,000 pre and
            // 42,000,000 post give 8,000,000, which becomes 5.0, 4.2 and 0.8 Cr.
            decimal totalSavings = preRA - postRA;   // Savings
            int totalCases = Convert.ToInt32(dt.Rows[0][8]);

            // Convert to Cr
            preRA = preRA / 10000000;
            postRA = postRA / 10000000;
            totalSavings = totalSavings / 10000000;

            // === Chart 4 ===
            Chart4.Series.Clear();
            Chart4.ChartAreas.Clear();
            Chart4.Annotations.Clear();
            Chart4.Titles.Clear();

            // Chart4 is rebuilt from scratch each time, the same way as Chart6.
            ChartArea ca4 = new ChartArea("ChartArea1");
            ca4.AxisX.MajorGrid.Enabled = false;
            ca4.AxisY.MajorGrid.Enabled = false;
            ca4.AxisY.LineColor = System.Drawing.Color.Transparent;
            ca4.AxisY.LabelStyle.Enabled = false;
            // The Y axis is hidden, so the values are read only from the N1 point labels.
            ca4.AxisY.Enabled = AxisEnabled.False;
            Chart4.ChartAreas.Add(ca4);

            Title t4 = new Title("Number of auctions conducted: " + minMonthName + " - " + maxMonthName + " : " + totalCases,
                                 Docking.Top, new System.Drawing.Font("Arial", 12, FontStyle.Bold), Color.Black);
            Chart4.Titles.Add(t4);

            Series sRA = new Series("RAValues");
            sRA.ChartType = SeriesChartType.Column;
            sRA.IsValueShownAsLabel = true;
            sRA.LabelForeColor = Color.Black;
            sRA.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
            sRA["PointWidth"] = "0.4";

            // Pre RA value (X-axis label depends on savingType)
            string preRAX = "L1 Value Pre RA";
            string postRAX = "L1 Value Post RA";
            if (savingType == "Annualized")
            {
                preRAX += " (Annualized)";
                postRAX += " (Annualized)";
            }

            DataPoint p1 = new DataPoint();
            p1.SetValueXY(preRAX, preRA);
            // Labels show one decimal, for example 4.2.
            p1.Label = preRA.ToString("N1");
            sRA.Points.Add(p1);

            DataPoint p2 = new DataPoint();
            p2.SetValueXY(postRAX, postRA);
            p2.Label = postRA.ToString("N1");
            sRA.Points.Add(p2);

            Chart4.Series.Add(sRA);

            // Savings annotation above post RA bar
            CalloutAnnotation call = new CalloutAnnotation();
            call.Text = ((savingType == "Annualized") ? "Annualized Savings: " : "Savings: ") + totalSavings.ToString("N1") + " Cr";
            call.ForeColor = Color.Black;
            call.Font = new System.Drawing.Font("Arial", 11, FontStyle.Bold);
            // Anchored to the second point, the post-RA bar, which always exists because two
            // points are added just above.
            call.AnchorDataPoint = sRA.Points[1];
            call.AnchorAlignment = ContentAlignment.TopCenter;
            call.BackColor = Color.MistyRose;
            Chart4.Annotations.Add(call);

            // Title Heading 
            if (savingType == "Annualized")
            {
                // This title is added after t4, so it stacks below the auction count.
                Chart4.Titles.Add(new Title("(Annualized) - Pre RA vs Post RA (Values in Crores)",
                    Docking.Top, new System.Drawing.Font("Arial", 12, FontStyle.Bold), Color.Black));
            }
            else
            {
                Chart4.Titles.Add(new Title("Pre RA vs Post RA (Values in Crores)",
                    Docking.Top, new System.Drawing.Font("Arial", 12, FontStyle.Bold), Color.Black));
            }


            // === Chart 5 (Month-on-month RA progress) ===
            Chart5.Series.Clear();
            Chart5.ChartAreas.Clear();
            Chart5.Titles.Clear();
            Chart5.Legends.Clear();

            ChartArea ca5 = new ChartArea("ca");
            ca5.AxisX.MajorGrid.Enabled = false;
            ca5.AxisY.MajorGrid.Enabled = false;
            ca5.AxisX.Interval = 1;
            Chart5.ChartAreas.Add(ca5);

            // Only the case series uses whole-number labels (see CreateSeries); the other two are
            // in crores.
            Series casesSeries = CreateSeries("Total cases", Color.Blue, true);
            Series valueSeries = CreateSeries("Contract Value (Pre RA)", Color.Orange, false);
            Series savingsSeries;
            if (savingType == "Annualized")
            {
                savingsSeries = CreateSeries("Annualized Savings (Rs Cr)", Color.Green, false);
            }
            else
            {
                savingsSeries = CreateSeries("Savings (Rs Cr)", Color.Green, false);
            }

            Chart5.Series.Add(casesSeries);
            Chart5.Series.Add(valueSeries);
            Chart5.Series.Add(savingsSeries);

            // One x position per result row, in row order, labelled with the raw monthid value.
            foreach (DataRow row in dt.Rows)
            {
                string monthName = row["monthid"].ToString();
                int cases = Convert.ToInt32(row["totalcnt"]);
                decimal value = Convert.ToDecimal(row["pretotalvalue"]) / 10000000;
                decimal savingsCr;
                if (savingType == "Annualized")
                {
                    decimal preAnnulizedVal = Convert.ToDecimal(row[11]);
                    decimal postAnnulizedVal = Convert.ToDecimal(row[12]);
                    // Annualized savings are taken from positional columns 11 and 12. Example:
                    // 30,000,000 minus 20,000,000 gives 1.0.
                    savingsCr = (preAnnulizedVal - postAnnulizedVal) / 10000000;
                }
                else
                {
                    savingsCr = Convert.ToDecimal(row["saving"]) / 10000000;
                }


                // All three series share the same x labels, so their bars group per month.
                casesSeries.Points.AddXY(monthName, cases);
                valueSeries.Points.AddXY(monthName, value);
                savingsSeries.Points.AddXY(monthName, savingsCr);
            }

            // Title Chart 5 
            Title t5 = new Title("Month on Month Progress",
                                 Docking.Top, new System.Drawing.Font("Arial", 12, FontStyle.Bold), Color.Black);
            Chart5.Titles.Add(t5);

            // The legend docks at the bottom and is centred.
            Legend lg = new Legend("MainLegend2") { Docking = Docking.Bottom, Alignment = StringAlignment.Center };
            Chart5.Legends.Add(lg);
            //Series for show legend
            casesSeries.LegendText = "Total Count";
            valueSeries.LegendText = "Contract Value (Pre RA)";
            if (savingType == "Annualized")
            {
                savingsSeries.LegendText = "Annualized Savings (Rs Cr)";
            }
            else
            {
                savingsSeries.LegendText = "Savings (Rs Cr)";
            }


        }
    }
    /// <summary>
    /// Label formats N0 for counts and N2 otherwise; tooltips show the raw value, with " Cr" added
    /// for money series.
    /// </summary>
    private Series CreateSeries(string name, Color color, bool isCases)
    {
        Series s = new Series(name);
        s.ChartType = SeriesChartType.Column;
        s.Color = color;
        s.IsValueShownAsLabel = true;
        s.LabelForeColor = Color.Black;

        if (isCases)
        {
            s.LabelFormat = "N0";
            s.ToolTip = "#VAL";
        }
        else
        {
            s.LabelFormat = "N2";
            s.ToolTip = "#VAL Cr";
        }

        return s;
    }
    /// <summary>
    /// If neither radio button is checked, "" is stored and Hd1 stays unchanged. Because every
    /// reader compares with "Annualized", that behaves like normal savings.
    /// </summary>
    protected void btngrp_Click(object sender, EventArgs e)
    {
        string savingType = "";
        if (rdoSaving.Checked)
        {
            savingType = "Saving";
            Hd1.Text = "Saving Analysis";
        }
        else if (rdoAnnualized.Checked)
        {
            savingType = "Annualized";
            Hd1.Text = "Annualized Saving Analysis";
        }

        // ViewState keeps the choice across postbacks; both BindBarChartbarchartcriteria and
        // BindRAChart read it.
        this.ViewState["SavingType"] = savingType;

        BindBarChartbarchartcriteria(ddlcriteria.SelectedValue.ToString());
    }

    /// <summary>
    /// Files go into ~/TempCharts, which is created if missing. Fixed file names mean each export
    /// overwrites the images from the one before.
    /// </summary>
    private string SaveChartImage(System.Web.UI.DataVisualization.Charting.Chart chart, string fileName)
    {
        string folderPath = Server.MapPath("~/TempCharts/");
        if (!Directory.Exists(folderPath))
            Directory.CreateDirectory(folderPath);

        // Ensure full path\file name
        string fullPath = folderPath + fileName;

        chart.SaveImage(fullPath, ChartImageFormat.Png);
        return fullPath;
    }
    /// <summary>
    /// The Base64 text is used in data URIs so the exported document carries its images inline.
    /// </summary>
    private string ImageToBase64(string imagePath)
    {
        byte[] imageByteData = File.ReadAllBytes(imagePath);
        return Convert.ToBase64String(imageByteData);
    }

    protected void btnExportExcel_Click(object sender, EventArgs e)
    {
        // ✅ 1. Save charts as temp PNG


        string img1 = SaveChartImage(Chart1, "Chart1.png");
        // Chart3, the month-wise view, is not part of the export.
        string img2 = SaveChartImage(Chart2, "Chart2.png");
        string img4 = SaveChartImage(Chart4, "Chart4.png");
        string img5 = SaveChartImage(Chart5, "Chart5.png");
        string img6 = SaveChartImage(Chart6, "Chart6.png");

        //// ✅ 2. Convert to Base64
        string base64Img1 = ImageToBase64(img1);
        string base64Img2 = ImageToBase64(img2);
        string base64Img4 = ImageToBase64(img4);
        string base64Img5 = ImageToBase64(img5);
        string base64Img6 = ImageToBase64(img6);

        // ✅ 3. Response setup
        Response.Clear();
        Response.Buffer = true;
        Response.Charset = "";
        // The body is HTML, which Word opens because of the msword type and the .doc file name.
        Response.ContentType = "application/msword"; // Word as workaround

        Response.AddHeader("content-disposition", "attachment;filename=SavingReport.doc");

        StringWriter sw = new StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(sw);

        // ✅ Add CSS for grid, header footer
        hw.Write("<html><head><style>");
        // @page and the mso-* properties are Word-specific CSS; the div below assigns this named
        // page to the content so it gets A4 size, margins and borders.
        hw.Write("@page wordExportServer {");
        hw.Write("  size: 21cm 29.7cm;");   // A4 size
        hw.Write("  margin: 1cm;");         // 1 cm margins
        hw.Write("  mso-page-border-top: single;");
        hw.Write("  mso-page-border-left: single;");
        hw.Write("  mso-page-border-bottom: single;");
        hw.Write("  mso-page-border-right: single;");
        hw.Write("  mso-page-border-top-width: 1pt;");
        hw.Write("  mso-page-border-left-width: 1pt;");
        hw.Write("  mso-page-border-bottom-width: 1pt;");
        hw.Write("  mso-page-border-right-width: 1pt;");
        hw.Write("}");



        hw.Write("div#wordExportServer { page: wordExportServer; }");

        // === Word-friendly CSS ===
        hw.Write("body { margin:0; padding:0; text-align:center; font-family:Arial; }");

        // Grid styling
        hw.Write(".grid-table { width:100%; border-collapse:collapse; font-size:14px; }");

        // Header cells get a dark background and white text; body cells are centred, with the last
        // four right-aligned by the rule that follows.
        hw.Write(".grid-table th { background:#343a40; color:white; padding:8px; text-align:center; border:1px solid #ddd; }");
        hw.Write(".grid-table td { padding:8px; text-align:center; border:1px solid #ddd; }");

        // ✅ Right align numeric columns (last 4 columns)
        hw.Write(".grid-table td:nth-last-child(-n+4) { text-align:right; }");

        // Center images
        hw.Write("img { display:block; margin-left:auto; margin-right:auto; }");

        hw.Write("</style></head>");

        // ✅ Corporate Title


        hw.Write("<body>");
        hw.Write("<div id='wordExportServer'>");   // ✅ wrap tables/images inside this div

        hw.Write("<h2 style='color:green;'>Saving Report</h2>");

        // Needs the empty VerifyRenderingInServerForm override above, since the grid is rendered
        // outside the page's form.
        gvMISReport.RenderControl(hw);

        // Images appear in this order: Chart4, Chart5, Chart1, Chart2, Chart6, each scaled to 700
        // pixels wide.
        hw.Write("<br/><img src='data:image/png;base64," + base64Img4 + "' width='700'/><br/>");
        hw.Write("<br/><img src='data:image/png;base64," + base64Img5 + "' width='700'/><br/>");
        hw.Write("<br/><img src='data:image/png;base64," + base64Img1 + "' width='700'/><br/>");
        hw.Write("<br/><img src='data:image/png;base64," + base64Img2 + "' width='700'/><br/>");
        hw.Write("<br/><img src='data:image/png;base64," + base64Img6 + "' width='700'/><br/>");

        hw.Write("</div>");   // ✅ close wordExportServer div
        hw.Write("</body></html>");


        // ✅ 5. Send output

        Response.Write(sw.ToString());
        // Ends the response so that the page's own markup is not appended after the document.
        Response.End();
    }

}
