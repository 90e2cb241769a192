/*
 * Runs a bidder's screen for one multi-line auction, identified by the Rfqid query string and the
 * logged-in Supplierid in session. Page_Load first answers a script beacon that posts the
 * browser's public IP, then on a first visit checks the session and the remaining auction time
 * before filling the seller list through GetCurrentlyOnlineSeller. Binding the grid creates
 * per-row bid and quantity lists in gvRegisterAuction_RowDataBound, and
 * gvRegisterAuction_RowCommand validates and inserts a bid before rebinding the grid in its
 * finally block. The timer tick refreshes messages, the grid and the server clock. The methods
 * share the page-level business objects, whose properties carry parameters into each call, plus
 * the ViewState keys Bid, Index and Auctionid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using BusinessLayer;

public partial class Forward_Buyer_selvaroauction : System.Web.UI.Page
{
    /// <summary>
    /// The beacon branch is checked before IsPostBack, so it also catches postbacks that happen to
    /// carry a clientIp field. Response.End stops the request there, so nothing else on the page
    /// runs and only "OK" is sent back.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A POST with a non-empty clientIp form field is treated as a background report from the
        // page's script rather than as a normal postback.
        if (Request.HttpMethod == "POST" && !string.IsNullOrEmpty(Request.Form["clientIp"]))
        {
            string clientIP = Request.Form["clientIp"];
            // The value is kept in session only. The IP recorded with bids and logouts on this
            // page comes from Request.UserHostAddress in GetRequestIpAddress instead.
            Session["ClientReportedPublicIp"] = clientIP;
            Response.Clear();
            Response.Write("OK");
            Response.End();
            return;
        }

        // The time and seller labels start hidden on every request, and each handler that binds
        // seller data turns them back on.
        lblstartime1.Visible = false;
        lblEndtime1.Visible = false;
        lblSeller.Visible = false;
        lblstartime.Visible = false;
        lblEndtime.Visible = false;
        if (!Page.IsPostBack)
        {
            // An empty session is treated as not logged in, and the else branch sends the user to
            // multibid.aspx.
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    if (Session["Supplierid"] == "")
                    {
                        Response.Redirect("multibid.aspx");
                    }
                    // Rfqid must be in the query string, because ToString on a missing value
                    // throws before any binding happens.
                    viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                    viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                    lblBidderName.Text = Session["SupplierUserName"].ToString();
                    // The business calls read rfqid and bidderid from the shared object, so both
                    // must be assigned before checkprebidenterforallline and
                    // Checktimeforauctionover run.
                    viewRegisterAuctions.checkprebidenterforallline();
                    DataTable schkendtime = viewRegisterAuctions.Checktimeforauctionover();
                    // The first cell of the first row is read as the time left; zero or below
                    // means the auction is over. The alert and redirect only happen in the
                    // browser, so GetCurrentlyOnlineSeller still runs on the server for this
                    // request.
                    if (Convert.ToInt32(schkendtime.Rows[0][0].ToString()) <= 0)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction is Over'); window.location='" + Request.ApplicationPath + "/Forward/Buyer/checkbuyerscreen.aspx';", true);
                    }
                    GetCurrentlyOnlineSeller();
                    
                }
            }
            else
            {
                // Both branches redirect to multibid.aspx, so a request with no session data never
                // reaches the binding code.
                if (Session["Supplierid"] == "")
                {
                    Response.Redirect("multibid.aspx");
                }
                else
                {
                    Response.Redirect("multibid.aspx");
                }
            }
        }
    }
    /// <summary>
    /// These business objects are created once per request and reused by every handler; a property
    /// set in one method stays set for later calls in the same request.
    /// </summary>
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    BusinessLayer.AuctionAllOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();
    /// <summary>
    /// dtRegisterAuction is overwritten by each binding method, so it only holds the result of the
    /// most recent one.
    /// </summary>
    DataTable dtRegisterAuction, dtRegisterownAuction, dtRegisterAuction1, dtEMDStatus;
    /// <summary>
    /// Only gvRegisterAuction_RowDataBound assigns this property. gvRegisterAuction_RowCommand
    /// declares a local with the same name, so its assignments do not reach here.
    /// </summary>
    public DataTable dtbid { get; private set; }
    /// <summary>
    /// Holds the seller dropdown value for the current request only; Session["sellernamefq"] is
    /// what persists it.
    /// </summary>
    string sellername;
    BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetails;
    BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer;
    /// <summary>
    /// Runs once per grid row during DataBind. For data rows it formats the amount columns,
    /// highlights the rank, and builds the quantity and bid lists from queries keyed by the row's
    /// DataKey. For every row type it then renumbers the tab order of all cells bound so far.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
        DataTable dtbuyer = new DataTable();
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            // A BoundField renders an empty or null value as "&nbsp;", so that text is skipped to
            // keep Convert.ToDecimal from throwing. The {0:n} format adds group separators and two
            // decimals; for example, 12345.5 becomes 12,345.50 under an en-US culture.
            if (e.Row.Cells[11].Text != "" && e.Row.Cells[11].Text != "&nbsp;")
            {
                var y = Convert.ToDecimal(e.Row.Cells[11].Text.ToString());
                var z = string.Format("{0:n}", y);
                e.Row.Cells[11].Text = z;
            }
            if (e.Row.Cells[10].Text != "" && e.Row.Cells[10].Text != "&nbsp;")
            {
                var y = Convert.ToDecimal(e.Row.Cells[10].Text.ToString());
                var z = string.Format("{0:n}", y);
                e.Row.Cells[10].Text = z;
            }
            if (e.Row.Cells[9].Text != "" && e.Row.Cells[9].Text != "&nbsp;")
            {
                var y = Convert.ToDecimal(e.Row.Cells[9].Text.ToString());
                var z = string.Format("{0:n}", y);
                e.Row.Cells[9].Text = z;
            }
            // The rank in column 22 gets a yellow background only when it reads exactly L1.
            if (e.Row.Cells[22].Text != "" && e.Row.Cells[22].Text == "L1")
            {
                e.Row.Cells[22].BackColor = Color.Yellow;
            }
            TextBox txtBid = (TextBox)e.Row.FindControl("TxtBid");
            DropDownList ddlLote = (DropDownList)e.Row.FindControl("ddlBidValues");
            DropDownList ddlLoteMy = (DropDownList)e.Row.FindControl("ddlBidMyValues");
            DropDownList ddlBidQty = (DropDownList)e.Row.FindControl("ddlmyqty");

            Button btnSubmit = (Button)e.Row.FindControl("btnSubmit");
            // The client-side getMessage handler runs with the clicked button before the postback
            // for the Submit command.
            btnSubmit.Attributes.Add("onclick", "getMessage(this)");

            // checkprebidenter reads both Auctionid and bidderid from the shared object, so they
            // are set per row just before the call.
            viewRegisterAuctions.Auctionid = (gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim());
            viewRegisterAuctions.bidderid = Session["Supplierid"].ToString().Trim();
            viewRegisterAuctions.checkprebidenter();
            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();

            // checksellermanualbid uses the AuctionId set just above. A positive count in the
            // first cell makes the typed-bid box read-only for this row, which leaves only the
            // dropdowns as input.
            dtbuyer = getAuctionBiddingDetails.checksellermanualbid();
            if (dtbuyer.Rows[0][0].ToString() != null)
            {
                if (Convert.ToInt32(dtbuyer.Rows[0][0].ToString()) > 0)
                {
                    txtBid.ReadOnly = true;
                }
            }

            // GetMinMaxQty uses the Auctionid set above. Columns 0, 1 and 2 of the first row are
            // read as the minimum, the maximum and the step. For example, 10, 50 and 10 produce
            // the items 10, 20, 30, 40 and 50.
            DataTable dt = viewRegisterAuctions.GetMinMaxQty();
            DataTable dtqty = new DataTable();
            dtqty.Columns.Add("bid");
            if (dt.Rows.Count > 0)
            {
                for (int y = Convert.ToInt32(dt.Rows[0][0]); y <= Convert.ToInt32(dt.Rows[0][1]); y += Convert.ToInt32(dt.Rows[0][2]))
                {
                    DataRow dr = dtqty.NewRow();
                    dr[0] = y;
                    // ViewState["Bid"] is rewritten on every pass, so after binding it holds the
                    // quantity table of the last row bound. dtbid picks up whatever table was
                    // stored before each write.
                    if (this.ViewState["Bid"] != null)
                    {

                        dtbid = (DataTable)this.ViewState["Bid"];
                    }
                    dtqty.Rows.Add(dr);
                    this.ViewState["Bid"] = dtqty;
                }
                ddlBidQty.DataSource = dtqty;
                ddlBidQty.DataTextField = "bid";
                ddlBidQty.DataValueField = "bid";
                ddlBidQty.DataBind();
                // "Select Quantity" is placed at index 0, and gvRegisterAuction_RowCommand rejects
                // a bid while that entry is still selected.
                ddlBidQty.Items.Insert(0, "Select Quantity");

            }



            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            getAuctionBiddingDetails.BuyerRegId = Session["SupplierUserName"].ToString();
            dtRegisterAuction = new DataTable();
            dtRegisterownAuction = new DataTable();
            // Both queries use the Auctionid and bidderid already set on the shared object. If
            // either returns no rows, the submit button, the text box and both bid lists are
            // hidden for this row.
            dtRegisterAuction = viewRegisterAuctions.getcurrentlowestownyankee3();

            dtRegisterownAuction = viewRegisterAuctions.getcurrentlowestyankee3();

            if (dtRegisterAuction.Rows.Count > 0)
            {
                ddlLote.Items.Clear();
                ddlLote.DataSource = dtRegisterownAuction;
                ddlLote.DataBind();
                // "Select Bid" at index 0 is the placeholder, and gvRegisterAuction_RowCommand
                // checks SelectedIndex 0 to tell that no value was picked.
                ddlLote.Items.Insert(0, "Select Bid");


            }
            else
            {
                btnSubmit.Visible = false;
                txtBid.Visible = false;
                ddlLote.Visible = false;
                ddlLoteMy.Visible = false;
            }
            if (dtRegisterownAuction.Rows.Count > 0)
            {
                ddlLoteMy.Items.Clear();
                ddlLoteMy.DataSource = dtRegisterAuction;
                ddlLoteMy.DataBind();
                ddlLoteMy.Items.Insert(0, "Select Bid");


            }
            else
            {
                btnSubmit.Visible = false;
                txtBid.Visible = false;
                ddlLote.Visible = false;
                ddlLoteMy.Visible = false;
            }
            // Auctionid is reset from the row's own auctionid field, so it no longer depends on
            // the DataKeys value used above.
            string id = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            viewRegisterAuctions.Auctionid = id;
            // A rank of "0" is ignored, and an empty cell ("&nbsp;") becomes an empty rank. Only
            // L1 is shown in bold black on light green.
            if (e.Row.Cells[19].Text != "0")
            {
                string strrank;
                if (e.Row.Cells[19].Text != "&nbsp;")
                {
                    strrank = e.Row.Cells[19].Text.ToString().Trim();
                }
                else
                {
                   
                    strrank = "";
                }
                if (strrank == "L1")
                {
                    e.Row.Cells[19].BackColor = System.Drawing.Color.LightGreen;

                    e.Row.Cells[19].ForeColor = System.Drawing.Color.Black;
                    e.Row.Cells[19].Font.Bold = true;
                }
            }
        }
        // The numbering restarts at 200 on every call, so the last row bound sets the final tab
        // order. Int16.Parse throws once the counter passes 32767; with 20 columns, that is after
        // roughly 1,628 rows.
        int tabIndex = 200;
        GridViewRow headerRow = gvRegisterAuction.HeaderRow;
        if (gvRegisterAuction.Rows.Count > 0)
        {
            for (int i = 0; i < headerRow.Cells.Count; i++)
            {
                TableCell tc_toChange = headerRow.Cells[i];
                tc_toChange.TabIndex = Int16.Parse((tabIndex++).ToString());
            }
            for (int i = 0; i < gvRegisterAuction.Rows.Count; i++)
            {
                for (int j = 0; j < headerRow.Cells.Count; j++)
                {
                    TableCell tc_toChange = gvRegisterAuction.Rows[i].Cells[j];
                    tc_toChange.TabIndex = Int16.Parse((tabIndex++).ToString());
                }
            }
        }
    }
    /// <summary>
    /// Gives the message grid a linear tab order starting at 17, header cells first and then row by
    /// row. For example, with 3 columns and 2 rows, the header gets 17 to 19 and the rows get 20 to
    /// 25.
    /// </summary>
    protected void grvMessages_DataBound(object sender, System.EventArgs e)
    {
        int tabIndex = 17;
        GridViewRow headerRow = grvMessages.HeaderRow;
        if (grvMessages.Rows.Count > 0)
        {
            for (int i = 0; i < headerRow.Cells.Count; i++)
            {
                TableCell tc_toChange = headerRow.Cells[i];
                tc_toChange.TabIndex = Int16.Parse((tabIndex++).ToString());
            }
            for (int i = 0; i < grvMessages.Rows.Count; i++)
            {
                for (int j = 0; j < headerRow.Cells.Count; j++)
                {
                    TableCell tc_toChange = grvMessages.Rows[i].Cells[j];
                    tc_toChange.TabIndex = Int16.Parse((tabIndex++).ToString());
                }
            }
        }
    }
    /// <summary>
    /// Handles the grid's row commands; CommandArgument carries the row index. The quantity is
    /// checked first. A Submit command then checks the bidder's enablement, the auction time window
    /// and the bid value before inserting. The finally block rebinds the grid after every path,
    /// including the early returns.
    /// </summary>
    protected void gvRegisterAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        try
        {
            int o = Convert.ToInt32(e.CommandArgument);
            // The row index is kept in ViewState["Index"] and also copied into the hidden field
            // hdfValue, so it is available on the client.
            this.ViewState["Index"] = hdfValue.Value = o.ToString();
            GridViewRow gvrow = gvRegisterAuction.Rows[o];
            DataTable dtbid = new DataTable();
            dtbid.Columns.Add("Auction", typeof(string));
            var lblId = gvRegisterAuction.DataKeys[o].Value.ToString().Trim();
            TextBox txtBid = (TextBox)gvrow.FindControl("TxtBid");
            DropDownList ddlLote = (DropDownList)gvrow.FindControl("ddlBidValues");
            DropDownList ddlLoteMy = (DropDownList)gvrow.FindControl("ddlBidMyValues");
            DropDownList ddlLoteMyqty = (DropDownList)gvrow.FindControl("ddlmyqty");
            Button butSubmit = (Button)gvrow.FindControl("btnSubmit");

            dtRegisterAuction1 = new DataTable();
            viewRegisterAuctions.Auctionid = (lblId);
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
            dtRegisterAuction1 = viewRegisterAuctions.GetRegiteredAuctionPreviewDetailssinglebid();
            getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
            // The quantity check comes before the CommandName test, so every command from a grid
            // row needs a quantity chosen.
            if (ddlLoteMyqty.SelectedValue == "Select Quantity")
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Select Quantity');</script>", false);
                return;
            }
            getAuctionBiddingDetails.qty = Convert.ToInt32(ddlLoteMyqty.SelectedValue);
            string curBidValue = gvrow.Cells[10].Text;
            string regBidValue = gvrow.Cells[12].Text;
            string bidIncrementValue = gvrow.Cells[9].Text;
            string curOpenPrice = gvrow.Cells[8].Text;

            this.ViewState["Auctionid"] = lblId;
            this.ViewState["AuctionIdOrig"] = lblId;

            if (e.CommandName == "Submit")
            {
                // txtHide.Text of "No" cancels the bid, and an empty value is treated as no bid
                // entered. Either way the typed text is cleared.
                if (txtHide.Text == "No")
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid is cancelled');</script>", false);
                    txtBid.Text = string.Empty;
                    return;
                }
                else if (txtHide.Text == "")
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Bid or Select Bid');</script>", false);
                    txtBid.Text = string.Empty;
                    return;
                }
                // The submit button is hidden for this request. The rebind in finally recreates
                // the row, so the button's visibility then depends on the data again.
                butSubmit.Visible = false;
                double Bid = 0.0;
                getAuctionBiddingDetails.AuctionId = lblId;
                getAuctionBiddingDetails.IPAddress = GetRequestIpAddress();
                getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                if (this.ViewState.Count > 0)
                {
                    DataTable dtcheckenable = new DataTable();
                    // CheckBidderEnable uses the AuctionId and BuyerRegId set just above. An "N"
                    // in the first cell stops the bid before any time or value check.
                    dtcheckenable = getAuctionBiddingDetails.CheckBidderEnable();
                    if (dtcheckenable.Rows[0][0].ToString() == "N")
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                        return;
                    }
                    viewRegisterAuctions.Auctionid = this.ViewState["Auctionid"].ToString();
                    // The start and end flags both default to "1" when no row comes back. So an
                    // empty result reports "Auction Over". Otherwise an end flag other than "1"
                    // combined with a start flag of "1" reports "not yet started".
                    dtbid = viewRegisterAuctions.validatestartendtime();
                    string schkStartTime = "1";
                    string schkEndtime = "1";
                    if (dtbid.Rows.Count > 0)
                    {
                        schkStartTime = dtbid.Rows[0][0].ToString();
                        schkEndtime = dtbid.Rows[0][1].ToString();
                    }
                    if (schkEndtime.ToString() != "1")
                    {
                        if (schkStartTime.ToString() == "1")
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
                    // The bid comes from one of three sources. If the box is empty and
                    // ddlBidValues has a real item, that item is used. Otherwise typed text is
                    // used. If both are empty, ddlBidMyValues is used.
                    if (txtBid.Text == "" && ddlLote.SelectedIndex != 0)
                    {
                        if (Convert.ToDouble(curBidValue) <= 0)
                        {
                            curBidValue = curOpenPrice;
                        }
                        else
                        {
                            curBidValue = curBidValue;
                        }
                        Bid = Convert.ToDouble(ddlLote.SelectedValue);
                        getAuctionBiddingDetails.IPAddress = GetRequestIpAddress();
                        getAuctionBiddingDetails.Bidamount = Bid;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                    }
                    else if (txtBid.Text != "")
                    {
                        // A typed bid may not exceed the opening price. When a registered bid
                        // exists (or the bid is zero), the bid must be above 0.9 and at most the
                        // registered bid minus the increment, rounded to two decimals. For
                        // example, a registered bid of 1000 with an increment of 25 caps the bid
                        // at 975.00, so 980 is rejected.
                        Bid = Convert.ToDouble(txtBid.Text);
                        if (Bid > Convert.ToDouble(curOpenPrice))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Value must be less than opening price');</script>", false);
                            txtBid.Text = string.Empty;
                            return;
                        }
                        if (Convert.ToDouble(regBidValue) > 0 || Bid == 0)
                        {
                            if (Convert.ToDouble(Bid) <= 0.9)
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid must be gretter than or equal to 1');</script>", false);
                                txtBid.Text = string.Empty;
                                return;
                            }
                            else if (Bid > Convert.ToDouble(String.Format("{0:0.00}", (Convert.ToDouble(regBidValue) - Convert.ToDouble(bidIncrementValue))).ToString()))
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than last register bid - Bid increment');</script>", false);
                                txtBid.Text = string.Empty;
                                return;
                            }
                        }
                        else
                        {
                            getAuctionBiddingDetails.IPAddress = GetRequestIpAddress();
                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        }
                    }
                    else if (txtBid.Text == "" && ddlLote.SelectedIndex == 0)
                    {
                        Bid = Convert.ToDouble(ddlLoteMy.SelectedValue);
                        var increvalue = gvrow.Cells[10].Text;
                        if (Convert.ToDouble(increvalue) <= 0)
                        {
                            curBidValue = curOpenPrice;
                        }
                        else
                        {
                            curBidValue = increvalue;
                        }
                        getAuctionBiddingDetails.IPAddress = GetRequestIpAddress();
                        getAuctionBiddingDetails.Bidamount = Bid;
                    }

                    int Result = 0;

                    if (Result == 0)
                    {
                        DataTable dtcur = new DataTable();
                        // GetHighestBid uses the AuctionId set earlier. Cell 10 shows the new bid
                        // at once, even if a later check rejects it, and the rebind in finally
                        // overwrites it anyway.
                        dtcur = getAuctionBiddingDetails.GetHighestBid();
                        gvrow.Cells[10].Text = Bid.ToString();
                        getAuctionBiddingDetails.Bidamount = Bid;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        getAuctionBiddingDetails.qty = Convert.ToInt32(ddlLoteMyqty.SelectedValue);
                        DataTable dt1 = new DataTable();
                        // chekBidValuesexistqty reads the Bidamount and qty assigned just above. A
                        // count of 1 or more in its first cell means the same bid and quantity
                        // were already submitted.
                        dt1 = getAuctionBiddingDetails.chekBidValuesexistqty();
                        if (dtcur.Rows.Count > 0)
                        {
                            // A bid equal to the value returned by GetHighestBid is refused. When
                            // that query returns no rows, only the duplicate bid-and-quantity
                            // check applies before insertBuyerBidValues.
                            if (Convert.ToDouble(dtcur.Rows[0][0]) == Bid)
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be Less than current Lowest - Bid Decrement');</script>", false);
                                return;
                            }
                            else if (Convert.ToInt32(dt1.Rows[0][0]) >= 1)
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid and quantity already submitted,kindly change values of quanity and bid ');</script>", false);
                                return;
                            }
                            else
                            {
                                getAuctionBiddingDetails.insertBuyerBidValues();
                            }
                        }
                        else
                        {
                            if (Convert.ToInt32(dt1.Rows[0][0]) >= 1)
                            {

                                 System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid and quantity already submitted, kindly change values of quanity and bid');</script>", false);
                                return;

                            }
                            else
                            {
                                getAuctionBiddingDetails.insertBuyerBidValues();
                            }



                        }
                    }
                    else
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                        return;
                    }

                    // The success alert is only reached after insertBuyerBidValues, because every
                    // rejection above returns first.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid submitted successfully');</script>", false);
                    butSubmit.Enabled = true;

                }
                else
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                }

            }
        }
        catch (Exception ex)
        {
            // Any exception in the flow, including parse failures of cell text or dropdown values,
            // ends up as this generic alert; the exception itself is not recorded.
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid could not be submitted. Please check the bid value and try again.');</script>", false);
        }
        finally
        {
                // A return inside try still runs this rebind, so the grid is repopulated after
                // every rejection as well as after a successful insert.
                bindRegisterAuctionDataSeller();
        }

    }
    /// <summary>
    /// Fills ddlSellerName from selvaroauction for the logged-in member. With exactly one row, it
    /// drops the first existing list item, binds, stores the selection in Session["sellernamefq"],
    /// and loads the grid and messages at once. With several rows it only binds and waits for the
    /// user to choose. With none it shows an alert.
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

        dtRegisterAuction = viewRegisterAuctions.selvaroauction();


        if (dtRegisterAuction.Rows.Count == 1)
        {
            // RemoveAt(0) throws when the list is empty, so the dropdown must already hold at
            // least one item at this point.
            ddlSellerName.Items.RemoveAt(0);
            sellername = ddlSellerName.SelectedValue;
            // This compares against a single space, while the other seller handlers compare
            // against an empty string.
            if (sellername != " " && sellername != "Select")
            {
                ddlSellerName.DataSource = dtRegisterAuction;
                ddlSellerName.DataBind();
                sellername = ddlSellerName.SelectedValue;
                Session["sellernamefq"] = sellername;
                bindRegisterAuctionDataSeller();
                AuctionMessages();
                lblstartime1.Visible = true;
                lblEndtime1.Visible = true;
                lblSeller.Visible = true;
                lblstartime.Visible = true;
                lblEndtime.Visible = true;
            }
        }
        else
        {
            if (dtRegisterAuction.Rows.Count > 0)
            {
                ddlSellerName.DataSource = dtRegisterAuction;
                ddlSellerName.DataBind();
            }
            else
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction not started.,click on refresh button to refresh screen.');", true);
            }

        }
    }
    /// <summary>
    /// Records a logout for the session's supplier before redirecting; Convert.ToInt32 requires a
    /// numeric Supplierid. Without a supplier id, it only redirects.
    /// </summary>
    protected void lnkbtnlogout_Click(object sender, EventArgs e)
    {
        UserLoginn userLogin = new UserLoginn();
        if (Session["Supplierid"] != null)
        {
            userLogin.Memberid = Convert.ToInt32(Session["Supplierid"].ToString());
            userLogin.ipaddress = GetRequestIpAddress();
            userLogin.logoutstatus = "Y";
            userLogin.Prologout = "ILogout";
            userLogin.InsertProperlogout();
        }
        Response.Redirect("~/IndexLogout.aspx");
    }
    /// <summary>
    /// Binds the whole RFQ to gvRegisterAuction, adds a grand-total footer, and fills the start,
    /// end and seller labels. It does not set SellerId, so any value left on the shared object by
    /// an earlier call in the same request still applies.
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
        dtRegisterAuction = viewRegisterAuctions.selvarosDetailrfq();


        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            Double sumbidvalue = 0;
                    
            foreach(DataRow row in dtRegisterAuction.Rows) {
                sumbidvalue += Convert.ToDouble(row["bidamount1"]);
            }
            // Footer texts are set before DataBind so the footer row is built with them.
            gvRegisterAuction.Columns[6].FooterText = "Grand Total";
            gvRegisterAuction.Columns[7].FooterText = sumbidvalue.ToString();

                    gvRegisterAuction.DataBind();
       
            if (dtRegisterAuction.Rows.Count > 0)
            {
                DataTable dt1 = new DataTable();

                viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                dt1 = viewRegisterAuctions.getminmaxstarttimenewmulti();
                if (dt1.Rows.Count > 0)
                {

                    lblstartime.Text = dt1.Rows[0]["starttime"].ToString();
                    lblEndtime.Text = dt1.Rows[0]["endtime"].ToString();
                    lblSeller.Text = dt1.Rows[0]["Icname"].ToString();
                }

            }
           Table1.Visible = true;

        }
        else
        {
            // With no data, one empty row is bound and its cells are merged into a single cell
            // spanning the grid to show the message. RowDataBound still runs for that empty row
            // during this DataBind.
            dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
            int totalColumns = gvRegisterAuction.Rows[0].Cells.Count;
            gvRegisterAuction.Rows[0].Cells.Clear();
            gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
            gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = totalColumns;
            gvRegisterAuction.Rows[0].Cells[0].Text = "No Auctions currently online";
            Table1.Visible = false;

        }
    }
    /// <summary>
    /// With a seller chosen, the timer refreshes the messages and the seller-filtered grid.
    /// bindRegisterAuctionData then runs last either way, so its binding of gvRegisterAuction and
    /// its Table1 visibility are what the user finally sees.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "Select")
        {
            AuctionMessages();
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;

        }
        else
        {
            lblstartime1.Visible = false;
            lblEndtime1.Visible = false;
            lblSeller.Visible = false;
            lblstartime.Visible = false;
            lblEndtime.Visible = false;

        }

        // Shows the server's own clock as day/month/year followed by the long time string of the
        // current culture.
        LblUpdateServerTime.Text = DateTime.Now.ToString("dd/MM/yyyy") + ' ' + DateTime.Now.ToLongTimeString();
        bindRegisterAuctionData();
    }
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Sends a bidder message for the RFQ, using fixed MessageTo and MessageFrom codes.
    /// Request.QueryString lookups ignore case, so "rfqid" finds the same value as "Rfqid". The
    /// message list is only reloaded and the box only cleared when the insert reports success.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.MessageTo = "A";
            auctionViewOnlinePreview.MessageFrom = "S";
       
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);
            if(txtMessage.Text.ToString() == "")
            {
                  System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }
            auctionViewOnlinePreview.Message = txtMessage.Text.ToString();
            if (auctionViewOnlinePreview.InsertOnlineAuctionMessagefromsuppliermultiline())
            {
                AuctionMessages();
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                txtMessage.Text = "";
            }
        }
    }
    /// <summary>
    /// Loads the bidder's messages for the RFQ and adds a MsgCnt label counting down from the
    /// total. With 3 rows, row 0 gets Msg 3 and row 2 gets Msg 1. Exceptions are swallowed, so on
    /// failure grvMessages keeps its previous content.
    /// </summary>
    public void AuctionMessages()
    {
        try
        {
            DataTable dt = new DataTable();
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);

            dt = auctionViewOnlinePreview.GetAuctionMessagesforbiddermultiline();


            DataColumn dc = new DataColumn("MsgCnt");
            dt.Columns.Add(dc);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["MsgCnt"] = "<b>Msg " + (dt.Rows.Count - i) + " :</b>";

                }

            }



            grvMessages.DataSource = dt;
            grvMessages.DataBind();
        }
       
        catch (Exception c)
        {

        }
    }
    /// <summary>
    /// Adds a hover highlight to each data row; the row's original background is saved on the
    /// element so mouseout can restore it.
    /// </summary>
    protected void gvRegisterAuction_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#eefae1'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");

        }
    }
    /// <summary>
    /// Records a proper logout the same way as lnkbtnlogout_Click, but goes to the home page by a
    /// relative path.
    /// </summary>
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        UserLoginn userLogin = new UserLoginn();
        if (Session["Supplierid"] != null)
        {
            userLogin.Memberid = Convert.ToInt32(Session["Supplierid"].ToString());
            userLogin.ipaddress = GetRequestIpAddress();
            userLogin.logoutstatus = "Y";
            userLogin.Prologout = "ILogout";
            userLogin.InsertProperlogout();
        }
        Response.Redirect("..\\homepage.aspx");
    }

    /// <summary>
    /// Binds the grid for the RFQ with SellerId taken from ddlSellerName. It fills the start, end
    /// and seller labels plus the extension-count and fixed-extension labels from their own
    /// queries. With no rows it shows a blank spanning cell and leaves Table1 unchanged.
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

        dtRegisterAuction = viewRegisterAuctions.selvarosDetailrfq();

        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
            dt2 = viewRegisterAuctions.getextensiondetails();
            dt1 = viewRegisterAuctions.getminmaxstarttimenewmulti();
            if (dt1.Rows.Count > 0)
            {

                lblstartime.Text = dt1.Rows[0]["starttime"].ToString();
                lblEndtime.Text = dt1.Rows[0]["endtime"].ToString();
                lblSeller.Text = dt1.Rows[0]["Icname"].ToString();
            }
            if (dt2.Rows.Count > 0)
            {
                lblnoext.Text = dt2.Rows[0]["Noofextention"].ToString();
                lblfxtext.Text = dt2.Rows[0]["Fixedextention"].ToString();
            }

        }
        else
        {

            dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
            int totalColumns = gvRegisterAuction.Rows[0].Cells.Count;
            gvRegisterAuction.Rows[0].Cells.Clear();
            gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
            gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = totalColumns;
            gvRegisterAuction.Rows[0].Cells[0].Text = "";
        }
    }
    /// <summary>
    /// Falls back to the text "(none yet)" when the request has no host address, so callers always
    /// receive a non-empty string.
    /// </summary>
    private string GetRequestIpAddress()
    {
        string address = Request.UserHostAddress;
        return !string.IsNullOrEmpty(address) ? address : "(none yet)";
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Buyer/checkbuyerscreen2.aspx");
    }
    /// <summary>
    /// Changing the seller stores the choice in Session["sellernamefq"] and rebinds.
    /// btnSeller_Click repeats this, while lnkrefresh_Click and ImageButton2_Click rebind without
    /// touching the session value.
    /// </summary>
    protected void ddlSellerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            Session["sellernamefq"] = sellername;

            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;

        }
    }
    protected void btnSeller_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            Session["sellernamefq"] = sellername;

            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;

        }
    }
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("..\\homepage.aspx");
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }
 
    }

    /// <summary>
    /// Message rows whose third cell reads exactly "blinkit" get their second cell wrapped in a
    /// BLINKIT element.
    /// </summary>
    protected void grvMessages_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow && e.Row.Cells[2].Text == "blinkit")
        {
            e.Row.Cells[1].Text = "<BLINKIT>" + e.Row.Cells[1].Text.ToString() + "</BLINKIT>";
        }
    }
}
