/*
 * Lists auctions closed for the member in session "Buyerid" within the session
 * "PurchasinggroupId", and sends a clicked row to a results page. Page_Load runs on every request,
 * postbacks included, and creates the getauctiondetails instance that the row command handler then
 * reuses, so the handler needs Buyerid in session. The page chosen depends on a code returned by
 * GetBidderCurrency. DataBound gives every header and body cell a running tab index.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;

public class Forward_Supplier_AuctionType2 : System.Web.UI.Page
{
    protected GridView gvAuctionDetails;

    #region Class level declaration

    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    BusinessLayer.AuctionUpdate admethod = new BusinessLayer.AuctionUpdate();
    DataTable dtAuctiondetails;
    DataTable dtAuctiondetails2;
    /// <summary>
    /// Created in Page_Load and reused by the row command within the same request.
    /// </summary>
    GetAuctionDetails getauctiondetails;
    DataTable dtRegisterAuction;
    static int i;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
            // There is no IsPostBack test, so the grid is rebound on every request that returns
            // rows.
            if (Session["Buyerid"] != null)
            {
                dtAuctiondetails = new DataTable();
                this.getauctiondetails = new GetAuctionDetails();
                getauctiondetails.Memberid = Session["Buyerid"].ToString();
                // PurchasinggroupId must also be in session; a null value makes ToString throw.
                getauctiondetails.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
                dtAuctiondetails = getauctiondetails.getAuctionRFQDetailsSelleraftercloseauction();
                // With no rows the grid is not bound at all.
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
            dtAuctiondetails2 = new DataTable();
            // CommandArgument is treated as the row index; that row's first data key value is the
            // RFQ id.
            int lastRow = Convert.ToInt32(e.CommandArgument);
            GridViewRow selectedRow = gvAuctionDetails.Rows[lastRow];
            string rfqid = gvAuctionDetails.DataKeys[lastRow].Value.ToString().Trim();
            getauctiondetails.Rfqid = rfqid;
            getauctiondetails.Memberid = Session["Buyerid"].ToString();
            dtAuctiondetails2 = getauctiondetails.GetBidderCurrency();
            if (dtAuctiondetails2.Rows.Count > 0)
            {
                // Column 1 of the first returned row picks the target: 5 goes to
                // DutchClosedAuction.aspx, while 1–4 and 6 go to ClosedAuction.aspx, each with
                // rfqid. A non-numeric value makes Convert.ToInt32 throw.
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 1)
                {
                    Response.Redirect("ClosedAuction.aspx?rfqid=" + rfqid);
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 2)
                {
                    Response.Redirect("ClosedAuction.aspx?rfqid=" + rfqid);
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 3)
                {
                    Response.Redirect("ClosedAuction.aspx?rfqid=" + rfqid);
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 4)
                {
                    Response.Redirect("ClosedAuction.aspx?rfqid=" + rfqid);
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 5)
                {
                    Response.Redirect("DutchClosedAuction.aspx?rfqid=" + rfqid);
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 6)
                {
                    Response.Redirect("ClosedAuction.aspx?rfqid=" + rfqid);
                }
                else
                {
                    Response.Redirect("");
                }
            }
        }

    }


    protected void gvAuctionDetails_DataBound(object sender, EventArgs e)
    {
        // Numbering starts at 18, header first and then each row from left to right. With 3
        // columns and 2 rows, the header gets 18–20, row 0 gets 21–23 and row 1 gets 24–26.
        int i = 18;

        GridViewRow hearderRow = gvAuctionDetails.HeaderRow;

        if (gvAuctionDetails.Rows.Count > 0)
        {

            // Only runs when body rows exist, since HeaderRow is not rendered for an empty grid.
            for (int HeaderIndex = 0; HeaderIndex < hearderRow.Cells.Count; HeaderIndex++)
            {
                //Set TabIndex of HeaderRow
                hearderRow.Cells[HeaderIndex].TabIndex = Int16.Parse((i++).ToString());
            }

            for (int rows = 0; rows < gvAuctionDetails.Rows.Count; rows++)
            {
                for (int Index = 0; Index < hearderRow.Cells.Count; Index++)
                {
                    //loop to get each individual cell of the particular row
                    TableCell Cell = gvAuctionDetails.Rows[rows].Cells[Index];
                    // Int16.Parse throws once the counter passes 32767.
                    Cell.TabIndex = Int16.Parse((i++).ToString());
                }
            }
        }

    }
}
