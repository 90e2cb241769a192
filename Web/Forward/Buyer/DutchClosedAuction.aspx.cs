/*
 * Shows a supplier's closed Dutch auctions for a chosen seller. On first load the seller drop-down
 * is filled from the closed-auction list, and a seller remembered in session is reselected and
 * bound at once. The submit button binds the current choice instead. bindDetails fills the auction
 * grid, shows or hides a quantity column and loads best bids, saving the seller to session so a
 * later load restores it. Clicking an auction id in the grid looks up its type and, for types 1 to
 * 3, sends the parent window to the bid history page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;


public partial class Forward_Buyer_DutchClosedAuction : System.Web.UI.Page
{
    /// <summary>
    /// Shared by binddata, bindDetails and the row command; each one sets the properties its query
    /// needs (member, seller, auction id) before calling it.
    /// </summary>
    private BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    DataTable dtRegisterAuction;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The Refresh header makes the browser reload the page every 20 seconds. That reload is a
        // fresh GET, so the first-load path runs again and restores the seller kept in session.
        this.Context.Response.AppendHeader("Refresh", "20");
        if (!IsPostBack)
        {
            dtRegisterAuction = new DataTable();

            if (null == Session["Supplierid"])
            {
                Response.Redirect("~/IndexLogout.aspx");
                return;
            }

            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();

            binddata();
            
        }        
    }
    protected void GvClosedaAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {        
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (e.Row.Cells[7].Text != "&nbsp;")
            {
                int EMD = Convert.ToInt32(e.Row.Cells[7].Text);
            }
            // Cell 8 holds a status code as text. An empty value renders as &nbsp; and is shown as
            // Pending, and conf, rej and Y map to their labels. Any other value is left unchanged.
            if (e.Row.Cells[8].Text == "&nbsp;")
            {
                e.Row.Cells[8].Text = "<b>Pending</b>";
            }
            else if (e.Row.Cells[8].Text.Trim() == "conf")
            {
                e.Row.Cells[8].Text = "<b>confirm later</b>";
            }
            else if (e.Row.Cells[8].Text.Trim() == "rej")
            {
                e.Row.Cells[8].Text = "<b>Rejected</b>";
            }
            else if (e.Row.Cells[8].Text.Trim() == "Y")
            {
                e.Row.Cells[8].Text = "<b>Accepted</b>";
            }
        }
    }

    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        // The member id is wrapped in single quotes inside the query string, so the receiving page
        // gets the quotes as part of the value.
        Response.Redirect("LogoffMultibid.aspx?buyerregid='"+Session["Supplierid"].ToString()+"'&closeevent=1");
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        ViewState["SellerIndex"] = ddlSellerName.SelectedValue.ToString();
        bindDetails();
    }

    public void binddata()
    {
        
        // With no rows the drop-down is not rebound and no details are loaded.
        dtRegisterAuction = viewRegisterAuctions.getClosedAuctionsDetails();

        if (dtRegisterAuction.Rows.Count > 0)
        {
            ddlSellerName.DataSource = dtRegisterAuction;
            ddlSellerName.DataBind();
            // Restoring the seller from session keeps the same view across the timed refreshes.
            if (Session.Count > 0)
            {
                if (Session["SellerIndex"] != null)
                {
                    ddlSellerName.SelectedValue = Session["SellerIndex"].ToString();
                    bindDetails();
                }
            }
        }
    }

    public void bindDetails()
    {
        // The item whose value is Select stands for no choice; with it selected nothing is bound
        // and the session seller is left unchanged.
        if (ddlSellerName.SelectedValue.ToString() != "Select")
        {
            Session["SellerIndex"] = ddlSellerName.SelectedValue.ToString();
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
            // The same selected value is passed as both accundCd and SellerId.
            viewRegisterAuctions.accundCd = ddlSellerName.SelectedValue.ToString();
            viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue.ToString();
            dtRegisterAuction = viewRegisterAuctions.getClosedAuctionsDetailsSellerDutch();

            GvClosedaAuction.DataSource = dtRegisterAuction;
            GvClosedaAuction.DataBind();                        

            DataTable dt = viewRegisterAuctions.getqtyStatus();
            // The first cell of the status result decides the column: "0" shows grid column 2, and
            // any other value hides it.
            if (dt.Rows[0][0].ToString() == "0")
            {
                GvClosedaAuction.Columns[2].Visible = true;
            }
            else
                GvClosedaAuction.Columns[2].Visible = false;


            DataTable Bestbiddt = new DataTable();
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
            // Best bids are looked up with the RFQ id held in session under Rfqidforcloseauction.
            viewRegisterAuctions.rfqid = Session["Rfqidforcloseauction"].ToString();
            Bestbiddt = viewRegisterAuctions.GetBestBid();
            // When no best bids come back, that grid is hidden rather than shown empty.
            if (Bestbiddt != null && Bestbiddt.Rows.Count > 0)
            {
                gvBestBidcloseauction.DataSource = Bestbiddt;
                gvBestBidcloseauction.DataBind();
                gvBestBidcloseauction.Visible = true;
            }
            else
            {
                gvBestBidcloseauction.Visible = false;
            }
        }        
    }


    protected void GvClosedaAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "AuctionID")
            {
                // The command argument is the row index. It selects the row's data key, which
                // holds the auction id.
                int SellerRfqID = Convert.ToInt32(e.CommandArgument);
                GridViewRow row = GvClosedaAuction.Rows[SellerRfqID];
                string GetAuctionid = GvClosedaAuction.DataKeys[SellerRfqID].Value.ToString().Trim();
                DataTable dtAuctionType = new DataTable();
                ViewState["AuctionIdOrig"] = GetAuctionid;
                viewRegisterAuctions.Auctionid = GetAuctionid;
                dtAuctionType = viewRegisterAuctions.getauctiontype();
                // The auction type is the first cell of the first row; only types 1, 2 and 3
                // navigate. Any failure in this handler is swallowed and leaves the page as it
                // was, with no message.
                int AuctionType = Convert.ToInt32(dtAuctionType.Rows[0][0].ToString());
                
                    if (AuctionType == 1 || AuctionType == 2 || AuctionType == 3)
                    {
                        StringBuilder url = new StringBuilder();
                        url.Append(@"<script type=""text/javascript"">");
                        // Setting window.parent.location moves the outer window, so when this page
                        // sits in a frame the whole parent goes to the bid history.
                        url.Append(@"window.parent.location=""Bidderbidhistory.aspx?auctionid=" + GetAuctionid + @""";");
                        url.Append(@"</script>");
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", url.ToString(), false);
                    }
            }

        }
        catch (Exception)
        {
        }
        
    }

    
}
