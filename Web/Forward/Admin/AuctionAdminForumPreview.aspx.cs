/*
 * Shows an admin the forum details of one auction. On first load with an admin session it sets the
 * query-string AuctionID on the business object and fetches a table, then fills the id,
 * description and start time labels. Without the session it redirects to the admin login page, and
 * any exception from loading is discarded.
 */
using System;
using System.Data;
using BusinessLayer;
using DataLayer;


public partial class Forward_Admin_AuctionAdminForumPreview : System.Web.UI.Page
{
    AuctionAdminForumPreview auctionAdminForumPreview = new AuctionAdminForumPreview();
    
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    Response.Redirect("~/admin.aspx");
                }
                else
                {
                    SetupPage();
                }
            }
        }
        catch (Exception e1)
        {
        }
    }

    public void SetupPage()
    {

        DataTable dataTable = new DataTable();

        auctionAdminForumPreview.AuctionId = Request.QueryString["AuctionID"].ToString();

        dataTable = auctionAdminForumPreview.GetAuctionForumDetails();
        lblAuctionId.Text = Request.QueryString["AuctionID"].ToString();
        // Reads the first row only; when no row comes back this throws, and the catch in Page_Load
        // leaves the remaining labels unset.
        lblDescription.Text = dataTable.Rows[0]["Description"].ToString();
        lblStartDateTime.Text = dataTable.Rows[0]["StartTime"].ToString();
        
    }

    /// <summary>
    /// Declaration of Master page with properties
    /// </summary>
    public MasterPage_Auction Master
    {
        get { return (MasterPage_Auction)base.Master; }
    }  
}
