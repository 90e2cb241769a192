/*
 * Lists the RFQ details of auctions for the buyer whose id is in session, and sends the user to
 * the counter-offer page for a chosen row. Page_Load queries the business layer with the session's
 * buyer and purchasing group ids and binds the grid. RowCommand reads the chosen row's data key
 * and passes it on in the query string. DataBound numbers the grid cells for keyboard tabbing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.IO.Compression;
using System.Data;

public partial class Forward_Supplier_GetCounterOfferOpeningData : System.Web.UI.Page
{
    private ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    DataTable dtAuctiondetails;
    DataTable dtAuctiondetails2;
    private AuctionUpdate admethod = new AuctionUpdate();
    GetAuctionDetails getauctiondetails;
    DataTable dtRegisterAuction;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Buyerid"] != null)
        {

            dtAuctiondetails = new DataTable();
            getauctiondetails = new GetAuctionDetails();
            getauctiondetails.Memberid = Session["Buyerid"].ToString();
            getauctiondetails.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
            // This query runs on every request, postbacks included, because there is no IsPostBack
            // check; an empty result leaves the grid unbound.
            dtAuctiondetails = getauctiondetails.getAuctionRFQDetailsSelleraftercloseauction();
            if (dtAuctiondetails.Rows.Count > 0)
            {
                gvAuctionDetails.DataSource = dtAuctiondetails;
                gvAuctionDetails.DataBind();
            }
        }
    }

    protected void gvAuctionDetails_RowCommand1(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "RfqID")
        {
            dtAuctiondetails2 = new System.Data.DataTable();
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow selectedRow = gvAuctionDetails.Rows[rowIndex];;
            // The row index comes from CommandArgument, and the RFQ id is that row's data key,
            // trimmed before it goes into the URL.
            string rfqid = gvAuctionDetails.DataKeys[rowIndex].Value.ToString().Trim();
            if (getauctiondetails != null)
                getauctiondetails.Rfqid = rfqid;
            Response.Redirect("CounterOfferWithOpening.aspx?rfqid=" + rfqid);
        }
    }
    protected void gvAuctionDetails_DataBound(object sender, EventArgs e)
    {
        int tabIndex = 18;
        GridViewRow HeaderRow = gvAuctionDetails.HeaderRow;

        if (gvAuctionDetails.Rows.Count > 0)
        {
            // Setting Tabindex for Header Cells
            for (int i = 0; i < HeaderRow.Cells.Count; i++)
            {
                TableCell cell = HeaderRow.Cells[i];
                // Numbering starts at 18 and runs through the header cells, then row by row; with
                // 5 columns and 2 rows, the header gets 18 to 22, row 0 gets 23 to 27 and row 1
                // gets 28 to 32.
                cell.TabIndex = short.Parse(tabIndex++.ToString());
            }

            // Setting Tabindex for Data Cells
            for (int j = 0; j < gvAuctionDetails.Rows.Count; j++)
            {
                for (int i = 0; i < HeaderRow.Cells.Count; i++)
                {
                    TableCell cell = gvAuctionDetails.Rows[j].Cells[i];
                    cell.TabIndex = short.Parse(tabIndex++.ToString());
                }
            }
        }
    }
    private static int i;
}
