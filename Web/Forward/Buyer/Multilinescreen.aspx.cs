/*
 * Guards the page: a request whose session has no Supplierid, or one that is blank after trimming,
 * is redirected to the logout index page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BusinessLayer;


public partial class Forward_Buyer_Multilinescreen : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (Session["Supplierid"] == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        else if (Session["Supplierid"].ToString().Trim() == "")
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
    }
}
