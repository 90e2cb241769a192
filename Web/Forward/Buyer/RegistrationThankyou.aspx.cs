/*
 * Thank-you page after registration: the first load keeps the LastMemberId query value, or
 * redirects home if it is missing, and the dashboard link clears Session["MemberId"] before going
 * home.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Buyer_RegistrationThankyou : System.Web.UI.Page
{
    /// <summary>
    /// Static, so one value is shared by every request and every user of the application.
    /// </summary>
    private static string lastmemberid;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["LastMemberId"] != null)
            {
                lastmemberid = Request.QueryString["LastMemberId"].ToString();
            }
            else
            {
                Response.Redirect("~/index.aspx");
            }
        }

    }
    protected void lnkDash_Click(object sender, EventArgs e)
    {
        Session["MemberId"] = null;
        Response.Redirect("~/index.aspx");
    }
}
