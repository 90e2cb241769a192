/*
 * Shows one auction's summary and its buyer login records to an admin, using the AuctionID query
 * value for both lookups; visitors without an admin session are sent to adminlogout.aspx.
 */
using System;
using System.Data;
using BusinessLayer;

public partial class Forward_Admin_AuctionBuyerLoginEnable : System.Web.UI.Page
{
    AuctionBuyerLoginEnable auctionBuyerLoginEnable = new AuctionBuyerLoginEnable();

    protected void Page_Load(object sender, EventArgs e)
    {

        // Exceptions raised while loading are caught and discarded, so the page still renders.
        try
        {
            if (!IsPostBack)
            {if(Session["adminid"] != null)
                {
                hlnkAucItemDetails.NavigateUrl = "AuctionItemDetailsPreview.aspx?AuctionId=" + Request.QueryString["AuctionID"].ToString();
                SetupPageData();
                GetLoginData();
                }
            else
                Response.Redirect("adminlogout.aspx");
            }
                
        } 
        catch (Exception) 
        {
        }        
    }

    public void SetupPageData()
    {
        DataTable dt = new DataTable();
        auctionBuyerLoginEnable.AuctionId = Request.QueryString["AuctionID"].ToString();
        dt = auctionBuyerLoginEnable.GetAuctionBuyerData();
        // HTML-encoded because the value is shown as taken from the URL.
        lblAuctionId.Text = System.Web.HttpUtility.HtmlEncode(Request.QueryString["AuctionID"].ToString());
        // Labels are filled from the first row only, and only when a row exists.
        if (dt.Rows.Count > 0)
        {
            lblDescription.Text = dt.Rows[0]["ItemName"].ToString();
            lblLocation.Text = dt.Rows[0]["Location"].ToString();
            lblSellerLogin.Text = dt.Rows[0]["IELoginName"].ToString();
            lblDateTime.Text = dt.Rows[0]["StartTime"].ToString();
        }
    }

    public void GetLoginData()
    {
        DataTable dt = new DataTable();
        auctionBuyerLoginEnable.AuctionId = Request.QueryString["AuctionID"].ToString();
        dt = auctionBuyerLoginEnable.GetLoginData();
        // The grid is bound only when rows exist; otherwise it keeps its empty state.
        if (dt.Rows.Count > 0)
        {
            grvLoginData.DataSource = dt;
            grvLoginData.DataBind();
        }
    }

    protected void btnpreview_Click(object sender, EventArgs e)
    {
        // Server.Transfer runs the preview page within the same request, so the browser URL does
        // not change.
        Server.Transfer("AuctionBuyerLoginEnablePreview.aspx");
    }
}
