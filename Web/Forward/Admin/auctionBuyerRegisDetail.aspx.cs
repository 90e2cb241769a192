/*
 * Lists buyer registration details for a logged-in admin and, when a row's auction link is
 * clicked, opens that auction's detail page with its id in the query string. The bound table is
 * also stored in Session["dtbuyerregisdet"].
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;


public partial class Forward_Admin_auctionBuyerRegisDetail : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
                return;
            }
            GetBuyerRegisDetail();
        }
    }
    private void GetBuyerRegisDetail()
    {
        BLBuyerRegisDetail blbrdtls = new BLBuyerRegisDetail();
        DataTable dt = new DataTable();
        dt = blbrdtls.GetBuyerRegisDetail();
        Session["dtbuyerregisdet"] = dt;
        // With no rows, the grid is not bound and a message is shown.
        if (dt.Rows.Count > 0)
        {
            gvAuctionBuyerRegisDetails.DataSource = dt;
            gvAuctionBuyerRegisDetails.DataBind();
        }
        else
        {
            lblmsg.Text = "No Auction Available";
        }
    }
    protected void gvAuctionBuyerRegisDetails_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionId")
        {
            // The command argument carries the clicked row's index, which selects its data key.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvAuctionBuyerRegisDetails.Rows[index];
            // The RFQ id comes from the row's DataKeys value, trimmed, and is passed as AuctionId.
            string rfqid = gvAuctionBuyerRegisDetails.DataKeys[index].Value.ToString().Trim();
            Response.Redirect("Auctionbuyerauctiondetails.aspx?AuctionId=" + rfqid);
        }
    }


}
