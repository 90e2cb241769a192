/*
 * Thank-you page after product registration: it sends visitors without a member id in session back
 * to the index page, and its link leads on to the first-login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_ProductRegistrationTahnks : System.Web.UI.Page
{
    static string lastmemberid;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["MemberId"] == null)
            {
                Response.Redirect("~/index.aspx");
            }
        }
    }
    protected void lnkDash_Click(object sender, EventArgs e)
    {
        Response.Redirect("FirstLogin.aspx");
    }
}
