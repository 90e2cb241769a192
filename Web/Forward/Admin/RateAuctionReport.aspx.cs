/*
 * Shows the rate auction report in a grid for a logged-in admin and sizes its scrolling container
 * by how many rows were bound.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;

public partial class Forward_Admin_RateAuctionReport : System.Web.UI.Page
{
	
	RateAuctionReport rateAuctionReport = new RateAuctionReport();
	protected void Page_Load(object sender, EventArgs e)
	{
		try
		{
			
			if (!IsPostBack)
			{
                // Without an admin session the page redirects to the logout page instead of
                // loading data.
                if (Session["adminid"] !=null)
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
			ex.ToString();
		}
	}


    // Helper methods:

	public void SetupPageData()   //for setting up the datagrid
	{
		grvRateAuctionDataReport.DataSource = rateAuctionReport.BindRateAuctionReportData();
		grvRateAuctionDataReport.DataBind();
	    // Fewer than 5 rows gives 200px, 5 to 10 gives 300px and more than 10 gives 400px; with 7
	    // rows the second branch applies.
	    if(grvRateAuctionDataReport.Rows.Count < 5)
	    {
			DVBidTimeStamp.Attributes["style"] = "height:200px;width:810px;overflow:auto;text-align:center";
	    }
		else if (grvRateAuctionDataReport.Rows.Count <= 10)
		{

			DVBidTimeStamp.Attributes["style"] = "height:300px;width:810px;overflow:auto;text-align:center";
		}
		else if (grvRateAuctionDataReport.Rows.Count > 10)
		{
			DVBidTimeStamp.Attributes["style"] = "height:400px;width:810px;overflow:auto;text-align:center";
	    }
	}
}
