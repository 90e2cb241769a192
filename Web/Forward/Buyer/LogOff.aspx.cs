/*
 * Marks a signed-in supplier as logged out of the auction named in the query string, then sends
 * them to the auction preview page; requests without a supplier session go to the logout index.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Forward_Buyer_LogOff : System.Web.UI.Page
{
    BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetails;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Supplierid"] == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
            return;
        }
        // Convert.ToString(1) is "1", so only that exact value triggers the logout.
        if(Request.QueryString["closeevent"].ToString() == Convert.ToString(1))
        {
            // Must run before the redirect, because Response.Redirect ends the response.
            SetLoggedout();
            Response.Redirect("RegisterAuctionPreview.aspx");
        }
    }        
    
    public void SetLoggedout()
    {
        // The business object needs both ids set before setLoggedOut is called.
        getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
        getAuctionBiddingDetails.AuctionId = Request.QueryString["Auctionid"].ToString();
        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();

        getAuctionBiddingDetails.setLoggedOut();
    }
}
