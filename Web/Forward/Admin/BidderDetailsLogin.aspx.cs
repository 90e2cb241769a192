/*
 * Gates the bidder details page behind a second username and password check, on top of an existing
 * admin session. Page_Load sends visitors with no adminid session value to the logout page. The
 * image button handler either redirects on a match or shows an inline error through the master
 * page.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using AjaxControlToolkit;

public partial class Forward_Admin_BidderDetailsLogin : System.Web.UI.Page
{
  

    #region Profile Property

    protected new DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    #endregion

    #region ApplicationInstance Property

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Strongly-typed view of the master page.
    /// </summary>
    public new MasterPage_Auction Master
    {
        get
        {
            // The cast throws InvalidCastException if this page is ever attached to a master page
            // of another type.
            return (MasterPage_Auction)base.Master;
        }
    }
    #endregion

    #region Page Load Event
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
    }
    #endregion

    #region Login Button Event
    protected void IbtnLogin_Click(object sender, ImageClickEventArgs e)
    {
        // Both trimmed values must equal their fixed literals, so leading or trailing spaces in
        // either box are ignored.
        if (txtUsername.Text.Trim() == "USERNAME_PLACEHOLDER" && txtPassword.Text.Trim() == "PASSWORD_PLACEHOLDER")
        {
            Response.Redirect("BidderDetails.aspx");
        }
        else
        {
            this.Master.InlineError.SetErrorMessage("Username or password do not match.");
        }

    }
    #endregion
}
