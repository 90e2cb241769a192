/*
 * Shows bid time stamps for a range of auction ids in a grid and sizes the grid's scrolling
 * container to match. On the first visit the range starts and ends at the auction id held in
 * session under bidtimestamp. Only a session with uid gets the data; any other visitor is sent to
 * the admin login page. Submitting copies the two trimmed text boxes into the same business object
 * and rebinds through GetData, which also clears both boxes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;
using DataAccess;
public partial class Forward_Admin_AuctionBidTimeStamp : System.Web.UI.Page
{
   /// <summary>
   /// A new instance is created for every request, so its range has to be set before each GetData
   /// call: Page_Load sets it on the first visit and btnSubmit_Click sets it on postbacks.
   /// </summary>
   BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["bidtimestamp"] == "")
            {
                return;
            }
            if (!IsPostBack)
            {
                string strAuctionId = Session["bidtimestamp"].ToString();
                auctionBidTimeStamps.FromAuctionId = strAuctionId;
               auctionBidTimeStamps.ToAuctionId = strAuctionId;

                if (Session["uid"] != null)
                {
                    GetData();
                    // The button posts back only when the client-side CheckBlank call, given both
                    // text boxes' client ids, does not return false.
                    btnSubmit.Attributes.Add("onclick", "return CheckBlank('" + txtFromAuction.ClientID + "','" + txtToAuction.ClientID + "');");
                }
                else
                {
                    Response.Redirect("~/admin.aspx");
                }

            }
        }
        catch (Exception ex)
        {
        }        
    }

    public void GetData()
    {
        grvAuctionBidTimeStamp.DataSource = auctionBidTimeStamps.BindAuctionBidTimeStamps();
        grvAuctionBidTimeStamp.DataBind();
        // The height grows with the number of bound rows: under 5 rows gives 200px, 5 to 10 gives
        // 300px, and over 10 gives 400px. For example, 7 rows gives 300px.
        if (grvAuctionBidTimeStamp.Rows.Count < 5)
        {
            DVBidTimeStamp.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
        }
        else if ((grvAuctionBidTimeStamp.Rows.Count) <= 10)
        {
            DVBidTimeStamp.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
        }
        else if ((grvAuctionBidTimeStamp.Rows.Count) > 10)
        {
            DVBidTimeStamp.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";
        }
        txtFromAuction.Text = "";
        txtToAuction.Text = "";

    }

    protected void btnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        auctionBidTimeStamps.FromAuctionId = txtFromAuction.Text.Trim();
        auctionBidTimeStamps.ToAuctionId = txtToAuction.Text.Trim();
        this.GetData();
    }
}
