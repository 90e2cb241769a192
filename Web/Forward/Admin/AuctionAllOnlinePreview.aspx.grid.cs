/*
 * Lists the auctions currently online for an admin and opens a preview of one in a new window. The
 * list comes from an ArrayList kept in session under "OnlineAuctionMembers", which the business
 * layer expands into grid rows. Page_Load reloads the browser page every two minutes. It binds the
 * grid only on a first, non-postback load, and only for a signed-in admin. BindOnlineAuctions then
 * sizes the scrolling container from the row count. A row command on the grid turns that row's
 * data key into an AuctionID for the preview page.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Mail;
using System.Data.SqlTypes;
using System.Net.Mail;
using DataLayer;
using BusinessLayer;

public partial class Forward_Admin_AuctionAllOnlinePreview : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    BusinessLayer.AuctionAllOnlinePreview AuctionAllOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The reload reassigns the same URL after 120000 ms (two minutes). It arrives as a
            // plain GET, so IsPostBack is false and the grid is rebound from session. The script
            // is registered before the postback check, so it is also sent on postbacks.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "refresh", "setTimeout(' document.location=document.location' ,120000);", true);
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                    return;
                }
                BindOnlineAuctions();
            }
        }
        catch(Exception ex)
        {

        }
    }

    public void BindOnlineAuctions()
    {
        // With no auction list in session, the grid stays unbound and the container keeps its
        // markup style.
        if (Session["OnlineAuctionMembers"] != null)
        {
        grvOnlineAuctions.DataSource = AuctionAllOnlinePreview.GetTotalOnlineAuctionDetails((System.Collections.ArrayList)Session["OnlineAuctionMembers"]);
        grvOnlineAuctions.DataBind();
            // The container height steps with the row count: under 5 rows gives 200px, 5 to 10
            // gives 300px, and more than 10 gives 400px. For example, 7 rows fail the first test
            // and pass the second, so the height is 300px.
            if (grvOnlineAuctions.Rows.Count < 5)
            {
                DVOnlineAuctions.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
                return;
            }
            else if (grvOnlineAuctions.Rows.Count > 4 && grvOnlineAuctions.Rows.Count <= 10)
            {
                DVOnlineAuctions.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
                return;
            }
            else if (grvOnlineAuctions.Rows.Count > 10)
            {
                DVOnlineAuctions.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";
            }
        }
    }
    protected void grvOnlineAuctions_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            // For this command the CommandArgument holds the row index, which also indexes
            // DataKeys to get the auction id.
            int selIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvRow = grvOnlineAuctions.Rows[selIndex];
            string val = grvOnlineAuctions.DataKeys[selIndex].Value.ToString().Trim();
            string js = "auctionViewOnlinePreview.aspx?AuctionID=" + val;
            // Registering the script against the grid lets ScriptManager emit it on partial-page
            // updates as well. The key "Auction" is the same on every click.
            ScriptManager.RegisterClientScriptBlock(grvOnlineAuctions, typeof(GridView), "Auction", "window.open('" + js + "','','resizable=1');", true);


        }
    }
    protected void grvOnlineAuctions_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
