/*
 * Guards the page: a request passes only when the session holds a non-blank Supplierid. Otherwise
 * the user is redirected to the logout index page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Buyer_multibid : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session.Count > 0 && Session["Supplierid"] != null && Session["Supplierid"].ToString().Trim() != "")
        {

        }
        else
        {
            // A missing key and whitespace-only text take separate paths to the same redirect.
            if (Session["Supplierid"] == null)
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
            else
            {
                if (Session["Supplierid"].ToString().Trim() == "")
                {
                    Response.Redirect("~/IndexLogout.aspx");
                }
            }
        }
    }
}
