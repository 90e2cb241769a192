/*
 * Lists the bid timestamps for the auction id held in session key "bidtimestamp", and renders the
 * bare markup when that key is missing. GetTimeStamp gives the id to AuctionTimeStamp, then either
 * shows a "no bidding" heading or a heading plus the bound grid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;

public class Forward_Admin_Timestamp : System.Web.UI.Page
{
    protected Label lblHeading;
    protected GridView GridView1;
    protected HtmlForm form1;

    #region Class level declaration

    AuctionTimeStamp auctionTimeStamp = new AuctionTimeStamp();

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // This check runs before the postback test, so any request without the key stops here.
        if (Session["bidtimestamp"] == null)
        {
            return;
        }

        if (!IsPostBack)
        {

            GetTimeStamp();
        }
    }

    private void GetTimeStamp()
    {
        DataTable dt = new DataTable();
        auctionTimeStamp.AuctionId = Session["bidtimestamp"].ToString();
        dt = auctionTimeStamp.GetAuctionTimeStampDetails();
        // An empty table sets only the heading; the grid is not bound and renders nothing.
        if (dt.Rows.Count == 0)
        {
            lblHeading.Text = "No bidding done for Auction ID " + Session["bidtimestamp"].ToString();
        }
        else if (dt.Rows.Count > 0)
        {
            lblHeading.Text = "Bid Analysis is as under for Auction ID " + Session["bidtimestamp"].ToString();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
}
