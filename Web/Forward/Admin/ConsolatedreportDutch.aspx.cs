/*
 * Sends the admin to the Dutch report page, passing the typed auction id untrimmed as the Rfqid
 * query value.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class Forward_Admin_ConsolatedreportDutch : System.Web.UI.Page
{


    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void btnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("DutchRpt.aspx?Rfqid=" + txtFromAuction.Text);

    }

}
