/*
 * Admin menu page whose link buttons each redirect the browser to one auction tool page; it loads
 * no data and keeps no state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Forward_Admin_AuctionLinks : System.Web.UI.Page
{
    /// <summary>
    /// Nothing to prepare here; the page only reacts to link clicks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
       
    }
    protected void lblHome_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    /// <summary>
    /// Sends the browser to adminlogin.aspx; this handler itself clears no session values.
    /// </summary>
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminlogin.aspx");
    }
    protected void lblPrebidStatus_Click(object sender, EventArgs e)
    {
        Response.Redirect("AuctionLinksPrebidStatus.aspx");
    }
    protected void lblAuctionForum_Click(object sender, EventArgs e)
    {
        Response.Redirect("AuctionLinksForum.aspx");
    }
    /// <summary>
    /// The auction-screen link opens the seller selection page.
    /// </summary>
    protected void lblAAscreen_Click(object sender, EventArgs e)
    {
        Response.Redirect("AuctionSellerSelect.aspx");
    }
    protected void lblAuctionBidTimeStamp_Click(object sender, EventArgs e)
    {
        Response.Redirect("AuctionBidTimestamp.aspx");
    }
    protected void lblAuctionReset_Click(object sender, EventArgs e)
    {
        Response.Redirect("AuctionTimeReset.aspx");
    }
    protected void lblAuctionMessage_Click(object sender, EventArgs e)
    {
        Response.Redirect("AuctionMessage.aspx");
    }
    protected void lblAuctionBidEdit_Click(object sender, EventArgs e)
    {
        Response.Redirect("AuctionBidEdit.aspx");
    }
    /// <summary>
    /// Two bidder enable entries exist: this one opens the single-auction page,
    /// lblAuctionBidderEnableRange_Click opens the range page.
    /// </summary>
    protected void lblAuctionBidderEnable_Click(object sender, EventArgs e)
    {
        Response.Redirect("EnableDisableBidder.aspx");
    }
    protected void lblViewLoginPassword_Click(object sender, EventArgs e)
    {
        Response.Redirect("UpdateVLogin.aspx");
    }
    protected void LblAutoExtension_Click(object sender, EventArgs e)
    {
        Response.Redirect("AutoExtension.aspx");
    }
    protected void lblDaereport_Click(object sender, EventArgs e)
    {
        Response.Redirect("DaeReportMirazo.aspx");
    }

    protected void lblManageMessages_Click(object sender, EventArgs e)
    {
        Response.Redirect("ManageMessages.aspx");
    }
    /// <summary>
    /// Range variant of bidder enabling.
    /// </summary>
    protected void lblAuctionBidderEnableRange_Click(object sender, EventArgs e)
    {
        Response.Redirect("EnableDisableBidderRange.aspx");
    }
}
