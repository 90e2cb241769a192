/*
 * Guards the admin pages: a session without adminid goes to the admin logout page, and for
 * everyone else the page header's data-binding expressions are evaluated.
 */
using System;
using System.Web.UI;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public partial class MasterPage_AdminMaster : System.Web.UI.MasterPage
{
    private const string AntiXsrfTokenKey = "__AntiXsrfToken";
    private const string AntiXsrfUserNameKey = "__AntiXsrfUserName";
    private string _antiXsrfTokenValue;


    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            // Response.Redirect with one argument ends the response, so header binding never runs
            // for a visitor who is not signed in.
            Response.Redirect("~/Forward/Admin/adminlogout.aspx");
        }
        this.Page.Header.DataBind();
    }
}
