/*
 * Requires a uid session value on first load, or else sends the user to admin.aspx. Two buttons
 * redirect to the manual table-header page or the Excel upload page, each passing the typed
 * auction id as the AuctionId query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Supplier_FormatTableforprebid : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["uid"] == null)
            {
                Response.Redirect("~/admin.aspx");
            }
        }

    }

    protected void Manual_Click(object sender, EventArgs e)
    {
        Response.Redirect("ManualTableheader.aspx?AuctionId=" + txtAuctionid.Text);
    }
    protected void Excel_Click(object sender, EventArgs e)
    {
        Response.Redirect("UploadAucexcel.aspx?AuctionId=" + txtAuctionid.Text);
    }


}
