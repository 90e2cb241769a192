/*
 * Navigation menu for the market maker admin area. Each link button redirects to one page: admin
 * home, login, market maker management or market trends. Page_Load is empty, so the page renders
 * its links without reading Session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Net.Mail;

using BusinessLayer;



public class Forward_Admin_MarketMaker : System.Web.UI.Page
{
    protected LinkButton lnkLogoff;
    protected LinkButton lblHome;
    protected LinkButton lblManageMarketMaker;
    protected LinkButton lblMarketTrends;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    #region button event

    protected void lblHome_Click(object sender, EventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }

    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        // Log off only redirects to the login page; nothing here touches Session.
        Response.Redirect("adminlogin.aspx");
    }

    protected void lblManageMarketMaker_Click(object sender, EventArgs e)
    {
        Response.Redirect("ManageMM.aspx");
    }

    protected void lblMarketTrends_Click(object sender, EventArgs e)
    {
        Response.Redirect("MarketTrends.aspx");
    }

    #endregion
}
