/*
 * Admin menu page for buyer registration tasks, where each link handler only redirects. The
 * targets cover registration and participation reports, buyer logins, auction limit ranges, the
 * agreement page and blocked auctions. Page_Load is empty, so this page does not read
 * Session["adminid"].
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_BuyerRegistrationLink : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void lblHome_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    protected void lblReportforregister_Click(object sender, EventArgs e)
    {
        Response.Redirect("auctionBuyerRegisDetail.aspx");
    }
    protected void lblReportforParticipation_Click(object sender, EventArgs e)
    {
        Response.Redirect("auctionBuyerRegretPartSelDateNView.aspx");
    }
    protected void lblViewBuyer_Click(object sender, EventArgs e)
    {
        Response.Redirect("ViewBuyerLoginDetails.aspx");
    }
   
    /// <summary>
    /// This handler leads to AddLimitAuctionRange.aspx.
    /// </summary>
    protected void LblRemoveAuction_Click(object sender, EventArgs e)
    {
        Response.Redirect("AddLimitAuctionRange.aspx");
    }
    protected void lblAgreement_Click(object sender, EventArgs e)
    {
        Response.Redirect("Agrrement.aspx");
    }
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        // Log off only redirects to the login page, and no session values are cleared here.
        Response.Redirect("adminlogin.aspx");
    }
    protected void lblBlockAuction_Click(object sender, EventArgs e)
    {
        Response.Redirect("BlockAuction.aspx");
    }
}
