/*
 * Admin menu page whose link buttons each redirect to a fixed admin page: home, login, bidder
 * details login or member list. Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Admin_MemberDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void lblHome_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminlogin.aspx");
    }
    protected void lblBidderDetails_Click(object sender, EventArgs e)
    {
        Response.Redirect("BidderDetailslogin.aspx");
    }
    protected void lblRegistermemberDetails_Click(object sender, EventArgs e)
    {
        Response.Redirect("MemberList.aspx");
    }
}
