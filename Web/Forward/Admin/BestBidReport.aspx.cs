/*
 * Reports the best bids for the auction named by the AuctionId query string. The id is
 * HTML-encoded into a label, and the business object fetches the report rows. The grid is bound
 * only when rows exist and the first row's BestBid is non-empty; otherwise a no-bid message is
 * shown. An Update row command redirects to UpdateBidderDetails.aspx with that row's data key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
public partial class Forward_Admin_BestBidReport : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            // Returning here keeps the report from loading for a request without an admin session.
            return;
        }
        try
        {
            if (!IsPostBack)
            {
                GetBestbidreport();
            }
        }
        catch (Exception ex)
        {

        }
    }
    private void   GetBestbidreport()
    {
        BusinessLayer.BLPostOnlineLinks blPostOnlineLinks = new BusinessLayer.BLPostOnlineLinks();
        // ToString on a missing AuctionId throws, and the catch in Page_Load absorbs it, so the
        // labels and grid stay empty.
        String AucId = Request.QueryString["AuctionId"].ToString();
        if (AucId != null)
        {
            blPostOnlineLinks.AucId = AucId.ToString();
            lblLotId.Text = HttpUtility.HtmlEncode(blPostOnlineLinks.AucId.ToString());


            DataTable dtbestbidreport = new DataTable();
            dtbestbidreport = blPostOnlineLinks.GetBestBidreport();
            if(dtbestbidreport.Rows.Count>0)
            {
                lblLotDesc.Text = dtbestbidreport.Rows[0]["description"].ToString();
                // Only the first row's BestBid decides: when it is empty, no grid is bound, even
                // if later rows hold bids.
                if (dtbestbidreport.Rows[0]["BestBid"].ToString() == string.Empty)
                {
                    lblnobid.Text = "No bid have been submited".ToString();
                }
                else
                {
                    gvBestBidRept.DataSource = dtbestbidreport;
                    gvBestBidRept.DataBind();
                }
            }
            else
            {
                lblnobid.Text = "No bid have been submited".ToString();
            }
        }
    }
    protected void gvBestBidRept_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    // Mono's Response.Redirect does not end the request, so the grid goes on to its own Update handling, which
    // wants a handler (as MultibidAuction's gvMultibid_RowUpdating).
    protected void gvBestBidRept_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
    }
    protected void gvBestBidRept_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "Update")
            {
                
                // The command argument is used as the row's index within the current grid page to
                // find its data key.
                int selectedIndex = Convert.ToInt32(e.CommandArgument);
                GridViewRow row = gvBestBidRept.Rows[selectedIndex];
                string Auctionid = gvBestBidRept.DataKeys[selectedIndex].Value.ToString().Trim();
                Response.Redirect("UpdateBidderDetails.aspx?AuctionId=" + Auctionid);
              
            }
        }
        catch (Exception ex)
        {
        }

    }
}
