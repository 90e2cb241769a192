/*
 * Shows a paged grid on the buyer auction list for sessions that hold a supplier id. Paging sets
 * the new page index on gvAuctionBuyerList and then calls bindAuctionData again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;
using System.Data.SqlClient;


public partial class Forward_Buyer_AuctionBuyerList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A session that has entries but no Supplierid stays on the page without binding data,
            // and only an empty session is redirected.
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    bindAuctionData();
                }
            }
            else
            {
                Response.Redirect("~/Index.aspx");
            }
        }
    }

    protected void gvRegisterAuction_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new index takes effect only when the grid is bound again, so the rebind follows.
        gvAuctionBuyerList.PageIndex = e.NewPageIndex;
        bindAuctionData();
    }

    protected void gvRegisterAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {
    }



    private void bindAuctionData()
    {
    }




}
