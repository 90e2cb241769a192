/*
 * Page with an empty load handler that gives its master page typed access as MasterPage_Auction1
 * through a Master property.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_EnableDisableBuyer : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    public new MasterPage_Auction1 Master
    {
        get
        {
            return ((MasterPage_Auction1)base.Master);
        }
    }
}
