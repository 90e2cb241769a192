/*
 * A web page for bidding in a multi-line auction, identified by the Rfqid query string, with the
 * bidder taken from Session["Supplierid"]. On first load it checks the session, makes the
 * data-layer calls for the RFQ, warns if no time remains, and fills the seller dropdown, which can
 * bind the auction grid and the message list. The shared viewRegisterAuctions object carries its
 * parameters as properties, so each call reads whatever was assigned last. Binding the grid fires
 * gvRegisterAuction_RowDataBound once per row, which formats cells and fills each row's bid
 * dropdowns. gvRegisterAuction_RowCommand validates one row's bid, inserts it, and then rebinds. A
 * timer, buttons and the dropdown rebind the same grid.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using BusinessLayer;
using System.Web.Security;

public partial class Forward_Buyer_withoutprebidmultiline : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Used by btnBrodcast_Click and AuctionMessages; each sets Rfqid and memberid before calling
    /// it.
    /// </summary>
    AuctionAllOnlinePreview auctionViewOnlinePreview = new AuctionAllOnlinePreview();
    /// <summary>
    /// Parameters are passed as properties (rfqid, bidderid, Auctionid, MemberId, MemberIdto,
    /// SellerId) before each call. RowDataBound overwrites Auctionid for every row, so any later
    /// call sees the last row's auction unless it is set again first.
    /// </summary>
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// These tables are page fields and live for one request only, because a new page instance is
    /// built for every request.
    /// </summary>
    DataTable dtRegisterAuction;
    DataTable dtRegisterownAuction; DataTable dtRegisterAuction1;
    DataTable dtEMDStatus; string sellername;
    /// <summary>
    /// Assigned from ViewState["Bid"] while rows are bound; it can be read from outside but only
    /// set here.
    /// </summary>
    public DataTable dtbid { get; private set; }
    GetAuctionBiddingDetails getAuctionBiddingDetails;
    GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer;


    /// <summary>
    /// Handles two kinds of request: a form post that reports the client's IP, and the first GET
    /// that sets up the screen. Postbacks only hide the time and seller labels; the event handlers
    /// then decide what to show.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A client-side post that carries a clientIp field is answered here with the plain text
        // "OK". Response.End ends the request, so no page rendering or event handling follows.
        if (Request.HttpMethod == "POST" && !string.IsNullOrEmpty(Request.Form["clientIp"]))
        {
            string js = Request.Form["clientIp"] as string;
            // The logout handlers and bid submission read this value and use "(none yet)" when it
            // is absent.
            Session["ClientReportedPublicIp"] = js;
            Response.Clear();
            Response.Write("OK");
            Response.End();
            return;
        }
        // The labels are hidden on every request. Each handler that binds a seller shows them
        // again, so they stay visible only on requests where a seller is bound.
        lblstartime1.Visible = false; lblEndtime1.Visible = false; lblSeller.Visible = false;
        lblstartime.Visible = false; lblEndtime.Visible = false;
        if (!IsPostBack)
        {
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    // Response.Redirect(string) ends the response, so the lines below run only
                    // when the id is non-empty.
                    if (Session["Supplierid"].ToString() == "")
                    {
                        Response.Redirect("multibid.aspx");
                    }
                    // Rfqid must be in the query string; if it is missing, ToString on null
                    // throws.
                    viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                    viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                    lblBidderName.Text = Session["SupplierUserName"].ToString();

                    // Called for its effect only; nothing it returns is read here.
                    viewRegisterAuctions.checkprebidenterforallline();

                    DataTable dt2remaintime = viewRegisterAuctions.Checktimeforauctionover();

                    // The first cell of the first row is compared with zero. The alert and
                    // redirect are only registered as browser script, so the server still goes on
                    // to load the sellers on this request. An empty result table throws here.
                    if (Convert.ToInt32(dt2remaintime.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction is Over'); window.location='" + Request.ApplicationPath + "/Forward/Buyer/checkbuyerscreen.aspx';", true);



                    }


                    GetCurrentlyOnlineSeller();
                }
            }

            else
            {
                // With no session items, both paths redirect to multibid.aspx.
                if (Session["Supplierid"] == "")
                {
                    Response.Redirect("multibid.aspx");
                }
                Response.Redirect("multibid.aspx");
            }
        }
    }


    /// <summary>
    /// Records a logout for the member with the IP the client reported, then redirects. If
    /// Supplierid is absent, it only redirects.
    /// </summary>
    protected void lnkbtnlogout_Click(object sender, EventArgs e)
    {
        UserLoginn LoginObj = new UserLoginn();



        if (Session["Supplierid"] != null)
        {
            LoginObj.Memberid = Convert.ToInt32(Session["Supplierid"].ToString());
            object clientIp = Session["ClientReportedPublicIp"];
            LoginObj.ipaddress = clientIp != null ? clientIp.ToString() : "(none yet)";
            LoginObj.logoutstatus = "Y";
            LoginObj.Prologout = "ILogout";
            LoginObj.InsertProperlogout();
        }
        Response.Redirect("~/IndexLogout.aspx");

    }


    /// <summary>
    /// Runs for every grid row, including header and footer. Data rows get several data-layer calls
    /// each: the rank flag, the pre-bid check, the manual-bid count, the min/max range and two bid
    /// lists. All rows renumber the tab indexes at the end.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {


        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
        DataTable dtBuyerbid = new DataTable();
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The first cell of the first row sets the flag. With no rows it stays 0, and 0 hides
            // the rank.
            DataTable rfqflag = viewRegisterAuctions.getrfqflagstatus();
            int rankVisibleFlag = 0;
            if (rfqflag != null && rfqflag.Rows.Count > 0)
            {
                rankVisibleFlag = Convert.ToInt32(rfqflag.Rows[0][0]);
            }
            // The column is found by its HeaderText, so renaming the "Rank" header makes the index
            // -1 and turns the masking off.
            int rankColumnIndex = GetColumnIndexByName((GridView)sender, "Rank");
            if (rankColumnIndex >= 0)
            {
                TableCell rankCell = e.Row.Cells[rankColumnIndex];
                if (rankVisibleFlag == 0)
                {
                    rankCell.Text = "-";
                }
            }



            if (e.Row.Cells[10].Text != "" && e.Row.Cells[10].Text != "&nbsp;")
            {
                decimal d1 = Convert.ToDecimal(e.Row.Cells[10].Text.ToString());
                string s4 = string.Format("{0:n}", d1);
                e.Row.Cells[10].Text = s4;
            }
            if (e.Row.Cells[9].Text != "" && e.Row.Cells[9].Text != "&nbsp;")
            {
                decimal d1 = Convert.ToDecimal(e.Row.Cells[9].Text.ToString());
                string s4 = string.Format("{0:n}", d1);
                e.Row.Cells[9].Text = s4;
            }
            if (e.Row.Cells[8].Text != "" && e.Row.Cells[8].Text != "&nbsp;")
            {
                decimal d1 = Convert.ToDecimal(e.Row.Cells[8].Text.ToString());
                string s4 = string.Format("{0:n}", d1);
                e.Row.Cells[8].Text = s4;
            }

            // A rank-like text "L1" in cell 22 is marked yellow. This is separate from the cell 18
            // highlight further down, which depends on the flag.
            if (e.Row.Cells[22].Text != "" && e.Row.Cells[22].Text == "L1")
            {
                e.Row.Cells[22].BackColor = Color.Yellow;
            }
            // The template must contain all four controls; if btnSubmit is missing, the Attributes
            // call throws.
            TextBox txtbid = (TextBox)e.Row.FindControl("TxtBid");
            DropDownList ddlBidValues = (DropDownList)e.Row.FindControl("ddlBidValues");
            DropDownList ddlBidValues1 = (DropDownList)e.Row.FindControl("ddlBidMyValues");
            Button btnSubmit = (Button)e.Row.FindControl("btnSubmit");
            btnSubmit.Attributes.Add("onclick", "getMessage(this)");
            // For data rows RowIndex matches the DataKeys index, so this reads the row's own
            // auction key.
            viewRegisterAuctions.Auctionid = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            viewRegisterAuctions.bidderid = Session["Supplierid"].ToString().Trim();
            viewRegisterAuctions.checkprebidenter();

            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            // Only AuctionId is set before this call. The first cell of the first row is a count,
            // and a count above zero makes manual entry read-only for this row.
            dtBuyerbid = getAuctionBiddingDetails.checksellermanualbid();

            if (dtBuyerbid.Rows[0][0].ToString() != null && Convert.ToInt32(dtBuyerbid.Rows[0][0].ToString()) > 0)
            {
                txtbid.ReadOnly = true;
            }
            // Columns 0, 1 and 2 are used as start, end and step. For example, 10, 50 and 10
            // produce the rows 10, 20, 30, 40 and 50.
            DataTable dtGetminmax = viewRegisterAuctions.GetMinMaxQty();
            DataTable dtBid = new DataTable();
            DataRow dr3;
            dtBid.Columns.Add("bid");

            if (dtGetminmax.Rows.Count > 0)
            {



                for (int i = Convert.ToInt32(dtGetminmax.Rows[0][0]); i <= Convert.ToInt32(dtGetminmax.Rows[0][1]); i += Convert.ToInt32(dtGetminmax.Rows[0][2]))
                {
                    dr3 = dtBid.NewRow();

                    dr3[0] = i;

                    if (this.ViewState["Bid"] != null)
                    {
                        // Before this row's list is stored, the list left in ViewState by the
                        // previous iteration or row is copied to dtbid. After the loop,
                        // ViewState["Bid"] holds the current row's list.
                        dtbid = (DataTable)ViewState["Bid"];
                    }

                    dtBid.Rows.Add(dr3);

                    this.ViewState["Bid"] = dtBid;
                }
            }

            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            getAuctionBiddingDetails.BuyerRegId = Session["SupplierUserName"].ToString();
            string strtestEMD = e.Row.Cells[14].Text.ToString();

            dtRegisterAuction = new DataTable();
            dtRegisterownAuction = new DataTable();

            // The first result fills ddlBidValues and the second fills ddlBidMyValues. "Select
            // Bid" is put at index 0, and RowCommand treats index 0 of ddlBidValues as no choice.
            // If either list is empty, all four input controls of the row are hidden, so no bid
            // can be made on it.
            dtRegisterAuction = viewRegisterAuctions.getcurrentlowestownyankee3();
            dtRegisterownAuction = viewRegisterAuctions.getcurrentlowestyankee3();

            if (dtRegisterAuction.Rows.Count > 0)
            {
                ddlBidValues.Items.Clear();
                ddlBidValues.DataSource = dtRegisterAuction;
                ddlBidValues.DataBind();
                ddlBidValues.Items.Insert(0, "Select Bid");
            }
            else
            {
                btnSubmit.Visible = false; txtbid.Visible = false; ddlBidValues.Visible = false; ddlBidValues1.Visible = false;
            }
            if (dtRegisterownAuction.Rows.Count > 0)
            {
                ddlBidValues1.Items.Clear();
                ddlBidValues1.DataSource = dtRegisterownAuction;
                ddlBidValues1.DataBind();
                ddlBidValues1.Items.Insert(0, "Select Bid");
            }
            else
            {
                btnSubmit.Visible = false; txtbid.Visible = false; ddlBidValues.Visible = false; ddlBidValues1.Visible = false;
            }
            // DataItem exists only during DataBind, not when rows are rebuilt from ViewState on a
            // postback.
            string auctionid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));

            viewRegisterAuctions.Auctionid = auctionid;
            // The cell 18 highlight applies only when the flag is 1. An exact "L1" after trimming
            // turns green and bold.
            if (rankVisibleFlag == 1)
            {
                if (e.Row.Cells[18].Text != "0" && e.Row.Cells[18].Text != "&nbsp;")
                {
                    String s2 = e.Row.Cells[18].Text.Trim();


                    if (s2 == "L1")
                    {
                        e.Row.Cells[18].BackColor = Color.LightGreen;
                        e.Row.Cells[18].ForeColor = Color.Black;
                        e.Row.Cells[18].Font.Bold = true;
                    }
                }
            }

        }
        // Tab indexes start at 200: header cells first, then every cell of each row in the grid,
        // in order. Rows.Count grows as binding goes on, so each event renumbers all rows added so
        // far. The total must stay at 32767 or below, or short.Parse throws.
        int jj = 200;
        GridViewRow hdrrow = gvRegisterAuction.HeaderRow;

        if (gvRegisterAuction.Rows.Count > 0)
        {
            int x, y;
            for (x = 0; x < hdrrow.Cells.Count; x++)
            {
                TableCell hc = hdrrow.Cells[x];
                hc.TabIndex = short.Parse((jj++).ToString());
            }
            for (y = 0; y < gvRegisterAuction.Rows.Count; y++)
            {
                for (int z = 0; z < hdrrow.Cells.Count; z++)
                {
                    TableCell hc = gvRegisterAuction.Rows[y].Cells[z];
                    hc.TabIndex = short.Parse((jj++).ToString());
                }
            }
        }
    }



    /// <summary>
    /// Uses the same tab-index scheme for the message grid, starting at 17. It runs once after the
    /// grid binds.
    /// </summary>
    protected void grvMessages_DataBound(object sender, EventArgs e)
    {
        int jj = 17;
        GridViewRow hdrrow = grvMessages.HeaderRow;

        if (grvMessages.Rows.Count > 0)
        {
            int x, y;
            for (x = 0; x < hdrrow.Cells.Count; x++)
            {
                TableCell hc = hdrrow.Cells[x];
                hc.TabIndex = short.Parse((jj++).ToString());
            }
            for (y = 0; y < grvMessages.Rows.Count; y++)
            {
                for (int z = 0; z < hdrrow.Cells.Count; z++)
                {
                    TableCell hc = grvMessages.Rows[y].Cells[z];
                    hc.TabIndex = short.Parse((jj++).ToString());
                }
            }
        }
    }


    /// <summary>
    /// CommandArgument is used as the row index into both Rows and DataKeys. The row's rendered
    /// cells give the limits: cell 8 is the upper bound, and cell 12 minus cell 9 is the maximum
    /// for manual entries. Every exit, including the early returns, passes through finally, which
    /// rebinds the grid.
    /// </summary>
    protected void gvRegisterAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            int uid = Convert.ToInt32(e.CommandArgument);
            // The index is kept in ViewState and in the hidden field for later client or server
            // use.
            ViewState["Index"] = hdfValue.Value = uid.ToString();
            GridViewRow currentRow = gvRegisterAuction.Rows[uid];
            DataTable dt = new DataTable();
            dt.Columns.Add("Auction", typeof(string));
            string AuctionId = this.gvRegisterAuction.DataKeys[uid].Value.ToString().Trim();

            TextBox TxtBid = (TextBox)currentRow.FindControl("TxtBid");
            DropDownList ddlBidValues = (DropDownList)currentRow.FindControl("ddlBidValues");
            DropDownList ddlBidValues1 = (DropDownList)currentRow.FindControl("ddlBidMyValues");
            Button btnsubmit1 = (Button)currentRow.FindControl("btnSubmit");
            dtRegisterAuction1 = new DataTable();
            viewRegisterAuctions.Auctionid = AuctionId;
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
            dtRegisterAuction1 = viewRegisterAuctions.GetRegiteredAuctionPreviewDetailssinglebid();
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();

            // These texts are what was rendered on the last binding, formatted by RowDataBound,
            // and were restored from ViewState on this postback.
            string sellerquantity = currentRow.Cells[10].Text;
            string imd = currentRow.Cells[12].Text;
            string s5 = currentRow.Cells[9].Text;
            string curbid = currentRow.Cells[8].Text;


            ViewState["Auctionid"] = AuctionId;

            ViewState["AuctionIdOrig"] = AuctionId;


            //*****btnsubmit click*****************
            if (e.CommandName == "Submit")
            {

                // "No" cancels the bid and an empty value means nothing was chosen. Any other
                // value goes on to validation.
                if (txtHide.Text == "No")
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid is cancelled');</script>", false);
                    TxtBid.Text = string.Empty;
                    return;
                }
                else if (txtHide.Text == "")
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Bid or Select Bid');</script>", false);
                    TxtBid.Text = string.Empty;
                    return;
                }

                // Hidden before validation. The rebind in finally rebuilds the row, so
                // RowDataBound decides its visibility again.
                btnsubmit1.Visible = false;
                double d = 0;
                getAuctionBiddingDetails.AuctionId = AuctionId;
                object clientIp = Session["ClientReportedPublicIp"];
                getAuctionBiddingDetails.IPAddress = clientIp != null ? clientIp.ToString() : "(none yet)";


                getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                if (ViewState.Count > 0)
                {
                    DataTable dt78 = new DataTable();
                    // Uses the AuctionId and BuyerRegId set just above. A first cell of "N" blocks
                    // bidding.
                    dt78 = getAuctionBiddingDetails.CheckBidderEnable();
                    if (dt78.Rows[0][0].ToString() == "N")
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                        return;
                    }
                    //*****validate start and end datetime*****

                    viewRegisterAuctions.Auctionid = this.ViewState["Auctionid"].ToString();
                    // Column 0 equal to "1" means not started and column 1 equal to "1" means
                    // over, as the inline comments state. With no rows, both keep the default "1",
                    // so the bid is rejected with "Auction Over".
                    dt = viewRegisterAuctions.validatestartendtime();
                    string count1 = "1";
                    string count2 = "1";
                    if (dt.Rows.Count > 0)
                    {
                        count1 = dt.Rows[0][0].ToString();
                        count2 = dt.Rows[0][1].ToString();

                    }

                    if (count2.ToString() != "1")    //if auction is not over
                    {
                        if (count1.ToString() == "1")   //auction has not started yet
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction not yet started');</script>", false);
                            return;
                        }
                    }

                    else
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                        return;
                    }


                    // There are three input paths. With an empty textbox and a choice in
                    // ddlBidValues, that choice is used. Text in the textbox takes the manual
                    // path. With an empty textbox and no choice, ddlBidMyValues is used.
                    if (TxtBid.Text == "" && ddlBidValues.SelectedIndex != 0)
                    {
                        // If cell 10 is zero or less, cell 8 is used in its place; text that does
                        // not parse throws and goes to the catch.
                        if (Convert.ToDouble(sellerquantity) <= 0)
                        {
                            sellerquantity = curbid;
                        }
                        else
                        {
                            sellerquantity = sellerquantity;
                        }

                        d = Convert.ToDouble(ddlBidValues.SelectedValue);
                        getAuctionBiddingDetails.IPAddress = clientIp != null ? clientIp.ToString() : "(none yet)"; getAuctionBiddingDetails.Bidamount = d;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                    }
                    else if (TxtBid.Text != "")
                    {
                        // Text that is not a number throws FormatException here. The catch then
                        // shows the generic "Bid not submitted" alert.
                        d = Convert.ToDouble(TxtBid.Text);

                        // A bid above cell 8 is rejected. For example, a bid of 1200 against 1000
                        // is refused, while 1000 itself passes.
                        if (d > Convert.ToDouble(curbid))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Value must be less than opening price');</script>", false);
                            TxtBid.Text = string.Empty;
                            return;
                        }

                        // The range checks apply when cell 12 is positive, or when the bid is 0,
                        // which then fails the lower-bound check.
                        if (Convert.ToDouble(imd) > 0 || d == 0)
                        {


                            // The lower bound is 0.9, so 0.95 passes even though the message says
                            // 1.
                            if (Convert.ToDouble(d) <= 0.9)
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid must be gretter than or equal to 1');</script>", false);
                                TxtBid.Text = string.Empty;
                                return;
                            }

                            // The maximum is cell 12 minus cell 9, rounded to two decimals. With
                            // 1000 and 25 the limit is 975.00, so 980 is rejected and 975 is
                            // accepted.
                            if (d > Convert.ToDouble(string.Format("{0:0.00}", (Convert.ToDouble(imd) - Convert.ToDouble(s5))).ToString()))
                            {
                                //maxvalue
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than last register bid - Bid increment');</script>", false);
                                TxtBid.Text = string.Empty;
                                return;
                            }
                        }
                        else
                        {
                            // When cell 12 is zero or less and the bid is non-zero, only the cell
                            // 8 bound applies.
                            getAuctionBiddingDetails.IPAddress = clientIp != null ? clientIp.ToString() : "(none yet)"; getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        }
                    }

                    else if (TxtBid.Text == "" && ddlBidValues.SelectedIndex == 0)
                    {

                        // If the second list is still on "Select Bid", or has no items, the parse
                        // throws and the catch shows the generic alert. So submitting with no
                        // input at all ends here.
                        d = Convert.ToDouble(ddlBidValues1.SelectedValue);

                        string s6 = currentRow.Cells[10].Text;
                        if (Convert.ToDouble(s6) <= 0)
                        {
                            sellerquantity = curbid;
                        }
                        else
                        {
                            sellerquantity = s6;
                        }
                        getAuctionBiddingDetails.IPAddress = clientIp != null ? clientIp.ToString() : "(none yet)"; getAuctionBiddingDetails.Bidamount = d;

                    }


                    //*****To check wheter to increment decrement rounds******
                    int roundcheck = 0;


                    if (roundcheck == 0)
                    {
                        DataTable dt1 = new DataTable();
                        // The highest-bid lookup runs before Bidamount is set to d just below.
                        dt1 = getAuctionBiddingDetails.GetHighestBid();

                        // The row shows the new amount right away; the rebind in finally replaces
                        // it with stored data.
                        currentRow.Cells[10].Text = d.ToString();
                        getAuctionBiddingDetails.Bidamount = d;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        DataTable dtcheckbid = new DataTable();
                        DataTable selectfirstprice = new DataTable();
                        // The existence check needs Bidamount and BuyerRegId set first. A count of
                        // 1 or more rejects the same amount as a duplicate.
                        dtcheckbid = getAuctionBiddingDetails.chekBidValuesexist();
                        if (dt1.Rows.Count > 0)
                        {
                            // An exact double comparison: a bid equal to the first cell of the
                            // first row is rejected, while any other value continues.
                            if (Convert.ToDouble(dt1.Rows[0][0]) == d)
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be Less than current Lowest - Bid Decrement');</script>", false);
                                return;

                            }

                            if (Convert.ToInt32(dtcheckbid.Rows[0][0]) >= 1)
                            {

                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid  already submitted,kindly change value of  bid.');</script>", false);
                                return;
                            }
                            if (Convert.ToInt32(dtcheckbid.Rows[0][0].ToString()) > 0)
                            {

                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid already submitted ');</script>", false);
                                return;
                            }

                            // The insert uses the AuctionId, IPAddress, Bidamount and BuyerRegId
                            // already set on getAuctionBiddingDetails.
                            getAuctionBiddingDetails.insertBuyerBidValues();

                        }
                        else
                        {

                            // With no highest-bid rows, only the duplicate check applies before
                            // the insert.
                            if (Convert.ToInt32(dtcheckbid.Rows[0][0]) >= 1)
                            {

                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid and quantity already submitted, kindly change values of quanity and bid');</script>", false);
                                return;
                            }
                            getAuctionBiddingDetails.insertBuyerBidValues();
                        }

                    }
                    else
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                        return;

                    }
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid submitted successfully');</script>", false);
                    btnsubmit1.Enabled = true;


                }
                else
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                    "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                }
            }
        }
        catch (Exception)
        {
            // Any exception in this handler ends here: parse errors, missing result rows, or
            // data-layer failures. All of them give the same alert.
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid not submitted. Enter a valid bid or select a bid');</script>", false);
        }
        finally
        {

            // Runs on every exit, so the grid is always rebound from the database and the row
            // controls are recreated.
            bindRegisterAuctionDataSeller();
        }
    }

   

    /// <summary>
    /// Fills ddlSellerName from the data layer. With exactly one seller, it selects that seller,
    /// stores it in Session["sellernamefq"], binds the grid and messages, and shows the labels.
    /// With several sellers, it only fills the list for the user to choose. With none, it shows an
    /// alert.
    /// </summary>
    private void GetCurrentlyOnlineSeller()
    {
        dtRegisterAuction = new DataTable();

        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }

        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
            return;
        }

        dtRegisterAuction = viewRegisterAuctions.GetCurrentlyOnlineSellermultilinewithout();

        if (dtRegisterAuction.Rows.Count == 1)
        {
            // The dropdown needs at least one item in markup here, or RemoveAt(0) throws. The
            // value tested next is read before the data is bound.
            ddlSellerName.Items.RemoveAt(0);
            sellername = ddlSellerName.SelectedValue;

            if (sellername != " " && sellername != "Select")
            {
                ddlSellerName.DataSource = dtRegisterAuction;
                ddlSellerName.DataBind();
                sellername = ddlSellerName.SelectedValue;
                Session["sellernamefq"] = sellername;
                bindRegisterAuctionDataSeller();
                AuctionMessages();
                lblstartime1.Visible = true; lblEndtime1.Visible = true; lblSeller.Visible = true;
                lblstartime.Visible = true; lblEndtime.Visible = true;


            }

        }
        else if (dtRegisterAuction.Rows.Count > 0)
        {
            ddlSellerName.DataSource = dtRegisterAuction;
            ddlSellerName.DataBind();
        }

        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction not started.,click on refresh button to refresh screen.');", true);
        }
    }

    

    

    /// <summary>
    /// Binds the grid for the RFQ and member without setting SellerId, and writes a grand total
    /// into the footer. UpdateTimer_Tick calls this after bindRegisterAuctionDataSeller, so this
    /// binding is the one that is shown.
    /// </summary>
    private void bindRegisterAuctionData()
    {
        dtRegisterAuction = new DataTable();
        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
            return;
        }

        viewRegisterAuctions.MemberIdto = Convert.ToInt32(Session["Supplierid"].ToString());
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetailrfq();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            // The footer texts are set before DataBind so the footer row picks them up. For
            // example, 100.5 and 200 give "300.5". A DBNull bidamount1 throws here.
            double sum = 0;
            foreach (DataRow row in dtRegisterAuction.Rows)
            {
                sum += Convert.ToDouble(row["bidamount1"]);
            }
            gvRegisterAuction.Columns[6].FooterText = "Grand Total";
            gvRegisterAuction.Columns[7].FooterText = sum.ToString();
            gvRegisterAuction.DataBind();
            DataTable dt3;
            if (dtRegisterAuction.Rows.Count > 0)
            {
                dt3 = new DataTable();
                viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                dt3 = viewRegisterAuctions.getminmaxstarttimenewmulti();
                if (dt3.Rows.Count > 0)
                {
                    lblstartime.Text = dt3.Rows[0]["starttime"].ToString();
                    lblEndtime.Text = dt3.Rows[0]["endtime"].ToString();
                    lblSeller.Text = dt3.Rows[0]["Icname"].ToString();
                }
            }

            // Table1 is shown only when rows exist and hidden otherwise; the seller binding leaves
            // it alone.
            Table1.Visible = true;

        }
        else
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
            Table1.Visible = false;

        }
    }



    /// <summary>
    /// Each tick with a chosen seller reloads the messages and the grid, then binds the grid again
    /// without a seller. Every binding repeats the per-row data-layer calls in RowDataBound.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        // SelectedItem is null when the dropdown has no items, and then this line throws.
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "Select")
        {
            AuctionMessages();
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true; lblEndtime1.Visible = true; lblSeller.Visible = true;
            lblstartime.Visible = true; lblEndtime.Visible = true;

        }
        else
        {
            lblstartime1.Visible = false; lblEndtime1.Visible = false; lblSeller.Visible = false;
            lblstartime.Visible = false; lblEndtime.Visible = false;
        }
        // The server's local time is shown as day/month/year followed by the long time pattern of
        // the current culture.
        LblUpdateServerTime.Text = (DateTime.Now.ToString("dd/MM/yyyy") + ' ' + DateTime.Now.ToLongTimeString());
        bindRegisterAuctionData();
    }

    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Sends a message for the RFQ from "S" to "B" under the current member. Only an exact empty
    /// string is rejected, so text made only of spaces is sent. The list is reloaded only when the
    /// insert returns true.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.MessageTo = "B";
            auctionViewOnlinePreview.MessageFrom = "S";
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);
            if (txtMessage.Text.ToString() == "")
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }
            else
            {
                auctionViewOnlinePreview.Message = txtMessage.Text.ToString();

                if (auctionViewOnlinePreview.InsertOnlineAuctionMessagefromsuppliermultiline())
                {
                    AuctionMessages();
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                    txtMessage.Text = "";
                }
            }
        }
    }

    /// <summary>
    /// Loads messages for the RFQ and member and adds a MsgCnt label column. Any exception is
    /// swallowed, so the message grid keeps its previous content.
    /// </summary>
    public void AuctionMessages()
    {
        try
        {
            DataTable dtupload = new DataTable();
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);
            dtupload = auctionViewOnlinePreview.GetAuctionMessagesforbiddermultiline();
            DataColumn myDataColumn = new DataColumn("MsgCnt");
            dtupload.Columns.Add(myDataColumn);
            if (dtupload.Rows.Count > 0)
            {
                // Labels count down from the row count: with 3 rows, the first row gets "Msg 3"
                // and the last gets "Msg 1".
                for (int i = 0; i < dtupload.Rows.Count; i++)
                    dtupload.Rows[i]["MsgCnt"] = "<b>Msg " + (dtupload.Rows.Count - i).ToString() + " :</b>";
            }
            grvMessages.DataSource = dtupload;
            grvMessages.DataBind();
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    /// RowCreated also fires when rows are rebuilt from ViewState, so the hover script is present
    /// even on postbacks that do not rebind.
    /// </summary>
    protected void gvRegisterAuction_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //MouseOver row highlight
            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#eefae1'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");
        }
    }

    /// <summary>
    /// Records the logout in the same way as lnkbtnlogout_Click, but redirects to the home page
    /// relative to this folder.
    /// </summary>
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        UserLoginn LoginObj = new UserLoginn();
        if (Session["Supplierid"] != null)
        {
            LoginObj.Memberid = Convert.ToInt32(Session["Supplierid"].ToString());
            object clientIp = Session["ClientReportedPublicIp"];
            LoginObj.ipaddress = clientIp != null ? clientIp.ToString() : "(none yet)";
            LoginObj.logoutstatus = "Y";
            LoginObj.Prologout = "ILogout";
            LoginObj.InsertProperlogout();
        }
        Response.Redirect(@"..\homepage.aspx");
    }

    /// <summary>
    /// Binds the grid after setting MemberId, SellerId from the dropdown, rfqid and MemberIdto.
    /// Start time, end time, seller label and extension counts come from the first row of their own
    /// queries. Unlike bindRegisterAuctionData, it sets no footer total and does not touch Table1.
    /// </summary>
    private void bindRegisterAuctionDataSeller()
    {
        dtRegisterAuction = new DataTable();
        dtEMDStatus = new DataTable();
        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue;
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
            return;
        }

        viewRegisterAuctions.MemberIdto = Convert.ToInt32(Session["Supplierid"].ToString());
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetailrfq();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();

            DataTable dt = new DataTable();
            DataTable dtext = new DataTable();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
            dtext = viewRegisterAuctions.getextensiondetails();
            dt = viewRegisterAuctions.getminmaxstarttimenewmulti();
            if (dt.Rows.Count > 0)
            {
                lblstartime.Text = dt.Rows[0]["starttime"].ToString();
                lblEndtime.Text = dt.Rows[0]["endtime"].ToString();
                lblSeller.Text = dt.Rows[0]["Icname"].ToString();
            }

            if (dtext.Rows.Count > 0)
            {
                lblnoext.Text = dtext.Rows[0]["Noofextention"].ToString();
                lblfxtext.Text = dtext.Rows[0]["Fixedextention"].ToString();
            }

        }
        else
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
        }

    }

    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Buyer/checkbuyerscreen2.aspx");
    }

    /// <summary>
    /// A real selection is stored in Session["sellernamefq"] before binding; "" and "Select" do
    /// nothing.
    /// </summary>
    protected void ddlSellerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {

            Session["sellernamefq"] = sellername;
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true; lblEndtime1.Visible = true; lblSeller.Visible = true;
            lblstartime.Visible = true; lblEndtime.Visible = true;
        }
    }

    /// <summary>
    /// Does the same as changing the dropdown, for an explicit button click.
    /// </summary>
    protected void btnSeller_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {


            Session["sellernamefq"] = sellername;
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true; lblEndtime1.Visible = true; lblSeller.Visible = true;
            lblstartime.Visible = true; lblEndtime.Visible = true;
        }
    }

    /// <summary>
    /// Rebinds for the selected seller without updating Session["sellernamefq"].
    /// </summary>
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {

        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true; lblEndtime1.Visible = true; lblSeller.Visible = true;
            lblstartime.Visible = true; lblEndtime.Visible = true;
        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect(@"..\homepage.aspx");
    }

    /// <summary>
    /// Does the same as lnkrefresh_Click.
    /// </summary>
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true; lblEndtime1.Visible = true; lblSeller.Visible = true;
            lblstartime.Visible = true; lblEndtime.Visible = true;
        }
    }
    protected void grvMessages_RowDataBound(object sender, GridViewRowEventArgs e)
    {

    }

    /// <summary>
    /// Returns the first column whose HeaderText matches exactly, case-sensitive, or -1 when none
    /// does.
    /// </summary>
    private int GetColumnIndexByName(GridView gv, string columnName)
    {
        for (int i = 0; i < gv.Columns.Count; i++)
        {
            if (gv.Columns[i].HeaderText == columnName)
                return i;
        }
        return -1; // Not found
    }
}
