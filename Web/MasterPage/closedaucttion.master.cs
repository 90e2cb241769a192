/*
 * Shows the SupplierUserName session value in lblname, hands requests without it to
 * IndexLogout.aspx, and binds header expressions otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class MasterPage_closedaucttion : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["SupplierUserName"] != null)
        {           
            lblname.Text = Session["SupplierUserName"].ToString();
        }
        else
        {
           
            // Server.Transfer ends the response, so for a visitor without a supplier name the
            // header binding never runs.
            Server.Transfer("~\\IndexLogout.aspx");
        }
        this.Page.Header.DataBind();

    }
}
