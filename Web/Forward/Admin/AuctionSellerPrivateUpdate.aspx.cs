/*
 * Shows admin users a grid report of private-seller auction data. It loads only on the first
 * request, and only when an admin session exists; otherwise the browser is sent to the logout
 * page. After the data is bound, the grid's row count decides the height of the scrolling
 * container around it. GetURL returns a link to the buyer login enable page for one auction id.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessLayer;

public partial class Forward_Admin_AuctionSellerPrivateUpdate : System.Web.UI.Page
{
    /// <summary>
    /// A new business-layer instance is created with each page instance, so each request gets its
    /// own.
    /// </summary>
    AuctionSellerPrivateUpdate auctionSellerPrivateUpdate = new AuctionSellerPrivateUpdate();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
            // Data is bound only on the first request; postbacks keep the grid through view state.
            if (!Page.IsPostBack)
            {
                if (Session["adminid"] != null)
                {
                    SetupPageData();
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
    public void SetupPageData()
    {
        grvRateAuctionDataReport.DataSource = auctionSellerPrivateUpdate.AuctionSellerPrivateReportData();
        grvRateAuctionDataReport.DataBind();

        // Height steps: fewer than 5 rows gives 200px, 5 to 10 gives 300px, more than 10 gives
        // 400px. For example, 7 rows gives 300px.
        if (grvRateAuctionDataReport.Rows.Count < 5)
        {
            DVBidTimeStamp.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
        }
        else if (grvRateAuctionDataReport.Rows.Count <= 10)
        {
            DVBidTimeStamp.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
        }
        else
        {
            if (grvRateAuctionDataReport.Rows.Count > 10)
            {
                DVBidTimeStamp.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";
            }
        }
    }
    public string GetURL(object AuctionId)
    {
        // AuctionId must not be null, because ToString is called on it.
        return "AuctionBuyerLoginEnable.aspx?AuctionId=" + AuctionId.ToString();
    }
}
