/*
 * Lists upcoming auctions in a paged grid for a signed-in admin and opens a forum preview for the
 * one picked. The grid is bound from the business layer on first load and again on each page
 * change. The AuctionID row command saves two of the row's cell texts in session under AUCDT, then
 * redirects with the row's data key as AuctionID.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;

using BusinessLayer;
public partial class Forward_Admin_AuctionLinksForum : System.Web.UI.Page
{
    BusinessLayer.AuctionLinksForum auctionLinksForum = new BusinessLayer.AuctionLinksForum();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any exception here, including one from SetupPage, is swallowed, so a failed load shows
        // the page without grid data.
        try
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else if (!IsPostBack)
            {
                SetupPage();
            }


        }
        catch (Exception ex)
        {

        }
    }
    public void SetupPage()
    {
        try
        {

            DataTable dt = new DataTable();

            dt = auctionLinksForum.GetUpcomingAuctionDetails();
            grvAuctionDetails.DataSource = dt;
            grvAuctionDetails.DataBind();


        }
        catch (Exception ex)
        {

        }
    }
    protected void grvAuctionDetails_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            // CommandArgument is treated as the row's index within the current grid page, and the
            // same index is used for both Rows and DataKeys.
            int rowindex = Convert.ToInt32 (e.CommandArgument);
            GridViewRow row = grvAuctionDetails.Rows[rowindex];
            String value = grvAuctionDetails.DataKeys[rowindex].Value.ToString().Trim();
            ArrayList arlist = new ArrayList();
            // The list holds cells 1 and 3 in that order, so moving grid columns changes what
            // lands in Session["AUCDT"].
            arlist.Add(row.Cells[1].Text);
            arlist.Add(row.Cells[3].Text);
            Session["AUCDT"] = arlist;
            Response.Redirect("AuctionAdminForumPreview.aspx?AuctionID=" + value);
        }
    }
    protected void grvAuctionDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // PageIndex must be set before SetupPage rebinds, so the new data shows the requested
        // page.
        grvAuctionDetails.PageIndex = e.NewPageIndex;
        SetupPage();

    }
}
