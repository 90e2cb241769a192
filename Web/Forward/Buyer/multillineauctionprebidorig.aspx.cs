/*
 * Shows a signed-in bidder the line items of one RFQ, named by the rfqid query value, and takes
 * one pre-bid per line item. Page_Load checks whether the auction is over, then binds the grid
 * through bindRegisterAuctionDataSeller. The timer, the refresh buttons and every row command also
 * call that method to reload the grid. RowCommand checks and stores a pre-bid and saves the chosen
 * auction id in ViewState, so that RowDataBound shades that row on the next bind. Session
 * "Supplierid" identifies the bidder in each database call, and "SupplierUserName" supplies the
 * displayed name.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using BusinessLayer;
public partial class Forward_Buyer_multillineauctionprebidorig : System.Web.UI.Page
{
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();

    
    private DataTable dtRegisterAuction, dtRegisterownAuction, dtRegisterAuction1, dtautobid, dtEMDStatus;
    String Rfqid;
    static String autobid;
    GetAuctionBiddingDetails getAuctionBiddingDetails;
    GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request. Postbacks depend on view state or on a rebind by
        // the handler that fired.
        if (!IsPostBack)
        {
            // An empty session redirects to multibid.aspx. A session without Supplierid leaves the
            // grid unbound.
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    lblBidderName.Text = Session["SupplierUserName"].ToString();

                    DataTable dtPreclosestime = new DataTable();
                    // QueryString lookups ignore case, so "rfqid" here and "Rfqid" elsewhere read
                    // the same value. The value must be present, or ToString throws.
                    viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
                    dtPreclosestime = viewRegisterAuctions.CheckPrebidTimemultiline();
                    DataTable dtaucover = viewRegisterAuctions.Checktimeforauctionover();
                    // A first cell of zero or less from Checktimeforauctionover is taken to mean
                    // the auction is over. The page then shows an alert and moves to
                    // checkbuyerscreen.aspx instead of binding.
                    if (Convert.ToInt32(dtaucover.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction is Over'); window.location='" + Request.ApplicationPath + "/Forward/Buyer/checkbuyerscreen.aspx';", true);
                    }
                    else
                    {
                        if (Convert.ToInt32(dtPreclosestime.Rows[0][0].ToString()) < 0)
                        {
                            bindRegisterAuctionDataSeller();
                        }
                        else
                        {
                            bindRegisterAuctionDataSeller();
                        }
                    }
                }
            }
            else
            {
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
    /// Runs once for each bound row, so it runs on every call of bindRegisterAuctionDataSeller.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            TextBox _txtBidValue = (TextBox)e.Row.FindControl("TxtBid");

            Button btnSubmit = (Button)e.Row.FindControl("btnSubmit");
            // Wires the row's submit button to the client-side getMessage handler, which runs
            // before the postback.
            btnSubmit.Attributes.Add("onclick", "getMessage(this)");

            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            getAuctionBiddingDetails.BuyerRegId = Session["SupplierUserName"].ToString();
            String ARemarks = e.Row.Cells[9].Text.ToString();

            dtRegisterAuction = new DataTable();
            dtRegisterownAuction = new DataTable();
            viewRegisterAuctions.Auctionid = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            viewRegisterAuctions.bidderid = Session["Supplierid"].ToString().Trim();

            // The data item exists only while data binding. Its auction id is compared below with
            // the one that the last row command saved.
            String auctionid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            viewRegisterAuctions.Auctionid = auctionid;

            if (gvRegisterAuction.Rows.Count >= 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow && ViewState.Count > 0)
                {

                    if (this.ViewState["AuctionIdOrig"].ToString().Trim() == auctionid.ToString().Trim())
                    {
                        e.Row.BackColor = System.Drawing.Color.LightGray;
                    }
                }

            }
            // Shades the row whose auction matches ViewState["AuctionIdOrig"]. After a submit and
            // rebind, the bidder can see which line was acted on.
            if (gvRegisterAuction.Rows.Count > 0 && e.Row.RowType == DataControlRowType.DataRow)
            {
                if (this.ViewState["AuctionIdOrig"] != null && this.ViewState["AuctionIdOrig"].ToString().Trim() == auctionid.ToString().Trim())
                {
                    e.Row.BackColor = System.Drawing.Color.LightGray;
                }
            }
        }
    }
    /// <summary>
    /// "AuctionID" opens the auction's details in a new window. "Submit" runs the pre-bid checks in
    /// order and stores the bid only if every check passes. Each rejection shows an alert and
    /// returns. The finally block rebinds the grid on every path, including early returns and
    /// exceptions.
    /// </summary>
    protected void gvRegisterAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {
       
            String message;
            try
            {
                int rowIndex = Convert.ToInt32(e.CommandArgument);
                // The row index is kept both in ViewState and in the hidden field hdfValue.
                ViewState["Index"] = hdfValue.Value = rowIndex.ToString();
                GridViewRow row = gvRegisterAuction.Rows[rowIndex];
                DataTable dt1 = new DataTable();
                DataTable dtcheck_price = new DataTable();

                dt1.Columns.Add("Auction", typeof(String));
                String AuctionID = gvRegisterAuction.DataKeys[rowIndex].Value.ToString().Trim();
                TextBox txtBidValue = (TextBox)row.FindControl("TxtBid");
                Button btnSubmit = (Button)row.FindControl("btnSubmit");
                dtRegisterAuction1 = new DataTable();
                viewRegisterAuctions.Auctionid = AuctionID;
                viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                dtRegisterAuction1 = viewRegisterAuctions.GetRegiteredAuctionPreviewDetailssinglebid();
                // Cell 4 holds the opening price that the pre-bid is checked against. It is parsed
                // as a double below, so a non-numeric cell throws and the catch reports it.
                string prebidAmount = row.Cells[4].Text;


                ViewState["Auctionid"] = AuctionID;
                // Saved before any check runs, so the row is shaded on rebind even when the bid is
                // rejected.
                ViewState["AuctionIdOrig"] = AuctionID;
                if (e.CommandName == "AuctionID")
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("<script type=\"text/javascript\">");
                    builder.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + AuctionID.ToString()  + "\");");
                    builder.Append("</script>");
                    // Every alert in this handler uses the key "temp". Within one request, the
                    // script manager keeps only the first script registered under a given type and
                    // key.
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", builder.ToString(), false);
                }
                if (e.CommandName == "Submit")
                {
                   
                        // txtHide carries the bidder's answer with the postback. "No" cancels and
                        // clears the box, an empty value asks for a pre-bid, and any other value
                        // lets the checks continue.
                        if (txtHide.Text == "No")
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid is cancelled');</script>", false);
                            txtBidValue.Text = string.Empty;
                            return;
                        }

                        if (txtHide.Text == "")
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter PreBid ');</script>", false);
                            txtBidValue.Text = string.Empty;
                            return;
                        }
                        btnSubmit.Visible = false;
                        Double dBidCurr = 0;

                        #region Buyer AuctionDetailsABE Insert

                        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                        getAuctionBiddingDetails.AuctionId = AuctionID;
                        getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        if (this.ViewState.Count > 0)
                        {
                            getAuctionBiddingDetailsbuyer = new GetAuctionBiddingDetails();
                            getAuctionBiddingDetailsbuyer.AuctionId = this.ViewState["Auctionid"].ToString();
                            getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();
                            // A first cell of "N" means the bidder is not enabled for this
                            // auction, and the bid stops here.
                            DataTable dtBidderEnable = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
                            if (dtBidderEnable.Rows[0][0].ToString() == "N")
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                                return;
                            }

                            viewRegisterAuctions.Auctionid = this.ViewState["Auctionid"].ToString();
                            String dttimeforbid = viewRegisterAuctions.Validatetimeforprebid();


                            // The end time is checked first: "1" from validateendtime means the
                            // auction is over. Only when it is not over does a "1" from
                            // Validatetimeforprebid report that the pre-bid window has closed.
                            String cntendtime = viewRegisterAuctions.validateendtime();
                            if (cntendtime.ToString() != "1")
                            {

                                if (dttimeforbid.ToString() == "1")
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Time For prebid over');</script>", false);
                                    return;
                                }


                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                                return;
                            }
                            getAuctionBiddingDetailsbuyer = new GetAuctionBiddingDetails();
                            getAuctionBiddingDetailsbuyer.AuctionId = this.ViewState["Auctionid"].ToString();
                            getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();
                            DataTable dtBidderEnable1 = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
                            if (dtBidderEnable1.Rows[0][0].ToString() == "N")
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                                return;
                            }
                            // With an empty box, the bidder is told the bid is blank and nothing
                            // is stored.
                            if (txtBidValue.Text == "")
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                                return;
                            }
                            else if (txtBidValue.Text != "")
                            {
                                dBidCurr = Convert.ToDouble(txtBidValue.Text);
                                // A bid above the opening price in cell 4 is rejected and the box
                                // is cleared. For example, with an opening price of 500, a bid of
                                // 520 stops here and a bid of 480 goes on.
                                if (dBidCurr > Convert.ToDouble(prebidAmount))
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Value must be greater than opening price');</script>", false);
                                    txtBidValue.Text = string.Empty;
                                    return;
                                }

                                // Taken when the opening price is positive or the bid is zero.
                                // Inside, any bid of 0.9 or less is rejected, so with an opening
                                // price of 500 a bid of 0.5 or 0 stops. The second test compares
                                // against the opening price formatted to two places; for example,
                                // 99.999 becomes 100.00.
                                if (Convert.ToDouble(prebidAmount) > 0.00 || dBidCurr == 0)
                                {
                                    if (Convert.ToDouble(dBidCurr) <= 0.9)
                                    {
                                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid must be gretter than or equal to 1');</script>", false);
                                        txtBidValue.Text = string.Empty;
                                        return;
                                    }
                                    if (dBidCurr > Convert.ToDouble(string.Format("{0:0.00}", Convert.ToDouble(prebidAmount)).ToString()))
                                    {
                                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than Opening Price');</script>", false);
                                        txtBidValue.Text = string.Empty;
                                        return;
                                    }
                                }
                                else
                                {
                                    // Reached only when the opening price is zero or below and the
                                    // bid is non-zero and not above it. Buyer auction details are
                                    // updated only when CheckAutoBidcnt returns rows.
                                    getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                                    dtcheck_price = getAuctionBiddingDetails.CheckAutoBidcnt();
                                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                    if (dtcheck_price.Rows.Count > 0) { getAuctionBiddingDetails.updateBuyerAuctionDetails(); }
                                }

                            }


                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                            return;
                        }

                        #endregion

                        // Writes the accepted bid into cell 10. The rebind in finally then
                        // replaces the row with fresh data.
                        row.Cells[10].Text = dBidCurr.ToString();
                        getAuctionBiddingDetails.Bidamount = dBidCurr;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        DataTable dtcheckpbavet = new DataTable();

                        // Uses the Bidamount and BuyerRegId just set. A first cell of one or more
                        // means a pre-bid is already on record, and the bid stops below.
                        dtcheckpbavet = getAuctionBiddingDetails.chekBidValuesexist();
                        if (dt1.Rows.Count > 0)
                        {
                            if (Convert.ToDouble(dt1.Rows[0][0]) == dBidCurr)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be Less than current Lowest - Bid Decrement');</script>", false);
                                return;
                            }
                            else if (Convert.ToInt32(dtcheckpbavet.Rows[0][0]) >= 1)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('preBid value already exist');</script>", false);
                                return;
                            }
                            else
                            {
                                getAuctionBiddingDetails.insertBuyerPreBidValuesformulti();
                            }
                        }
                        else
                        {
                            // When the existing-bid count is zero, the pre-bid is stored with the
                            // AuctionId, IPAddress, BuyerRegId and Bidamount set on
                            // getAuctionBiddingDetails.
                            if (Convert.ToInt32(dtcheckpbavet.Rows[0][0]) >= 1)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PrBid value already exist');</script>", false);
                                return;
                            }
                            else
                            {
                                getAuctionBiddingDetails.insertBuyerPreBidValuesformulti();
                            }
                        }



                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid submitted successfully');</script>", false);
                        btnSubmit.Enabled = true;

                        bindRegisterAuctionDataSeller();

                }
            }
            catch (Exception ex)
            {
                // With true, JavaScriptStringEncode wraps the message in quotes and escapes it, so
                // exception text that holds quotes or line breaks still forms a valid alert call.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert(" + HttpUtility.JavaScriptStringEncode("Bid not saved: " + ex.Message, true) + ");</script>", false);
            }
            finally
            {
                // Runs after every alert or return, so the grid shows current values and the
                // shaded row.
                bindRegisterAuctionDataSeller();
            }
        
    }
    /// <summary>
    /// Loads the member's registered auctions by MemberId alone and fills the grid, a footer total
    /// and the start and end labels for the rfqid. An empty result shows "No Auctions currently
    /// online".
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
        }
        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetails();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            // The sum over prebidamount, read as decimal, is taken before DataBind. It goes into
            // footer cell 9 only after binding creates the footer. "N2" gives group separators and
            // two decimals; for example, 1234.5 becomes "1,234.50" under an English culture.
            decimal totrecvamt = dtRegisterAuction.AsEnumerable().Sum(row => row.Field<decimal>("prebidamount"));
            gvRegisterAuction.DataBind();
            gvRegisterAuction.FooterRow.BackColor = System.Drawing.Color.Yellow;
            gvRegisterAuction.FooterRow.Visible = true;
            gvRegisterAuction.FooterRow.Cells[7].Font.Bold = true;
            gvRegisterAuction.FooterRow.Cells[7].Text = "Total";
            gvRegisterAuction.FooterRow.Cells[9].HorizontalAlign = HorizontalAlign.Right;
            gvRegisterAuction.FooterRow.Cells[9].Text = totrecvamt.ToString("N2");
            if (dtRegisterAuction.Rows.Count > 0)
            {
                DataTable dtstartendminmax = new DataTable();

                viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                dtstartendminmax = viewRegisterAuctions.getminmaxstarttimenewmulti();
                if (dtstartendminmax.Rows.Count > 0)
                {
                    lblstartime.Text = dtstartendminmax.Rows[0]["starttime"].ToString();
                    lblEndtime.Text = dtstartendminmax.Rows[0]["endtime"].ToString();
                }

            }
        }
        else
        {
            // An empty table gets one blank row so the grid renders a data row. Its cells are then
            // replaced by one cell spanning every column; with 12 columns, ColumnSpan is 12.
            DataRow dr = dtRegisterAuction.NewRow();
            dtRegisterAuction.Rows.Add(dr);
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
            int totalCols = gvRegisterAuction.Rows[0].Cells.Count;
            gvRegisterAuction.Rows[0].Cells.Clear();
            gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
            gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = totalCols;
            gvRegisterAuction.Rows[0].Cells[0].Text = "No Auctions currently online";
        }
    }

    /// <summary>
    /// On each tick, a non-empty rfqid reloads the grid and shows the time labels, and an empty one
    /// hides them. Either way, the server time is stamped in dd/MM/yyyy followed by the long time
    /// pattern.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        Rfqid = Request.QueryString["rfqid"].ToString();
        if (Rfqid != "")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }
        else
        {
            lblstartime1.Visible = false;
            lblEndtime1.Visible = false;
            lblstartime.Visible = false;
            lblEndtime.Visible = false;
        }
        LblUpdateServerTime.Text = DateTime.Now.ToString("dd/MM/yyyy") + ' ' + DateTime.Now.ToLongTimeString();
    }
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
    }
    protected void gvRegisterAuction_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The row's own background is saved in a property added to the element, so mouseout
            // restores it after the hover colour.
            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#eefae1'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");
        }
    }
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect("..\\homepage.aspx");
    }
    protected void gvRegisterAuction_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    static int ctn = 0;
    static int cntindx = 0;
    
    /// <summary>
    /// Main loader for this page. It fetches the line items for the session member and the rfqid,
    /// turns the excise and VAT codes into text, then binds the grid, the footer total and the
    /// start and end labels.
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
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        dtRegisterAuction = viewRegisterAuctions.GetSellerDetailsmultbidmultilineprebid();

        //replace-1.00 and -2.00 as Excise and VAT as As Applicable/Not Applicable

        DataRow[] Excise1 = dtRegisterAuction.Select("Excise='-1.00'");
        DataRow[] Excise2 = dtRegisterAuction.Select("Excise='-2.00'");
        DataRow[] Vat1 = dtRegisterAuction.Select("VAT='-1.00'");
        DataRow[] Vat2 = dtRegisterAuction.Select("VAT='-2.00'");


        // Writes by position, so in the query result column 22 must be Excise and column 23 VAT,
        // and both must accept text. The Select filters match the values against '-1.00' and
        // '-2.00'.
        foreach (DataRow dr in Excise1)
        {
            dr[22] = "As Applicable";
        }

        foreach (DataRow dr in Excise2)
        {
            dr[22] = "Not Applicable";
        }

        foreach (DataRow dr in Vat1)
        {
            dr[23] = "As Applicable";
        }

        foreach (DataRow dr in Vat2)
        {
            dr[23] = "Not Applicable";
        }


        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            // Same footer total as in bindRegisterAuctionData: the prebidamount values summed as
            // decimal and shown with "N2" in cell 9, next to the "Total" label in cell 7.
            decimal totrecvamt = dtRegisterAuction.AsEnumerable().Sum(row => row.Field<decimal>("prebidamount"));
            gvRegisterAuction.DataBind();
            gvRegisterAuction.FooterRow.Visible = true;
            gvRegisterAuction.FooterRow.BackColor = System.Drawing.Color.Yellow;
            gvRegisterAuction.FooterRow.Cells[7].Text = "Total";
            gvRegisterAuction.FooterRow.Cells[7].Font.Bold = true;
            gvRegisterAuction.FooterRow.Cells[9].HorizontalAlign = HorizontalAlign.Right;
            gvRegisterAuction.FooterRow.Cells[9].Text = totrecvamt.ToString("N2");
            DataTable dtstartendminmax = new DataTable();
            DataTable dtext = new DataTable();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
            dtext = viewRegisterAuctions.getextensiondetails();
            // Start and end labels come from the first row of the min/max query and are left
            // unchanged when it returns no rows.
            dtstartendminmax = viewRegisterAuctions.getminmaxstarttimenewmulti();
            if (dtstartendminmax.Rows.Count > 0)
            {
                lblstartime.Text = dtstartendminmax.Rows[0]["starttime"].ToString();
                lblEndtime.Text = dtstartendminmax.Rows[0]["endtime"].ToString();
            }



        }
        else
        {
            // With no line items, a blank row is bound and collapsed into one empty cell spanning
            // the grid, so the grid still renders.
            DataRow dr = dtRegisterAuction.NewRow();
            dtRegisterAuction.Rows.Add(dr);
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
            int totalCols = gvRegisterAuction.Rows[0].Cells.Count;
            gvRegisterAuction.Rows[0].Cells.Clear();
            gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
            gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = totalCols;
            gvRegisterAuction.Rows[0].Cells[0].Text = "";
        }
    }
    protected void BtnSubmit_Click(object sender, EventArgs e)
    {

    }

    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Buyer/checkbuyerscreen2.aspx");
    }
    protected void btnSeller_Click(object sender, EventArgs e)
    {
        // Same reload as the timer tick, but an empty rfqid changes nothing instead of hiding the
        // labels.
        Rfqid = Request.QueryString["rfqid"].ToString();
        if (Rfqid != "")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }
    }
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        // Refresh link: reloads the grid and shows the time labels when rfqid is not empty.
        Rfqid = Request.QueryString["rfqid"].ToString();
        if (Rfqid != "")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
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
        // Image-button refresh that does the same reload as btnSeller_Click.
        Rfqid = Request.QueryString["rfqid"].ToString();
        if (Rfqid != "")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }
    }
}
