/*
 * Draws a savings dashboard from the "poreportmonthwise" stored procedure, filtered by month, year
 * and buyer, and optionally by location and category. The first load fills the buyer list. Submit
 * first rebuilds the location and category lists from the procedure's rows, then binds the grid
 * and the charts. Chart1 shows savings in crores per location, Chart2 shows each location's share
 * of the total, and Chart3 shows twelve monthly totals when the month is "All". While the grid
 * binds, its row handler keeps running totals in instance fields and inserts a subtotal row
 * whenever Monthid changes. The chart-type dropdown separately redraws Chart1 as saving % and
 * vendor counts per returned row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;

using System.Drawing;
using BusinessLayer;
using DataLayer;
using System.Collections;
using System.Linq;
using AjaxControlToolkit;



public partial class Forward_Marketmaker_DigitalDash : System.Web.UI.Page
{
    /// <summary>
    /// Holds the last result of the dropdown-refresh query. Only ddlBuyerName_SelectedIndexChanged
    /// writes it, and it starts empty on each request.
    /// </summary>
    DataTable dt7 = new DataTable();
    /// <summary>
    /// Supplies the buyer rows bound into ddlBuyerName by GetBuyerDetails.
    /// </summary>
    BidderDetails bidderDetails = new BidderDetails();
    /// <summary>
    /// Protected so the page markup can read them. The clear-filter handler resets labels and
    /// savingPct to empty strings.
    /// </summary>
    protected string labels = "";
    protected string savingPrice = "";
    protected string savingPct = "";
    /// <summary>
    /// Maps full location names, as they come in the procedure's location column, to short display
    /// codes. BindChart looks names up by exact, case-sensitive key and shows unknown names in
    /// full. Its footer title lists every pair here, whether or not that location is in the data.
    /// </summary>
    Dictionary<string, string> locationShortNames = new Dictionary<string, string>
    {
        { "Sellanex Steel Jharia", "TSJ" },
        { "Sellanex Steel Kalinganagar", "TSK" },
        { "Sellanex Steel Angul", "TSA" },
        { "Sellanex steel Noamundi", "TSN" },
        { "Sellanex steel West Bokaro", "TSWB" }
    };

    #region Page Load Events
    #region Page Load
    /// <summary>
    /// Page load event to initialize page data.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every request, postbacks included, needs an MMID in session. Redirecting with true ends
        // the response so no event handler runs.
        if (Session["MMID"] == null)
        {
            Response.Redirect("MMLogin.aspx", true);
        }

        // The buyer list is filled only on the first GET; on postbacks its items and selection
        // come back from view state. Location and category stay empty until the first submit.
        if (!IsPostBack)
        {
            if (Session["MMID"] != null)
            {
                string x = Session["MMID"].ToString();
                GetBuyerDetails();
            }
            else
            {
                // Not reached: a request without an MMID was already redirected above.
                Response.Redirect("MMLogin.aspx", false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Rebuilds the location and category lists before drawing, keeping the earlier choices when
    /// they are still offered. BindBarChartbarchart then reads ddlLocation and ddlCategory, so this
    /// order matters.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        ddlBuyerName_SelectedIndexChanged(null, null); // Force load dependent dropdowns
        BindBarChartbarchart();
    }

    /// <summary>
    /// Builds a bar series of Total_Savings per location on both Chart1 and Chart2, using only the
    /// month, year and buyer filters. The grid gets a data source here but is not bound.
    /// </summary>
    private void LoadGraphData()
    {
        string selectedmonth = ddlmonth.SelectedValue.Trim();
        // Convert.ToInt32 throws FormatException when the year or buyer value is not numeric, for
        // example when the list has no items.
        int selectedyear = Convert.ToInt32(ddlyear.SelectedValue.Trim());
        int selectedbuyer = Convert.ToInt32(ddlBuyerName.SelectedValue);


        Dataaccess da = new Dataaccess();
        Hashtable ht = new Hashtable();
        ht.Add("@monthid", selectedmonth);
        ht.Add("@yearid", selectedyear);
        ht.Add("@buyerid", selectedbuyer);


        var dt = da.GetDatatableExecuteStoreProcedure("poreportmonthwise", ht);

        // Assigning DataSource alone renders nothing; the grid shows rows only after DataBind is
        // called.
        gvMISReport.DataSource = dt;

        Chart1.Series.Clear();
        Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
        Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;

        Series barSeries = new Series("Total Saving by Location");
        barSeries.ChartType = SeriesChartType.Bar;
        barSeries.XValueMember = "Total_Savings";
        barSeries.YValueMembers = "location";
        barSeries.IsValueShownAsLabel = true;
        barSeries.LabelForeColor = System.Drawing.Color.Black;
        barSeries.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
        Chart1.Series.Add(barSeries);

        // Bind
        Chart1.DataSource = dt;
        Chart1.DataBind();

        Chart1.ChartAreas["ChartArea1"].AxisX.Title = "Location";
        Chart1.ChartAreas["ChartArea1"].AxisY.Title = "Total Saving (₹)";

        // N0 prints grouped whole numbers, so under an English culture 1234567.8 is shown as
        // 1,234,568.
        Chart1.Series[0].Label = "#VALY{N0}"; // format numbers nicely

        //Chart2
        Chart2.Series.Clear();
        Chart2.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
        Chart2.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;

        barSeries.ChartType = SeriesChartType.Bar;
        barSeries.XValueMember = "Total_Savings";
        barSeries.YValueMembers = "location";
        barSeries.IsValueShownAsLabel = true;
        barSeries.LabelForeColor = System.Drawing.Color.Black;
        barSeries.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
        Chart2.Series.Add(barSeries);

        // Bind
        Chart2.DataSource = dt;
        Chart2.DataBind();

        Chart2.ChartAreas["ChartArea1"].AxisX.Title = "Location";
        Chart2.ChartAreas["ChartArea1"].AxisY.Title = "Total Saving (₹)";

        Chart2.Series[0].Label = "#VALY{N0}"; // format numbers nicely
    }

    /// <summary>
    /// The dropdown value goes straight to Enum.Parse, so it must exactly match a SeriesChartType
    /// name such as "Column" or "Line"; any other text throws ArgumentException.
    /// </summary>
    protected void ddlChartType_SelectedIndexChanged(object sender, EventArgs e)
    {
        string chartType = ddlChartType.SelectedValue;

        BindChart(chartType);
    }

    /// <summary>
    /// Redraws Chart1 with two series, saving % and new-vendor count, one point per returned row.
    /// Each point is relabelled month-location-category so rows that share a month can be told
    /// apart.
    /// </summary>
    private void BindChart(string chartType)
    {
        string selectedMonth = ddlmonth.SelectedValue.Trim();
        int selectedYear = Convert.ToInt32(ddlyear.SelectedValue.Trim());
        int selectedBuyer = Convert.ToInt32(ddlBuyerName.SelectedValue);

        // Get location & category from dropdown (or blank if All)
        string locationVar = ddlLocation.SelectedValue != null ? ddlLocation.SelectedValue.Trim() : "";
        string categoryVar = ddlCategory.SelectedValue != null ? ddlCategory.SelectedValue.Trim() : "";

        Dataaccess objDa = new Dataaccess();
        Hashtable htTable = new Hashtable();
        htTable.Add("@monthid", selectedMonth);
        htTable.Add("@yearid", selectedYear);
        htTable.Add("@buyerid", selectedBuyer);

        // A filter is sent only when the value is non-empty, not "0" and not "all" in any case;
        // otherwise the procedure is called without that parameter.
        if (!string.IsNullOrEmpty(locationVar) && locationVar != "0" && locationVar.ToLower() != "all")
        {
            htTable.Add("@locationvar", locationVar);
        }
        if (!string.IsNullOrEmpty(categoryVar) && categoryVar != "0" && categoryVar.ToLower() != "all")
        {
            htTable.Add("@categoryvar", categoryVar);
        }

        var dt = objDa.GetDatatableExecuteStoreProcedure("poreportmonthwise", htTable);

        gvMISReport.DataSource = dt;

        Chart1.Series.Clear();
        Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
        Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;

        // Series 1 → Saving %
        var series1 = new Series("Average Saving %");
        // Both series use the same chart type, so a line and a column chart are never mixed here.
        series1.ChartType = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), chartType);
        series1.XValueMember = "Monthid";
        series1.YValueMembers = "total_savingper";
        series1.BorderWidth = 3;
        series1.MarkerStyle = MarkerStyle.Circle;

        // PointWidth is a custom property that applies to column-style charts; for other types the
        // width is left at its default.
        if (chartType == "Column")
        {
            series1["PointWidth"] = "0.6"; // narrower bars
        }

        Chart1.Series.Add(series1);

        // Series 2 → Vendors
        var series2 = new Series("New Vendor Addition");
        series2.ChartType = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), chartType);
        series2.XValueMember = "Monthid";
        series2.YValueMembers = "total_Vendorcnt";
        series2.BorderWidth = 3;
        series2.MarkerStyle = MarkerStyle.Square;

        if (chartType == "Column")
        {
            series2["PointWidth"] = "0.6";
        }

        Chart1.Series.Add(series2);

        // Bind data
        Chart1.DataSource = dt;
        // DataBind adds one point per table row, in row order, to each series. That is why the
        // loop below can use the row index i as the point index.
        Chart1.DataBind();

        // Custom labels for X-axis
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // For example, Monthid 4 with a mapped location and category "Coal" gives the label
            // "4-code-Coal", where code is that location's short value from the dictionary.
            string month = dt.Rows[i]["Monthid"].ToString();
            string location = dt.Rows[i]["location"].ToString();
            string category = dt.Rows[i]["category"].ToString();

            // Replace with short code for display
            string locationShort = locationShortNames.ContainsKey(location)
                ? locationShortNames[location]
                : location;

            string label = month + "-" + locationShort + "-" + category;

            // Series are found by the names given when they were created, so renaming a series
            // means changing both places.
            Chart1.Series["Average Saving %"].Points[i].AxisLabel = label;
            Chart1.Series["New Vendor Addition"].Points[i].AxisLabel = label;
        }

        // ✅ Add Location Code Mapping
        Chart1.Titles.Clear();

        // Add Location code mapping as a footer title
        Title locTitle = new Title(
            "Location Codes: " + string.Join(", ", locationShortNames.Select(kv => kv.Value + "=" + kv.Key)),
            Docking.Bottom,
            new Font("Arial", 8, FontStyle.Italic),
            Color.Black
        );
        // Rebuilding the titles collection each time keeps the footer from repeating across
        // redraws.
        Chart1.Titles.Add(locTitle);
    }

    ////-----------BarChart-----------
    private void BindBarChartbarchart()
    {
        // Main report path: query, bind the grid, convert savings to crores, keep only positive
        // rows, compute each row's share, then draw Chart1 and Chart2 for a single month or Chart3
        // for "All".
        string selectedMonth = ddlmonth.SelectedValue.Trim();
        int selectedYear = Convert.ToInt32(ddlyear.SelectedValue.Trim());
        int selectedBuyer = Convert.ToInt32(ddlBuyerName.SelectedValue);
        // Only the exact value "0" drops a filter. Any other value, including "All" or the empty
        // string from an empty list, is passed to the procedure.
        string location = ddlLocation.SelectedValue.Trim();
        string Category = ddlCategory.SelectedValue.Trim();

        Dataaccess objDa = new Dataaccess();
        Hashtable htTable = new Hashtable();
        htTable.Add("@monthid", selectedMonth);
        htTable.Add("@yearid", selectedYear);
        htTable.Add("@buyerid", selectedBuyer);

        if (location != "0")
        {
            htTable.Add("@locationvar", location);
        }
        if (Category != "0")
        {
            htTable.Add("@categoryvar", Category);
        }

        var dt = objDa.GetDatatableExecuteStoreProcedure("poreportmonthwise", htTable);

        // Show grid for reference
        gvMISReport.DataSource = dt;
        // The grid is bound before the positive-only filter, so it lists every returned row, and
        // gvMISReport_RowDataBound runs during this call.
        gvMISReport.DataBind();

        // ✅ Add new column to DataTable for savings in crores
        if (!dt.Columns.Contains("Total_Saving_Cr"))
            dt.Columns.Add("Total_Saving_Cr", typeof(double));

        // The conversion divides by 10,000,000, so 25,000,000 becomes 2.5 Cr. Null or non-numeric
        // savings become 0, which the positive filter below then removes.
        foreach (DataRow row in dt.Rows)
        {
            if (row["Total_Savings"] != DBNull.Value && double.TryParse(row["Total_Savings"].ToString(), out double val))
                row["Total_Saving_Cr"] = val / 10000000; // convert to crores
            else
                row["Total_Saving_Cr"] = 0;
        }

        // ✅ FILTER: Keep only positive Saving_Cr
        var filteredDt = dt.AsEnumerable()
                           .Where(r => r.Field<double>("Total_Saving_Cr") > 0);

        // CopyToDataTable throws InvalidOperationException on an empty sequence, so Any is checked
        // first. The LINQ query is lazy and is evaluated once by Any and again by the copy.
        if (filteredDt.Any())
        {
            // The copy keeps the added Total_Saving_Cr column and only rows with savings above
            // zero.
            dt = filteredDt.CopyToDataTable();
        }
        else
        {
            // This branch returns before the Chart3 section, so Chart3 and the Visible flags of
            // Chart1 and Chart2 are not changed here.
            dt.Rows.Clear(); // empty table
            Chart1.Titles.Clear();
            Chart1.Titles.Add(new Title("No positive savings data available",
                                        Docking.Top,
                                        new Font("Arial", 12, FontStyle.Bold),
                                        Color.Red));
            Chart1.Series.Clear(); // clear all series so no bars appear

            Chart2.Titles.Clear();
            Chart2.Titles.Add(new Title("No positive savings data available",
                                        Docking.Top,
                                        new Font("Arial", 12, FontStyle.Bold),
                                        Color.Red));
            Chart2.Series.Clear(); // clear all series so no bars appear
            return;
        }

        // ✅ Total Saving in Crores from filtered data
        int totalLocations = dt.AsEnumerable().Count();
        // totalLocations counts rows, not distinct names, so a location that appears in two rows,
        // such as two categories, is counted twice.
        double totalSavingCr = dt.AsEnumerable().Sum(r => r.Field<double>("Total_Saving_Cr"));

        // Add percentage of total savings for each location
        if (!dt.Columns.Contains("Saving_Percent"))
            dt.Columns.Add("Saving_Percent", typeof(double));

        // Each share is the row's crores over the filtered total. For example, rows of 3 Cr and 1
        // Cr give a total of 4, so the shares are 75 and 25.
        foreach (DataRow row in dt.Rows)
        {
            double saving = row.Field<double>("Total_Saving_Cr");
            if (totalSavingCr > 0)
                row["Saving_Percent"] = (saving / totalSavingCr) * 100;
            else
                row["Saving_Percent"] = 0;
        }

        // The comparison with "All" is exact and case-sensitive. With "All", Chart1 and Chart2 are
        // hidden and Chart3 takes their place below.
        if (ddlmonth.SelectedValue == "All")
        {
            Chart1.Visible = false;
            Chart2.Visible = false;
        }
        else
        {
            Chart1.Visible = true;
            Chart2.Visible = true;
            // ✅ CHART 1 — Absolute Saving (Cr)
            Chart1.Series.Clear();
            Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
            Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
            // The Y axis is hidden, so the N2 point labels are the only place the values appear.
            Chart1.ChartAreas["ChartArea1"].AxisY.Enabled = AxisEnabled.False;
            // An interval of 1 puts a label under every location column instead of letting the
            // chart skip some.
            Chart1.ChartAreas["ChartArea1"].AxisX.Interval = 1;
            Chart1.ChartAreas["ChartArea1"].BackColor = System.Drawing.Color.White;

            Series absSeries = new Series("Total Saving by Location");
            absSeries.ChartType = SeriesChartType.Column;
            absSeries.XValueMember = "location";
            absSeries.YValueMembers = "Total_Saving_Cr";
            absSeries.IsValueShownAsLabel = true;
            absSeries.Label = "#VALY{N2}";
            absSeries.LabelForeColor = System.Drawing.Color.Gray;
            absSeries.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
            absSeries.Color = System.Drawing.Color.FromArgb(25, 118, 150); // custom blue
            Chart1.Series.Add(absSeries);

            // 👇 Dynamic Title with Total Savings
            Title chartTitle = new Title(
                string.Format("Total Rs {0:N2} Cr | Locations: {1} | {2}-{3}",
                              totalSavingCr,
                              totalLocations,
                              ddlmonth.SelectedItem.Text,
                              selectedYear),
                Docking.Top,
                new Font("Arial", 14, FontStyle.Bold),
                Color.Black
            );
            // For example, 2.5 Cr over 3 rows in April gives the title "Total Rs 2.50 Cr |
            // Locations: 3 | April-" followed by the year.
            chartTitle.BackColor = System.Drawing.Color.LightGray;
            Chart1.Titles.Clear();
            Chart1.Titles.Add(chartTitle);

            // Add TextAnnotation below title
            TextAnnotation annotation = new TextAnnotation();
            annotation.X = 10;   // position from left (in char space)
            annotation.Y = 5;    // position from top (in char space)
            annotation.Font = new Font("Arial", 12, FontStyle.Bold);
            annotation.ForeColor = Color.Black;
            annotation.BackColor = Color.LightYellow;
            Chart1.Annotations.Add(annotation);

            // ✅ CHART 2 — % Saving
            Chart2.Series.Clear();
            Chart2.ChartAreas["ChartArea2"].AxisX.MajorGrid.Enabled = false;
            Chart2.ChartAreas["ChartArea2"].AxisY.MajorGrid.Enabled = false;
            Chart2.ChartAreas["ChartArea2"].AxisY.Enabled = AxisEnabled.True;
            Chart2.ChartAreas["ChartArea2"].AxisX.Interval = 1;
            Chart2.ChartAreas["ChartArea2"].BackColor = System.Drawing.Color.White;
            Chart2.ChartAreas["ChartArea2"].AxisY.LabelStyle.Format = "{0}%";
            // Shares of one total add up to 100, so a fixed maximum of 100 keeps every column
            // inside the plot and keeps scales comparable between requests.
            Chart2.ChartAreas["ChartArea2"].AxisY.Maximum = 100; // ✅ max 100%

            Series pctSeries = new Series("Saving % by Location");
            pctSeries.ChartType = SeriesChartType.Column;
            pctSeries.XValueMember = "location";
            pctSeries.YValueMembers = "Saving_Percent";
            pctSeries.IsValueShownAsLabel = true;
            // A share of 75 is labelled "75.00%".
            pctSeries.Label = "#VALY{N2}%";
            pctSeries.LabelForeColor = System.Drawing.Color.Gray;
            pctSeries.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
            pctSeries.Color = System.Drawing.Color.FromArgb(76, 175, 80); // green
            Chart2.Series.Add(pctSeries);

            // Bind to 2nd chart
            Chart2.DataSource = dt;
            Chart2.DataBind();

            // Optional: Title or styling for chart2
            Chart2.ChartAreas["ChartArea2"].AxisX.Title = "Location";
            Chart2.ChartAreas["ChartArea2"].AxisY.Title = "Saving %";

            // Bind to existing chart (reuse Chart1)
            Chart1.DataSource = dt;
            Chart1.DataBind();

            // Optional: Add axis titles
            Chart1.ChartAreas["ChartArea1"].AxisX.Title = "Location";
            Chart1.ChartAreas["ChartArea1"].AxisY.Title = "Saving (Cr)";
        }

       

        // ==================================================
        // 📊 CHART 3 → Month-wise Saving (Cr) — All months for Year + Buyer
        // ==================================================
        if (ddlmonth.SelectedValue == "All")
        {
            // Chart3 calls the procedure twelve times, once per month, with year and buyer only.
            // Location and category filters are not applied, and zero or negative savings are
            // added in, unlike the rows used by Chart1.
            Chart3.Visible = true;
            Chart3.Series.Clear();
            Chart3.ChartAreas["ChartArea3"].AxisX.MajorGrid.Enabled = false;
            Chart3.ChartAreas["ChartArea3"].AxisY.MajorGrid.Enabled = false;
            Chart3.ChartAreas["ChartArea3"].AxisX.Interval = 1;
            Chart3.ChartAreas["ChartArea3"].BackColor = System.Drawing.Color.White;

            DataTable dtMonthTotals = new DataTable();
            dtMonthTotals.Columns.Add("Month", typeof(string));
            dtMonthTotals.Columns.Add("Total_Saving_Cr", typeof(double));

            // If user selected All months, fetch for 1-12
            if (ddlmonth.SelectedValue == "All")
            {
                for (int m = 1; m <= 12; m++)
                {
                    Hashtable htMonth = new Hashtable();
                    htMonth.Add("@monthid", m);
                    htMonth.Add("@yearid", selectedYear);
                    htMonth.Add("@buyerid", selectedBuyer);

                    DataTable dtMonth = objDa.GetDatatableExecuteStoreProcedure("poreportmonthwise", htMonth);

                    double totalSaving = 0;
                    if (dtMonth != null && dtMonth.Rows.Count > 0)
                    {
                        foreach (DataRow r in dtMonth.Rows)
                        {
                            if (r["Total_Savings"] != DBNull.Value && double.TryParse(r["Total_Savings"].ToString(), out double val))
                            {
                                // Each month is a plain sum in crores, so rows of 20,000,000 and
                                // -5,000,000 give 1.5 Cr.
                                totalSaving += val / 10000000; // convert to crores
                            }
                        }
                    }

                    // Month names come from the current culture, so month 1 is "January" under an
                    // English culture.
                    string monthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m);
                    // A month with no rows still gets a row with 0, so the table always has twelve
                    // bars, from January to December.
                    dtMonthTotals.Rows.Add(monthName, totalSaving);
                }
            }
            else
            {
                // ✅ For single selected month (just 1 bar)
                dtMonthTotals.Rows.Add(ddlmonth.SelectedItem.Text, totalSavingCr);
            }

            // Add series
            Series monthSeries = new Series("Month Wise Saving");
            monthSeries.ChartType = SeriesChartType.Column;
            monthSeries.XValueMember = "Month";
            monthSeries.YValueMembers = "Total_Saving_Cr";
            monthSeries.IsValueShownAsLabel = true;
            monthSeries.Label = "#VALY{N2} Cr";
            monthSeries.LabelForeColor = System.Drawing.Color.DarkBlue;
            monthSeries.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
            monthSeries.Color = System.Drawing.Color.FromArgb(255, 152, 0); // orange
            Chart3.Series.Add(monthSeries);

            // Dynamic title based on selection
            string chartTitleText;
            if (ddlmonth.SelectedValue == "All")
            {
                // For example, buyer "Acme" gives the title "Month-wise Savings for Year "
                // followed by the year, then " | Buyer: Acme".
                chartTitleText = string.Format("Month-wise Savings for Year {0} | Buyer: {1}",
                                               selectedYear,
                                               ddlBuyerName.SelectedItem.Text);
            }
            else
            {
                chartTitleText = string.Format("Saving for {0}-{1} | Buyer: {2}",
                                               ddlmonth.SelectedItem.Text,
                                               selectedYear,
                                               ddlBuyerName.SelectedItem.Text);
            }

            Title chartTitle3 = new Title(chartTitleText,
                                          Docking.Top,
                                          new Font("Arial", 14, FontStyle.Bold),
                                          Color.Black);
            chartTitle3.BackColor = System.Drawing.Color.LightGray;
            Chart3.Titles.Clear();
            Chart3.Titles.Add(chartTitle3);

            // Bind data to Chart3
            Chart3.DataSource = dtMonthTotals;
            Chart3.DataBind();

            Chart3.ChartAreas["ChartArea3"].AxisX.Title = "Month";
            Chart3.ChartAreas["ChartArea3"].AxisY.Title = "Saving (Cr)";
        }
        else
        {
            // Any single month hides Chart3; Chart1 and Chart2 were made visible above.
            Chart3.Visible = false;
        }
    }
    #endregion

    #region Get Data Details

    #region Get BuyerName Details
    /// <summary>
    /// Getting Vendor/Buyer names.
    /// </summary>
    private void GetBuyerDetails()
    {
        // Binds ICName as the shown text and MemberId as the value that later callers parse as an
        // integer. With no rows the list stays empty.
        DataTable dt = bidderDetails.GetTotalBuyerDetails();
        if (dt != null && dt.Rows.Count >= 1)
        {
            ddlBuyerName.DataSource = dt;
            ddlBuyerName.DataTextField = "ICName";
            ddlBuyerName.DataValueField = "MemberId";
            ddlBuyerName.DataBind();
        }
    }

    /// <summary>
    /// Only month, year and buyer go back to their first items, and the grid is emptied. The
    /// location and category lists and the charts keep their current state.
    /// </summary>
    protected void btnclearfilter_Click(object sender, EventArgs e)
    {
        ddlmonth.SelectedIndex = 0;
        ddlyear.SelectedIndex = 0;
        ddlBuyerName.SelectedIndex = 0;
   
        gvMISReport.DataSource = null;
        gvMISReport.DataBind();

        labels = "";
        savingPct = "";
    }
    /// <summary>
    /// Running state for the grid's monthly subtotals. A new page instance per request means each
    /// bind starts with no current month and zero totals.
    /// </summary>
    private string currentMonth = "";
    private decimal monthSavingTotal = 0;
    private decimal monthSavingPctTotal = 0;
    private int monthVendorTotal = 0;
    private int rowCount = 0;

    /// <summary>
    /// Inserts a subtotal row before the first row of each new month and after the last month. This
    /// assumes rows arrive grouped by Monthid; if months interleave, the same month gets several
    /// subtotals.
    /// </summary>
    protected void gvMISReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Start a new month
            string month = DataBinder.Eval(e.Row.DataItem, "Monthid").ToString();

            // An empty currentMonth marks the first data row, which starts the first group without
            // emitting a subtotal.
            if (string.IsNullOrEmpty(currentMonth))
                currentMonth = month;

            // If month changed → insert total row
            if (month != currentMonth)
            {
                int rowIndex = e.Row.RowIndex; // current row
                int insertIndex = rowIndex;
                int firstRowIndex = gvMISReport.Rows.Count > 0 ? gvMISReport.Rows[0].RowIndex : 0;
                // The grid's first child control is its inner Table. The current row is already in
                // it at this point, so its index is where the subtotal goes, pushing the current
                // row down by one.
                insertIndex = ((Table)gvMISReport.Controls[0]).Rows.GetRowIndex(e.Row);
                AddMonthTotalRow(currentMonth, insertIndex);

                // Reset totals
                monthSavingTotal = 0;
                monthSavingPctTotal = 0;
                monthVendorTotal = 0;
                rowCount = 0;

                currentMonth = month;
            }

            // Accumulate totals
            decimal saving = 0, pct = 0;
            int vendors = 0;

            if (e.Row.DataItem != null)
            {
                // A value that fails to parse leaves the TryParse output at 0, so bad cells add
                // nothing to the totals.
                decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "total_savings").ToString(), out saving);
                decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "total_savingper").ToString(), out pct);
                int.TryParse(DataBinder.Eval(e.Row.DataItem, "total_vendorcnt").ToString(), out vendors);
            }

            monthSavingTotal += saving;
            monthSavingPctTotal += pct;
            monthVendorTotal += vendors;
            rowCount++;
        }
        else if (e.Row.RowType == DataControlRowType.Footer)
        {
            // Final month row
            int insertIndex = ((Table)gvMISReport.Controls[0]).Rows.GetRowIndex(e.Row);
            AddMonthTotalRow(currentMonth, insertIndex);
        }
    }
    /// <summary>
    /// Builds one bold subtotal row from the current field values: the month label spanning two
    /// columns, the savings sum in N2, a dash for the percentage and the vendor count. For example,
    /// 1234.5 is shown as "1,234.50".
    /// </summary>
    private void AddMonthTotalRow(string month, int insertIndex)
    {
        // The row is placed straight into the inner table, so it is not part of gvMISReport.Rows
        // and raises no grid events.
        GridViewRow totalRow = new GridViewRow(0, 0, DataControlRowType.DataRow, DataControlRowState.Normal);

        // "Total" label → span across first two columns
        TableCell cell1 = new TableCell();
        cell1.Text = month + " - Total";
        cell1.ColumnSpan = 2;
        cell1.Font.Bold = true;

        cell1.BackColor = System.Drawing.Color.LightGray;  // 🔹 Highlight background
        totalRow.Cells.Add(cell1);
        totalRow.Cells.Add(new TableCell());  // Skip 2nd column for span

        // Total Saving
        TableCell cell2 = new TableCell();
        cell2.Text = monthSavingTotal.ToString("N2");
        cell2.Font.Bold = true;
        totalRow.Cells.Add(cell2);

        // Saving % — skip (no meaningful total)
        TableCell cell3 = new TableCell();
        cell3.Text = "-";
        cell3.Font.Bold = true;
        totalRow.Cells.Add(cell3);

        // Total Vendors
        TableCell cell4 = new TableCell();
        cell4.Text = monthVendorTotal.ToString();
        cell4.Font.Bold = true;
        totalRow.Cells.Add(cell4);


        // Insert at current index
        ((Table)gvMISReport.Controls[0]).Rows.AddAt(insertIndex, totalRow);
    }
    #endregion

    #endregion

    #region Selected Index Change Events
    /// <summary>
    /// Requeries with month, year and buyer, then fills the location and category lists with
    /// distinct values that are trimmed, upper-cased and sorted.
    /// </summary>
    protected void ddlBuyerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        string selectedMonth = ddlmonth.SelectedValue.Trim();
        int selectedYear = Convert.ToInt32(ddlyear.SelectedValue.Trim());
        int selectedBuyer = Convert.ToInt32(ddlBuyerName.SelectedValue);
        string location = ddlLocation.SelectedValue.Trim();
        string category = ddlCategory.SelectedValue.Trim();

        Dataaccess objDa = new Dataaccess();
        Hashtable htTable = new Hashtable();
        htTable.Add("@monthid", selectedMonth);
        htTable.Add("@yearid", selectedYear);
        htTable.Add("@buyerid", selectedBuyer);

        // The lists are built from month, year and buyer only, so a selected location or category
        // does not narrow the choices offered.
        dt7 = objDa.GetDatatableExecuteStoreProcedure("poreportmonthwise", htTable);
        if (dt7 != null && dt7.Rows.Count > 0)
        {
            // ✅ Get unique Location values
            var locationValues = dt7.AsEnumerable()
                .Select(r => r.Field<string>("location").Trim().ToUpper())
                .Distinct()
                .OrderBy(x => x) // sort alphabetically
                .ToList();

            DataTable dtLocation = new DataTable();
            dtLocation.Columns.Add("location", typeof(string));
            foreach (var val in locationValues)
            {
                dtLocation.Rows.Add(val);
            }

            ddlLocation.DataSource = dtLocation;
            ddlLocation.DataTextField = "location";
            ddlLocation.DataValueField = "location";
            ddlLocation.DataBind();
            // The earlier choice is restored only when it exactly matches one of the new
            // upper-cased values.
            if (ddlLocation.Items.FindByValue(location) != null)
                ddlLocation.SelectedValue = location;


            // ✅ Get unique Category values
            var categoryValues = dt7.AsEnumerable()
                .Select(r => r.Field<string>("category").Trim().ToUpper())
                .Distinct()
                .OrderBy(x => x) // sort alphabetically
                .ToList();

            DataTable dtCategory = new DataTable();
            dtCategory.Columns.Add("category", typeof(string));
            foreach (var val in categoryValues)
            {
                dtCategory.Rows.Add(val);
            }

            ddlCategory.DataSource = dtCategory;
            ddlCategory.DataTextField = "category";
            ddlCategory.DataValueField = "category";
            ddlCategory.DataBind();
            if (ddlCategory.Items.FindByValue(category) != null)
                ddlCategory.SelectedValue = category;
        }
        else
        {
            // With no rows both lists are emptied, so their SelectedValue becomes an empty string
            // for the next chart bind.
            ddlLocation.DataSource = null;
            ddlLocation.DataBind();

            ddlCategory.DataSource = null;
            ddlCategory.DataBind();
        }
    }
    #endregion

}
