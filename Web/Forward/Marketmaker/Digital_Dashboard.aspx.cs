/*
 * Builds a market-maker savings dashboard for a logged-in session, drawing charts and a grid from
 * the poreportmonthwise stored procedure. The first load fills the buyer list. A submit first
 * rebuilds the location and category lists, then queries by month, year, buyer and optional
 * location or category. It converts savings to crore, keeps only positive rows, and draws
 * per-location or per-criteria charts, or, for month 'All', a twelve-month chart from one query
 * per month. While the grid binds, instance fields track the current Monthid and running totals,
 * so subtotal rows depend on rows arriving grouped by Monthid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;
using static MasterPage_MarketMakerMaster;

namespace System.Windows.UI.MarketMaker_Dashboard
{
    public partial class Forward_Marketmaker_Digital_Dashboard : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the filtered result that the buyer-change handler last fetched; both chart methods
        /// declare a local dt7 of their own, which hides this field inside them.
        /// </summary>
        System.Data.DataTable dt7 = new System.Data.DataTable();

        /// <summary>
        /// Source of the buyer table that GetBuyerDetails binds on the first load.
        /// </summary>
        BusinessLayer.BidderDetails bidderDetails = new BusinessLayer.BidderDetails();
        /// <summary>
        /// Page-level strings read by the markup; the clear-filter handler blanks labels and
        /// savingPct.
        /// </summary>
        protected string labels = "";
        protected string savingPrice = "";
        protected string savingPct = "";
       /// <summary>
       /// Maps full location names to the short codes used in BindChart's axis labels and its
       /// legend title. Lookups are exact and case-sensitive, so a row whose location differs from
       /// a key only in letter case keeps its full name.
       /// </summary>
       Dictionary<string, string> locationShortNames = new Dictionary<string, string>()
{
    { "Sellanex Steel Jharia", "TSJ" },
    { "Sellanex Steel Kalinganagar", "TSK" },
    { "Sellanex Steel Angul", "TSA" },
    { "Sellanex steel Noamundi", "TSN" },
    { "Sellanex steel West Bokaro", "TSWB" }
};
        /// <summary>
        /// Monthid of the group the grid is summing, empty until the first data row binds; a new
        /// page instance serves each request, so it starts empty on every bind.
        /// </summary>
        private string currentMonth = "";
        /// <summary>
        /// Sends requests without an MMID in session to the login page; Response.Redirect with true
        /// ends the request there, so nothing below runs for them. On the first request it fills
        /// only the buyer list, and later postbacks are handled by the event handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["MMID"] == null)
            {
                Response.Redirect("MMLogin.aspx", true);
            }
            if (!IsPostBack)
            {
                // A request without an MMID was already redirected above, so the else branch is
                // not reached.
                if (Session["MMID"] != null)
                {
                  string Memberid = Session["MMID"].ToString();
                    // Only the buyer list is filled here; the location and category lists and the
                    // charts wait for a buyer change or a submit.
                    GetBuyerDetails();
                }
                else
                    Response.Redirect("MMLogin.aspx", false);
            }
        }
        /// <summary>
        /// Typed access to the master page, so its members can be used without a cast at each call.
        /// </summary>
        public MasterPage_MarketMakerMaster Master
        {
            get { return (MasterPage_MarketMakerMaster)base.Master; }
        }

       
        /// <summary>
        /// Rebuilds the location and category lists first, because both chart methods then read
        /// ddlLocation and ddlCategory.SelectedValue from the rebuilt lists. Month 'All' draws the
        /// location view and hides the criteria list; any other month shows the list and groups the
        /// charts by its value.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Null sender and args are fine here because the handler reads only the dropdowns.
            ddlBuyerName_SelectedIndexChanged(null, null);
            if (ddlmonth.SelectedValue == "All")
            {
                BindBarChartbarchart();
                ddlcriteria.Visible = false;
            }
            else
            {
                ddlcriteria.Visible = true;
                BindBarChartbarchartcriteria(ddlcriteria.SelectedValue.ToString());
            }
        }
       
        /// <summary>
        /// Queries poreportmonthwise by month, year and buyer only, with no location or category
        /// filter, then sets up a bar series with value labels and binds Chart1 and Chart2 to the
        /// same table. The grid gets the table as its source but is not bound here.
        /// </summary>
        void LoadGraphData()
        {
            string monthId = ddlmonth.SelectedValue.Trim();                  
            // Convert.ToInt32 throws FormatException when the year or buyer value is empty or not
            // numeric, so both lists need a numeric selection before this runs.
            int year = Convert.ToInt32(ddlyear.SelectedValue.Trim());
            int buyerId = Convert.ToInt32(ddlBuyerName.SelectedValue);
            DataLayer.Dataaccess da = new DataLayer.Dataaccess();
            
            Hashtable ht = new Hashtable();
            ht.Add("@monthid", monthId);
            ht.Add("@yearid", year);
            ht.Add("@buyerid", buyerId);
            var dt = da.GetDatatableExecuteStoreProcedure("poreportmonthwise", ht);
            gvMISReport.DataSource = dt;

            Chart1.Series.Clear();

            Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
            Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
            Series series = new Series("Total Saving by Location");
            series.ChartType = SeriesChartType.Bar;
            series.XValueMember = "Total_Savings";
            series.YValueMembers = "location";
            series.IsValueShownAsLabel = true;
            series.LabelForeColor = System.Drawing.Color.Black;
            series.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold);
            Chart1.Series.Add(series);

            Chart1.DataSource = dt;
            Chart1.DataBind();
            Chart1.ChartAreas["ChartArea1"].AxisX.Title = "Location";
            Chart1.ChartAreas["ChartArea1"].AxisY.Title = "Total Saving (₹)";
            // #VALY{N0} prints each point's Y value with thousands separators and no decimals,
            // e.g. 1234567.8 shows as 1,234,568 in an English culture.
            Chart1.Series[0].Label = "#VALY{N0}";

            // Chart 2 Config 


            Chart2.Series.Clear();

            Chart2.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
            Chart2.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
            series.ChartType = SeriesChartType.Bar;
            series.XValueMember = "Total_Savings";
            series.YValueMembers = "location";
            series.IsValueShownAsLabel = true;
            series.LabelForeColor = System.Drawing.Color.Black;
            series.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold);
            Chart2.Series.Add(series);

            Chart2.DataSource = dt;
            Chart2.DataBind();
            Chart2.ChartAreas["ChartArea1"].AxisX.Title = "Location";
            Chart2.ChartAreas["ChartArea1"].AxisY.Title = "Total Saving (₹)";
            Chart2.Series[0].Label = "#VALY{N0}";
        }
        /// <summary>
        /// Redraws Chart1 in the chart type named by ddlChartType; BindChart parses that value as a
        /// SeriesChartType name.
        /// </summary>
        protected void ddlChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedChart = ddlChartType.SelectedValue;
            BindChart(selectedChart);
        }

        /// <summary>
        /// With month 'All' there is no per-criteria view, so it falls back to the location view
        /// and hides the list; otherwise it regroups both charts by the chosen criteria.
        /// </summary>
        protected void ddlcriteria_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlmonth.SelectedValue == "All")
            {
                BindBarChartbarchart();
                ddlcriteria.Visible = false;
            }
            else
            {
                string selectedChart = ddlcriteria.SelectedValue;
                BindBarChartbarchartcriteria(selectedChart);
            }
        }
        /// <summary>
        /// Plots two series on Chart1, average saving percent and new vendor count, both keyed by
        /// Monthid and drawn in the given chart type. chartType must match a SeriesChartType member
        /// name exactly, such as 'Column' or 'Line'; Enum.Parse throws ArgumentException for any
        /// other text. After binding, each point's axis label is replaced with month, short
        /// location code and category, and a bottom title lists the codes.
        /// </summary>
        void BindChart(string chartType)
        {
            string monthId = ddlmonth.SelectedValue.Trim();
            int year = Convert.ToInt32(ddlyear.SelectedValue.Trim());
            int buyerId = Convert.ToInt32(ddlBuyerName.SelectedValue);
            // A null SelectedValue becomes an empty string, so the filter check below leaves it
            // out.
            string location = ddlLocation.SelectedValue != null ? ddlLocation.SelectedValue.Trim() : "";
            string category = ddlCategory.SelectedValue != null ? ddlCategory.SelectedValue.Trim() : "";

            DataLayer.Dataaccess da = new DataLayer.Dataaccess();

            Hashtable ht = new Hashtable();
            ht.Add("@monthid", monthId);
            ht.Add("@yearid", year);
            ht.Add("@buyerid", buyerId);
            // Location and category are sent only when set to a real value: empty, '0' and 'all'
            // in any letter case all mean no filter, and the parameter is then left out of the
            // call.
            if (!string.IsNullOrEmpty(location) && location != "0" && location.ToLower() != "all")
            {
                ht.Add("@locationvar", location);
            }
            if (!string.IsNullOrEmpty(category) && category != "0" && category.ToLower() != "all")
            {
                ht.Add("@categoryvar", category);
            }
            var dt = da.GetDatatableExecuteStoreProcedure("poreportmonthwise", ht);
            gvMISReport.DataSource = dt;

            Chart1.Series.Clear();

            Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
            Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;

            Series seriesSaving = new Series("Average Saving %");
            seriesSaving.ChartType = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), chartType);
            seriesSaving.XValueMember = "Monthid";
            seriesSaving.YValueMembers = "total_savingper";
            seriesSaving.BorderWidth = 3;
            seriesSaving.MarkerStyle = MarkerStyle.Circle;
            // Only the Column type gets a point width of 0.6, so the two column series leave gaps
            // between groups.
            if (chartType == SeriesChartType.Column.ToString())
            {
                seriesSaving["PointWidth"] = "0.6";
            }
            Chart1.Series.Add(seriesSaving);

            Series seriesVendors = new Series("New Vendor Addition");
            
            seriesVendors.ChartType = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), chartType);
            seriesVendors.XValueMember = "Monthid";
            seriesVendors.YValueMembers = "total_Vendorcnt";
            seriesVendors.BorderWidth = 3;
            seriesVendors.MarkerStyle = MarkerStyle.Square;
            if (chartType == SeriesChartType.Column.ToString())
            {
                seriesVendors["PointWidth"] = "0.6";
            }
            Chart1.Series.Add(seriesVendors);

          

            Chart1.DataSource = dt;
            Chart1.DataBind();

            // Custom labels for short location names
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // DataBind adds one point per row to each series in row order, so point i matches
                // dt.Rows[i] and takes that row's label. The label joins month, short code and
                // category, e.g. month 4 at a location mapped to 'TSA' with category 'COAL' gives
                // '4-TSA-COAL'.
                string monthid = dt.Rows[i]["Monthid"].ToString();
                string location1 = dt.Rows[i]["location"].ToString();
                string category1 = dt.Rows[i]["category"].ToString();

                // Names not in the map are used as they are.
                string shortLocation = locationShortNames.ContainsKey(location1) ? locationShortNames[location1] : location1;
                string newLabel = monthid + "-" + shortLocation + "-" + category1;

                Chart1.Series["Average Saving %"].Points[i].AxisLabel = newLabel;
                Chart1.Series["New Vendor Addition"].Points[i].AxisLabel = newLabel;
            }
            // Titles are cleared first so repeated redraws don't stack legends; the legend writes
            // each pair as code=full name, joined by commas.
            Chart1.Titles.Clear();
            Title titleLegend = new Title();
            titleLegend.Text = "Location Codes: " + string.Join(", ",
                locationShortNames.Select(kv => kv.Value + "=" + kv.Key));
            titleLegend.Docking = Docking.Bottom;
            titleLegend.Font = new Font("Arial", 8, FontStyle.Italic);
            Chart1.Titles.Add(titleLegend);

        }
        /// <summary>
        /// Draws the location view. The grid binds to the raw filtered rows, savings are converted
        /// to crore, and only positive rows go on to Chart1 (totals) and Chart2 (shares). For month
        /// 'All' those two are hidden and Chart3 shows twelve monthly totals. If no row is
        /// positive, both charts show a message and the method returns before Chart3 is touched.
        /// </summary>
        void BindBarChartbarchart()
        {
            string monthId = ddlmonth.SelectedValue.Trim();
            int year = Convert.ToInt32(ddlyear.SelectedValue.Trim());
            int buyerId = Convert.ToInt32(ddlBuyerName.SelectedValue);
            // Unlike BindChart there is no null guard here, and only '0' means no filter; any
            // other value, including 'All', is sent to the procedure.
            string location = ddlLocation.SelectedValue.Trim();
            string category = ddlCategory.SelectedValue.Trim();
            DataLayer.Dataaccess da = new DataLayer.Dataaccess();

            Hashtable ht = new Hashtable();
            ht.Add("@monthid", monthId);
            ht.Add("@yearid", year);
            ht.Add("@buyerid", buyerId);
            if (location != "0")
            {
                ht.Add("@locationvar", location);
            }
            if (category != "0")
            {
                ht.Add("@categoryvar", category);
            }
            var dt = da.GetDatatableExecuteStoreProcedure("poreportmonthwise", ht);
            // The grid binds to the raw table before the crore column is added or rows are
            // dropped, so it lists every row. Its RowDataBound handler inserts the month subtotals
            // during this call.
            gvMISReport.DataSource = dt;
            gvMISReport.DataBind();


            // The column is added only when the procedure doesn't already return one with this
            // name.
            if (!dt.Columns.Contains("Total_Saving_Cr"))
                dt.Columns.Add("Total_Saving_Cr", typeof(double));

            // Total_Savings is divided by ten million to get crore, e.g. 25,000,000 becomes 2.5. A
            // null or unparsable value counts as 0, which the filter below then drops.
            foreach (System.Data.DataRow row in dt.Rows)
            {
                double rawAmount;
                if (row["Total_Savings"] != DBNull.Value && double.TryParse(row["Total_Savings"].ToString(), out rawAmount))
                    row["Total_Saving_Cr"] = rawAmount / 10000000; // Divide by 10 million
                else
                    row["Total_Saving_Cr"] = 0;
            }
            // Only rows with savings strictly above zero are kept, so zero and negative rows never
            // reach Chart1 or Chart2.
            var filteredCopy = dt.AsEnumerable()
                .Where(r => r.Field<double>("Total_Saving_Cr") > 0);

            // The Any check comes first because CopyToDataTable throws InvalidOperationException
            // on an empty sequence; on success it builds a new table with the same columns.
            if (filteredCopy.Any())
            {
                dt = filteredCopy.CopyToDataTable();
            }
            else
            {
                // No positive data, just clear and show a message
                dt.Rows.Clear();

                // Both charts lose their series and show a red message instead; the grid keeps the
                // rows it already bound.
                Chart1.Titles.Clear();
                Chart1.Titles.Add(new Title("No positive savings data available", Docking.Top, new Font("Arial", 12, FontStyle.Bold), Color.Red));

                Chart1.Series.Clear();

                Chart2.Titles.Clear();
                Chart2.Titles.Add(new Title("No positive savings data available", Docking.Top, new Font("Arial", 12, FontStyle.Bold), Color.Red));

                Chart2.Series.Clear();

              
                return;
            }

            // This counts rows, not distinct locations, so a location that appears in several rows
            // is counted once per row.
            int locationCount = dt.AsEnumerable().Count();
            double totalSaving = dt.AsEnumerable().Sum(r => r.Field<double>("Total_Saving_Cr"));
            if (!dt.Columns.Contains("Saving_Percent"))
                dt.Columns.Add("Saving_Percent", typeof(double));

            // Calculate % for each row
            foreach (DataRow row in dt.Rows)
            {
                // Each row's share of the total, e.g. rows of 3 and 1 crore give 75 and 25. Every
                // kept row is positive, so totalSaving is positive here and the zero branch is
                // only a guard.
                double saving = row.Field<double>("Total_Saving_Cr");
                if (totalSaving > 0)
                    row["Saving_Percent"] = (saving / totalSaving) * 100;
                else
                    row["Saving_Percent"] = 0;
            }


            // With month 'All', Chart1 and Chart2 are hidden and only Chart3 is drawn below.
            if (ddlmonth.SelectedValue == "All")
            {
                Chart1.Visible = false;
                Chart2.Visible = false;
            }
            else
            {
                Chart1.Visible = true;
                Chart2.Visible = true;
                //// 🔹 Chart 1 Config
                Chart1.Series.Clear();
                Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
                Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
                // The Y axis is hidden because each column carries its own value label.
                Chart1.ChartAreas["ChartArea1"].AxisY.Enabled = AxisEnabled.False; // ⬅️ Y-axis hide
                Chart1.ChartAreas["ChartArea1"].AxisX.Interval = 1; // Every bar shown
                Chart1.ChartAreas["ChartArea1"].BackColor = Color.White;
                //// Chart 1 - Total Saving in ₹
                Series seriesTotalSaving = new Series("Total Saving by Location");
                seriesTotalSaving.ChartType = SeriesChartType.Column;
                seriesTotalSaving.XValueMember = "location";
                seriesTotalSaving.YValueMembers = "Total_Saving_Cr";
                seriesTotalSaving.IsValueShownAsLabel = true;
                // Labels show crore with two decimals, e.g. 2.5 as 2.50.
                seriesTotalSaving.Label = "#VALY{N2}";
                seriesTotalSaving.LabelForeColor = System.Drawing.Color.Gray;
                seriesTotalSaving.Font = new Font("Arial", 9f, FontStyle.Bold);
                seriesTotalSaving.Color = System.Drawing.Color.FromArgb(25, 118, 150);
                Chart1.Series.Add(seriesTotalSaving);
                // Chart 1 - Title
                Title title = new Title(
    string.Format("Total Rs {0:N2} Cr | Locations: {1} | {2}-{3}", totalSaving, locationCount, ddlmonth.SelectedItem.Text, year),
    Docking.Top, new Font("Arial", 14, FontStyle.Bold), Color.Black);
                // For a total of 3.5 crore over two rows, the title reads 'Total Rs 3.50 Cr |
                // Locations: 2 | ' followed by the month text, a dash and the year.
                title.BackColor = Color.LightGray;
                Chart1.Titles.Clear();
                Chart1.Titles.Add(title);
                //// Chart 1 - Annotation
                TextAnnotation annCount = new TextAnnotation();
                annCount.X = 10;
                annCount.Y = 5;
                annCount.Font = new Font("Arial", 12, FontStyle.Bold);
                annCount.ForeColor = System.Drawing.Color.Black;
                annCount.BackColor = Color.LightYellow;
                Chart1.Annotations.Add(annCount);
                //// 🔹 Chart 2 Config

                Chart2.Series.Clear();
                // Chart2 uses its own area name, ChartArea2; indexing ChartAreas with a name the
                // chart doesn't define throws.
                Chart2.ChartAreas["ChartArea2"].AxisX.MajorGrid.Enabled = false;
                Chart2.ChartAreas["ChartArea2"].AxisY.MajorGrid.Enabled = false;
                Chart2.ChartAreas["ChartArea2"].AxisY.Enabled = AxisEnabled.True;
                Chart2.ChartAreas["ChartArea2"].AxisX.Interval = 1; // Every bar shown
                Chart2.ChartAreas["ChartArea2"].BackColor = Color.White;
                //// Chart 2 - Saving %
                Chart2.ChartAreas["ChartArea2"].AxisY.LabelStyle.Format = "{0}%";  // Shows "%" in labels
                // Shares add up to 100 across the rows, so no single column goes above this fixed
                // maximum.
                Chart2.ChartAreas["ChartArea2"].AxisY.Maximum = 100;           // Optional fixed max


                Series seriesSavingPer = new Series("Saving % by Location");
                seriesSavingPer.ChartType = SeriesChartType.Column;
                seriesSavingPer.XValueMember = "location";
                seriesSavingPer.YValueMembers = "Saving_Percent";
                seriesSavingPer.IsValueShownAsLabel = true;
                seriesSavingPer.Label = "#VALY{N2}%";
                seriesSavingPer.LabelForeColor = System.Drawing.Color.Gray;
                seriesSavingPer.Font = new Font("Arial", 9f, FontStyle.Bold);
                seriesSavingPer.Color = System.Drawing.Color.FromArgb(76, 175, 80);
                Chart2.Series.Add(seriesSavingPer);
                Chart2.DataSource = dt;
                Chart2.DataBind();
                Chart2.ChartAreas["ChartArea2"].AxisX.Title = "Location";
                Chart2.ChartAreas["ChartArea2"].AxisY.Title = "Saving %";



                // Force Chart1 bind and set labels safely
                Chart1.DataSource = dt;
                Chart1.DataBind();

                // Optional: Set axis titles after bind
                Chart1.ChartAreas["ChartArea1"].AxisX.Title = "Location";
                Chart1.ChartAreas["ChartArea1"].AxisY.Title = "Saving (Cr)";
            }
            // Chart3 is drawn only for month 'All'; for any other month it is hidden.
            if (ddlmonth.SelectedValue == "All")
            {
                // 🔹 Chart 3 Config
                Chart3.Visible = true;
                Chart3.Series.Clear();
                Chart3.ChartAreas["ChartArea3"].AxisX.MajorGrid.Enabled = false;
                Chart3.ChartAreas["ChartArea3"].AxisY.MajorGrid.Enabled = false;
                Chart3.ChartAreas["ChartArea3"].AxisX.Interval = 1; // Every bar shown
                Chart3.ChartAreas["ChartArea3"].BackColor = Color.White;


                // This local table hides the dt7 field and holds one row per month, with the month
                // name and its total in crore.
                DataTable dt7 = new DataTable();
                dt7.Columns.Add("Month", typeof(string));
                dt7.Columns.Add("Total_Saving_Cr", typeof(double));
                if (ddlmonth.SelectedValue == "All")
                {
                    // Each month is queried on its own with only month, year and buyer, so the
                    // location and category filters don't apply to Chart3.
                    for (int m = 1; m <= 12; m++)
                    {
                        var ht7 = new Hashtable();
                        ht7.Add("@monthid", m);
                        ht7.Add("@yearid", year);
                        ht7.Add("@buyerid", buyerId);

                        var dt4 = da.GetDatatableExecuteStoreProcedure("poreportmonthwise", ht7);

                        // Every parsable value is summed, including zero and negatives, so a
                        // month's bar is its net total in crore, e.g. rows of 15,000,000 and
                        // -5,000,000 give 1.0.
                        double monthSavingCr = 0;
                        if (dt4 != null && dt4.Rows.Count > 0)
                        {
                            foreach (DataRow row in dt4.Rows)
                            {
                                double rawAmount;
                                if (row["Total_Savings"] != DBNull.Value && double.TryParse(row["Total_Savings"].ToString(), out rawAmount))
                                {
                                    monthSavingCr += (rawAmount / 10000000.0); // convert to Cr
                                }
                            }
                        }

                        // Month names come from the current culture, so the axis labels follow the
                        // request's language settings.
                        string monthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m);
                        dt7.Rows.Add(monthName, monthSavingCr);
                    }
                }
                else
                {
                    dt7.Rows.Add(ddlmonth.SelectedItem.Text, totalSaving);
                }

                Series series3 = new Series("Month Wise Saving");
                series3.ChartType = SeriesChartType.Column;
                series3.XValueMember = "Month";
                series3.YValueMembers = "Total_Saving_Cr";
                series3.IsValueShownAsLabel = true;
                // Labels read like '1.50 Cr'.
                series3.Label = "#VALY{N2} Cr";
                series3.LabelForeColor = System.Drawing.Color.DarkBlue;
                series3.Font = new Font("Arial", 9f, FontStyle.Bold);
                series3.Color = System.Drawing.Color.FromArgb(255, 152, 0);
                Chart3.Series.Add(series3);


                string chartTitle3;
                if (ddlmonth.SelectedValue == "All")
                {
                    // The title names the year and the buyer's display text from the list.
                    chartTitle3 = string.Format("Month-wise Savings for Year {0} | Buyer: {1}", year, ddlBuyerName.SelectedItem.Text);
                }
                else
                {
                    chartTitle3 = string.Format("Saving for {0}-{1} | Buyer: {2}", ddlmonth.SelectedItem.Text, year, ddlBuyerName.SelectedItem.Text);
                }

                Title title3 = new Title(chartTitle3, Docking.Top, new Font("Arial", 14, FontStyle.Bold), Color.Black);
                title3.BackColor = Color.LightGray;
                Chart3.Titles.Clear();
                Chart3.Titles.Add(title3);

                Chart3.DataSource = dt7;
                Chart3.DataBind();

                Chart3.ChartAreas["ChartArea3"].AxisX.Title = "Month";
                Chart3.ChartAreas["ChartArea3"].AxisY.Title = "Saving (Cr)";

            }
            else
            {
                Chart3.Visible = false;

            }

        }
        /// <summary>
        /// Prepares the data the same way as BindBarChartbarchart, but groups Chart1 and Chart2 by
        /// category when criteria is 'category' in any letter case, and by location for any other
        /// value. Chart2 plots the procedure's total_savingper column and gets max and min
        /// annotations from the first kept row. For month 'All' it hides both charts and returns
        /// early.
        /// </summary>
        void BindBarChartbarchartcriteria(string criteria)
        {
            string monthId = ddlmonth.SelectedValue.Trim();
            int year = Convert.ToInt32(ddlyear.SelectedValue.Trim());
            int buyerId = Convert.ToInt32(ddlBuyerName.SelectedValue);
            string location = ddlLocation.SelectedValue.Trim();
            string category = ddlCategory.SelectedValue.Trim();
            DataLayer.Dataaccess da = new DataLayer.Dataaccess();

            Hashtable ht = new Hashtable();
            ht.Add("@monthid", monthId);
            ht.Add("@yearid", year);
            ht.Add("@buyerid", buyerId);
            if (location != "0")
            {
                ht.Add("@locationvar", location);
            }
            if (category != "0")
            {
                ht.Add("@categoryvar", category);
            }
            var dt = da.GetDatatableExecuteStoreProcedure("poreportmonthwise", ht);
            gvMISReport.DataSource = dt;
            gvMISReport.DataBind();


            if (!dt.Columns.Contains("Total_Saving_Cr"))
                dt.Columns.Add("Total_Saving_Cr", typeof(double));

            foreach (System.Data.DataRow row in dt.Rows)
            {
                double rawAmount;
                if (row["Total_Savings"] != DBNull.Value && double.TryParse(row["Total_Savings"].ToString(), out rawAmount))
                    row["Total_Saving_Cr"] = rawAmount / 10000000; // Divide by 10 million
                else
                    row["Total_Saving_Cr"] = 0;
            }
            var filteredCopy = dt.AsEnumerable()
                .Where(r => r.Field<double>("Total_Saving_Cr") > 0);

            if (filteredCopy.Any())
            {
                dt = filteredCopy.CopyToDataTable();
            }
            else
            {
                // No positive data, just clear and show a message
                dt.Rows.Clear();

                Chart1.Titles.Clear();
                Chart1.Titles.Add(new Title("No positive savings data available", Docking.Top, new Font("Arial", 12, FontStyle.Bold), Color.Red));

                Chart1.Series.Clear();

                Chart2.Titles.Clear();
                Chart2.Titles.Add(new Title("No positive savings data available", Docking.Top, new Font("Arial", 12, FontStyle.Bold), Color.Red));

                Chart2.Series.Clear();


                return;
            }
            int locationCount = dt.AsEnumerable().Count();
            double totalSaving = dt.AsEnumerable().Sum(r => r.Field<double>("Total_Saving_Cr"));
            if (!dt.Columns.Contains("Saving_Percent"))
                dt.Columns.Add("Saving_Percent", typeof(double));

            // Calculate % for each row
            foreach (DataRow row in dt.Rows)
            {
                double saving = row.Field<double>("Total_Saving_Cr");
                row["Saving_Percent"] = totalSaving > 0 ? (saving / totalSaving) * 100 : 0;
            }
            // Any criteria value other than 'category' falls back to location for both the bound
            // column and the axis title.
            string xMember = (criteria.ToLower() == "category") ? "category" : "location";
            string xAxisTitle = (criteria.ToLower() == "category") ? "Category" : "Location";

            // For month 'All' both charts are hidden and the method returns at once.
            if (ddlmonth.SelectedValue == "All")
            {
                Chart1.Visible = false;
                Chart2.Visible = false;
                return;
            }
            else
            {
                Chart1.Visible = true;
                Chart2.Visible = true;
                Chart1.Series.Clear();
                Chart1.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
                Chart1.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
                Chart1.ChartAreas["ChartArea1"].AxisY.Enabled = AxisEnabled.False;
                Chart1.ChartAreas["ChartArea1"].AxisX.Interval = 1;
                Chart1.ChartAreas["ChartArea1"].BackColor = System.Drawing.Color.White;

                Series seriesTotalSaving = new Series("Total Saving by " + xAxisTitle);
                seriesTotalSaving.ChartType = SeriesChartType.Column;
                seriesTotalSaving.XValueMember = xMember;
                seriesTotalSaving.YValueMembers = "Total_Saving_Cr";
                seriesTotalSaving.IsValueShownAsLabel = true;
                seriesTotalSaving.Label = "#VALY{N2}";
                seriesTotalSaving.LabelForeColor = System.Drawing.Color.Gray;
                seriesTotalSaving.Font = new Font("Arial", 9f, FontStyle.Bold);
                seriesTotalSaving.Color = System.Drawing.Color.FromArgb(25, 118, 150);
                Chart1.Series.Add(seriesTotalSaving);

                Title title = new Title(
                    string.Format("Total Rs {0:N2} Cr | {1}: {2} | {3}-{4}", totalSaving, xAxisTitle, locationCount, ddlmonth.SelectedItem.Text, year),
                    Docking.Top, new Font("Arial", 14, FontStyle.Bold), Color.Black);
                // The count in the title is the number of kept rows, labelled with the grouping,
                // e.g. 'Category: 4' for four positive rows.
                title.BackColor = Color.LightGray;
                Chart1.Titles.Clear();
                Chart1.Titles.Add(title);

                Chart1.DataSource = dt;
                Chart1.DataBind();
                Chart1.ChartAreas["ChartArea1"].AxisX.Title = xAxisTitle;
                Chart1.ChartAreas["ChartArea1"].AxisY.Title = "Saving (Cr)";


                Chart2.Series.Clear();
                Chart2.ChartAreas["ChartArea2"].AxisX.MajorGrid.Enabled = false;
                Chart2.ChartAreas["ChartArea2"].AxisY.MajorGrid.Enabled = false;
                Chart2.ChartAreas["ChartArea2"].AxisY.Enabled = AxisEnabled.True;
                Chart2.ChartAreas["ChartArea2"].AxisX.Interval = 1;
                Chart2.ChartAreas["ChartArea2"].BackColor = System.Drawing.Color.White;
                Chart2.ChartAreas["ChartArea2"].AxisY.LabelStyle.Format = "{0}%";
                Chart2.ChartAreas["ChartArea2"].AxisY.Maximum = 100;


                Series seriesSavingPer = new Series("Average Saving % by " + xAxisTitle);
                seriesSavingPer.ChartType = SeriesChartType.Column;
                seriesSavingPer.XValueMember = xMember;
                // This plots the procedure's own total_savingper column, not the Saving_Percent
                // share computed above.
                seriesSavingPer.YValueMembers = "total_savingper";
                seriesSavingPer.IsValueShownAsLabel = true;
                seriesSavingPer.Label = "#VALY{N2}%";
                seriesSavingPer.LabelForeColor = System.Drawing.Color.Gray;
                seriesSavingPer.Font = new Font("Arial", 9f, FontStyle.Bold);
                seriesSavingPer.Color = System.Drawing.Color.FromArgb(76, 175, 80);
                Chart2.Series.Add(seriesSavingPer);



                Chart2.DataSource = dt;
                Chart2.DataBind();
                Chart2.ChartAreas["ChartArea2"].AxisX.Title = xAxisTitle;
                Chart2.ChartAreas["ChartArea2"].AxisY.Title = "Saving %";
                // Add clean indicators for Max and Min
                if (dt.Rows.Count > 0)
                {
                    double maxPercentage = Convert.ToDouble(dt.Rows[0]["max_percentage"]);
                    double minPercentage = Convert.ToDouble(dt.Rows[0]["min_percentage"]);

                    TextAnnotation anMax = new TextAnnotation();
                    anMax.Text = "⬆ Max: " + maxPercentage.ToString("N2") + "%";
                    // With no anchor set, X and Y are percentages of the chart's size, so both
                    // boxes sit near the right edge, at 10 and 20 percent from the top.
                    anMax.X = 85;
                    anMax.Y = 10; 
                    anMax.ForeColor = System.Drawing.Color.Blue;
                    // An alpha of 220 out of 255 makes the box background slightly see-through.
                    anMax.BackColor = System.Drawing.Color.FromArgb(220, 244, 67, 54);
                    anMax.Font = new Font("Segoe UI", 10, FontStyle.Bold);
                    anMax.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                    anMax.AnchorAlignment = System.Drawing.ContentAlignment.MiddleCenter;

                    TextAnnotation anMin = new TextAnnotation();
                    anMin.Text = "⬇ Min: " + minPercentage.ToString("N2") + "%";
                    anMin.X = 85;
                    anMin.Y = 20;
                    anMin.ForeColor = System.Drawing.Color.Red;
                    anMin.BackColor = System.Drawing.Color.FromArgb(220, Color.FromArgb(33, 150, 243));
                    anMin.Font = new Font("Segoe UI", 10, FontStyle.Bold);
                    anMin.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                    anMin.AnchorAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                    Chart2.Annotations.Add(anMax);
                    Chart2.Annotations.Add(anMin);
                }
            }
            // Chart3 is drawn for month 'All' and hidden for any other month.
            if (ddlmonth.SelectedValue == "All")
            {
                // 🔹 Chart 3 Config
                Chart3.Visible = true;
                Chart3.Series.Clear();
                Chart3.ChartAreas["ChartArea3"].AxisX.MajorGrid.Enabled = false;
                Chart3.ChartAreas["ChartArea3"].AxisY.MajorGrid.Enabled = false;
                Chart3.ChartAreas["ChartArea3"].AxisX.Interval = 1; // Every bar shown
                Chart3.ChartAreas["ChartArea3"].BackColor = Color.White;

               

                DataTable dt7 = new DataTable();
                dt7.Columns.Add("Month", typeof(string));
                dt7.Columns.Add("Total_Saving_Cr", typeof(double));
                if (ddlmonth.SelectedValue == "All")
                {
                    // Twelve queries without location or category filters, each summed in crore
                    // including negative rows, as in the location view.
                    for (int m = 1; m <= 12; m++)
                    {
                        var ht7 = new Hashtable();
                        ht7.Add("@monthid", m);
                        ht7.Add("@yearid", year);
                        ht7.Add("@buyerid", buyerId);

                        var dt4 = da.GetDatatableExecuteStoreProcedure("poreportmonthwise", ht7);

                        double monthSavingCr = 0;
                        if (dt4 != null && dt4.Rows.Count > 0)
                        {
                            foreach (DataRow row in dt4.Rows)
                            {
                                double rawAmount;
                                if (row["Total_Savings"] != DBNull.Value && double.TryParse(row["Total_Savings"].ToString(), out rawAmount))
                                {
                                    monthSavingCr += (rawAmount / 10000000.0); // convert to Cr
                                }
                            }
                        }


                        string monthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m);
                        dt7.Rows.Add(monthName, monthSavingCr);
                    }
                }
                else
                {
                    dt7.Rows.Add(ddlmonth.SelectedItem.Text, totalSaving);
                }



                Series series3 = new Series("Month Wise Saving");
                series3.ChartType = SeriesChartType.Column;
                series3.XValueMember = "Month";
                series3.YValueMembers = "Total_Saving_Cr";
                series3.IsValueShownAsLabel = true;
                series3.Label = "#VALY{N2} Cr";
                series3.LabelForeColor = System.Drawing.Color.DarkBlue;
                series3.Font = new Font("Arial", 9f, FontStyle.Bold);
                series3.Color = System.Drawing.Color.FromArgb(255, 152, 0);
                Chart3.Series.Add(series3);
                string chartTitle3;
                if (ddlmonth.SelectedValue == "All")
                {
                    chartTitle3 = string.Format("Month-wise Savings for Year {0} | Buyer: {1}", year, ddlBuyerName.SelectedItem.Text);
                }
                else
                {
                    chartTitle3 = string.Format("Saving for {0}-{1} | Buyer: {2}", ddlmonth.SelectedItem.Text, year, ddlBuyerName.SelectedItem.Text);
                }

                Title title3 = new Title(chartTitle3, Docking.Top, new Font("Arial", 14, FontStyle.Bold), Color.Black);
                title3.BackColor = Color.LightGray;
                Chart3.Titles.Clear();
                Chart3.Titles.Add(title3);

                Chart3.DataSource = dt7;
                Chart3.DataBind();

                Chart3.ChartAreas["ChartArea3"].AxisX.Title = "Month";
                Chart3.ChartAreas["ChartArea3"].AxisY.Title = "Saving (Cr)";

            }
            else
            {
                Chart3.Visible = false;

            }
        }
        /// <summary>
        /// Fills the buyer list, using ICName as the text and MemberId as the value. A null or
        /// empty result leaves the list as it was.
        /// </summary>
        private void GetBuyerDetails()
        {
            System.Data.DataTable dtbuyer = new System.Data.DataTable();
            dtbuyer = bidderDetails.GetTotalBuyerDetails();
            if (dtbuyer != null && dtbuyer.Rows.Count > 0)
            {
                ddlBuyerName.DataSource = dtbuyer;
                ddlBuyerName.DataTextField = "ICName";
                ddlBuyerName.DataValueField = "MemberId";
                ddlBuyerName.DataBind();
            }
        }
        /// <summary>
        /// Resets month, year and buyer to their first items, empties the grid and blanks two
        /// markup strings; the location and category lists are not reset.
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
        // Variables to hold the totals per month
        private decimal monthSavingTotal = 0;
        private decimal monthSavingPctTotal = 0;
        private int monthVendorTotal = 0;
        private int rowCount = 0;
        /// <summary>
        /// Groups the grid's data rows by Monthid. Totals build up row by row. When a row's Monthid
        /// differs from the tracked one, a subtotal for the previous month is inserted just above
        /// that row and the totals reset. The footer adds the subtotal for the last month. Rows
        /// must arrive sorted by Monthid, or a month split into two runs gets two subtotal rows.
        /// </summary>
        protected void gvMISReport_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                string currentMonthid = DataBinder.Eval(e.Row.DataItem, "Monthid").ToString();
                // Check if this is the first row
                if (string.IsNullOrEmpty(currentMonth))
                {
                    currentMonth = currentMonthid;
                }
                // If the month has changed, insert a total row for the previous month
                if (currentMonthid != currentMonth)
                {
                    int insertIndex = e.Row.RowIndex;
                    int l = gvMISReport.Rows.Count > 0 ? gvMISReport.Rows[0].RowIndex : 0;
                    // GetRowIndex gives the row's current position in the grid's inner table,
                    // counting the header and any subtotal rows inserted so far. Inserting there
                    // puts the subtotal directly above this row, e.g. at index 4, which pushes the
                    // current row to 5.
                    int rowIndex = ((Table)gvMISReport.Controls[0]).Rows.GetRowIndex(e.Row);
                    AddMonthTotalRow(currentMonth, rowIndex);
                    // Reset totals for the new month
                    monthSavingTotal = monthSavingPctTotal=monthVendorTotal = rowCount = 0;
                    currentMonth = currentMonthid; // Track the new month
                }

                decimal

                rowSavingTotal = 0;
                decimal rowSavingPctTotal = 0;
                int rowVendorTotal = 0;
                // TryParse failures leave the row's values at 0, so unparsable cells add nothing
                // to the month.
                if (e.Row.DataItem != null)
                {
                    decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "total_savings").ToString(), out rowSavingTotal);
                    decimal.TryParse(DataBinder.Eval(e.Row.DataItem, "total_savingper").ToString(), out rowSavingPctTotal);
                    int.TryParse(DataBinder.Eval(e.Row.DataItem, "total_vendorcnt").ToString(), out rowVendorTotal);
                }
                monthSavingTotal += rowSavingTotal;
                monthSavingPctTotal += rowSavingPctTotal;
                monthVendorTotal += rowVendorTotal;
                rowCount++;
            }

            // After processing the last row of the GridView or at the end of the bind
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // We need to add the total row after the last row of each month
                int rowIndex = ((Table)gvMISReport.Controls[0]).Rows.GetRowIndex(e.Row);
                                                                                       // Add the total row for the last month
                AddMonthTotalRow(currentMonth, rowIndex);
            }

        }

        /// <summary>
        /// Builds a bold subtotal row and inserts it into the grid's inner table at insertIndex.
        /// The cells follow the grid's column order: a label spanning two columns, a blank cell,
        /// the saving total, '-' for percent, then the vendor count. The saving total is the raw
        /// total_savings sum, not crore, e.g. 12345678.5 prints as 12,345,678.50 in an English
        /// culture. If no data row came first, the label reads ' - Total' and the totals are zero.
        /// </summary>
        private void AddMonthTotalRow(string month, int insertIndex)
        {
            // Row and data-item indexes are given as 0; the row's place in the table comes only
            // from AddAt below.
            GridViewRow totalRow = new GridViewRow(0, 0, DataControlRowType.DataRow, DataControlRowState.Normal);

            // Add month total rows as normal cells
            TableCell monthCell = new TableCell();
            monthCell.Text = month + " - Total";
            monthCell.ColumnSpan = 2; // Part of the row
            monthCell.Font.Bold = true;
            monthCell.BackColor = Color.LightGray;
            totalRow.Cells.Add(monthCell);
            // Empty space
            totalRow.Cells.Add(new TableCell()); // Empty

            // Update the total saving and percentage cells
            TableCell savingTotalCell = new TableCell();
            savingTotalCell.Text = monthSavingTotal.ToString("N2");
            savingTotalCell.Font.Bold = true;
            totalRow.Cells.Add(savingTotalCell);

            TableCell savingPctTotalCell = new TableCell();
            savingPctTotalCell.Text = "-";    // skip showing total % as it's not meaningful
            savingPctTotalCell.Font.Bold = true;
            totalRow.Cells.Add(savingPctTotalCell);

            TableCell vendorTotalCell = new TableCell();
            vendorTotalCell.Text = monthVendorTotal.ToString();
            vendorTotalCell.Font.Bold = true;
            totalRow.Cells.Add(vendorTotalCell);


            // Controls[0] is the grid's child table; a row inserted this way is not part of
            // gvMISReport.Rows.
            gvMISReport.Controls[0].Controls.AddAt(insertIndex, totalRow);

        }

        /// <summary>
        /// This rebuilds the location and category lists from the rows for the current month,
        /// year and buyer, so each list offers only values present in that data.
        /// </summary>
        protected void ddlBuyerName_SelectedIndexChanged(object sender, EventArgs e)
        {
            string monthid = ddlmonth.SelectedValue.Trim();
            int finyear = Convert.ToInt32(ddlyear.SelectedValue.Trim());
            // Convert.ToInt32 throws when the buyer list has no numeric selection.
            int buyerid = Convert.ToInt32(ddlBuyerName.SelectedValue);
            // The current selections are kept so they can be sent as filters and restored after
            // the lists are rebound.
            string location = ddlLocation.SelectedValue.Trim();
            string category = ddlCategory.SelectedValue.Trim();
            DataLayer.Dataaccess da = new DataLayer.Dataaccess();
            var ht7 = new Hashtable();
            ht7.Add("@monthid", monthid);
            ht7.Add("@yearid", finyear);
            ht7.Add("@buyerid", buyerid);
            if (location != "0")
            {
                ht7.Add("@locationvar", location);
            }
            if (category != "0")
            {
                ht7.Add("@categoryvar", category);
            }
            // The filtered result is stored in the dt7 field.
            dt7 = da.GetDatatableExecuteStoreProcedure("poreportmonthwise", ht7);
            var htLists = new Hashtable();
            htLists.Add("@monthid", monthid);
            htLists.Add("@yearid", finyear);
            htLists.Add("@buyerid", buyerid);
            // The lists come from a second query without location or category, so picking one
            // location doesn't shrink the location list to that single value.
            DataTable dtLists = da.GetDatatableExecuteStoreProcedure("poreportmonthwise", htLists);
            if (dtLists != null && dtLists.Rows.Count > 0)
            {
                // 1. Loaction.
                var locationList = dtLists.AsEnumerable()
    .Select(r => r.Field<string>("location").Trim().ToUpper())
    .Distinct()
    .OrderBy(x => x)
    .ToList();
                // Values were trimmed, upper-cased, made distinct and sorted, so 'abc ' and 'ABC'
                // become one item, 'ABC'. A null location or category makes Trim throw
                // NullReferenceException.
                DataTable locationTable = new DataTable();
                locationTable.Columns.Add("location", typeof(string));
                foreach (var loc in locationList)
                {
                    locationTable.Rows.Add(loc);
                }
                ddlLocation.DataSource = locationTable;
                ddlLocation.DataTextField = "location";
                ddlLocation.DataValueField = "location";
                ddlLocation.DataBind();
                // The old selection comes back only if the same value exists in the new list, and
                // FindByValue is case-sensitive, so it must already be upper-case to match.
                // Otherwise the list starts on its first item.
                if (ddlLocation.Items.FindByValue(location) != null)
                    ddlLocation.SelectedValue = location;

                // 2. Category.
                var categoryList = dtLists.AsEnumerable()
    .Select(r => r.Field<string>("category").Trim().ToUpper())
    .Distinct()
    .OrderBy(x => x)
    .ToList();
                DataTable categoryTable = new DataTable();
                categoryTable.Columns.Add("category", typeof(string));
                foreach (var cat in categoryList)
                {
                    categoryTable.Rows.Add(cat);
                }
                ddlCategory.DataSource = categoryTable;
                ddlCategory.DataTextField = "category";
                ddlCategory.DataValueField = "category";
                ddlCategory.DataBind();
                // The same rule holds for category: a selection that is no longer present, or
                // differs in case, falls back to the first item.
                if (ddlCategory.Items.FindByValue(category) != null)
                    ddlCategory.SelectedValue = category;
            }
            else
            {
                // An empty or null result empties both lists.
                ddlLocation.DataSource = null;
                ddlLocation.DataBind();

                ddlCategory.DataSource = null;
                ddlCategory.DataBind();
            }
        }
    }
}
