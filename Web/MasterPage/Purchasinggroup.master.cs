/*
 * Sends any request without BuyerUserName in session to Index.aspx, and binds header expressions
 * for signed-in buyers.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class MasterPage_Purchasinggroup : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["BuyerUserName"] == null)
        {
            // The redirect ends the response, so header binding below is skipped for visitors.
            Response.Redirect("~/Index.aspx");
        }
        Page.Header.DataBind();
    }
}
