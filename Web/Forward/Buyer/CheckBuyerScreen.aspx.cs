/*
 * Lists the online auctions for the supplier held in session and sends that supplier to a bidding
 * page when a grid row fires its "RfqID" command. Page_Load runs on every request, postbacks
 * included, with no IsPostBack check. It fills the grid and also creates the getauctiondetails
 * instance that the row command reuses later in the same request. The target page depends on two
 * things: the bidder-currency row returned for the selected auction, and whether the auction-over
 * check still reports the auction as open. The two grid binding handlers set tab order and hover
 * styling on the rendered rows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataAccess;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Net.Mail;
using BusinessLayer;
using System.Text;

using NPOI.OpenXmlFormats.Dml.WordProcessing;
using NPOI.SS.Formula.Functions;

public partial class Forward_Buyer_CheckBuyerScreen : System.Web.UI.Page
{
    private DataTable dtAuctiondetails;

    private DataTable dtAuctiondetails2;
    /// <summary>
    /// Created only in Page_Load, and only when Supplierid is in session, so it is null in any
    /// request where that did not happen.
    /// </summary>
    private BusinessLayer.GetAuctionDetails getauctiondetails;
    private BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    private BusinessLayer.AuctionUpdate admethod = new BusinessLayer.AuctionUpdate();

    DataTable dtRegisterAuction;

    private static int i = 0;
    protected void Page_Load(object sender, EventArgs e)
    {

        // Without a supplier id in session, no auction data is queried and the grid is not bound
        // on this request.
        if (Session["Supplierid"] != null)
        {

            dtAuctiondetails = new DataTable();
            getauctiondetails = new BusinessLayer.GetAuctionDetails();

            getauctiondetails.Memberid = Session["Supplierid"].ToString();
            dtAuctiondetails = getauctiondetails.getAuctionRFQDetailsonline();

            // An empty result skips DataBind, so the grid's data source is not set from this
            // query.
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
        if (e.CommandName == "RfqID")
        {
            dtAuctiondetails2 = new DataTable();


            // The command argument is the row index, and the same index selects both the grid row
            // and its DataKeys entry, whose trimmed value is the auction id.
            int index1 = System.Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvAuctionDetails.Rows[index1];

            string auctionid;
            auctionid = gvAuctionDetails.DataKeys[index1].Value.ToString().Trim();

            // Stops the command when Page_Load did not create the business object or the session
            // has no supplier, so the property assignments below never hit a null reference.
            if (getauctiondetails == null || Session["Supplierid"] == null)
            {
                return;
            }
           getauctiondetails.Rfqid = auctionid;
            getauctiondetails.Memberid = Session["Supplierid"].ToString();
            // The first row drives routing: column 0 equal to zero sends the bidder to currency
            // acceptance first, and otherwise column 1 selects the auction page.
            dtAuctiondetails2 = getauctiondetails.GetBidderCurrency();

            viewRegisterAuctions.rfqid = gvAuctionDetails.DataKeys[index1].Value.ToString().Trim();
            // For most branches below, the first cell of this table must be greater than zero
            // before a redirect happens; a value of zero or less shows the "Auction Over" alert
            // instead.
            DataTable dt = viewRegisterAuctions.Checktimeforauctionover();
            DataTable dt2 = viewRegisterAuctions.Checktimeforauctionstart();

            StringBuilder strNewHTTPHeaderInfo = new StringBuilder();
            if (dtAuctiondetails2.Rows.Count > 0)
            {
                // Response.Redirect with the default endResponse ends the request by throwing
                // ThreadAbortException, so no later branch or statement runs after a redirect.
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][0].ToString()) == 0)
                {
                    HttpContext.Current.Response.Redirect("CurrencyAcceptance.aspx?Rfqid=" + auctionid);
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 1)
                {

                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
                    {
                        // A status of "0" or "-" leads to multibid.aspx, and any other string
                        // opens the catalogue view for the same Rfqid.
                        String status = getauctiondetails.CheckCatalogueAcceptStatus();
                        if (status == "0")
                        {
                            HttpContext.Current.Response.Redirect("multibid.aspx");
                        }
                        else if (status == "-")
                        {
                            HttpContext.Current.Response.Redirect("multibid.aspx");
                        }
                        else
                        {

                            HttpContext.Current.Response.Redirect("Catalogue_View.aspx?Rfqid=" + getauctiondetails.Rfqid);


                        }

                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }




                }

                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 2)
                {
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
                    {
                        HttpContext.Current.Response.Redirect("multibid.aspx");
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }

                }

                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 3)
                {

                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
                    {
                        HttpContext.Current.Response.Redirect("costbreakup.aspx?AuctionId=" + auctionid);
                    }
                    else
                    {

                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }

                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 4)
                {
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
                    {
                        HttpContext.Current.Response.Redirect("TimeRemainingClock.aspx?Rfqid=" + auctionid);
                    }
                    else
                    {

                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }

                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 5 || Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 7)
                {
                    HttpContext.Current.Response.Redirect("TimeRemainingClock.aspx?Rfqid=" + auctionid);

                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 8)
                {
                    HttpContext.Current.Response.Redirect("timeremselvaro.aspx?Rfqid=" + auctionid);

                }


                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 6)
                {
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
                    {

                        // Type 6 first checks the prebid entry for the supplier. If the first cell
                        // is 1 or more, the "You are not registered" alert is shown and the
                        // handler returns; otherwise the bid details are recorded and the supplier
                        // moves on to the prebid page.
                        viewRegisterAuctions.rfqid = auctionid.ToString().Trim();
                        viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                        DataTable dtcheck1 = viewRegisterAuctions.checkprebidenterforallline();


                        StringBuilder strNewHTTPHeaderInfo1 = new StringBuilder();
                        if (Convert.ToInt32(dtcheck1.Rows[0][0].ToString()) >= 1)
                        { ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not registered');</script>", false); return; }
                        else
                        {
                            getauctiondetails.Rfqid = auctionid;
                            getauctiondetails.Memberid = Session["Supplierid"].ToString();
                            // The client address comes from the REMOTE_ADDR server variable and is
                            // passed to InsertAuctionnDetailsForrfqid, which runs before the
                            // redirect so the record exists when the prebid page loads.
                            getauctiondetails.ipaddress = Request.ServerVariables["REMOTE_ADDR"];
                            getauctiondetails.InsertAuctionnDetailsForrfqid();
                            HttpContext.Current.Response.Redirect("MultilineAuctionprebid.aspx?Rfqid=" + auctionid);
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }
                }

                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 9)
                {

                    HttpContext.Current.Response.Redirect("ExcelUploadWithPrebid.aspx?Rfqid=" + auctionid);

                }


                else
                {
                    HttpContext.Current.Response.Redirect("");
                }

            }

        }


    }

    /// <summary>
    /// Numbers header cells and then each data cell row by row, starting at 19. For example, with
    /// three columns the header gets 19 to 21, the first data row 22 to 24 and the second 25 to 27.
    /// </summary>
    protected void gvAuctionDetails_DataBound(object sender, EventArgs e)
    {
        int tabindex = 19;
        GridViewRow gvRow = gvAuctionDetails.HeaderRow;
        if (gvAuctionDetails.Rows.Count > 0)
        {
            for (int col = 0; col < gvRow.Cells.Count; col++)
            {
                // short.Parse throws OverflowException once the running index passes 32767, which
                // bounds how many cells this numbering can cover.
                gvRow.Cells[col].TabIndex = short.Parse((tabindex++).ToString());
            }
            for (int row = 0; row < gvAuctionDetails.Rows.Count; row++)
            {
                for (int col = 0; col < gvRow.Cells.Count; col++)
                {
                    gvAuctionDetails.Rows[row].Cells[col].TabIndex = short.Parse((tabindex++).ToString());
                }
            }
        }
    }
    protected void gvAuctionDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows get the hover highlight and pointer cursor; header and footer rows keep
        // their default styling.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes["onmouseover"] = "this.style.backgroundColor='#D3D3D3';";
            e.Row.Attributes["onmouseout"] = "this.style.backgroundColor='';";
            e.Row.Style["cursor"] = "pointer";
        }
    }

}
