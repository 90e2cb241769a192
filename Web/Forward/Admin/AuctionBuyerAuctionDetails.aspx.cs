/*
 * Shows the registration details of one auction, taken from the AuctionId in the query string, and
 * then lists that auction's buyer registration records in a grid. The buyer registration table is
 * taken from the session under "dtbuyerregisdet" when present and loaded otherwise. The shown
 * auction ID is kept in ViewState so that Label1_Click can open that auction's preview page on a
 * later postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Transactions;
using System.Data.SqlClient;
using BusinessLayer;
using DataAccess;
using System.Security.Cryptography;

public partial class Forward_Admin_AuctionBuyerAuctionDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            GetAuctionBuyerAuctionDetails();
        }

    }

    /// <summary>
    /// Expects at least one row for the requested auction; Rows[0] throws when the filter matches
    /// none.
    /// </summary>
    private void GetAuctionBuyerAuctionDetails()
    {
        BLBuyerRegisDetail BLBuyerRegis = new BLBuyerRegisDetail();
        DataTable dt = new DataTable();
        // A table already cached in the session is reused; otherwise the full registration table
        // is fetched.
        dt = (DataTable)Session["dtbuyerregisdet"] ?? BLBuyerRegis.GetBuyerRegisDetail();
        // The query string value is written into the row filter as a quoted string, and only
        // current rows are kept.
        dt = new DataView(dt, "AuctionId = '" + Request.QueryString["AuctionId"] + "'", "", DataViewRowState.CurrentRows).ToTable();
        lblaucId.Text = dt.Rows[0]["AuctionId"].ToString();
        lblAuctionType.Text = dt.Rows[0]["Name"].ToString();
        lblaucDateTime.Text = dt.Rows[0]["StartTime"].ToString();
        lblLastDate.Text = dt.Rows[0]["buyerregcutoffdate"].ToString();
        lblBiddersDeposite.Text = dt.Rows[0]["EMD"].ToString();
        lblOnsiteInspections.Text = dt.Rows[0]["OnsiteInspection"].ToString();

        DataTable dtbuyerregisdetlog = new DataTable();
        BLBuyerRegis.aucId = lblaucId.Text.ToString();
        // Kept in ViewState because the label value is needed again for the redirect in
        // Label1_Click.
        ViewState["aucId"] = lblaucId.Text.ToString();
        dtbuyerregisdetlog = BLBuyerRegis.GetAuctionBuyerAuctionDetails();
        gvAuctionBuyerAuctionDet.DataSource = dtbuyerregisdetlog;
        gvAuctionBuyerAuctionDet.DataBind();

    }

    protected void Label1_Click(object sender, EventArgs e)
    {
        Response.Redirect("auctionItemDetailsPreview.aspx?AuctionId=" + ViewState["aucId"].ToString());
    }
}
