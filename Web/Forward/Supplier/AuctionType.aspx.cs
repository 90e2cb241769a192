/*
 * Lists the auctions open to the signed-in bidder in a grid. When a row's RFQ link is clicked, it
 * sends the user to the screen that suits the auction's type code, or shows an alert when the
 * auction has ended or not yet begun. Page_Load rebinds the grid and recreates the details object
 * on every request, postbacks included, so the row-command handler can rely on both. Type and
 * timing come from three lookups keyed by the RFQ id, and tab indexes are renumbered after each
 * bind.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Supplier_AuctionType : System.Web.UI.Page
{
    private DataTable dtAuctiondetails;
    private DataTable dtAuctiondetails2;
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    BusinessLayer.AuctionUpdate admethod = new BusinessLayer.AuctionUpdate();
    /// <summary>
    /// Created in Page_Load, not here. The row-command handler runs after Page_Load and reuses this
    /// instance, so nothing may use it before Page_Load.
    /// </summary>
    private BusinessLayer.GetAuctionDetails getauctiondetails;
    private DataTable dtRegisterAuction;
    static int i;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a bidder id in session the user goes to the logout page. Response.Redirect ends
        // the request, so no event handler runs after it.
        if (Session["Buyerid"] != null)
        {
            dtAuctiondetails = new DataTable();
            getauctiondetails = new BusinessLayer.GetAuctionDetails();
            getauctiondetails.Memberid = Session["Buyerid"].ToString();
            // The purchasing group id must also be in session, or ToString throws on the missing
            // value.
            getauctiondetails.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
            dtAuctiondetails = getauctiondetails.getAuctionRFQDetailsSeller();
            viewRegisterAuctions.Checktimeforauctionover();

            if (dtAuctiondetails.Rows.Count > 0)
            {
                gvAuctionDetails.DataSource = dtAuctiondetails;
                gvAuctionDetails.DataBind();
            }
        }
        else
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
    }
    protected void gvAuctionDetails_RowCommand1(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "RfqID")
        {
            dtAuctiondetails2 = new DataTable();
            // CommandArgument holds the clicked row's index on the current grid page. The same
            // index picks that row's data key, the RFQ id.
            int Index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvAuctionDetails.Rows[Index];
            string rfqid = gvAuctionDetails.DataKeys[Index].Value.ToString().Trim();
            getauctiondetails.Rfqid = rfqid;
            // The RFQ id is set on both business objects before any lookup, because the type
            // lookup and both time checks below are keyed by it.
            viewRegisterAuctions.rfqid = rfqid;
            getauctiondetails.Memberid = Session["Buyerid"].ToString();
            dtAuctiondetails2 = getauctiondetails.GetBidderCurrency();
            // Only the first cell of each result is read. A value of zero or less from the end
            // check means the auction is over, and from the start check means it has not begun.
            // Because the end check is tested first, an end result of 0 gives 'Auction Over'
            // whatever the start check says.
            DataTable dt = viewRegisterAuctions.Checktimeforauctionover();
            DataTable dt1 = viewRegisterAuctions.Checktimeforauctionstart();
            if (dtAuctiondetails2.Rows.Count > 0)
            {
                // Column 1 of the first row holds the type code. Codes 1 to 4 and 6 to 8 test the
                // end time before the start time, while code 5 uses only the start check. Codes 1,
                // 2 and 3 all lead to multibiding.htm.
                if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 1)
                {//multibbidauction
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) <= 0)
                    {
                        // Every alert is registered under the same type and key "temp", so at most
                        // one such script is emitted per postback.
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }
                    else
                    {
                        if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 0)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Not Yet Start');</script>", false);
                        }
                        else
                        {
                            Response.Redirect("multibiding.htm");
                        }

                    }
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 2)
                {//multibbidauction
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }
                    else
                    {
                        if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 0)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Not Yet Start');</script>", false);
                        }
                        else
                        {
                            Response.Redirect("multibiding.htm");
                        }
                    }
                }

                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 3)
                {
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);

                    }
                    else
                    {
                        if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 0)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Not Yet Start');</script>", false);

                        }
                        else
                        {
                            Response.Redirect("multibiding.htm");
                        }
                    }
                }


                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 4)//forward line auction
                {

                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }
                    else
                    {

                        if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 0)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Not Yet Start');</script>", false);


                        }
                        else
                        {
                            // The session value must be set before Response.Redirect, because the
                            // redirect ends the request and nothing after it runs. The RFQ id is
                            // thus held in session as well as in the query string.
                            Session["rfqidforval"] = rfqid;
                            Response.Redirect("MultilineSellerView.aspx?rfqid=" + rfqid);
                        }

                    }
                  
                   
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 5)//dutchauction
                {
                    // Code 5 skips the end check. Before the start it shows the countdown page,
                    // and afterwards the bid screen, both given the RFQ id.
                    if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 0)
                    {
                        Response.Redirect("TimeRemainingclock.aspx?rfqid=" + rfqid);
                    }
                    else
                    {
                        Response.Redirect("DutchAuctionMultibidscreen.aspx?rfqid=" + rfqid);
                    }
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 6)
                {

                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }
                    else
                    {
                        if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 0)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Not Yet Start');</script>", false);
                        }
                        else
                        {

                            Session["rfqidforval"] = rfqid;
                            Response.Redirect("MultilineSellerView.aspx?rfqid=" + rfqid);
                        }
                    }
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 7)
                {
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }
                    else
                    {
                        if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 0)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Not Yet Start');</script>", false);
                        }
                        else
                        {
                            Session["rfqidforval"] = rfqid;
                            // Codes 7 and 8 follow the same end-then-start checks as code 4 but go
                            // to their own seller views, again storing the RFQ id in session
                            // first.
                            Response.Redirect("RajapaneseSellerView.aspx?rfqid=" + rfqid);
                        }

                    }
                }
                else if (Convert.ToInt32(dtAuctiondetails2.Rows[0][1].ToString()) == 8)
                {
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                    }
                    else
                    {
                        if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 0)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Not Yet Start');</script>", false);
                        }
                        else
                        {
                            Session["rfqidforval"] = rfqid;
                            Response.Redirect("selvarobuyerview.aspx?rfqid=" + rfqid);
                        }

                    }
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
        // Numbers every header cell, then every body cell left to right and top to bottom,
        // starting at 18, so tabbing walks the grid in reading order. For example, 3 columns and 2
        // rows give the header 18 to 20, the first row 21 to 23 and the second 24 to 26.
        int tabindex = 18;

        GridViewRow hdr = gvAuctionDetails.HeaderRow;

        if (gvAuctionDetails.Rows.Count > 0)
        {
            for (int hdrindex = 0; hdrindex < hdr.Cells.Count; hdrindex++)
            {
                TableCell cell = hdr.Cells[hdrindex];
                cell.TabIndex = short.Parse((tabindex++).ToString());
            }

            // The header's cell count also bounds the body loops, so each body row is expected to
            // have as many cells as the header.
            for (int rowIndex = 0; rowIndex < gvAuctionDetails.Rows.Count; rowIndex++)
            {
                for (int cellIndex = 0; cellIndex < hdr.Cells.Count; cellIndex++)
                {
                    TableCell cell = gvAuctionDetails.Rows[rowIndex].Cells[cellIndex];
                    // TabIndex is a short, so the running counter has to stay within 32767.
                    cell.TabIndex = short.Parse((tabindex++).ToString());
                }
            }
        }
    }
}
