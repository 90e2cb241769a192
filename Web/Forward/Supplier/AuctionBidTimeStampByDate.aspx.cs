/*
 * Lists the logged-in member's bid timestamps between two dates entered in textboxes. On the first
 * load it attaches a client-side check of both boxes to the submit button. Submit adjusts the
 * times, binds the grid, picks the height of the scrolling div from the row count and clears the
 * boxes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessLayer;

public class Forward_Supplier_AuctionBidTimeStampByDate : System.Web.UI.Page
{
    protected TextBox txtDateFrom;
    protected Image Image6;
    protected TextBox txtDateTo;
    protected Image Image1;
    protected ImageButton btnSubmit;
    protected GridView grvAuctionBidTimeStamp;
    protected HtmlGenericControl DVBidTimeStamp;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender4;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;

    BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                if (Session["uid"] != null)
                {
                    // Returning CheckBlank's result lets a false value cancel the image button's
                    // postback.
                    btnSubmit.Attributes.Add("onclick", "return CheckBlank('" + txtDateFrom.ClientID + "','" + txtDateTo.ClientID + "');");
                }
                else
                {
                    // Without "uid" the first load goes to the admin login instead.
                    Response.Redirect("~/admin.aspx");
                }
            }
        }
        catch (Exception ex)
        { }
    }
    protected void btnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        // Submit checks the session again, since it may have expired after the page loaded.
        if (Session["uid"] == null)
        {
            Response.Redirect("~/admin.aspx");
            return;
        }

        // A "12:00:00" inside the text becomes "07:00:00" for the start and "23:00:00" for the
        // end, so "d 12:00:00" turns into "d 07:00:00" and "d 23:00:00"; text without that
        // substring passes unchanged.
        auctionBidTimeStamps.FromDate = txtDateFrom.Text.Replace("12:00:00", "07:00:00");
        auctionBidTimeStamps.ToDate = txtDateTo.Text.Replace("12:00:00", "23:00:00");
        auctionBidTimeStamps.Memberid = Convert.ToInt32(Session["uid"].ToString());
        grvAuctionBidTimeStamp.DataSource = auctionBidTimeStamps.BindAuctionBidTimeStamp();
        grvAuctionBidTimeStamp.DataBind();
        // Div height by row count: under 5 rows gives 200px, 5 to 10 gives 300px, over 10 gives
        // 400px.
        if(grvAuctionBidTimeStamp.Rows.Count < 5)
          DVBidTimeStamp.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
        else if (grvAuctionBidTimeStamp.Rows.Count <= 10)
            DVBidTimeStamp.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
        else if (grvAuctionBidTimeStamp.Rows.Count > 10)
            DVBidTimeStamp.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";

        // Cleared after binding, so each new search needs both dates entered again.
        txtDateFrom.Text = "";
        txtDateTo.Text = "";

    }
    protected void Button1_Click(object sender, EventArgs e)
    { }



    protected void grvAuctionBidTimeStamp_SelectedIndexChanged(object sender, EventArgs e)
    { }
}
