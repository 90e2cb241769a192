/*
 * Runs the auction-limit insert once for each auction id that the business layer returns for a
 * typed from/to range, then shows a browser alert. Requests without an admin id in session are
 * redirected to the logout page.
 */
using System;
using System.Data;
using System.Web.UI;


public partial class Forward_Admin_AddLimitAuctionRange : System.Web.UI.Page
{
    BusinessLayer.BidderAuctionLimit BidAuctionLimit=new BusinessLayer.BidderAuctionLimit();
    private BusinessLayer.BLAuctionAddBidders bAddBidders = new BusinessLayer.BLAuctionAddBidders();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }
    private void GetAuctionRange()
    {
        DataTable dt = new DataTable();
        bAddBidders.ToAuctionId    =  (txtToAuctionId.Text.Trim());
        bAddBidders.FromAuctionId = (txtFromAuctionId.Text.Trim());      
        dt = bAddBidders.getAuctionRange();

        
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Only column 0 of each row is read, and the one shared BidAuctionLimit object has its
            // AuctionId overwritten before every insert.
            BidAuctionLimit.AuctionId = dt.Rows[i][0].ToString();
            BidAuctionLimit.InsertAuctionLimit();
        }
    }
    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        if (txtToAuctionId.Text.Trim() != null)
        {
            GetAuctionRange();
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Auction cap removed successfully');</script>");
        }
    }
}
