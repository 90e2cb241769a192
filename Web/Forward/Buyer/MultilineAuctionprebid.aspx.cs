/*
 * Shows a bidder the lines of one multi-line auction request, identified by the rfqid query-string
 * value, during its pre-bid phase, and accepts one pre-bid per line. Page_Load checks the session
 * and two time checks, then binds the grid through bindRegisterAuctionDataSeller, which also masks
 * the opening and decrement labels and fills footer totals and start/end times. RowDataBound runs
 * inside each bind and stores the bound row's auction id in Session["Auctionid"], which the binder
 * reads right after DataBind. RowCommand checks and stores a submitted pre-bid, then rebinds. The
 * timer tick and refresh handlers simply rebind and update the server-time label.
 */
using BusinessLayer;
using DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using System.Drawing;
using System.Web.Profile;
using System.Web.UI.WebControls.Expressions;
public partial class Forward_Buyer_MultilineAuctionprebid : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// One instance per request, used for all business-layer calls. The code sets rfqid, Auctionid,
    /// MemberId or bidderid on it just before each call, so the values from the previous call
    /// remain until they are overwritten.
    /// </summary>
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    /// <summary>
    /// Working tables that the binder and the row handlers recreate on each use; their contents are
    /// not kept across postbacks.
    /// </summary>
    DataTable dtRegisterAuction, dtRegisterownAuction, dtRegisterAuction1, dtautobid, dtEMDStatus;
    string Rfqid;
    static string autobid;
    /// <summary>
    /// Carries the auction id, bidder, IP, amount and remark for the bid being stored in
    /// RowCommand; RowDataBound also recreates it for every row.
    /// </summary>
    GetAuctionBiddingDetails getAuctionBiddingDetails;
    /// <summary>
    /// Separate instance used only for the bidder-enabled check, so that check does not change the
    /// fields already set on getAuctionBiddingDetails.
    /// </summary>
    GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer;
    /// <summary>
    /// Holds the remark-column switch read in the binder's non-empty branch; the empty branch uses
    /// its own local variable instead.
    /// </summary>
    string flag = "";

    /// <summary>
    /// Does its work only on the first GET; postbacks rely on the event handlers and view state to
    /// rebuild the grid.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A session that has entries but no Supplierid falls through here with nothing bound and
        // no redirect.
        if (!IsPostBack)
        {
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    lblBidderName.Text = Session["SupplierUserName"].ToString();
                    DataTable dtt1 = new DataTable();
                    // A request without rfqid in the query string throws here, because indexing a
                    // missing key returns null.
                    viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
                    dtt1 = viewRegisterAuctions.CheckPrebidTimemultiline();
                    // The auction-over check runs before the pre-bid window check, so an auction
                    // that has ended goes to the buyer screen and never to the pre-bid-over page.
                    DataTable dtt = viewRegisterAuctions.Checktimeforauctionover();
                    // The first cell is parsed as an integer: 0 or -3 shows 'Auction is Over' and
                    // redirects through client script; 5 goes on to the pre-bid check.
                    if (Convert.ToInt32(dtt.Rows[0][0].ToString()) <= 0)
                    {

                        ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction is Over'); window.location='" + this.Request.ApplicationPath + "/Forward/Buyer/checkbuyerscreen.aspx';", true);
                        return;
                    }

                    // A negative value means the pre-bid window has closed, so the bidder is sent
                    // to withprebidmultiline.aspx with the same rfqid; for example, -1 redirects
                    // and 0 stays on this page.
                    if (Convert.ToInt32(dtt1.Rows[0][0].ToString()) < 0)
                    {
                        Response.Redirect("withprebidmultiline.aspx?rfqid=" + Request.QueryString["rfqid"].ToString());
                        return;
                    }
                    bindRegisterAuctionDataSeller();
                }
            }
            else
            {
                // An empty session sends the user to multibid.aspx by either branch, whatever
                // Supplierid holds.
                if (Session["Supplierid"] == "")
                {
                    Response.Redirect("multibid.aspx");
                    return;
                }
                else
                {
                    Response.Redirect("multibid.aspx");
                    return;
                }
            }
        }
    }
    static int ctn = 0;
    /// <summary>
    /// Runs once per grid row during each DataBind. For data rows it adds the client-side submit
    /// handler, records the row's auction id in ViewState and Session, and runs the two time
    /// checks. Unless the end-time check returns "1", it then blanks the opening and decrement
    /// labels. A negative pre-bid time sends the bidder away while binding is still in progress.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            TextBox TxtBid = (TextBox)e.Row.FindControl("TxtBid");
            Button btnSubmit = (Button)e.Row.FindControl("btnSubmit");
            // getMessage(this) runs in the browser before the button posts back to RowCommand.
            btnSubmit.Attributes.Add("onclick", "getMessage(this)");
            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            getAuctionBiddingDetails.BuyerRegId = Session["SupplierUserName"].ToString();
            var intLotStatus = e.Row.Cells[9].Text.ToString();
            dtRegisterAuction = new DataTable();
            dtRegisterownAuction = new DataTable();
            viewRegisterAuctions.Auctionid = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            viewRegisterAuctions.bidderid = Session["Supplierid"].ToString().Trim();
            // The auction id bound from the data item's auctionid column replaces the DataKeys
            // value set just above, and it is the value passed to the time checks.
            string Auctionid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            viewRegisterAuctions.Auctionid = Auctionid;
            // Each row overwrites Session["Auctionid"], so after DataBind it holds the id of the
            // last bound row, which bindRegisterAuctionDataSeller then reads.
            this.ViewState["Auctionid"] = Auctionid;
            Session["Auctionid"] = Auctionid;
            viewRegisterAuctions.Auctionid = Session["Auctionid"].ToString();
            // Both checks return strings. validateendtime "1" means the auction has ended, and
            // Validatetimeforprebid "1" means the pre-bid window has closed; RowCommand's alerts
            // use the same meanings.
            string Validatetimeforprebid = viewRegisterAuctions.Validatetimeforprebid();
            string Validatetimeauctionover = viewRegisterAuctions.validateendtime();
            // When the end-time check returns "1", the labels keep their bound values.
            if (Validatetimeauctionover.ToString() != "1")
            {
                if (Validatetimeforprebid.ToString() == "0")
                {
                    // Walks the grid's Rows collection rather than only e.Row, and masks any row
                    // whose opening and decrement labels are both found.
                    foreach (GridViewRow row in gvRegisterAuction.Rows)
                    {
                        Label lblOpening = (Label)row.FindControl("lblOpening");
                        Label lblDecrement = (Label)row.FindControl("lblDecrement");
                        HiddenField hdnOpening = (HiddenField)row.FindControl("hdnOpening");
                        HiddenField hdnDecrement = (HiddenField)row.FindControl("hdnDecrement");

                        if (lblOpening != null && lblDecrement != null)
                        {
                            lblOpening.Text = "-";
                            lblDecrement.Text = "-";
                            lblOpening.Style["text-align"] = "center";
                            lblDecrement.Style["text-align"] = "center";
                            lblOpening.Style["display"] = "block";
                            lblDecrement.Style["display"] = "block";
                            lblOpening.Style["width"] = "100%";
                            lblDecrement.Style["width"] = "100%";
                        }
                    }
                }
                else
                {
                    // With the pre-bid window reported closed, the multiline pre-bid time is
                    // checked again before anything is masked.
                    DataTable Checktimeforprebidb = new DataTable();
                    viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
                    Checktimeforprebidb = viewRegisterAuctions.CheckPrebidTimemultiline();
                    // A negative first cell redirects to withprebidmultiline.aspx partway through
                    // the bind; for 0 or more, the labels are masked as in the other branch.
                    if (Convert.ToInt32(Checktimeforprebidb.Rows[0][0].ToString()) < 0)
                    {
                        Response.Redirect("withprebidmultiline.aspx?rfqid=" + Request.QueryString["rfqid"].ToString());
                        return;
                    }

                    // Replaces the shown opening price and decrement with a centred "-" that fills
                    // the cell width; the real opening price stays in hdnOpening for RowCommand.
                    foreach (GridViewRow row in gvRegisterAuction.Rows)
                    {
                        Label lblOpening = (Label)row.FindControl("lblOpening");
                        Label lblDecrement = (Label)row.FindControl("lblDecrement");
                        HiddenField hdnOpening = (HiddenField)row.FindControl("hdnOpening");
                        HiddenField hdnDecrement = (HiddenField)row.FindControl("hdnDecrement");

                        if (lblOpening != null && lblDecrement != null)
                        {
                            lblOpening.Text = "-";
                            lblDecrement.Text = "-";
                            lblOpening.Style["text-align"] = "center";
                            lblDecrement.Style["text-align"] = "center";
                            lblOpening.Style["display"] = "block";
                            lblDecrement.Style["display"] = "block";
                            lblOpening.Style["width"] = "100%";
                            lblDecrement.Style["width"] = "100%";
                        }
                    }
                }

            }
        }

    }
    /// <summary>
    /// Handles a grid button postback. It locates the row, reads the opening price from the row's
    /// hidden field, and for the Submit command runs the checks one after another: confirmation
    /// text, bidder enabled, auction end, pre-bid window, blank amount, opening-price limits, and
    /// duplicate value. Only then does it insert the pre-bid with its remark. Each failed check
    /// shows an alert and returns; the finally block rebinds the grid in every case.
    /// </summary>
    protected void gvRegisterAuction_RowCommand(Object sender, GridViewCommandEventArgs e)
    {
        try
        {
            // CommandArgument carries the grid row index. A value that is not a number throws
            // here, and the catch below tells the bidder the bid was not saved, followed by a rebind.
            int Index = Convert.ToInt32(e.CommandArgument);
            {
                // The row index is kept in hdfValue and in ViewState["Index"].
                hdfValue.Value = Index.ToString();
                this.ViewState["Index"] = hdfValue.Value;
                GridViewRow row = gvRegisterAuction.Rows[Index];
                DataTable dt1 = new DataTable();
                DataTable DtConvert = new DataTable();
                dt1.Columns.Add("Auction", typeof(string));
                // The auction id comes from the grid's DataKeys at the posted index, so this row
                // must be the same one that was bound before the postback.
                string auctionid = gvRegisterAuction.DataKeys[Index].Value.ToString().Trim();
                TextBox bidamount = (TextBox)row.FindControl("TxtBid");
                TextBox Txtremark = (TextBox)row.FindControl("Txtremark");

                Button btnSubmit = (Button)row.FindControl("btnSubmit");
                dtRegisterAuction1 = new DataTable();
                viewRegisterAuctions.Auctionid = auctionid;
                viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                dtRegisterAuction1 = viewRegisterAuctions.GetRegiteredAuctionPreviewDetailssinglebid();
                // The opening price is read as text from the hidden field and converted later; a
                // non-numeric value throws and ends in the catch alert.
                HiddenField hdnOpening = (HiddenField)row.FindControl("hdnOpening");
                string lblOpeningValue = hdnOpening.Value;
                this.ViewState["Auctionid"] = auctionid;
                this.ViewState["AuctionIdOrig"] = auctionid;
                // Other command names do nothing here except the rebind in finally.
                if (e.CommandName == "Submit")
                {
                    // txtHide decides whether the submit goes ahead: "No" cancels and clears the
                    // amount, empty asks for a pre-bid, and any other text continues.
                    if (txtHide.Text == "No")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid is cancelled');</script>", false);
                        bidamount.Text = string.Empty;
                        return;
                    }
                    if (txtHide.Text == "")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter PreBid ');</script>", false);
                        bidamount.Text = string.Empty;
                        return;
                    }
                    // The button is hidden for the rest of this request.
                    btnSubmit.Visible = false;
                    double bidamt1 = 0;
                    // A fresh details object, so nothing set during RowDataBound carries over into
                    // the bid being stored.
                    getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                    getAuctionBiddingDetails.AuctionId = auctionid;
                    // The client address recorded with the bid is the request's UserHostAddress.
                    getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                    if (this.ViewState.Count > 0)
                    {
                        getAuctionBiddingDetailsbuyer = new GetAuctionBiddingDetails();
                        getAuctionBiddingDetailsbuyer.AuctionId = this.ViewState["Auctionid"].ToString();
                        getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();
                        // A first cell of "N" blocks the bid; any other value lets it continue.
                        DataTable dtCheckBidderEnablebuyer = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
                        if (dtCheckBidderEnablebuyer.Rows[0][0].ToString() == "N")
                        {

                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                            return;
                        }
                        viewRegisterAuctions.Auctionid = this.ViewState["Auctionid"].ToString();
                        // The end check is tested first. If it returns "1", the alert is 'Auction
                        // Over'. Otherwise a pre-bid check of "1" gives 'Time For prebid over'.
                        // Any other pair continues to the amount checks.
                        string Validatetimeforprebid = viewRegisterAuctions.Validatetimeforprebid();
                        var isLotEndDate = viewRegisterAuctions.validateendtime();
                        if (isLotEndDate.ToString() != "1")
                        {
                            if (Validatetimeforprebid.ToString() == "1")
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
                        DataTable dtCheckBidderEnable = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
                        if (dtCheckBidderEnable.Rows[0][0].ToString() == "N")
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                            return;
                        }
                        // An empty amount box is rejected with the blank-bid alert, so no zero
                        // bid reaches the duplicate check or the insert.
                        if (bidamount.Text == "")
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                            bidamount.Text = string.Empty;
                            return;
                        }
                        else if (bidamount.Text != "")
                        {
                            bidamt1 = Convert.ToDouble(bidamount.Text);
                            // Bids above the opening price are refused: with opening 1000, a bid
                            // of 1000.5 is rejected and 1000 passes.
                            if (bidamt1 > Convert.ToDouble(lblOpeningValue))
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Value must be less than opening price');</script>", false);
                                bidamount.Text = string.Empty;
                                return;
                            }

                            // This branch is taken when the opening price is positive or the bid
                            // is exactly zero. For example, opening 0 with bid 0 enters it and is
                            // rejected by the minimum check below.
                            if (Convert.ToDouble(lblOpeningValue) > 0 || bidamt1 == 0)
                            {


                                // Amounts of 0.9 or less are rejected; for example, 0.5 is refused
                                // and 1 passes.
                                if (Convert.ToDouble(bidamt1) <= 0.9)
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid must be greater than or equal to 1');</script>", false);
                                    bidamount.Text = string.Empty;
                                    return;
                                }
                                // Compares against the opening price rounded to two decimals
                                // through format and parse in the same culture; for example,
                                // 1234.567 becomes 1234.57.
                                if (bidamt1 > Convert.ToDouble(String.Format("{0:0.00}", Convert.ToDouble(lblOpeningValue)).ToString()))
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than Opening Price');</script>", false);
                                    bidamount.Text = string.Empty;
                                    return;
                                }
                            }
                            else
                            {
                                // Reached when the opening price is 0 or less and the bid is
                                // non-zero and not above it; for example, opening 0 with bid -3.
                                // The auto-bid count is checked, and if it returns rows the buyer
                                // auction details are updated before the pre-bid is inserted.
                                getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                                DataTable dtAutoBid = getAuctionBiddingDetails.CheckAutoBidcnt();
                                getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();

                                if (dtAutoBid.Rows.Count > 0)
                                {
                                    getAuctionBiddingDetails.updateBuyerAuctionDetails();

                                }

                            }
                        }
                        DataTable m1 = new DataTable();

                        // The bid is written into cell 10 of the row straight away; the rebind in
                        // finally redraws the grid from the data source.
                        row.Cells[10].Text = bidamt1.ToString();
                        getAuctionBiddingDetails.Bidamount = bidamt1;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        DataTable values = new DataTable();
                        // The first cell of chekBidValuesexist is read as a count once Bidamount
                        // and BuyerRegId are set on the same object.
                        values = getAuctionBiddingDetails.chekBidValuesexist();
                        if (m1.Rows.Count > 0)
                        {
                            if (Convert.ToDouble(m1.Rows[0][0]) == bidamt1)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be Less than current Lowest - Bid Decrement');</script>", false);
                                return;
                            }
                            else if (Convert.ToInt32(values.Rows[0][0]) >= 1)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('preBid value already exist');</script>", false);
                                return;
                            }
                            else
                            {
                                getAuctionBiddingDetails.Remark = Txtremark.Text.ToString();
                                getAuctionBiddingDetails.insertBuyerPreBidValuesformultiwithremark();
                            }
                        }
                        else
                        {
                            // A count of 1 or more means this value already exists and nothing is
                            // inserted; 0 stores the pre-bid with the remark text.
                            if (Convert.ToInt32(values.Rows[0][0]) >= 1)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PrBid value already exist');</script>", false);
                                return;
                            }
                            else
                            {
                                // The remark is taken from the row's Txtremark box exactly as
                                // typed.
                                getAuctionBiddingDetails.Remark = Txtremark.Text.ToString();
                                getAuctionBiddingDetails.insertBuyerPreBidValuesformultiwithremark();
                            }
                        }
                        // The success alert and the rebind happen only after the insert call
                        // returns; an exception from it goes to the catch instead.
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid submitted successfully');</script>", false);
                        btnSubmit.Enabled = true;
                        bindRegisterAuctionDataSeller();

                    }
                    else
                    {

                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                        return;
                    }
                }
            }

        }
        catch (Exception ex)
        {
            // The exception message is JavaScript-encoded with surrounding quotes, so quotes or
            // line breaks in it still form a valid alert argument.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert(" + HttpUtility.JavaScriptStringEncode("Bid not saved: " + ex.Message, true) + ");</script>", false);
        }
        finally
        {

            // The grid is rebound on every outcome, including early returns and reported
            // exceptions. Rebinding recreates the row controls, which shows the submit button
            // again.
            bindRegisterAuctionDataSeller();
        }
    }
    /// <summary>
    /// Timer postback: rebinds the grid and shows the start/end labels when rfqid is non-empty,
    /// hides them otherwise, and always refreshes the server-time label.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        // As in Page_Load, a missing rfqid throws; only an empty value reaches the hiding branch.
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
        // Server time is shown as day/month/year followed by the current culture's long time
        // format.
        LblUpdateServerTime.Text = DateTime.Now.ToString("dd/MM/yyyy") + ' ' + DateTime.Now.ToLongTimeString();
    }
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
    }



    /// <summary>
    /// Adds a hover highlight to data rows; the row's earlier background is saved in an expando
    /// property and restored on mouse-out.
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
    /// Sends the user to the home page one folder up.
    /// </summary>
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect("..\\homepage.aspx");
    }
    static int cntindx = 0;
    protected void gvRegisterAuction_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Loads the bidder's lines for the rfqid, turns the -1.00 and -2.00 Excise/VAT codes into
    /// text, sets the remark column's visibility, binds the grid, and fills the footer totals and
    /// start/end times. An empty result is shown as a single blank row. Afterwards it applies the
    /// same time checks and label masking as RowDataBound, using the last bound auction id.
    /// </summary>
    private void bindRegisterAuctionDataSeller()
    {
        dtRegisterAuction = new DataTable();
        dtEMDStatus = new DataTable();
        // A session with no entries is sent to the logout page.
        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        // Here rfqid is read with the key "Rfqid"; query-string lookups in ASP.NET ignore case, so
        // this matches "rfqid" elsewhere.
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        else
        {
            dtRegisterAuction = viewRegisterAuctions.GetSellerDetailsmultbidmultilineprebid();
            // The filters match rows whose Excise or VAT equals '-1.00' or '-2.00'. The text then
            // goes into the columns at positions 22 and 23, so changing the query's column order
            // changes which cells get it.
            DataRow[] found1 = dtRegisterAuction.Select("Excise='-1.00'");
            DataRow[] found4 = dtRegisterAuction.Select("Excise='-2.00'");
            DataRow[] found2 = dtRegisterAuction.Select("VAT='-1.00'");
            DataRow[] found3 = dtRegisterAuction.Select("VAT='-2.00'");
            // -1.00 becomes "As Applicable" and -2.00 becomes "Not Applicable"; for example, a row
            // with VAT -2.00 shows "Not Applicable" at position 23.
            foreach (DataRow row in found1)
            {
                row[22] = "As Applicable";
            }
            foreach (DataRow row in found4)
            {
                row[22] = "Not Applicable";
            }
            foreach (DataRow row in found2)
            {
                row[23] = "As Applicable";
            }
            foreach (DataRow row in found3)
            {
                row[23] = "Not Applicable";
            }
            if (dtRegisterAuction.Rows.Count > 0)
            {
                gvRegisterAuction.DataSource = dtRegisterAuction;
                // Field<decimal> needs decimal, non-null values in prebidamount and Totalprice; a
                // null or another type throws. For example, pre-bids of 100.5 and 200 give a
                // footer of 300.50 after N2 formatting.
                decimal totalprebidamount = dtRegisterAuction.AsEnumerable().Sum(row => row.Field<decimal>("prebidamount"));
                decimal conversionamt = dtRegisterAuction.AsEnumerable().Sum(row => row.Field<decimal>("Totalprice"));
                AuctionupdateStatus Auctionstatus = new AuctionupdateStatus();
                Auctionstatus.rfqid = Request.QueryString["Rfqid"].ToString();
                DataTable dt1 = Auctionstatus.getremarkstatusofcolumn();
                // Column 15 is shown only when the first cell, trimmed and with spaces removed,
                // equals "Y" in any case; " y " shows it, and "N", no rows or a null table hide
                // it.
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    flag = dt1.Rows[0][0].ToString().Trim().Replace(" ", "");
                    if (flag.Equals("Y", StringComparison.OrdinalIgnoreCase))
                    {
                        gvRegisterAuction.Columns[15].Visible = true;
                    }
                    else
                    {
                        gvRegisterAuction.Columns[15].Visible = false;
                    }
                }
                else
                {
                    gvRegisterAuction.Columns[15].Visible = false;
                }
                // RowDataBound runs for each row during this call and leaves Session["Auctionid"]
                // set to the last row's auction id.
                gvRegisterAuction.DataBind();

                // Footer cells are set by position: 8 holds the "Total" caption, 11 the pre-bid
                // sum and 12 the Totalprice sum, each right-aligned with two decimals.
                gvRegisterAuction.FooterRow.Visible = true;
                gvRegisterAuction.FooterRow.BackColor = Color.Yellow;
                gvRegisterAuction.FooterRow.Cells[8].Text = "Total";
                gvRegisterAuction.FooterRow.Cells[8].Font.Bold = true;
                gvRegisterAuction.FooterRow.Cells[11].HorizontalAlign = HorizontalAlign.Right;
                gvRegisterAuction.FooterRow.Cells[11].Text = totalprebidamount.ToString("N2");
                gvRegisterAuction.FooterRow.Cells[12].HorizontalAlign = HorizontalAlign.Right;
                gvRegisterAuction.FooterRow.Cells[12].Text = conversionamt.ToString("N2");
                DataTable minmaxdate = new DataTable();
                DataTable auctionID = new DataTable();
                viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                viewRegisterAuctions.getextensiondetails();
                // Start and end times come from the first returned row's starttime and endtime
                // columns.
                minmaxdate = viewRegisterAuctions.getminmaxstarttimenewmulti();
                if (minmaxdate.Rows.Count > 0)
                {
                    lblstartime.Text = minmaxdate.Rows[0]["starttime"].ToString();
                    lblEndtime.Text = minmaxdate.Rows[0]["endtime"].ToString();
                }
            }
            else
            {
                // With no lines, one empty row is added so the grid still renders its header; that
                // row also goes through RowDataBound.
                dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());
                AuctionupdateStatus Auctionstatus = new AuctionupdateStatus();
                Auctionstatus.rfqid = Request.QueryString["Rfqid"].ToString();
                DataTable dt1 = Auctionstatus.getremarkstatusofcolumn();
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    string flag = dt1.Rows[0][0].ToString().Trim().Replace(" ", "");
                    if (flag.Equals("Y", StringComparison.OrdinalIgnoreCase))
                    {
                        gvRegisterAuction.Columns[15].Visible = true;
                    }
                    else
                    {
                        gvRegisterAuction.Columns[15].Visible = false;
                    }
                }
                else
                {
                    gvRegisterAuction.Columns[15].Visible = false;
                }
                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                // The blank row's cells are replaced by a single cell that spans the original
                // column count and holds empty text.
                int columncount = gvRegisterAuction.Rows[0].Cells.Count;
                gvRegisterAuction.Rows[0].Cells.Clear();
                gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
                gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = columncount;
                gvRegisterAuction.Rows[0].Cells[0].Text = "";
            }
            // Uses the auction id stored during the DataBind just above, not an id passed in.
            viewRegisterAuctions.Auctionid = Session["Auctionid"].ToString();
            string Validatetimeforprebid = viewRegisterAuctions.Validatetimeforprebid();
            var isLotEndDate = viewRegisterAuctions.validateendtime();
            // Same rule as RowDataBound: if the end check returns "1" the labels stay as bound;
            // otherwise they are masked, and a closed pre-bid window leads to the multiline
            // pre-bid time check.
            if (isLotEndDate.ToString() != "1")
            {
                if (Validatetimeforprebid.ToString() == "0")
                {
                    foreach (GridViewRow row in gvRegisterAuction.Rows)
                    {
                        Label lblOpening = (Label)row.FindControl("lblOpening");
                        Label lblDecrement = (Label)row.FindControl("lblDecrement");
                        HiddenField hdnOpening = (HiddenField)row.FindControl("hdnOpening");
                        HiddenField hdnDecrement = (HiddenField)row.FindControl("hdnDecrement");

                        if (lblOpening != null && lblDecrement != null)
                        {
                            lblOpening.Text = "-";
                            lblDecrement.Text = "-";
                            lblOpening.Style["text-align"] = "center";
                            lblDecrement.Style["text-align"] = "center";
                            lblOpening.Style["display"] = "block";
                            lblDecrement.Style["display"] = "block";
                            lblOpening.Style["width"] = "100%";
                            lblDecrement.Style["width"] = "100%";
                        }
                    }
                }
                else
                {
                    // A negative first cell redirects to withprebidmultiline.aspx; 0 or more masks
                    // the labels.
                    DataTable minmaxdate = new DataTable();
                    viewRegisterAuctions.rfqid = Request.QueryString["rfqid"].ToString();
                    minmaxdate = viewRegisterAuctions.CheckPrebidTimemultiline();
                    if (Convert.ToInt32(minmaxdate.Rows[0][0].ToString()) < 0)
                    {
                        Response.Redirect("withprebidmultiline.aspx?rfqid=" + Request.QueryString["rfqid"].ToString());
                    }
                    else
                    {
                        foreach (GridViewRow row in gvRegisterAuction.Rows)
                        {
                            Label lblOpening = (Label)row.FindControl("lblOpening");
                            Label lblDecrement = (Label)row.FindControl("lblDecrement");
                            HiddenField hdnOpening = (HiddenField)row.FindControl("hdnOpening");
                            HiddenField hdnDecrement = (HiddenField)row.FindControl("hdnDecrement");

                            if (lblOpening != null && lblDecrement != null)
                            {
                                lblOpening.Text = "-";
                                lblDecrement.Text = "-";
                                lblOpening.Style["text-align"] = "center";
                                lblDecrement.Style["text-align"] = "center";
                                lblOpening.Style["display"] = "block";
                                lblDecrement.Style["display"] = "block";
                                lblOpening.Style["width"] = "100%";
                                lblDecrement.Style["width"] = "100%";
                            }
                        }
                    }
                }
            }


        }
        // Refreshed after every bind, including the empty-grid case.
        LblUpdateServerTime.Text = DateTime.Now.ToString("dd/MM/yyyy") + ' ' + DateTime.Now.ToLongTimeString();
    }
    protected void BtnSubmit_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Goes to checkbuyerscreen2.aspx in the Buyer folder.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Buyer/checkbuyerscreen2.aspx");
    }
    /// <summary>
    /// Rebinds and shows the start/end labels when rfqid is non-empty; unlike the timer, it leaves
    /// the labels unchanged when rfqid is empty.
    /// </summary>
    protected void btnSeller_Click(object sender, EventArgs e)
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
    }
    /// <summary>
    /// Manual refresh, with the same behaviour as btnSeller_Click.
    /// </summary>
    protected void lnkrefresh_Click(object sender, EventArgs e)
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
    }
    /// <summary>
    /// Sends the user to the home page one folder up.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("..\\homepage.aspx");
    }
    /// <summary>
    /// Image-button refresh, with the same behaviour as lnkrefresh_Click.
    /// </summary>
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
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
    }
}
