/*
 * Draws a line chart of the signed-in supplier's amounts against time labels for one auction. On
 * first load the supplier id and auction id are checked in session, and the auction id is kept in
 * ViewState. Compare then builds the chart, and the refresh link runs Compare again from that
 * ViewState value. Compare styles the chart, loads the rows, binds labels to X and amounts to Y,
 * and colours the series at random.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.DataVisualization.Charting;
using System.Drawing;
using System.Drawing.Drawing2D;

public partial class Forward_Buyer_Graph : System.Web.UI.Page
{
    private BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetails;
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            // A missing or blank supplier id redirects to logout. Without an auction id in session
            // the page returns early and draws no chart.
            if (Session != null)
            {
                if (null == Session["Supplierid"])
                {
                    Response.Redirect("~/IndexLogout.aspx");
                }
                else if(Session["Supplierid"].ToString().Trim() == "")
                {
                    Response.Redirect("~/IndexLogout.aspx");
                }
                if (null == Session["auctionbidhistory"])
                {
                    return;
                }
                this.ViewState["Auctionid"] = Session["auctionbidhistory"].ToString();
                Compare();
            }
        }       

    }
    
    public void Compare()
    {
        //Setting the chart
        Chart1.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
        Chart1.BorderlineColor = Color.FromArgb(26, 59, 105);
        Chart1.BorderlineWidth = 3;
        Chart1.ChartAreas.Add("chartarea");

        getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
        DataTable dt = new DataTable();

        string Auctionid = ViewState["Auctionid"].ToString();
        string Supplierid = Session["Supplierid"].ToString();
        // The loop body runs once with i = 0, so index 0 names the single series, chart area and
        // legend.
        for (int i = 0; i <= 0; i++)
        {
            getAuctionBiddingDetails.AuctionforsinglegraphId = ViewState["Auctionid"].ToString();
            getAuctionBiddingDetails.BuyerRegforsinglegraphId = Session["Supplierid"].ToString();
            dt = getAuctionBiddingDetails.getSinglelinesuppliergraph();
            string[] dates = new string[dt.Rows.Count];
            decimal[] values = new decimal[dt.Rows.Count];
            int j;
            for (j = 0; j < dt.Rows.Count; j++)
            {
                // Column 3 gives the X label and column 2 the Y value. For a decimal or double
                // column, Convert.ToInt32 rounds to the nearest whole number, so 1250.75 is
                // plotted as 1251.
                dates[j] = dt.Rows[j][3].ToString();
                values[j] = Convert.ToInt32(dt.Rows[j][2]);
            }
            // The series is named by the supplier id, so the lines below can reach it by that name
            // as well as by index 0.
            Chart1.Series.Add(new Series(Session["Supplierid"].ToString()));
            Chart1.Series[i].ChartType = SeriesChartType.Line;

            if (i == 0)
            {

                Chart1.Legends.Add(Session["Supplierid"].ToString());
                Chart1.ChartAreas[i].AxisX.Title = "Time";
                Chart1.ChartAreas[i].AxisX.TitleFont = new System.Drawing.Font("Verdana", 11, FontStyle.Bold);
                Chart1.ChartAreas[i].AxisY.Title = "Amount";
                Chart1.ChartAreas[i].AxisY.TitleFont = new System.Drawing.Font("Verdana", 11, FontStyle.Bold);
                Chart1.ChartAreas[i].BorderDashStyle = ChartDashStyle.Solid;
                Chart1.ChartAreas[i].BorderWidth = 2;
            }
            Chart1.Series[i].IsVisibleInLegend = true;
            Chart1.Series[i].IsValueShownAsLabel = true;
            // #VALY{G} is the chart keyword that puts each point's Y value, in general number
            // format, into its tooltip.
            Chart1.Series[i].ToolTip = "Data Point Y Value: #VALY{G}";
            Chart1.Series[i].BorderWidth = 3;
            Chart1.Series[Session["Supplierid"].ToString()].IsValueShownAsLabel = true;
            Chart1.Series[Session["Supplierid"].ToString()].BorderWidth = 3;
            // DataBindXY pairs dates[k] with values[k]; both arrays hold one entry per returned
            // row.
            Chart1.Series[i].Points.DataBindXY(dates, values);


            Chart1.Legends[0].LegendStyle = LegendStyle.Table;
            Chart1.Legends[0].TableStyle = LegendTableStyle.Wide;
            Chart1.Legends[0].Docking = Docking.Bottom;

            //Random Color.
            Random random = new Random();
            Color color = Color.FromArgb(random.Next(255), random.Next(255), random.Next(255));
            Chart1.Series[i].Color = color;

  
        }
    }


    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
        Compare();
    }
}
