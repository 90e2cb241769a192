/*
 * Serves a rank-bidding auction screen to a logged-in supplier. On first load it checks the
 * session supplier id and the auction id in the query string, and uses per-auction flags to send
 * the user to prebid or non-rank bidding pages; otherwise it fills the page through
 * PageSetupValue. PageSetupValue is the central refresh routine: it checks the start and end
 * times, then runs BindLinks, the time, dropdown, tax and message loaders, and sets the autobid
 * controls and status flags. A bid is posted in one of four modes chosen in RadioButtonList1,
 * checked against the labels BindLinks filled, stored through GetAuctionBiddingDetails, and
 * followed by another PageSetupValue pass. The shared viewRegisterAuctions instance carries the
 * auction and member ids from one call to the next, so the order of these calls matters.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using DataAccess;
using System.Drawing;
using BusinessLayer;

public partial class Forward_Buyer_AuctionMultibid2forrank : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Shared across Page_Load, PageSetupValue, BindLinks and both dropdown binders. Its Auctionid,
    /// MemberId and bidderid properties are set by whichever method runs first and read by later
    /// calls, so the dropdown binders depend on BindLinks or PageSetupValue having set Auctionid
    /// earlier in the same request.
    /// </summary>
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Used both for the start and end time lookup and for reading and posting broadcast messages.
    /// AuctionId and memberid are reassigned before each use.
    /// </summary>
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    /// <summary>
    /// Used only by getTaxData to fetch the tax rows for the current auction.
    /// </summary>
    AuctionItemDetailsPreview auctionItemDetailsPreview = new AuctionItemDetailsPreview();
    /// <summary>
    /// Recreated before each use in PageSetupValue, btnSubmit_Click and
    /// RadioButtonList1_SelectedIndexChanged, so no values carry over from one use to the next.
    /// </summary>
    BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetails;
    /// <summary>
    /// Used by btnSubmit_Click only for the bidder-enabled check before any bid is built.
    /// </summary>
    BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer;
    /// <summary>
    /// Holds auction details after BindLinks, but bindget3highest and bindget3highestown overwrite
    /// it with their list data. Once PageSetupValue has run, it holds the bidder's own-bid list,
    /// not the auction row.
    /// </summary>
    DataTable dtRegisterAuction;
    /// <summary>
    /// Filled by BindLinks with the supplier's own currency row. That row supplies the currency
    /// label beside "my bid", while the other price labels take the auction's currency.
    /// </summary>
    DataTable dtRegisterAuctionsupcurrency;
    protected void Page_Load(object sender, EventArgs e)
    {

        // Set outside the IsPostBack check, so on every request the submit button runs the
        // client-side getMessage() before it posts. btnSubmit_Click only proceeds when the posted
        // hdnbox field equals "Yes".
        btnSubmit.Attributes.Add("onclick", "getMessage()");
        if (!IsPostBack)
        {
            // A missing or blank supplier id ends the request by redirecting to the logout page.
            // Both inner branches redirect to the same place; the split only separates the null
            // case from the whitespace case.
            if (Session["Supplierid"] == null || Session["Supplierid"].ToString().Trim() == "")
            {
                if (Session["Supplierid"] == null)
                {
                    Response.Redirect("~/IndexLogout.aspx");
                }
                else if (Session["Supplierid"].ToString().Trim() == "")
                {
                    Response.Redirect("~/IndexLogout.aspx");
                }
            }
            else
            {

                // Any query string at all counts here. Later code reads "Auctionid" and
                // "auctionid" interchangeably because ASP.NET query string lookups ignore case.
                if (Request.QueryString.Count > 0)
                {
                    // Storing the id in ViewState makes ViewState.Count greater than zero on later
                    // postbacks. PageSetupValue and btnSubmit_Click both need that before they do
                    // any work.
                    ViewState["Auctionid"] = Request.QueryString["Auctionid"].ToString();
                    DataTable dtflag = new DataTable();
                    viewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();
                    viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                    // Row 0 of this table is read by position: column 1 and column 2 pick whether
                    // this page is bypassed for a prebid page. The table is expected to have at
                    // least one row.
                    dtflag = viewRegisterAuctions.getauctionSinglePrebidlockflag();
                    // With column 1 equal to "1" the page stays here. With "2" and column 2 not
                    // "1" it goes to the single-line prebid page. With "3" and column 2 equal to
                    // "0" it goes to the multiline prebid page. Any other combination falls
                    // through to the rank check below.
                    if (dtflag.Rows[0][1].ToString().Trim() != "1")
                    {
                        if (dtflag.Rows[0][2].ToString().Trim() != "1" && dtflag.Rows[0][1].ToString().Trim() == "2")
                        {
                            // Response.Redirect with a single argument ends the current response,
                            // so PageSetupValue below does not run after a redirect.
                            Response.Redirect("SubmitSinglePrebid.aspx?auctionid=" + Request.QueryString["auctionid"].ToString());
                        }
                        else if (dtflag.Rows[0][2].ToString().Trim() == "0" && dtflag.Rows[0][1].ToString().Trim() == "3")
                        {
                            Response.Redirect("MultilinePrebid.aspx?auctionid=" + Request.QueryString["auctionid"].ToString());
                        }
                    }
                    DataTable dtflag1 = new DataTable();
                    // When the rank-bidding flag reads "0", the auction is handled by the non-rank
                    // page AuctionMultibid2.aspx instead of this one. The same check is repeated
                    // in PageSetupValue, so timer refreshes and postbacks also leave the page if
                    // the flag changes.
                    dtflag1 = viewRegisterAuctions.getrankbiddingflag();
                    if (dtflag1.Rows[0][0].ToString().Trim() == "0")
                    {
                        Response.Redirect("AuctionMultibid2.aspx?auctionid="+Request.QueryString["Auctionid"].ToString());
                    }
                    // PageSetupValue needs ViewState["Auctionid"] to be set first, which the line
                    // above already did.
                    PageSetupValue();
                }
                else
                {
                    // A request without a query string shows only a hint to pick an auction.
                    // Response.End stops the rest of the page from rendering.
                    Response.Clear();

                    Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td style='font-family:Verdana; font-size:X-small;font-weight: normal'><b>CLICK ON AUCTION ID TO SEE AUCTION DETAILS</td></tr></table></b>");
                    Response.End();
                }
            }
        }
    }
    #region "Page Event"

    /// <summary>
    /// Reloads everything the screen shows for the auction in the query string. Page_Load, the
    /// refresh link, the timer, the frame callbacks and every finished or rejected bid in
    /// btnSubmit_Click all call it. It sets btnSubmit.Enabled back to true, which undoes the
    /// disabling done at the start of btnSubmit_Click. On a not-started or finished lot it replaces
    /// the whole response with a status message and ends the request.
    /// </summary>
    public void PageSetupValue()
    {
        BLAuctionItemUpdate auctionItemUpdate = new BLAuctionItemUpdate();
        DataTable dtPercntval = new DataTable();
        btnSubmit.Enabled = true;

        // Apart from the supplier id, this routine also needs Session["uid"]; without it the user
        // is sent to the logout page.
        if (Session["uid"] == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }

        // ViewState is empty only on a request where Page_Load did not store the auction id. In
        // that case the method does nothing beyond enabling the button.
        if (ViewState.Count > 0)
        {
            viewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();

            DataTable dtflag1 = new DataTable();
            dtflag1 = viewRegisterAuctions.getrankbiddingflag();
            if (dtflag1.Rows[0][0].ToString().Trim() == "0")
            {
                Response.Redirect("AuctionMultibid2.aspx?auctionid=" + Request.QueryString["Auctionid"].ToString());
            }
            // Both helpers return strings, and only the value "1" is acted on. An eVal of "1"
            // shows the "Lot Over" message, and an sVal of "1" shows "Lot not yet started". Any
            // other pair lets the page fill normally.
            String sVal = viewRegisterAuctions.Validatestarttime();
            String eVal = viewRegisterAuctions.validateendtime();
            auctionItemUpdate.AuctionId = Request.QueryString["Auctionid"].ToString();
            dtPercntval = auctionItemUpdate.GetPercentVal();
            DataTable dthidflag = new DataTable();
            // Row 0, column 0 equal to "0" shows the quantity labels. Any other value hides them.
            dthidflag = auctionItemUpdate.gethideqtystatus();
            if (dthidflag.Rows[0][0].ToString() == "0")
            {
                lblQty.Visible = true;
                lblqt.Visible = true;
            }
            else
            {
                lblQty.Visible = false;
                lblqt.Visible = false;
            }
            // When the auction's value type is "%", the four unit labels next to the opening, bid,
            // increment and "my" values show a percent sign. Otherwise their text is left
            // unchanged.
            if (dtPercntval.Rows[0][0].ToString().Trim() == "%")
            {
                lblOpval.Text = "%";
                lblBidval.Text = "%";
                lblincval.Text = "%";
                lblmyval.Text = "%";
            }

            if (eVal.ToString() != "1")
            {
                if (sVal.ToString() != "1")
                {
                    // BindLinks must run before the flag logic below, because that logic reads
                    // lblYourBid, lblRank and lblCurrentHighest, which BindLinks fills.
                    BindLinks();
                    AuctionBidTimePreview();
                    bindget3highest();
                    bindget3highestown();
                    getTaxData();
                    AuctionMessages();
                    DataTable dt = new DataTable();
                    DataTable dtbidvalue = new DataTable();
                    getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();

                    getAuctionBiddingDetails.AuctionId = Request.QueryString["Auctionid"].ToString();
                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                    // Returns this bidder's stored bid row; its "Ceiling" column is read at the
                    // end of this method to restore autobid mode.
                    dt = getAuctionBiddingDetails.getOnlineAuctionBidValues();

                    DataTable dtca = new DataTable();
                    DataTable dtca2 = new DataTable();
                    // Both lookups return a count in row 0, column 0. A positive autobid count
                    // turns on the autobid images and flags. A positive manual count disables the
                    // "Enter Bid" option and makes TxtBid read-only, and this happens in both
                    // branches.
                    dtca = getAuctionBiddingDetails.checksellerautobid();
                    dtca2 = getAuctionBiddingDetails.checksellermanualbid();
                    if (Convert.ToInt32(dtca.Rows[0][0].ToString()) > 0)
                    {
                        if (RadioButtonList1.Items.Count == 2)
                        {
                            RadioButtonList1.Items.Add(RadioButtonList1.Items.FindByValue("autobid"));
                        }
                        if (Convert.ToInt32(dtca2.Rows[0][0].ToString()) > 0)
                        {
                            RadioButtonList1.Items.FindByValue("Enter Bid").Enabled = false;
                            TxtBid.ReadOnly = true;
                        }
                        else
                        {
                            RadioButtonList1.Items.FindByValue("Enter Bid").Enabled = true;
                            TxtBid.ReadOnly = false;
                        }
                        Image1.Visible = true;
                        Image2.Visible = true;
                        lblmn.Visible = true;
                        DataTable dtflag = new DataTable();
                        // Column 0 drives the "your bid" flag pair and column 1 the rank flag
                        // pair: "Y" shows the green image and "N" the red one. For example,
                        // "Y","N" gives a green bid flag and a red rank flag.
                        dtflag = getAuctionBiddingDetails.checkautobidflag();
                        // A bidder with no bid yet shows "0.00", "0" and "0.00" in these labels.
                        // That state hides every flag, even when autobid is active, so empty flags
                        // are never drawn.
                        if (lblYourBid.Text.ToString() == "0.00" && lblRank.Text.ToString() == "0" && lblCurrentHighest.Text.ToString() == "0.00")
                        {
                            ybflggreen.Visible = false;
                            ybflgred.Visible = false;
                            rflggreen.Visible = false;
                            rflgred.Visible = false;
                            lblmn.Visible = false;
                        }
                        else if (dtflag.Rows[0][0].ToString() == "Y" && dtflag.Rows[0][1].ToString() == "Y")
                        {
                            ybflggreen.Visible = true;
                            ybflgred.Visible = false;
                            rflggreen.Visible = true;
                            rflgred.Visible = false;
                            lblmn.Visible = true;
                        }
                        else if (dtflag.Rows[0][0].ToString() == "Y" && dtflag.Rows[0][1].ToString() == "N")
                        {
                            ybflggreen.Visible = true;
                            ybflgred.Visible = false;
                            rflggreen.Visible = false;
                            rflgred.Visible = true;
                            lblmn.Visible = true;
                        }
                        else if (dtflag.Rows[0][0].ToString() == "N" && dtflag.Rows[0][1].ToString() == "Y")
                        {
                            ybflggreen.Visible = false;
                            ybflgred.Visible = true;
                            rflggreen.Visible = true;
                            rflgred.Visible = false;
                            lblmn.Visible = true;
                        }
                        else if (dtflag.Rows[0][0].ToString() == "N" && dtflag.Rows[0][1].ToString() == "N")
                        {
                            ybflggreen.Visible = false;
                            ybflgred.Visible = true;
                            rflggreen.Visible = false;
                            rflgred.Visible = true;
                            lblmn.Visible = true;
                        }
                    }
                    else
                    {
                        if (RadioButtonList1.Items.Count == 4)
                        {
                            RadioButtonList1.Items.Remove(RadioButtonList1.Items.FindByValue("Autobid"));
                        }
                        if (Convert.ToInt32(dtca2.Rows[0][0].ToString()) > 0)
                        {
                            RadioButtonList1.Items.FindByValue("Enter Bid").Enabled = false;
                            TxtBid.ReadOnly = true;
                        }
                        else
                        {
                            RadioButtonList1.Items.FindByValue("Enter Bid").Enabled = true;
                            TxtBid.ReadOnly = false;
                        }
                        txtAutobid.Visible = false;
                        Image1.Visible = false;
                        Image2.Visible = false;
                        ybflggreen.Visible = false;
                        ybflgred.Visible = false;
                        rflggreen.Visible = false;
                        rflgred.Visible = false;
                        lblmn.Visible = false;
                    }
                    dtca = null;
                    // A stored non-zero ceiling means the bidder has an autobid in place. The page
                    // then switches to the fourth option (index 3), shows the ceiling in
                    // txtAutobid and disables the highest-bids dropdown. hdnRadioBtn is set to
                    // "three", the same value the radio change handler uses for this mode.
                    if (dt.Rows.Count > 0 && float.Parse(dt.Rows[0]["Ceiling"].ToString()) != 0)
                    {
                        RadioButtonList1.SelectedIndex = 3;
                        txtAutobid.Text = dt.Rows[0]["Ceiling"].ToString();
                        txtAutobid.Enabled = true;
                        ddlBidValues.Enabled = false;
                        lblmn.Visible = true;
                        hdnRadioBtn.Value = "three";
                    }
                }
                else
                {
                    // The Refresh header of 20 makes the browser reload the page every 20 seconds,
                    // so the bidding screen appears once the start time passes.
                    Response.Clear();
                    Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td ><div style='color:Green'><b>Lot not yet started</div></td></tr></table></b>");
                    this.Context.Response.AppendHeader("Refresh", "20");
                    Response.End();
                }
            }
            else
            {
                Response.Clear();
                // Both branches write the same "Lot Over" markup. The first one also clears
                // Session["ItemDescrption"] before ending the response.
                if (Session["ItemDescrption"] != null)
                {
                    Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td><font size=5 color='#0000FF'><b>Lot Over</b></font></td></tr></table>");

                    Session["ItemDescrption"] = null;

                    Response.End();
                }
                else
                {
                    Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td><font size=5 color='#0000FF'><b>Lot Over</b></font></td></tr></table>");
                    Response.End();
                }
            }
        }
    }
    /// <summary>
    /// Reads the tax rows by position: row 6 goes to the GST label and rows 3, 4 and 5 go to CGST,
    /// SGST and IGST. The table must hold at least seven rows in that fixed order whenever it has
    /// any rows at all.
    /// </summary>
    public void getTaxData()
    {
        DataTable dt = new DataTable();
        auctionItemDetailsPreview.AuctionId = (Request.QueryString["Auctionid"].ToString());
        dt = auctionItemDetailsPreview.BindAAuctionTaxDetails();
        if (dt.Rows.Count > 0)
        {
            lblGST.Text = dt.Rows[6]["taxamount"].ToString();
            lblCGST.Text = dt.Rows[3]["taxamount"].ToString();
            lblSGST.Text = dt.Rows[4]["taxamount"].ToString();
            lblIGST.Text = dt.Rows[5]["taxamount"].ToString();
        }
    }
    /// <summary>
    /// Fills the auction detail labels from row 0 of the registered-auction lookup for this
    /// supplier. The bid checks in btnSubmit_Click later read these labels (opening price,
    /// increment, current lowest, your bid), which is why that handler calls this method again
    /// before comparing amounts. With no row, the response is replaced by "No lot available" and
    /// ended.
    /// </summary>
    public void BindLinks()
    {
        dtRegisterAuction = new DataTable();
        dtRegisterAuctionsupcurrency = new DataTable();
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();
        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetailsAuctionId();
        dtRegisterAuctionsupcurrency = viewRegisterAuctions.getsuppliercurrency();
        DataTable dtbidstatus = viewRegisterAuctions.getEMDStatusAuction();
        DataTable dtrankvisible = viewRegisterAuctions.getauctionSingleRankvisbleflag();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            lblAuctionid.Text = Request.QueryString["Auctionid"].ToString();
            char[] ch = { ':' };
            String[] arrys = dtRegisterAuction.Rows[0]["ItemName"].ToString().Split(ch);
            // Auction type ids 1, 2 and 3 all show the same "Reverse (No Ties)" text, and any
            // other id shows "-".
            if (dtRegisterAuction.Rows[0]["auctiontypeid"].ToString() == "1" || dtRegisterAuction.Rows[0]["auctiontypeid"].ToString() == "2" || dtRegisterAuction.Rows[0]["auctiontypeid"].ToString() == "3")
            {
                LblAucType.Text = "Reverse (No Ties) ";
            }
            else
            {

                LblAucType.Text = "-";

            }

            lblOPening.Text = dtRegisterAuction.Rows[0]["openingprice"].ToString();
            lblIncrement.Text = dtRegisterAuction.Rows[0]["bidincrement"].ToString();
            if (dtbidstatus.Rows.Count > 0)
            {
                if (dtbidstatus.Rows[0]["emdstatus"].ToString() == "Disable")
                {
                }
                else
                {
                }
            }
            // The btnSubmit_Click bid rules use these two labels as numbers. The flag logic in
            // PageSetupValue also compares them with the literal texts "0.00" and "0", so their
            // exact formatting matters.
            lblCurrentHighest.Text = dtRegisterAuction.Rows[0]["bidamounthighest"].ToString();
            lblYourBid.Text = dtRegisterAuction.Rows[0]["bidamount1"].ToString();
         
            // A positive count in the rank-visibility lookup shows the bidder's rank from "srno1",
            // otherwise "-". A rank of exactly "L1" is highlighted in orange-red.
            if (Convert.ToInt32(dtrankvisible.Rows[0][0].ToString()) > 0)
            {
                 lblRank.Text = dtRegisterAuction.Rows[0]["srno1"].ToString().Trim();
                 if (lblRank.Text == "L1")
                 {
                     lblRank.BackColor = Color.OrangeRed;
                 }
            }
            else
            {
                lblRank.Text = "-";
            }
            lblQty.Text = dtRegisterAuction.Rows[0]["Quantity"].ToString();
            lblUOM.Text = dtRegisterAuction.Rows[0]["unitofmeasurement"].ToString();
            lblLocation.Text = dtRegisterAuction.Rows[0]["location"].ToString();
            lblDescription.Text = dtRegisterAuction.Rows[0]["description"].ToString();
            lblAuctionbaseon.Text = dtRegisterAuction.Rows[0]["BestOn"].ToString();
            // Three price labels show the auction's currency; lblmybid shows the supplier's own
            // currency from the second lookup.
            lblcurrencyopeningprice.Text = dtRegisterAuction.Rows[0]["CurrencyID"].ToString();
            lblbiddescrement.Text = dtRegisterAuction.Rows[0]["CurrencyID"].ToString();
            lblmybid.Text = dtRegisterAuctionsupcurrency.Rows[0]["CurrencyID"].ToString();
            lbllowestbid.Text = dtRegisterAuction.Rows[0]["CurrencyID"].ToString();
            lblbrand.Text = dtRegisterAuction.Rows[0]["brand"].ToString();
            lblcomdt.Text = dtRegisterAuction.Rows[0]["compdate"].ToString();
        }
        else
        {
            Response.Clear();
            Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td><font color='#0000FF'><b>No lot available</b></font></td></tr></table>");
            Response.End();
        }
    }
    /// <summary>
    /// Only delegates to BindOnlineBidDateTimeDetails; PageSetupValue calls it under this name.
    /// </summary>
    public void AuctionBidTimePreview()
    {
        BindOnlineBidDateTimeDetails();
    }

    public void BindOnlineBidDateTimeDetails()
    {
        DataTable dt = new DataTable();
        auctionViewOnlinePreview.AuctionId = (Request.QueryString["Auctionid"].ToString());
        dt = auctionViewOnlinePreview.GetOnlineBidDateTimeDetails();
        if (dt.Rows.Count > 0)
        {
            DateTime start = new DateTime();
            DateTime end = new DateTime();
            // DateTime.Parse reads the stored text with the server's current culture. Only the
            // time of day is shown. The end time is also kept in ViewState["EndDate"], which keeps
            // ViewState non-empty on later postbacks.
            start = DateTime.Parse(dt.Rows[0]["StartTime"].ToString());
            end = DateTime.Parse(dt.Rows[0]["EndTime"].ToString());
            ViewState["EndDate"] = end;
            lblStartTime.Text = start.ToLongTimeString();
            lblEndtime.Text = end.ToLongTimeString();
        }
    }
    /// <summary>
    /// Binds the current best bids to ddlBidValues. It relies on viewRegisterAuctions.Auctionid
    /// having been set earlier in the request. The list is cleared only when new rows arrive, so an
    /// empty result leaves the earlier items in place.
    /// </summary>
    private void bindget3highest()
    {
        dtRegisterAuction = new DataTable();
        dtRegisterAuction = viewRegisterAuctions.getcurrentHighest3();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            ddlBidValues.Items.Clear();
            ddlBidValues.DataSource = dtRegisterAuction;
            ddlBidValues.DataBind();
        }
    }
    /// <summary>
    /// Same pattern as bindget3highest, but for this bidder's own bids. It sets bidderid on the
    /// shared lookup object first, and the result goes to ddlbidownvalue.
    /// </summary>
    private void bindget3highestown()
    {
        dtRegisterAuction = new DataTable();

        viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
        dtRegisterAuction = viewRegisterAuctions.getcurrentHighestown3();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            ddlbidownvalue.Items.Clear();
            ddlbidownvalue.DataSource = dtRegisterAuction;
            ddlbidownvalue.DataBind();
        }
    }
    /// <summary>
    /// Loads the messages for this bidder and adds a "MsgCnt" caption column numbered downward.
    /// With three rows, row 0 reads "Msg 3 :" and row 2 reads "Msg 1 :". Any exception is
    /// swallowed, so the grid keeps whatever it last showed.
    /// </summary>
    public void AuctionMessages()
    {
        try
        {
            DataTable dt = new DataTable();
            auctionViewOnlinePreview.AuctionId = (Request.QueryString["Auctionid"].ToString());
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);
            dt = auctionViewOnlinePreview.GetAuctionMessagesforbidder();
            DataColumn dc = new DataColumn("MsgCnt");
            dt.Columns.Add(dc);
            if (dt.Rows.Count > 0)
            {
                for (int rw = 0; rw < dt.Rows.Count; rw++)
                {
                    // The caption is HTML markup; the grid must render this column without
                    // encoding for the bold tags to show.
                    dt.Rows[rw]["MsgCnt"] = "<b>Msg " + (dt.Rows.Count - rw) + " :</b>";
                }
            }
            grvMessages.DataSource = dt;
            grvMessages.DataBind();
        }
        catch (Exception)
        {
        }
    }
    #endregion

    /// <summary>
    /// Opens the auction details page in a new window. The id is URL-encoded for the query string
    /// and then JavaScript-string-encoded, because it sits inside a double-quoted script literal.
    /// Every script on this page is registered under the key "temp" with the same type, and
    /// ScriptManager keeps only the first script per key and type in a request.
    /// </summary>
    protected void lnkAuctioniD_Click(object sender, EventArgs e)
    {
        StringBuilder stb = new StringBuilder();
        stb.Append(@"<script type=""text/javascript"">");
        stb.Append(@"window.open(""AuctionDetails.aspx?AuctionId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Auctionid"].ToString())) + @""");");
        stb.Append(@"</script>");
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);

    }
    protected void ddlBidValues_SelectedIndexChanged(object sender, EventArgs e)
    {
        String values = ddlBidValues.SelectedValue.ToString();

    }
    /// <summary>
    /// Does nothing unless the posted hidden field hdnbox equals "Yes". The button is disabled at
    /// once, and every path that reruns PageSetupValue enables it again. The selected index of
    /// RadioButtonList1 picks the bid source: 0 is the typed amount in TxtBid, 1 is the bidder's
    /// own-bid list, 2 is the highest-bids list and 3 is the autobid ceiling in txtAutobid.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        if (Request.Form["hdnbox"] == "Yes")
        {
            try
            {
                btnSubmit.Enabled = false;
                if (ViewState.Count > 0)
                {
                    getAuctionBiddingDetailsbuyer = new GetAuctionBiddingDetails();
                    getAuctionBiddingDetailsbuyer.AuctionId = Request.QueryString["Auctionid"].ToString();
                    getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();
                    DataTable dtAuctionbidderEnable;
                    dtAuctionbidderEnable = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
                    // A disabled bidder gets an alert and nothing is stored. The same check runs
                    // again below, after the time validation.
                    if (dtAuctionbidderEnable.Rows[0][0].ToString() == "N")
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                        return;
                    }
                    
                    viewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();
                    String sVal = viewRegisterAuctions.Validatestarttime();
                    String eVal = viewRegisterAuctions.validateendtime();
                    // The time window is checked again at submit time, because the lot may have
                    // closed or not yet opened since the page was drawn. Each case alerts and
                    // returns without storing a bid.
                    if (eVal.ToString() != "1")
                    {
                        if (sVal.ToString() == "1")
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Auction not yet started');</script>", false);
                            return;
                        }
                    }
                    else
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Lot Over');</script>", false);
                        return;
                    }
                    string Autionoid;
                    Autionoid = Request.QueryString["Auctionid"].ToString();
                    getAuctionBiddingDetailsbuyer = new GetAuctionBiddingDetails();
                    getAuctionBiddingDetailsbuyer.AuctionId = Request.QueryString["Auctionid"].ToString();
                    getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();
                    DataTable dtAuctionbidderEnable1;
                    dtAuctionbidderEnable1 = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
                    if (dtAuctionbidderEnable1.Rows[0][0].ToString() == "N")
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                        return;
                    }
                    // Index 2 submits the value picked from the highest-bids dropdown as it
                    // stands; unlike the typed bid, there is no decrement or opening-price check
                    // here.
                    if (RadioButtonList1.SelectedIndex == 2)
                    {
                        double val = Convert.ToDouble(ddlBidValues.SelectedValue);
                        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                        getAuctionBiddingDetails.AuctionId = Autionoid;
                        getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        getAuctionBiddingDetails.Bidamount = val;
                        DataTable dtca = new DataTable();
                        // When the autobid count lookup returns any rows, the bidder's auction
                        // details are updated before the new bid is checked and inserted.
                        dtca = getAuctionBiddingDetails.CheckAutoBidcnt();
                        if (dtca.Rows.Count > 0)
                        {
                            getAuctionBiddingDetails.updateBuyerAuctionDetails();
                        }
                        // A non-zero result from CheckAutobidAmount means the amount clashes with
                        // an autobid. The bidder gets an alert and the page is refreshed; the bid
                        // is not inserted.
                        int checkauto = getAuctionBiddingDetails.CheckAutobidAmount();
                        if (checkauto == 0)
                        {
                            getAuctionBiddingDetails.insertBuyerBidValues();
                            txtAutobid.Text = string.Empty;
                        }
                        else
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                            PageSetupValue();
                            return;
                        }
                        PageSetupValue();
                        StringBuilder stb = new StringBuilder();
                        stb.Append(@"<script type=""text/javascript"">");
                        // On success the parent frame named "menu" is reloaded with the auction
                        // list page, passing Session["sellernamefq"]. If that session value is
                        // missing, ToString throws and the generic catch below handles it.
                        stb.Append(@"window.parent.frames['menu'].location=""multibidauctionlist.aspx?sellernamefq=" + Session["sellernamefq"].ToString() +
                           @""";");
                        stb.Append(@"</script>");
                        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);
                    }
                    else if (RadioButtonList1.SelectedIndex == 1)
                    {
                        // Index 1 follows the same store-and-refresh sequence as index 2, but
                        // takes its amount from the bidder's own-bid dropdown.
                        double val = Convert.ToDouble(ddlbidownvalue.SelectedValue);
                        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                        getAuctionBiddingDetails.AuctionId = Autionoid;
                        getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        getAuctionBiddingDetails.Bidamount = val;
                        DataTable dtca = new DataTable();
                        dtca = getAuctionBiddingDetails.CheckAutoBidcnt();
                        if (dtca.Rows.Count > 0)
                        {
                            getAuctionBiddingDetails.updateBuyerAuctionDetails();
                        }
                        int checkauto = getAuctionBiddingDetails.CheckAutobidAmount();
                        if (checkauto == 0)
                        {
                            getAuctionBiddingDetails.insertBuyerBidValues();
                            txtAutobid.Text = string.Empty;
                        }
                        else
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                            PageSetupValue();
                            return;
                        }
                        PageSetupValue();
                        StringBuilder stb = new StringBuilder();
                        stb.Append(@"<script type=""text/javascript"">");
                        stb.Append(@"window.parent.frames['menu'].location=""multibidauctionlist.aspx?sellernamefq=" + Session["sellernamefq"].ToString() +
                                    @""";");
                        stb.Append(@"</script>");
                        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);
                    }
                    else if (RadioButtonList1.SelectedIndex == 0)
                    {
                        
                        // An empty typed bid only raises the "Bid should not be blank" alert at
                        // the end of this branch.
                        if (TxtBid.Text != "")
                        {
                            // Refreshing the labels first makes the checks below compare against
                            // the current opening price, increment and last bid, not the values
                            // from the page as it was drawn earlier.
                            BindLinks();
                            String sss = TxtBid.Text.ToString();
                            // Non-numeric text throws here, before the decimal check, and the
                            // catch below turns the format error into the "numeric value" alert.
                            double ValVal1 = Convert.ToDouble(sss);
                            double ValVal = ValVal1;

                            if (TxtBid.Text != "")
                            {
                                // Whole numbers with a zero fraction pass: "4900.00" is accepted
                                // and "4900.5" is rejected. A trailing dot as in "4900." leaves an
                                // empty fraction; Convert.ToInt32 then throws, and the catch
                                // handles it as a format error.
                                if (TxtBid.Text.Contains("."))
                                {
                                    String[] SplitVal = TxtBid.Text.ToString().Split('.');
                                    String Des = SplitVal[0];
                                    String Pas = SplitVal[1];
                                    if (Convert.ToInt32(SplitVal[1].ToString()) != 0)
                                    {
                                        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", @"<script type='text/javascript'> alert('Decimal places not allowed');</script>", false);
                                        btnSubmit.Enabled = true;
                                        TxtBid.Text = string.Empty;
                                        BindLinks();
                                        return;
                                    }
                                }
                            }
                            
                            viewRegisterAuctions.Auctionid = Autionoid;
                            DataTable dt1 = new DataTable();
                            dt1 = viewRegisterAuctions.getbidincrement();
                            String v2 = ValVal.ToString();
                            // The bid must be larger than the increment itself. With an increment
                            // of 100, a bid of 100 is refused and 101 passes this check.
                            if (ValVal <= Convert.ToDouble(lblIncrement.Text))
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid value must be greater than Bid decrement');</script>", false);
                                TxtBid.Text = string.Empty;
                                btnSubmit.Enabled = true;
                                return;
                            }

                            // "0.00" in lblYourBid means the bidder has no earlier bid, so the
                            // next checks apply only to a repeat bid. Example: last bid 5000 and
                            // increment 100 give an upper limit of 4900. A bid of 4950 is refused,
                            // and 4900 is stored if it does not exceed the opening price.
                            if (lblYourBid.Text != "0.00")
                            {
                                if (ValVal > Convert.ToDouble(Convert.ToDouble(lblYourBid.Text) - Convert.ToDouble(lblIncrement.Text)))
                                {
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid value must be less than Your last register bid - Bid decrement');</script>", false);

                                    TxtBid.Text = string.Empty;
                                    btnSubmit.Enabled = true;
                                }
                                else if (ValVal > Convert.ToDouble(lblOPening.Text))
                                {
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid Value must be less than opening price');</script>", false);
                                    TxtBid.Text = string.Empty;
                                    btnSubmit.Enabled = true;
                                }
                                else if (ValVal <= Convert.ToDouble(Convert.ToDouble(lblYourBid.Text) - Convert.ToDouble(lblIncrement.Text)))
                                {
                                    getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                                    getAuctionBiddingDetails.AuctionId = Autionoid;
                                    getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                    getAuctionBiddingDetails.Bidamount = ValVal;
                                    DataTable dtca = new DataTable();
                                    dtca = getAuctionBiddingDetails.CheckAutoBidcnt();
                                    if (dtca.Rows.Count > 0)
                                    {
                                        getAuctionBiddingDetails.updateBuyerAuctionDetails();
                                    }

                                    int checkauto = getAuctionBiddingDetails.CheckAutobidAmount();
                                    if (checkauto == 0)
                                    {
                                        getAuctionBiddingDetails.insertBuyerBidValues();
                                        txtAutobid.Text = string.Empty;
                                        TxtBid.Text = string.Empty;
                                    }
                                    else
                                    {
                                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                                        TxtBid.Text = string.Empty;
                                        PageSetupValue();
                                        return;
                                    }
                                    PageSetupValue();
                                    // After a stored typed bid the box is reset to "0", after
                                    // PageSetupValue has redrawn the page.
                                    TxtBid.Text = "0";
                                    StringBuilder stb = new StringBuilder();
                                    stb.Append(@"<script type=""text/javascript"">");
                                    stb.Append(@"window.parent.frames['menu'].location=""multibidauctionlist.aspx?sellernamefq=" + Session["sellernamefq"].ToString() + @""";");
                                    stb.Append(@"</script>");
                                    System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);
                                }
                                else
                                {
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid value must be less than Your last Submit Bid - Bid decrement');</script>", false);
                                    TxtBid.Text = string.Empty;
                                    btnSubmit.Enabled = true;
                                }
                            }
                            else if (ValVal <= Convert.ToDouble(lblOPening.Text))
                            {
                                getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                                getAuctionBiddingDetails.AuctionId = Autionoid;
                                getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                                getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                getAuctionBiddingDetails.Bidamount = ValVal;
                                DataTable dtca = new DataTable();
                                dtca = getAuctionBiddingDetails.CheckAutoBidcnt();
                                if (dtca.Rows.Count > 0)
                                {
                                    getAuctionBiddingDetails.updateBuyerAuctionDetails();
                                }
                                int checkauto = getAuctionBiddingDetails.CheckAutobidAmount();
                                if (checkauto == 0)
                                {
                                    getAuctionBiddingDetails.insertBuyerBidValues();
                                    txtAutobid.Text = string.Empty;
                                    TxtBid.Text = string.Empty;
                                }
                                else
                                {
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                                    TxtBid.Text = string.Empty;
                                    PageSetupValue();
                                    return;
                                }
                                PageSetupValue();
                                TxtBid.Text = "0";
                                StringBuilder stb = new StringBuilder();
                                stb.Append(@"<script type=""text/javascript"">");
                                stb.Append(@"window.parent.frames['menu'].location=""multibidauctionlist.aspx?sellernamefq=" + Session["sellernamefq"].ToString() +
                                          @""";");
                                stb.Append(@"</script>");
                                System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);

                            }
                        }
                        else
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                        }
                    }
                    else if (RadioButtonList1.SelectedIndex == 3)
                    {
                        // Autobid sets a ceiling instead of a single bid. The bidder must already
                        // have a bid counted by checkAutoBidDetails, the value must be whole, it
                        // must be a multiple of the increment, and it must lie below both the
                        // current lowest minus the increment and the opening price.
                        if (txtAutobid.Text != "")
                        {
                            DataTable dtca = new DataTable();
                            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                            getAuctionBiddingDetails.AuctionId = Autionoid;
                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                            dtca = getAuctionBiddingDetails.checkAutoBidDetails();
                            // A count below 1 means the bidder has no earlier bid, so a first bid
                            // placed as autobid is refused.
                            if (Convert.ToInt32(dtca.Rows[0][0].ToString()) < 1)
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('First bid auotbid is not allowed.');</script>", false);
                                return;
                            }
                            if (txtAutobid.Text.Contains("."))
                            {
                                    String[] SplitVal = txtAutobid.Text.ToString().Split('.');
                                    String Des = SplitVal[0];
                                    String Pas = SplitVal[1];
                                    if (Convert.ToInt32(SplitVal[1].ToString()) != 0)
                                    {
                                        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", @"<script type='text/javascript'> alert('Decimal places not allowed');</script>", false);
                                        btnSubmit.Enabled = true;
                                        txtAutobid.Text = string.Empty;
                                        BindLinks();
                                        return;
                                    }
                            }
                            // This check uses the increment as the label showed it before this
                            // postback, because BindLinks only refreshes the labels afterwards.
                            // With an increment of 100, 4500 passes (4500 % 100 = 0) and 4550
                            // fails (remainder 50).
                            if (Convert.ToDouble(txtAutobid.Text) % Convert.ToDouble(Convert.ToDouble(lblIncrement.Text)) > 0)
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", @"<script type='text/javascript'> alert('Autobid must be in multiples of bid Decrement');</script>", false);
                                btnSubmit.Enabled = true;
                                txtAutobid.Text = string.Empty;
                                BindLinks();
                                return;
                            }

                            BindLinks();
                            String sss = txtAutobid.Text.ToString();
                            double ValVal1 = Convert.ToDouble(sss);
                            double ValVal = ValVal1;
                            viewRegisterAuctions.Auctionid = Autionoid;
                            DataTable dt1 = new DataTable();
                            dt1 = viewRegisterAuctions.getbidincrement();
                            String v2 = ValVal.ToString();
                            // Example: current lowest 5000 and increment 100 allow a ceiling of at
                            // most 4900. The next check also requires the ceiling to be strictly
                            // below the opening price.
                            if (ValVal > Convert.ToDouble(Convert.ToDouble(lblCurrentHighest.Text) - Convert.ToDouble(lblIncrement.Text)))
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid value must be Less than current lowest - Bid Decrement');</script>", false);
                                txtAutobid.Text = string.Empty;
                                btnSubmit.Enabled = true;
                            }
                            else if (ValVal >= Convert.ToDouble(lblOPening.Text))
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid Value must be Less than opening price - Bid Decrement');</script>", false);
                                txtAutobid.Text = string.Empty;
                                btnSubmit.Enabled = true;
                            }
                            else if (ValVal > Convert.ToDouble(Convert.ToDouble(lblOPening.Text) + Convert.ToDouble(lblIncrement.Text)))
                            {
                                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid value must be less than opening price - Bid Decrement');</script>", false);

                                txtAutobid.Text = string.Empty;
                                btnSubmit.Enabled = true;
                            }
                            else if (ValVal <= Convert.ToDouble(Convert.ToDouble(lblCurrentHighest.Text) - Convert.ToDouble(lblIncrement.Text)))
                            {
                                getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                                getAuctionBiddingDetails.AuctionId = Autionoid;
                                getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                                getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                getAuctionBiddingDetails.Bidamount = ValVal;
                                // Autobid values are stored through insertBuyerAutoBidValues
                                // rather than the normal bid insert. A non-zero clash result means
                                // the same amount already exists, so the bidder is alerted and the
                                // page refreshed.
                                int checkauto = getAuctionBiddingDetails.CheckAutobidAmount();
                                if (checkauto == 0)
                                {
                                    getAuctionBiddingDetails.insertBuyerAutoBidValues();
                                }
                                else
                                {
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Same Amount already inserted');</script>", false);
                                    txtAutobid.Text = string.Empty;
                                    PageSetupValue();
                                    return;
                                }
                                PageSetupValue();
                                StringBuilder stb = new StringBuilder();
                                stb.Append(@"<script type=""text/javascript"">");
                                stb.Append(@"window.parent.frames['menu'].location=""multibidauctionlist.aspx?sellernamefq=" + Session["sellernamefq"].ToString() +
                                          @""";");
                                stb.Append(@"</script>");
                                System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);
                            }
                        }
                        else
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid should not be blank');</script>", false);

                            txtAutobid.Text = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message text tells a parse failure (shown as "numeric value")
                // apart from every other error. Every other error is reported as a duplicate
                // amount. In both cases the page is refreshed.
                if (ex.Message.ToString() == "Input string was not in a correct format.")
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Bid amount should be numeric value');</script>", false);
                    txtAutobid.Text = string.Empty;
                    btnSubmit.Enabled = true;
                }
                else
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Same amount already inserted , Click on refresh button');</script>", false);
                    txtAutobid.Text = string.Empty;
                    btnSubmit.Enabled = true;
                }
                PageSetupValue();


            }
        }
    }
    /// <summary>
    /// Opens the photo preview page for this auction in a new window, with the id encoded the same
    /// way as in lnkAuctioniD_Click.
    /// </summary>
    protected void imgBtnPhoto_Click(object sender, ImageClickEventArgs e)
    {

        StringBuilder stb = new StringBuilder();
        stb.Append(@"<script type=""text/javascript"">");
        stb.Append(@"window.open(""AuctionPhotosPreview.aspx?AuctionId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Auctionid"].ToString())) + @""");");
        stb.Append(@"</script>");
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);
    }

    protected void grvMessages_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Manual refresh: reruns PageSetupValue and ignores any exception it throws.
    /// </summary>
    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
        try
        {
            PageSetupValue();
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Runs on each tick of the update timer, refreshing the screen and discarding errors the same
    /// way as the refresh link.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        try
        {
            PageSetupValue();
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Enables the control that matches the chosen bid mode and disables the others. hdnRadioBtn
    /// does not follow the index: index 0 sets "zero", 1 sets "two", 2 sets "one" and 3 sets
    /// "three". Index 0 keeps any text already typed, while the other modes clear TxtBid.
    /// </summary>
    protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (RadioButtonList1.SelectedIndex == 0)
        {
            ddlBidValues.Enabled = false;
            ddlbidownvalue.Enabled = false;
            TxtBid.Enabled = true;
            txtAutobid.Enabled = false;
            hdnRadioBtn.Value = "zero";
        }
        else if (RadioButtonList1.SelectedIndex == 2)
        {
            ddlBidValues.Enabled = true;
            TxtBid.Enabled = false;
            ddlbidownvalue.Enabled = false;
            TxtBid.Text = "";
            txtAutobid.Text = "";
            hdnRadioBtn.Value = "one";
        }
        else if (RadioButtonList1.SelectedIndex == 3)
        {
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = Request.QueryString["Auctionid"].ToString();
            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
            DataTable dtca = new DataTable();
            dtca = getAuctionBiddingDetails.checkAutoBidDetails();
            // The same first-bid rule as in btnSubmit_Click. If it fails, the method returns
            // before changing any controls, so the fields keep their earlier enabled state.
            if (Convert.ToInt32(dtca.Rows[0][0].ToString()) < 1)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('First bid auotbid is not allowed.');</script>", false);
                return;
            }
            ddlBidValues.Enabled = false;
            ddlbidownvalue.Enabled = false;
            TxtBid.Enabled = false;
            TxtBid.Text = "";
            txtAutobid.Enabled = true;
            hdnRadioBtn.Value = "three";
        }
        else if (RadioButtonList1.SelectedIndex == 1)
        {
            ddlbidownvalue.Enabled = true;
            ddlBidValues.Enabled = false;
            TxtBid.Enabled = false;
            TxtBid.Text = "";
            txtAutobid.Text = "";
            txtAutobid.Enabled = false;
            hdnRadioBtn.Value = "two";
        }
    }

    /// <summary>
    /// Both frame callbacks only rerun PageSetupValue. Unlike the timer and refresh handlers, they
    /// let exceptions propagate.
    /// </summary>
    protected void GetFrameTime(object sender, EventArgs e)
    {
        PageSetupValue();
    }
    protected void GetFrameTime2(object sender, EventArgs e)
    {

        PageSetupValue();
    }
    

    /// <summary>
    /// Opens this bidder's bid history page in a new window, encoding the id the same way as the
    /// other link handlers.
    /// </summary>
    protected void lnkbidHisotry_Click(object sender, EventArgs e)
    {
        StringBuilder stb = new StringBuilder();
        stb.Append(@"<script type=""text/javascript"">");
        stb.Append(@"window.open(""BidderBidHistory.aspx?AuctionId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Auctionid"].ToString())) + @""");");
        stb.Append(@"</script>");
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);
        

    }
    /// <summary>
    /// Opens the graph page for this auction in a new window.
    /// </summary>
    protected void lnksuppliergraph_Click(object sender, EventArgs e)
    {
        StringBuilder stb = new StringBuilder();
        stb.Append(@"<script type=""text/javascript"">");
        stb.Append(@"window.open(""graph.aspx?AuctionId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Auctionid"].ToString())) + @""");");
        stb.Append(@"</script>");
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);
    }
    /// <summary>
    /// Posts a broadcast message from this supplier with MessageTo "A" and MessageFrom "S". A blank
    /// message is refused with an alert. When the insert returns true, the message grid is reloaded
    /// and the text box cleared; a false return leaves the page unchanged and shows no alert.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionViewOnlinePreview.MessageTo = "A";
            auctionViewOnlinePreview.MessageFrom = "S";
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);
            if (txtMessage.Text.ToString() == "")
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }
            else
                auctionViewOnlinePreview.Message = txtMessage.Text.ToString();

            if (auctionViewOnlinePreview.InsertOnlineAuctionMessagefromsupplier())
            {
                AuctionMessages();
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", @"<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                txtMessage.Text = "";
            }
        }
    }
}
