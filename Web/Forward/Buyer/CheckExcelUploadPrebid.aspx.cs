/*
 * Lists the auctions open to the supplier in Session["Supplierid"] and routes a row click to the
 * next step. Page_Load rebinds the grid on every request and creates the GetAuctionDetails
 * instance that the RowCommand handler reuses, so that handler relies on Page_Load having run
 * first with a supplier in session. A click checks the bidder's currency row, then the auction
 * type and timing. It then either redirects to currency acceptance, the Excel prebid upload or the
 * Dutch screen, or shows an alert. The other two grid handlers only set tab order and hover
 * styling.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Data.SqlClient;
using System.Net.Mail;
using BusinessLayer;

public class Forward_Buyer_CheckExcelUploadPrebid : System.Web.UI.Page
{
    protected GridView gvAuctionDetails;

    protected void Page_Load(object sender, EventArgs e)
    {
        // With no supplier in session the grid stays unbound and getauctiondetails stays null.
        if (Session["Supplierid"] != null)
        {

            dtAuctiondetails = new DataTable();

            getauctiondetails = new GetAuctionDetails();
            getauctiondetails.Memberid = Session["Supplierid"].ToString();
            dtAuctiondetails = getauctiondetails.getAuctionRFQDetailsonline();
            if (dtAuctiondetails.Rows.Count > 0)
            {
                gvAuctionDetails.DataSource = dtAuctiondetails;
                gvAuctionDetails.DataBind();

            }
        }
        gvAuctionDetails.Focus();
    }

    DataTable dtAuctiondetails;
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    AuctionUpdate admethod = new AuctionUpdate();
    DataTable dtAuctiondetails2;
    GetAuctionDetails getauctiondetails;
    DataTable dtRegisterAuction;

    static int i = 0;
    protected void gvAuctionDetails_RowCommand1(object sender, GridViewCommandEventArgs e)
    {


        if (e.CommandName.Equals("RfqID"))
        {
            dtAuctiondetails2 = new DataTable();
            // CommandArgument carries the clicked row's index, which also picks that row's
            // DataKeys entry holding the Rfqid.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow selectedRow2 = gvAuctionDetails.Rows[index];
            string Rfqid = gvAuctionDetails.DataKeys[index].Value.ToString().Trim();
            getauctiondetails.Rfqid = Rfqid;
            getauctiondetails.Memberid = Session["Supplierid"].ToString();
            dtAuctiondetails2 = getauctiondetails.GetBidderCurrency();
            viewRegisterAuctions.rfqid = gvAuctionDetails.DataKeys[index].Value.ToString().Trim();
            DataTable dtChecktimeforauctionover = viewRegisterAuctions.Checktimeforauctionover();
            viewRegisterAuctions.Checktimeforauctionstart();
            StringBuilder sbAuctionstartChecktime = new StringBuilder();
            if (dtAuctiondetails2.Rows.Count > 0)
            {
                // A zero in the first column of the currency row sends the bidder to choose a
                // currency before any later check runs.
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][0].ToString()) == 0)
                {
                    Response.Redirect("CurrencyAcceptance.aspx?Rfqid=" + Rfqid);
                    return;
                }
            }
            if (dtAuctiondetails2.Rows.Count > 0)
            {
                // A value of 9 in the second column takes the prebid upload path; any other value
                // goes to the Dutch bidding screen.
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 9)
                {
                    // A positive first cell from Checktimeforauctionover lets the bid continue;
                    // zero or less shows Auction Over.
                    if (Convert.ToInt32(dtChecktimeforauctionover.Rows[0][0].ToString()) > 0)
                    {

                        viewRegisterAuctions.rfqid = Rfqid.ToString().Trim();
                        viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();

                        DataTable dtprebidcheck = viewRegisterAuctions.checkprebidenterforallline();
                        StringBuilder sbprebidenter = new StringBuilder();
                        // A count of 1 or more from checkprebidenterforallline blocks the upload
                        // with an alert. Only a count of 0 records the entry with the client IP
                        // and then redirects.
                        if (Convert.ToInt32(dtprebidcheck.Rows[0][0].ToString()) >= 1)
                        {
                            ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('You are not registered');</script>", false);
                        }
                        else
                        {
                            getauctiondetails.Rfqid = Rfqid;
                            getauctiondetails.Memberid = Session["Supplierid"].ToString();
                            getauctiondetails.ipaddress = Request.ServerVariables["REMOTE_ADDR"];
                            getauctiondetails.InsertAuctionnDetailsForrfqid();
                            Response.Redirect("ExcelUploadWithPrebid.aspx?Rfqid=" + Rfqid);
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }
                }
                else
                {
                    Response.Redirect("DutchBiddingScreen.aspx");
                }
            }
        }
    }
    protected void gvAuctionDetails_DataBound(object sender, EventArgs e)
    {
        if (gvAuctionDetails.Rows.Count > 0)
        {
            // Tab indexes count up from 19 across the header and then each row. For example, with
            // three columns the header gets 19 to 21 and the first data row gets 22 to 24.
            short tabindex = 19;

            // work on the Header Row
            GridViewRow oHeaderRow = gvAuctionDetails.HeaderRow;

            for (int cellcount = 0; cellcount < oHeaderRow.Cells.Count; cellcount++)
            {
                oHeaderRow.Cells[cellcount].TabIndex = tabindex++;
            }

            // work on other rows
            for (int rowcount = 0; rowcount < gvAuctionDetails.Rows.Count; rowcount++)
            {
                // The cell count comes from the header row, so each data row is expected to have
                // as many cells as the header.
                for (int cellcount = 0; cellcount < oHeaderRow.Cells.Count; cellcount++)
                {
                    gvAuctionDetails.Rows[rowcount].Cells[cellcount].TabIndex = tabindex++;
                }
            }
        }
    }



    protected void gvAuctionDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Only data rows get the hover highlight and pointer cursor; header and footer rows
            // keep their style.
            e.Row.Attributes["onmouseover"] = "this.style.backgroundColor='#D3D3D3';";
            e.Row.Attributes["onmouseout"] = "this.style.backgroundColor='';";
            e.Row.Style["cursor"] = "pointer";
        }
    }
}
