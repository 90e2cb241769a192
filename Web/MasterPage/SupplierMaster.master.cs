/*
 * Shows the BuyerUserName session value in lblname, or redirects to IndexLogout.aspx when it is
 * absent, then binds header expressions.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class MasterPage_SupplierMaster : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["BuyerUserName"] != null)
        {

            lblname.Text = Session["BuyerUserName"].ToString();
        }
        else
        {

            // The redirect ends the response, so the header binding below runs only when a buyer
            // name is present.
            Response.Redirect("~/IndexLogout.aspx");
        }
        this.Page.Header.DataBind();

    }
}
