/*
 * Lists auctions for the member and purchasing group in session, read through
 * getAuctionRFQDetailsSelleraftercloseauction. When a row's RfqID command fires, the handler looks
 * up the auction type and redirects to the follow-up page for that type. Page_Load binds the grid
 * on every request, postbacks included, and it sets getauctiondetails only when Buyerid is in
 * session. The row command depends on that instance and returns early without it. After binding,
 * the DataBound handler gives the header cells and then every data cell consecutive tab indexes,
 * starting at 18.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;

public partial class Forward_Supplier_NoBidCounterOfferAuctionType : System.Web.UI.Page
{
    private DataTable dtAuctiondetails;
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    AuctionUpdate admethod = new AuctionUpdate();
    private DataTable dtAuctiondetails2;
    private GetAuctionDetails getauctiondetails;
    private DataTable dtRegisterAuction;
    static int i;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Buyerid"] != null)
        {
            // Runs on postbacks too, so the grid is queried and bound again before the row command
            // handler reads Rows and DataKeys.
            dtAuctiondetails = new DataTable();
            getauctiondetails = new GetAuctionDetails(); 
            getauctiondetails.Memberid = Session["Buyerid"].ToString();
            // PurchasinggroupId must be in session alongside Buyerid; if it is missing, ToString
            // throws here.
            getauctiondetails.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
            dtAuctiondetails = getauctiondetails.getAuctionRFQDetailsSelleraftercloseauction  ();
            
            // With no rows the grid is not bound on this request.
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
            if (Session["Buyerid"] == null || getauctiondetails == null)
                return;
            dtAuctiondetails2 = new DataTable();
            // CommandArgument is the row index in the grid as currently bound; it picks both the
            // row and its data key.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvAuctionDetails.Rows[index];
            // The RFQ id comes from the grid's DataKeys, trimmed, not from a cell's text.
            string RFQID = gvAuctionDetails.DataKeys[index].Value.ToString().Trim();
            getauctiondetails.Rfqid = RFQID;
            getauctiondetails.Memberid = Session["Buyerid"].ToString();
            // The second column (index 1) of the first returned row is read below as the auction
            // type code.
            dtAuctiondetails2 = this.getauctiondetails.GetBidderCurrency();
            if (dtAuctiondetails2.Rows.Count > 0)
            {
                // Codes 1 to 4 and 6 go to NoBidCounterOffer.aspx and code 5 goes to
                // DutchClosedAuction.aspx. Each redirect ends the response, so the later checks
                // are not reached. Any other code reaches the final else branch.
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 1)
                {
                    Response.Redirect("NoBidCounterOffer.aspx?rfqid=" + RFQID);
                }
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 2)
                {
                    Response.Redirect("NoBidCounterOffer.aspx?rfqid=" + RFQID);
                }
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 3)
                {
                    Response.Redirect("NoBidCounterOffer.aspx?rfqid=" + RFQID);
                }
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 4)
                {
                    Response.Redirect("NoBidCounterOffer.aspx?rfqid=" + RFQID);
                }
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 5)
                {
                    Response.Redirect("DutchClosedAuction.aspx?rfqid=" + RFQID);
                }
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 6)
                {
                    Response.Redirect("NoBidCounterOffer.aspx?rfqid=" + RFQID);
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
        // Numbering starts at 18. With 3 columns and 2 rows, the header takes 18–20, row 0 takes
        // 21–23 and row 1 takes 24–26.
        int TabIndex = 18;
        GridViewRow GHeader1 = gvAuctionDetails.HeaderRow;
        if (gvAuctionDetails.Rows.Count > 0)
        {
            for (int d = 0; d < GHeader1.Cells.Count; d++)
            {
                TableCell tableCell = GHeader1.Cells[d];

                // short.Parse limits the counter to 32767; a larger grid would make parsing throw.
                tableCell.TabIndex = short.Parse((TabIndex++).ToString());
            }

            for (int i = 0; i < gvAuctionDetails.Rows.Count; i++)
            {
                // The column count comes from the header row, so every data row is taken to have
                // the same number of cells.
                for (int j = 0; j < GHeader1.Cells.Count; j++)
                {
                    TableCell gvtablecell = gvAuctionDetails.Rows[i].Cells[j];
                    gvtablecell.TabIndex = short.Parse((TabIndex++).ToString());
                }
            }

        }

    }
}
