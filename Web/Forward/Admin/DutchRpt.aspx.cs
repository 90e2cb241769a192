/*
 * Builds an admin report page for one auction named by the Rfqid query value. On first load it
 * checks the admin session, fills the header labels from the auction status row, then binds the
 * bidder-status, participant and best-bid grids. The participant grid's row handler sets
 * biddingflag while that grid binds, so Page_Load reads the flag only after Bindgridparticipant
 * has run, to decide whether the no-bidding label shows. The row handlers colour bid cells and put
 * a hyphen in empty ones.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.Services;
using System.Drawing;
using System.Data.OleDb;
using BusinessLayer;

public partial class Forward_Admin_RajapaneseRpt : System.Web.UI.Page
{
    DataTable dt1 = new DataTable();
    AuctionBidTimeStamps auctionBidTimeStamps = new AuctionBidTimeStamps();
    BLPostAuctionStatus objblpostauctionstatus = new BLPostAuctionStatus();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    string email;
    string po;
    string ack;
    string tfee;
    string repost;
    string selacpt;
    string Rfqid;
    decimal winbid;
    /// <summary>
    /// Stays null until a participant row with a first bid is bound; only "Y" counts as bidding.
    /// </summary>
    public string biddingflag;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // A missing Rfqid makes ToString throw, and the catch below ends the load silently, so
            // no label or grid is filled.
            Rfqid = Request.QueryString["Rfqid"].ToString();
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    lblnobiding.Visible = false;
                    Response.Redirect("adminlogout.aspx");
                    biddingflag = "N";
                }
                else
                {
                    // Order matters: binding GridView1Lot inside Bindgridparticipant is what sets
                    // biddingflag, so the check below must come after it.
                    GetPostAuctionStatus();
                    BindGridBidderStatus();
                    Bindgridparticipant();
                    // No participant row with a first bid leaves biddingflag null, which shows
                    // lblnobiding.
                    if (biddingflag != "Y")
                    {
                        lblnobiding.Visible = true;
                    }
                    else { lblnobiding.Visible = false; }

                    BindBestbid();
                }
            }
        }
        catch (Exception ex)
        {

        }
    }
    private void BindBestbid()
    {
        // Each bind method sets FromAuctionId from the trimmed query value before its own query,
        // because all three share the one auctionBidTimeStamps object.
        this.auctionBidTimeStamps.FromAuctionId = Request.QueryString["Rfqid"].ToString().Trim();
        GVBestbid.DataSource = this.auctionBidTimeStamps.BindBestbid();
        GVBestbid.DataBind();
    }
    private void Bindgridparticipant()
    {
        this.auctionBidTimeStamps.FromAuctionId = Request.QueryString["Rfqid"].ToString().Trim();
        GridView1Lot.DataSource = this.auctionBidTimeStamps.BindgridparticipantResultra();
        GridView1Lot.DataBind();
    }
    private void BindGridBidderStatus()
    {
        this.auctionBidTimeStamps.FromAuctionId = Request.QueryString["Rfqid"].ToString().Trim();
        this.grvAuctionBidders.DataSource = this.auctionBidTimeStamps.BindGridBidderStatus();
        this.grvAuctionBidders.DataBind();
    }
    private void GetPostAuctionStatus()
    {

        objblpostauctionstatus.Rfqid = Rfqid.ToString();
        DataTable dt = new DataTable();
        // Only the first row is read; an empty result makes Rows[0] throw, which Page_Load
        // catches, leaving all three grids unbound.
        dt = objblpostauctionstatus.GetPostAuctionStatusDtch();

        lblAuctionId.Text = dt.Rows[0]["AuctionId"].ToString();
        lblDescription.Text = dt.Rows[0]["ItemName"].ToString();
        lblSellerName.Text = dt.Rows[0]["IcName"].ToString();
        lblAuctionStartDate.Text = dt.Rows[0]["StartTimeonly"].ToString();
        lblAuctionStartDatec.Text = dt.Rows[0]["StartTime2"].ToString();
        lblAuctionCloseDate.Text = dt.Rows[0]["EndTime"].ToString();
        lblNoofBuyersRegistered.Text = dt.Rows[0]["byrreg"].ToString();
        lblNoofBuyersParticipated.Text = dt.Rows[0]["byrprt"].ToString();
        lbleventid.Text = dt.Rows[0]["eventid"].ToString();
        lbleventdesc.Text = dt.Rows[0]["eventdesc"].ToString();
        LblBuyerCompanyName.Text = dt.Rows[0]["IcName"].ToString();
        LblPGHeaded.Text = dt.Rows[0]["PGNAme"].ToString();
        LblEventCategory.Text = dt.Rows[0]["eventdesc"].ToString();
        LblSubtotal.Text = dt.Rows[0]["IcName"].ToString();

    }
    protected void GridView1Lot_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Check if a first bid was placed
            if (e.Row.Cells[8].Text != "&nbsp;") // The first bid is shown at column index [8]
            {
                e.Row.Cells[8].BackColor = Color.SkyBlue; // Highlight the first bid
                e.Row.Cells[9].BackColor = Color.SkyBlue; // Highlight the bid rank
                e.Row.Cells[10].BackColor = Color.SkyBlue; // Highlight the price quoted in USD
                e.Row.Cells[11].BackColor = Color.SkyBlue; // Highlight the bid time
                // One such row is enough to mark the auction as bid on.
                biddingflag = "Y";
            }
            object value = DataBinder.Eval(e.Row.DataItem, "BidDateTime");
            if (value != null && value != DBNull.Value)
            {
                DateTime bidDateTime = Convert.ToDateTime(value);

                // The sentinel date compared here is shown as "-"; any other bid time is written
                // as day-month-year with a 24-hour clock.
                if (bidDateTime == new DateTime(1900, 1, 1))
                {
                    e.Row.Cells[11].Text = "-";
                }
                else
                {
                    e.Row.Cells[11].Text = bidDateTime.ToString("dd-MM-yyyy HH:mm:ss");
                }
            }

            // Replace empty cells with a hyphen
            if (string.IsNullOrWhiteSpace(e.Row.Cells[8].Text) || e.Row.Cells[8].Text == "&nbsp;")
            {
                e.Row.Cells[8].Text = "-";
            }

            if (string.IsNullOrWhiteSpace(e.Row.Cells[9].Text) || e.Row.Cells[9].Text == "&nbsp;")
            {
                e.Row.Cells[9].Text = "-";
            }

            if (string.IsNullOrWhiteSpace(e.Row.Cells[10].Text) || e.Row.Cells[10].Text == "&nbsp;")
            {
                e.Row.Cells[10].Text = "-";
            }
        }
    }

    protected void GVBestbid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only whichever row the best-bid source returns first is coloured, in cells 2 to 6; cells
        // 0 and 1 keep their colour.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Check if it's the first row (index 0)
            if (e.Row.RowIndex == 0)
            {
                // Highlight the best bid cells of the first row
                e.Row.Cells[2].BackColor = Color.SkyBlue;
                e.Row.Cells[3].BackColor = Color.SkyBlue;
                e.Row.Cells[4].BackColor = Color.SkyBlue;
                e.Row.Cells[5].BackColor = Color.SkyBlue;
                e.Row.Cells[6].BackColor = Color.SkyBlue;
            }
        }
    }
}
