/*
 * Lists the auction requests for the logged-in member and routes a selected one to its next page.
 * When a Supplierid is in session, Page_Load rebinds gvAuctionDetails from GetAuctionDetails on
 * every request, and the row command handler reuses that same getauctiondetails instance. Choosing
 * a row stores its RFQ id in session and asks for the bidder's currency row. A zero in the first
 * column sends the user to currency acceptance; otherwise the second column picks the
 * closed-auction page. The DataBound handler assigns tab indexes from 19 upward.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using BusinessLayer;


public partial class Forward_Buyer_checkbuyerscreen2 : System.Web.UI.Page
{
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    AuctionUpdate admethod = new AuctionUpdate();


    private DataTable dtAuctiondetails, dtAuctiondetails2, dtRegisterAuction;
    private GetAuctionDetails getauctiondetails;
    static int i;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Supplierid"] != null)
        {
            dtAuctiondetails = new DataTable();
            getauctiondetails = new GetAuctionDetails();
            getauctiondetails.Memberid = Session["Supplierid"].ToString();
            // The grid is bound only when rows come back; with none, it is not rebound on this
            // request.
            dtAuctiondetails = getauctiondetails.getAuctionRFQDetails();
            if (dtAuctiondetails.Rows.Count > 0)
            {
                gvAuctionDetails.DataSource = dtAuctiondetails;
                gvAuctionDetails.DataBind();
            }
        }
        gvAuctionDetails.Focus();
    }
    protected void gvAuctionDetails_RowCommand1(object sender, GridViewCommandEventArgs e)
    {
        // getauctiondetails is created only in Page_Load under the same session check, so a null
        // here means the session had no supplier id when the page loaded.
        if (Session["Supplierid"] == null || getauctiondetails == null)
        {
            return;
        }
        if (e.CommandName == "RfqID")
        {
            dtAuctiondetails2 = new DataTable();
            // CommandArgument is used as a row index both into the grid's rows and into DataKeys,
            // whose value for that row is the RFQ id.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow selectedrow = gvAuctionDetails.Rows[index];

            string rfqid = gvAuctionDetails.DataKeys[index].Value.ToString().Trim(); 
            getauctiondetails.Rfqid = rfqid;
            Session["Rfqidforcloseauction"] = rfqid;
            getauctiondetails.Memberid = Session["Supplierid"].ToString();
            dtAuctiondetails2 = getauctiondetails.GetBidderCurrency();

            if (dtAuctiondetails2.Rows.Count > 0)
            {
                // A zero in column 0 sends the bidder to CurrencyAcceptance.aspx with the RFQ id;
                // any other number moves on to the code in column 1.
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][0].ToString()) == 0)
                {
                    Response.Redirect("CurrencyAcceptance.aspx?Rfqid=" + rfqid);
                   
                }
                else
                {
                    // Codes 1 to 4 and 6 to 8 all go to ClosedAuction.aspx with the RFQ id; code 5
                    // goes to DutchClosedAuction.aspx with no query string, so there the RFQ id is
                    // available only through the Rfqidforcloseauction session value set above.
                    if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 1)
                    {
                        Response.Redirect("ClosedAuction.aspx?Rfqid=" + rfqid);
                    }
                    else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 2)
                    {
                        Response.Redirect("ClosedAuction.aspx?Rfqid=" + rfqid);

                    }
                    else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 3)
                    {
                        Response.Redirect("ClosedAuction.aspx?Rfqid=" + rfqid);

                    }
                    else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 4)
                    {
                        Response.Redirect("ClosedAuction.aspx?Rfqid=" + rfqid);
                    }
                    else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 5)
                    {
                        Response.Redirect("DutchClosedAuction.aspx");
                    }
                    else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 6)
                    {
                        Response.Redirect("ClosedAuction.aspx?Rfqid=" + rfqid);
                    }
                    else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 7)
                    {
                        Response.Redirect("ClosedAuction.aspx?Rfqid=" + rfqid);
                    }
                    else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 8)
                    {
                        Response.Redirect("ClosedAuction.aspx?Rfqid=" + rfqid);
                    }
                    else
                    {
                        // Codes outside 1 to 8 reach this redirect.
                        Response.Redirect("");
                    }
                }
            }
        }
    }
    protected void gvAuctionDetails_DataBound(object sender, EventArgs e)
    {
        // This uses the same tab-order scheme as elsewhere: header cells first from 19, then each
        // data row across the header's column count. The local i hides the static field of the
        // same name.
        int i = 19;
        GridViewRow row = gvAuctionDetails.HeaderRow;

        if (gvAuctionDetails.Rows.Count > 0)
        {
            for (int cellCount = 0; cellCount < row.Cells.Count; cellCount++)
            {
                TableCell hcellchild = row.Cells[cellCount];
                hcellchild.TabIndex = Int16.Parse(i++.ToString());
            }
            for (int rowCount = 0; rowCount < gvAuctionDetails.Rows.Count; rowCount++)
            {
                for (int cellCount = 0; cellCount < row.Cells.Count; cellCount++)
                {
                    TableCell hcell = gvAuctionDetails.Rows[rowCount].Cells[cellCount];
                    hcell.TabIndex = Int16.Parse(i++.ToString());
                }
            }
        }
    }
}
