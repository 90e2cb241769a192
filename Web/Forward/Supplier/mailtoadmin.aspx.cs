/*
 * Shows the auction id from the aucid query parameter and keeps it in Session["mailauctionid"].
 * The Master property gives a typed view of the page's master.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;
public partial class Forward_Supplier_mailtoadmin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["aucid"]))
        {
            Session["mailauctionid"] = Request.QueryString["aucid"].ToString();
            // The label gets the HTML-encoded id while the session keeps the raw value; a missing
            // or empty aucid leaves both untouched.
            lblaucid.Text = HttpUtility.HtmlEncode(Request.QueryString["aucid"].ToString());
        }

    }

    protected void ibtnsend_Click(object sender, ImageClickEventArgs e)
    {
    }

    public MasterPage_Auction1 Master
    {
        get { return (MasterPage_Auction1)base.Master; }
    }
}
