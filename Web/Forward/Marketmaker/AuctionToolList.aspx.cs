/*
 * Menu page whose five image buttons each send the browser to another page in the same folder with
 * Response.Redirect; Page_Load does nothing and the page keeps no state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Marketmaker_AuctionToolList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The markup binds these handlers by name, so renaming one means changing the matching
    /// attribute there as well.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("CatwiseBuyer.aspx");
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("ChangeRequestForm.aspx");
    }
    protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("ZenlenoRateReport.aspx");
    }
    protected void ImageButton4_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("AllRateReports.aspx");
    }
    protected void ImageButton5_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("AllCompanyDetails.aspx");
    }
}
