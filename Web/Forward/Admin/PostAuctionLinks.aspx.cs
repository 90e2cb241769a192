/*
 * The page lists closed-auction status rows from BLPostOnlineLinks in a paged GridView and turns
 * row commands into redirects to per-auction pages. Page_Load checks the "adminid" session entry
 * and binds the grid only on the first request. After that, view state carries the rows. Each page
 * change fetches the whole table again and rebinds it. After each bind, DataBound gives every
 * header and data cell a sequential tab index.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.DynamicData;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;
public partial class Forward_Admin_PostAuctionLinks : System.Web.UI.Page
{
    #region Profile Property

    protected new DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    #endregion

    #region ApplicationInstance Property

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
                // Returning here skips the data load for sessions being redirected away.
                return;
            }

            GetStatusOfAuctionClosed();

        }
    }


    #region GetStatusOfAuctionClosed
    private void GetStatusOfAuctionClosed()
    {
        BLPostOnlineLinks ObjBLPostOnlineLinks = new BLPostOnlineLinks();

        DataTable dt = ObjBLPostOnlineLinks.GetStatusOfAuctionClosed();
        gvPostOnlineLinks.DataSource = dt;
        gvPostOnlineLinks.DataBind();

    }
    #endregion


    #region gvPostOnlineLinks_PageIndexChanging
    /// <summary>
    /// The grid is bound by hand, so paging must reload the table, set PageIndex and call DataBind
    /// again; without the rebind, the new page would not show.
    /// </summary>
    protected void gvPostOnlineLinks_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        BLPostOnlineLinks ObjBLPostOnlineLinks = new BLPostOnlineLinks();

        DataTable dt = ObjBLPostOnlineLinks.GetStatusOfAuctionClosed();
        gvPostOnlineLinks.DataSource = dt;

        //Set the index of the new display page. 
        gvPostOnlineLinks.PageIndex = e.NewPageIndex;

        //Rebind the GridView control to 
        //show data in the new page. 
        gvPostOnlineLinks.DataBind();
    }
    #endregion

    #region gvPostOnlineLinks_RowCommand
    protected void gvPostOnlineLinks_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // All four command names read the same DataKeys value and differ only in the target page.
        // Any other command name does nothing.
        if (e.CommandName == "View")
        {
            // CommandArgument holds the row's index within the current page. It indexes both Rows
            // and DataKeys, whose key column is set in the markup.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvPostOnlineLinks.Rows[index];

            string auctioneid = gvPostOnlineLinks.DataKeys[index].Value.ToString().Trim();
            Response.Redirect("PostAuctionStatus.aspx?AuctionId=" + auctioneid.ToString());
        }

        if (e.CommandName == "SingleReport")
        {

            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvPostOnlineLinks.Rows[index];

            string auctioneid = gvPostOnlineLinks.DataKeys[index].Value.ToString().Trim();
            Response.Redirect("Consolidatedreportrevised.aspx?AuctionId=" + auctioneid.ToString());
        }

        if (e.CommandName == "AUCTIONID")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvPostOnlineLinks.Rows[index];

            string auctioneid = gvPostOnlineLinks.DataKeys[index].Value.ToString().Trim();
            Response.Redirect("AuctionDetailsView.aspx?AuctionId=" + auctioneid.ToString());
        }

        if (e.CommandName == "CounterOffer")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvPostOnlineLinks.Rows[index];

            string auctioneid = gvPostOnlineLinks.DataKeys[index].Value.ToString().Trim();
            Response.Redirect("Counter_Offer_Report.aspx?AuctionId=" + auctioneid.ToString());
        }
    }
    #endregion


    #region gvPostOnlineLinks_SelectedIndexChanged
    protected void gvPostOnlineLinks_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    #endregion

    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }

    protected void gvPostOnlineLinks_DataBound(object sender, EventArgs e)
    {
        // Tab indexes start at 63 for the header cells and then run across each data row in turn.
        // With 5 columns and 2 rows, the header gets 63–67, row 0 gets 68–72 and row 1 gets 73–77.
        int tabindex = 63;
        GridViewRow Gvr1;
        Gvr1 = gvPostOnlineLinks.HeaderRow;

        // When the grid has no data rows, no cell gets a tab index.
        if (gvPostOnlineLinks.Rows.Count > 0)
        {
            int y;
  
            for (y = 0; y < Gvr1.Cells.Count; y++)
            {
                // Int16.Parse converts the counter to a short. It throws OverflowException once
                // the counter goes past 32767.
                Gvr1.Cells[y].TabIndex = Int16.Parse((tabindex++).ToString());
            }


            int p;
            
            for (p = 0; p < gvPostOnlineLinks.Rows.Count; p++)
            {
                // Each data row is walked with the header's cell count.
                for (y = 0; y < Gvr1.Cells.Count; y++)
                {
                    gvPostOnlineLinks.Rows[p].Cells[y].TabIndex = Int16.Parse((tabindex++).ToString());
                }

            }
        }

    }
}
