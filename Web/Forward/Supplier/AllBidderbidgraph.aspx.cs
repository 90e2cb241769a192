/*
 * Draws one line per bidder showing that bidder's bid amounts over time for the auction whose id
 * is in Session["graphauctionid"]. Page_Load checks the session on the first request and calls
 * Compare, which fetches the bidder list and then, for each bidder, fetches that bidder's bid rows
 * and adds a series to Chart1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BusinessLayer;
using System.Drawing;
using System.Web.UI.DataVisualization.Charting;

public partial class Forward_Supplier_AllBidderbidgraph : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // With an empty session, both remaining branches send the user to the logout page;
            // with a session but no auction id or no Buyerid, the page renders without drawing
            // anything.
            if (this.Session.Count > 0)
            {
                if (Session["graphauctionid"] == null)
                {
                    return;
                }


                if (Session["Buyerid"] != null)
                {

                    ViewState["Auctionid"] = Session["graphauctionid"].ToString();

                    Compare();
                }


            }
            else if (Session["Buyerid"] == "")
            {
                Response.Redirect("~/Indexlogout.aspx");
            }
            else
            {
                Response.Redirect("~/Indexlogout.aspx");
            }
        }
    }


    /// <summary>
    /// Each bidder row supplies, in column 1, the id that selects its bid rows and, in column 3,
    /// the series name. The loop index l doubles as the series index, which holds because exactly
    /// one series is added per pass, in order. The single chart area is styled and the legend is
    /// created on the first pass only.
    /// </summary>
    public void Compare()
    {

        //to design caht 
        Chart1.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
        Chart1.BorderlineColor = Color.FromArgb(26, 59, 105);
        Chart1.BorderlineWidth = 3;
        Chart1.BackColor = Color.RoyalBlue;
        Chart1.ChartAreas.Add("chartarea");


        //variable declared 

        AuctionInProgressPreview ephelper = new AuctionInProgressPreview();
        DataTable dt_stocktestdetailsPivot = new DataTable();
        DataTable dt_testname = new DataTable();


        String auctionid = Session["graphauctionid"].ToString().Trim();
        ephelper.AuctionforsinglegraphId = Session["graphauctionid"].ToString().Trim();

        dt_testname = ephelper.getbidderlist();

        //Generate Random Color
        Random random = new Random();

        //calculate the number of bidder

        for (Int32 l = 0; l < dt_testname.Rows.Count; l++)
        {
            // The same AuctionInProgressPreview instance is reused, so only the bidder id changes
            // between calls.
            ephelper.BuyerRegforsinglegraphId = dt_testname.Rows[l][1].ToString();
            dt_stocktestdetailsPivot = ephelper.getSinglelinesuppliergraph();

            Int32 noofrows = Convert.ToInt32(dt_testname.Rows[0][2]);

            string[] base100date1 = new string[dt_stocktestdetailsPivot.Rows.Count];
            decimal[] baserate100 = new decimal[dt_stocktestdetailsPivot.Rows.Count];



            for (int row = 0; row < dt_stocktestdetailsPivot.Rows.Count; row++)
            {
                // Column 3 is split on spaces and its second word becomes the X label, so "a b" is
                // plotted at "b"; the Y value comes from column 2.
                string value = dt_stocktestdetailsPivot.Rows[row][3].ToString();
                string[] words = value.Split(' ');
                base100date1[row] = words[1].ToString();
                // The division is done in decimal, so the fraction is kept: 12345 gives 123.45.
                baserate100[row] = Convert.ToInt32(dt_stocktestdetailsPivot.Rows[row][2]) / 100m;
            }
            string testname;
            testname = dt_testname.Rows[l][3].ToString();

            Chart1.Series.Add(new Series(testname));
            Chart1.Series[l].ChartType = SeriesChartType.Line;

            if (l == 0)
            {
                Chart1.Legends.Add(testname);
                Chart1.ChartAreas[l].AxisX.Title = "Time";
                Chart1.ChartAreas[l].AxisX.TitleFont = new Font("Verdana", 11, System.Drawing.FontStyle.Bold);
                Chart1.ChartAreas[l].AxisY.Title = "Amount";
                Chart1.ChartAreas[l].AxisY.TitleFont = new Font("Verdana", 11, System.Drawing.FontStyle.Bold);
                Chart1.ChartAreas[l].BorderDashStyle = ChartDashStyle.Solid;
                Chart1.ChartAreas[l].BorderWidth = 2;


            }
            Chart1.Series[l].IsVisibleInLegend = true;
            Chart1.Series[l].IsValueShownAsLabel = true;
            Chart1.Series[l].ToolTip = "Data Point Y Value: #VALY{G}";
            Chart1.Series[l].BorderWidth = 3;


            Chart1.Series[testname].IsValueShownAsLabel = true;
            Chart1.Series[testname].BorderWidth = 3;
            Chart1.Series[l].Points.DataBindXY(base100date1, baserate100);

            Chart1.Legends[0].LegendStyle = LegendStyle.Table;
            Chart1.Legends[0].TableStyle = LegendTableStyle.Wide;
            Chart1.Legends[0].Docking = Docking.Bottom;

            // Next(255) gives 0 to 254 for each channel, so colours change on every request and
            // two bidders may get similar colours.
            Color randomColor = Color.FromArgb(random.Next(255), random.Next(255), random.Next(255));

            Chart1.Series[l].Color = randomColor; // random color for each series
        }

    }
}
