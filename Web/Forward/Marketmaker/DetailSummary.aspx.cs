/*
 * Lets a user filter a savings report by month, year, location and category, then shows the rows
 * from a stored procedure in a grid and as a column chart. The four list boxes are filled once on
 * the first load and keep their items across postbacks through view state. On submit the selected
 * values of each box are joined into comma-separated strings, and at least one must be non-empty;
 * only non-empty strings become procedure parameters. The same DataTable feeds the grid and the
 * chart, whose x-axis column comes from the most specific filter given.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataLayer;

public partial class Forward_Marketmaker_DetailSummary : System.Web.UI.Page
{
  


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
          
            LoadMonths();
            LoadYears();
            LoadLocations();
            LoadCategories();
        }
    }

    private void LoadMonths()
    {
        // Item values are the month numbers 1 to 12, and the text is the month name in the current
        // culture.
        for (int i = 1; i <= 12; i++)
        {
            string monthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i);
            lstMonths.Items.Add(new ListItem(monthName, i.ToString()));
        }
    }

    private void LoadYears()
    {
        int currentYear = DateTime.Now.Year;
        // Seven entries: with current year Y the items run from Y-5 to Y+1, with the same text and
        // value.
        for (int i = currentYear - 5; i <= currentYear + 1; i++)
        {
            lstYears.Items.Add(new ListItem(i.ToString(), i.ToString()));
        }
    }
    private void LoadLocations()
    {
        lstLocations.Items.Add(new ListItem("Sellanex Steel Jharia", "Sellanex Steel Jharia"));
        lstLocations.Items.Add(new ListItem("Sellanex Steel Kalinganagar", "Sellanex Steel Kalinganagar"));
        lstLocations.Items.Add(new ListItem("Sellanex Steel Angul", "Sellanex Steel Angul"));
        lstLocations.Items.Add(new ListItem("Sellanex Steel Noamundi", "Sellanex Steel Noamundi"));
        lstLocations.Items.Add(new ListItem("Sellanex Steel West Bokaro", "Sellanex Steel West Bokaro"));
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Collect selected values from each ListBox
        var selectedMonths = string.Join(",", lstMonths.Items.Cast<ListItem>()
                                    .Where(i => i.Selected)
                                    .Select(i => i.Value));
        var selectedYears = string.Join(",", lstYears.Items.Cast<ListItem>()
                                  .Where(i => i.Selected)
                                  .Select(i => i.Value));
        var selectedLocations = string.Join(",", lstLocations.Items.Cast<ListItem>()
                                    .Where(i => i.Selected)
                                    .Select(i => i.Value));
        var selectedCategories = string.Join(",", lstCategories.Items.Cast<ListItem>()
                                     .Where(i => i.Selected)
                                     .Select(i => i.Value));

        // Check if at least one filter is selected
        if (string.IsNullOrEmpty(selectedMonths) && string.IsNullOrEmpty(selectedYears) && string.IsNullOrEmpty(selectedLocations) && string.IsNullOrEmpty(selectedCategories))
        {
            // The last argument makes RegisterStartupScript wrap the text in script tags itself.
            ClientScript.RegisterStartupScript(this.GetType(), "alert", "alert('Please select at least one filter (Month, Year, Location, or Category).');", true);
            return;
        }

        Dataaccess list = new Dataaccess();
        Hashtable ht = new Hashtable(); // Create a new Hashtable to pass parameters

        // This parameter is sent with the same value on every submit, whatever filters are chosen.
        ht.Add("@buyerid", 7);

        // Pass filter values to the stored procedure only if they are not empty
        if (!string.IsNullOrEmpty(selectedMonths))
            ht.Add("@monthid", selectedMonths);

        if (!string.IsNullOrEmpty(selectedYears))
            ht.Add("@yearid", selectedYears);

        if (!string.IsNullOrEmpty(selectedLocations))
            ht.Add("@locationvar", selectedLocations);

        if (!string.IsNullOrEmpty(selectedCategories))
            ht.Add("@categoryvar", selectedCategories);

        // Of the returned columns, only total_savings and the one x column chosen below are read
        // by name, by the chart.
        DataTable dt = list.GetDatatableExecuteStoreProcedure("poreportmonthwisecriteria15", ht);

        gvDetailSummary.DataSource = dt;
        gvDetailSummary.DataBind();

        // Create new chart series
        ChartSummary.Series.Clear();
        ChartSummary.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
        ChartSummary.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;

        // Create a new series for the chart
        Series series = new Series("Total Savings");
        series.ChartType = SeriesChartType.Column;

        // Set the x-axis data source
        if (!string.IsNullOrEmpty(selectedLocations))
        {
            // The order is location, then category, then month, then year. Selecting months 1 and
            // 3 and the category Services sends monthid "1,3" and categoryvar "Services", and the
            // bars are labelled by category.
            series.XValueMember = "location";
        }
        else if (!string.IsNullOrEmpty(selectedCategories))
        {
            series.XValueMember = "category";
        }
        else if (!string.IsNullOrEmpty(selectedMonths))
        {
            series.XValueMember = "monthid";
        }
        else if (!string.IsNullOrEmpty(selectedYears))
        {
            series.XValueMember = "yearid";
        }

        // Set the Y value as the total_savings column
        series.YValueMembers = "total_savings";

        // Set the label display in bars to show the Y-value directly
        series.IsValueShownAsLabel = true;
        series.LabelForeColor = System.Drawing.Color.Black; // Set label text color

        // Add the series to the chart
        ChartSummary.Series.Add(series);

        // Bind the chart with the DataTable
        ChartSummary.DataSource = dt;
        // XValueMember and YValueMembers set above are matched against dt's columns during this
        // call.
        ChartSummary.DataBind();
    }

    private void LoadCategories()
    {
        lstCategories.Items.Add(new ListItem("Raw Material", "Raw Material"));
        lstCategories.Items.Add(new ListItem("Engineering", "Engineering"));
        lstCategories.Items.Add(new ListItem("Services", "Services"));
    }
    protected void btnClear_Click(object sender, EventArgs e)
    {
        // Clear all selected items in the ListBoxes
        lstMonths.ClearSelection();
        // Only the selections are cleared; the list items stay.
        lstYears.ClearSelection();
        lstLocations.ClearSelection();
        lstCategories.ClearSelection();

        // Clear the GridView and Chart
        gvDetailSummary.DataSource = null;
        // Binding to null empties the grid; the chart is emptied by removing its series instead.
        gvDetailSummary.DataBind();

        ChartSummary.Series.Clear();
    }
   

}
