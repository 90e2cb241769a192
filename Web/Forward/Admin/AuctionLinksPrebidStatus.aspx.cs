/*
 * Shows the prebid status of auctions in a paged admin grid, and sends the admin to
 * auctionLinksBidStatus.aspx for the auction picked with the AuctionID row command. Before
 * redirecting, it saves four cell texts of that row in session under "AUCDATA". Requests without
 * an admin session go to the logout page. The grid is bound on the first load and again on each
 * page change.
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

public partial class Forward_Admin_AuctionLinksPrebidStatus : System.Web.UI.Page
{
    /// <summary>
    /// One business object per page instance supplies the rows every time BindData runs.
    /// </summary>
    AuctionPrebidStatus auctionPrebidStatus = new AuctionPrebidStatus();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else if (!IsPostBack)
            {
                BindData();
            }
        }
        catch (Exception ex)
        {
        }
    }

    public void BindData()
    {
        grvAucPreBidDetails.DataSource = auctionPrebidStatus.BindAuctionPreBidGrid();
        grvAucPreBidDetails.DataBind();
    }

    protected void grvAucPreBidDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

        // The new index is set before rebinding because BindData fetches all rows again and the
        // grid shows the page at the current index.
        grvAucPreBidDetails.PageIndex = e.NewPageIndex;
        BindData();


    }
    protected void grvAucPreBidDetails_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            // The command argument is used as the row's index within the current grid page, for
            // both Rows and DataKeys.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvrow = grvAucPreBidDetails.Rows[index];
            string strauctionid = grvAucPreBidDetails.DataKeys[index].Value.ToString().Trim();
            ArrayList arayl = new ArrayList();
            // Cells 1, 3, 4 and 5 are stored in that order, so the next page reads them by
            // position, and reordering grid columns changes what it receives.
            arayl.Add(gvrow.Cells[1].Text);
            arayl.Add(gvrow.Cells[3].Text);
            arayl.Add(gvrow.Cells[4].Text);
            arayl.Add(gvrow.Cells[5].Text);

            Session["AUCDATA"] = arayl;

            Response.Redirect("auctionLinksBidStatus.aspx?AuctionID=" + strauctionid);
        }
    }
    protected void grvAucPreBidDetails_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
