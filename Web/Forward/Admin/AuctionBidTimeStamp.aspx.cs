/*
 * Lists bid time stamps for a range of auction ids. Page_Load runs only on the first request and
 * needs an admin session; without one it redirects to the logout page, and with one it wires a
 * client-side blank check onto the submit button. The submit handler passes the trimmed range to
 * the business object, binds the result to the grid and sizes the scrolling container by row
 * count.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Configuration;

using BusinessLayer;

public class Forward_Admin_AuctionBidTimeStamp : System.Web.UI.Page
{
    protected TextBox txtFromAuction;
    protected TextBox txtToAuction;
    protected ImageButton btnSubmit;
    protected ImageButton ImgBack;
    protected GridView grvAuctionBidTimeStamp;
    protected HtmlGenericControl DVBidTimeStamp;

    /// <summary>
    /// A new instance is created with each page request; the submit handler sets both ids on it
    /// before calling the bind method.
    /// </summary>
    BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                if (Session["adminid"] != null)
                {
                    // CheckBlank gets the client ids of both boxes; when it returns false the
                    // image button does not post back.
                    btnSubmit.Attributes.Add("onclick", "return CheckBlank('" + txtFromAuction.ClientID + "','" + txtToAuction.ClientID + "');");
                }
                else
                {
                    Response.Redirect("adminlogout.aspx");
                }
            }
        }
        catch (Exception ex)
        {

        }
    }

    protected void btnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        auctionBidTimeStamps.FromAuctionId = txtFromAuction.Text.Trim();
        auctionBidTimeStamps.ToAuctionId = txtToAuction.Text.Trim();
        grvAuctionBidTimeStamp.DataSource = auctionBidTimeStamps.BindAuctionBidTimeStamps();
        grvAuctionBidTimeStamp.DataBind();

        // Row count picks the container height: fewer than 5 rows gives 200px, 5 to 10 gives
        // 300px, more than 10 gives 400px, so 7 rows gets 300px.
        if (grvAuctionBidTimeStamp.Rows.Count < 5)
        {
            DVBidTimeStamp.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
        }
        else if (grvAuctionBidTimeStamp.Rows.Count <= 10)
        {
            DVBidTimeStamp.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
        }
        else if (grvAuctionBidTimeStamp.Rows.Count > 10)
        {
            DVBidTimeStamp.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";
        }

        // The boxes are cleared after binding, so the grid keeps the last range while the inputs
        // are empty for the next query.
        txtFromAuction.Text = "";
        txtToAuction.Text = "";
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
