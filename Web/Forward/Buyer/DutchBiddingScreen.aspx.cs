/*
 * Guards the Dutch bidding page: a missing, empty or whitespace-only Supplierid in session
 * redirects to the logout page, and Page_Load does nothing else.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class Forward_Buyer_DutchBiddingScreen : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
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
