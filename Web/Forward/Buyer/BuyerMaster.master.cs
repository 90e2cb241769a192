/*
 * Shows the signed-in supplier's name from session in lblname, sends anyone without that session
 * value to IndexLogout.aspx, then binds header expressions.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Buyer_BuyerMaster : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["SupplierUserName"] != null)
        {           
            lblname.Text = Session["SupplierUserName"].ToString();
        }
        else
        {
           
            // Server.Transfer ends the current response, so the header binding below runs only for
            // a signed-in supplier.
            Server.Transfer("~\\IndexLogout.aspx");
        }
        this.Page.Header.DataBind();

    }
}
