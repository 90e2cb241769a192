/*
 * Provides a menu of links for an admin, each click handler redirecting to one fixed page.
 * Page_Load does nothing and no session check is made here. The post auction notice page lives one
 * folder up, and log-off only redirects to the admin login page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class Forward_Admin_sellerregistrationlink : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void lblViewAuctionOffline_Click(object sender, EventArgs e)
    {
        Response.Redirect("OfflineItemsPreView.aspx");
    }
    protected void lblOnlineItemDetail_Click(object sender, EventArgs e)
    {
        Response.Redirect("SellerItemsPreview.aspx");
    }
    protected void lblPaymentContract_Click(object sender, EventArgs e)
    {
        Response.Redirect("PaymentContractStatusReport.aspx");
    }
    protected void lblPrivateAuctionItem_Click(object sender, EventArgs e)
    {
        Response.Redirect("auctionSellerPrivateUpdate.aspx");
    }
    protected void lblPostAuction_Click(object sender, EventArgs e)
    {
        // The relative path goes up one folder from the Admin pages.
        Response.Redirect("../PostAuctionNoticeOnline.aspx");
    }
    protected void lblAddmoreBidder_Click(object sender, EventArgs e)
    {
        Response.Redirect("AddBidderAuctionRange.aspx");
    }
    /// <summary>
    /// Log-off does nothing but redirect to the login page.
    /// </summary>
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminlogin.aspx");
    }
    protected void lblHome_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
