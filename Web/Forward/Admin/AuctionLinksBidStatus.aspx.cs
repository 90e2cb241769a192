/*
 * Shows an admin the bid status of one auction whose id comes from the AuctionId query value. Once
 * the admin session is confirmed, the first load fills the header labels from that id and a list
 * held in session, then fills the grid from AuctionBidDetails. Each grid page change rebinds from
 * the same source.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;

public partial class Forward_Admin_AuctionLinksBidStatus : System.Web.UI.Page
{
    /// <summary>
    /// Shared by BindAucData, which sets its AuctionId from the query string before each fetch.
    /// </summary>
    AuctionBidDetails auctionBidDetails = new AuctionBidDetails();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
                return;
            }
            else if (!Page.IsPostBack) // To load the page initially
            {
                BindData();
                BindAucData();
            }
        }
        catch (Exception ex)
        {
        }
    }
    public void BindData()
    {
        // Requires AuctionId in the query string; without it the ToString call throws before any
        // label is filled.
        hlAuction.NavigateUrl = "auctionItemDetailsPreview.aspx?AuctionId=" + Request.QueryString["AuctionId"].ToString();
        ArrayList AUCDATA = new ArrayList();
        AUCDATA = (ArrayList)(Session["AUCDATA"]);
        lblAuctionId.Text = HttpUtility.HtmlEncode(Request.QueryString["AuctionId"].ToString());
        // Session list items 0 to 3 map in order to description, date-time, last buyer date and
        // buyer count, so the list must hold at least four items.
        lblDescription.Text = AUCDATA[0].ToString();
        lblDateTime.Text = AUCDATA[1].ToString();
        lblLastDateOfBuyer.Text = AUCDATA[2].ToString();
        lblNoOfBuyers.Text = AUCDATA[3].ToString();
    }
    public void BindAucData()
    {
        auctionBidDetails.AuctionId = Request.QueryString["AuctionId"].ToString();
        grvAucDetails.DataSource = auctionBidDetails.BindAuctionDetails();
        grvAucDetails.DataBind();
    }

    /// <summary>
    /// A GridView bound in code needs its data source set again after PageIndex changes, so the
    /// rows for the new page are fetched again.
    /// </summary>
    protected void grvAucDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grvAucDetails.PageIndex = e.NewPageIndex;
        BindAucData();
    }
}
