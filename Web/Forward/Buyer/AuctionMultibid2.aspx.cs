/*
 * Runs the live bidding screen a supplier sees for one auction lot, named by the Auctionid query
 * string value. Page_Load first handles a side POST that carries a clientIp form field: it stores
 * the value in session, and the bid methods later send it as the bid's IP address. It then checks
 * Supplierid and may redirect to prebid or rank-bidding pages, based on flags from the business
 * layer. PageSetupValue is the central refresh routine. It checks whether the lot has started or
 * ended, then fills the labels, dropdowns, messages and autobid indicators, and it runs again
 * after bid attempts, the refresh link and timer ticks. btnSubmit_Click checks the chosen bid mode
 * against the values BindLinks wrote into the labels, then stores the bid through
 * GetAuctionBiddingDetails.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Text;
using BusinessLayer;

public partial class Forward_Buyer_AuctionMultibid2 : System.Web.UI.Page
{

    /// <summary>
    /// Shared business object reused by Page_Load, PageSetupValue, BindLinks, the two dropdown
    /// binders and btnSubmit_Click. Its Auctionid, MemberId and bidderid properties are set before
    /// calls and keep their values afterwards. For that reason bindget3highest depends on Auctionid
    /// having been set earlier in the same request.
    /// </summary>
    private BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    /// <summary>
    /// Serves the start and end times, the message list and the message broadcast. AuctionId is
    /// reset before each of those uses.
    /// </summary>
    private BusinessLayer.AuctionViewOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();
    /// <summary>
    /// Used only by getTaxData to load the tax rows for the lot.
    /// </summary>
    BusinessLayer.AuctionItemDetailsPreview auctionItemDetailsPreview = new BusinessLayer.AuctionItemDetailsPreview();
    /// <summary>
    /// Replaced with a new instance before each use in PageSetupValue, btnSubmit_Click and
    /// RadioButtonList1_SelectedIndexChanged, so no bid state carries over between those calls.
    /// </summary>
    private BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetails;
    /// <summary>
    /// Separate instance used in btnSubmit_Click only for the bidder-enabled checks, which run
    /// before any bid branch.
    /// </summary>
    private BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer;
    /// <summary>
    /// Overwritten in turn by BindLinks, bindget3highest and bindget3highestown. After
    /// PageSetupValue it therefore holds the supplier's own-bid values, not the registration
    /// details.
    /// </summary>
    private DataTable dtRegisterAuction;
    private DataTable dtRegisterAuctionsupcurrency;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A POST with a non-empty clientIp field is answered on its own, before any control is
        // touched. The session gets the value, the reply body is just OK, and the rest of the page
        // life cycle is skipped.
        if (Request.HttpMethod == "POST" && !string.IsNullOrEmpty(Request.Form["clientIp"]))
        {
            string clientIp = Request.Form["clientIp"];
            // btnSubmit_Click reads this key for every bid and falls back to the text "(none yet)"
            // when no such POST has arrived in this session.
            Session["ClientReportedPublicIp"] = clientIp;
            Response.Clear();
            Response.Write("OK");
            Response.End();
            return;
        }

        // Added on every request, postbacks included. btnSubmit_Click separately requires the
        // posted hdnbox field to equal Yes before it does anything.
        btnSubmit.Attributes.Add("onclick", "getMessage()");
        // Only the first GET runs the session check, the redirects and the initial binding.
        // Postbacks rely on event handlers, which call PageSetupValue themselves.
        if (!IsPostBack)
        {

            // A missing or blank Supplierid sends the user to the logout page. Both inner branches
            // perform the same redirect.
            if (Session["Supplierid"] == null || Session["Supplierid"].ToString().Trim() == "")
            {
                if (Session["Supplierid"] == null)
                {
                    Response.Redirect("~/IndexLogout.aspx");
                    return;
                }
                else if (Session["Supplierid"].ToString().Trim() == "")
                {
                    Response.Redirect("~/IndexLogout.aspx");
                    return;
                }
            }
            else
            {
                // Any query string key enters this branch. Auctionid is then read without a null
                // check, so it is expected to be present whenever the query string is non-empty.
                if (Request.QueryString.Count > 0)
                {
                    // This entry makes ViewState non-empty. PageSetupValue and btnSubmit_Click
                    // test that before doing their main work on later requests.
                    this.ViewState["Auctionid"] = Request.QueryString["Auctionid"].ToString();

                    DataTable dt = new DataTable();
                    viewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();
                    viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                    // Only row 0 is read. Column 1 equal to 1 keeps the user here. Column 1 equal
                    // to 2 with column 3 equal to 1 goes to the single prebid page. Column 1 equal
                    // to 3 with column 2 equal to 0 goes to the multiline prebid page. Every other
                    // combination also stays on this page.
                    dt = viewRegisterAuctions.getauctionSinglePrebidlockflag();
                    if (dt.Rows[0][1].ToString().Trim() != "1")
                    {
                        if (dt.Rows[0][3].ToString().Trim() == "1" && dt.Rows[0][1].ToString().Trim() == "2")
                        {
                            // Response.Redirect with one argument ends the request, so nothing
                            // after it runs for this user.
                            Response.Redirect("SubmitSinglePrebid.aspx?auctionid=" + Request.QueryString["auctionid"].ToString());
                        }
                        else if (dt.Rows[0][2].ToString().Trim() == "0" && dt.Rows[0][1].ToString().Trim() == "3")
                        {
                            Response.Redirect("MultilinePrebid.aspx?auctionid=" + Request.QueryString["auctionid"].ToString());
                        }
                    }
               

                    //rank flag for display event flup option
                    DataTable dtrankbid = new DataTable();
                    // Uses the Auctionid set just above. A first cell of 1 moves the user to the
                    // rank-bidding variant of this page.
                    dtrankbid = viewRegisterAuctions.getrankbiddingflag();
                    if (dtrankbid.Rows[0][0].ToString().Trim() == "1")
                    {
                        Response.Redirect("AuctionMultibid2forrank.aspx?auctionid=" + Request.QueryString["Auctionid"].ToString());
                        return;
                    }

                    // Reached only on the first GET, after every redirect check has passed.
                    PageSetupValue();
                }
                else
                {
                    Response.Clear();
                    // Without any query string, the reply is only this prompt markup. The response
                    // ends before the page's own controls render.
                    Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td style='font-family:Verdana; font-size:X-small;font-weight: normal'><b>CLICK ON AUCTION ID TO SEE AUCTION DETAILS</td></tr></table></b>");
                    Response.End();
                }
            }
        }

    }

    public void PageSetupValue()
    {

        // Local object used for the percent-unit flag and the hide-quantity flag of this lot.
        BusinessLayer.BLAuctionItemUpdate blAuctionItemUpdate = new BusinessLayer.BLAuctionItemUpdate();
        DataTable dt = new DataTable();

        btnSubmit.Enabled = true;
        // Checks the uid session key, which differs from the Supplierid key that Page_Load checks.
        // Either missing key leads to the logout page.
        if (Session["uid"] == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
            return;
        }
        else
        {

            // When ViewState is empty, the method only re-enables btnSubmit and binds nothing.
            if (this.ViewState.Count > 0)
            {
                viewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();
                DataTable dtrankbid = new DataTable();
                // Repeats the rank-bidding check from Page_Load so that postbacks, refresh clicks
                // and timer ticks also move to the rank page if the flag becomes 1 later.
                dtrankbid = viewRegisterAuctions.getrankbiddingflag();
                if (dtrankbid.Rows[0][0].ToString().Trim() == "1")
                {
                    Response.Redirect("AuctionMultibid2forrank.aspx?auctionid=" + Request.QueryString["Auctionid"].ToString());
                }
                // Both calls return strings. Judging by the branches below, 1 from validateendtime
                // means the lot is over, and 1 from Validatestarttime means it has not started.
                string startvalidate = viewRegisterAuctions.Validatestarttime();
                string endvalidate = viewRegisterAuctions.validateendtime();
                blAuctionItemUpdate.AuctionId = Request.QueryString["Auctionid"].ToString();
                // When the first cell of GetPercentVal is "%", all four unit labels switch to
                // percent. Otherwise they keep whatever text they already have.
                dt = blAuctionItemUpdate.GetPercentVal();

                DataTable dtqtyhideflag = blAuctionItemUpdate.gethideqtystatus();

                // A hide flag of 0 shows both quantity labels. Any other value hides them.
                if (dtqtyhideflag.Rows[0][0].ToString() == "0")
                {
                    this.lblQty.Visible = true;

                    lblqt.Visible = true;
                }
                else
                {
                    this.lblQty.Visible = false;

                    this.lblqt.Visible = false;
                }
                if (dt.Rows[0][0].ToString().Trim() == "%")
                {
                    lblOpval.Text = "%";
                    lblBidval.Text = "%";
                    lblincval.Text = "%";
                    lblmyval.Text = "%";
                }



                // Three outcomes. Not ended and started binds the live view. Not ended and not
                // started writes a waiting message. Ended writes Lot Over. The end check wins, so
                // an ended lot shows Lot Over whatever the start flag says.
                if (endvalidate.ToString() != "1")
                {
                    if (startvalidate.ToString() != "1")
                    {
                        // Order matters. BindLinks fills lblYourBid, lblRank and
                        // lblCurrentHighest, which the indicator block below compares. It also
                        // sets MemberId, which the later calls on viewRegisterAuctions share.
                        BindLinks();
                        AuctionBidTimePreview();
                        bindget3highest();
                        bindget3highestown();
                        getTaxData();
                        AuctionMessages();
                        DataTable dtbuyauto = new DataTable();
                        DataTable dtbuyauto1 = new DataTable();
                        //on going bidding bind
                        getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
                        getAuctionBiddingDetails.AuctionId = Request.QueryString["Auctionid"].ToString();
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        // Holds the supplier's stored autobid row. Its Ceiling column is checked
                        // at the end of this block to preselect autobid mode.
                        dtbuyauto = getAuctionBiddingDetails.getOnlineAuctionBidValues();
                       //seller autobid check
                        //autobid status validate

                       

                        DataTable dtsellerautoflg = new DataTable();
                        DataTable dtsellermanualflg = new DataTable();
                        // Each table's first cell is read as an integer count. A positive seller
                        // autobid count enables the autobid controls. A positive seller manual
                        // count locks the typed-bid option.
                        dtsellerautoflg = getAuctionBiddingDetails.checksellerautobid();
                        dtsellermanualflg = getAuctionBiddingDetails.checksellermanualbid();

                        if (Convert.ToInt32(dtsellerautoflg.Rows[0][0].ToString()) > 0)
                        {

                            if (RadioButtonList1.Items.Count == 2)
                            {
                                RadioButtonList1.Items.Add(RadioButtonList1.Items.FindByValue("autobid"));
                            }


                        

                            // The typed-bid lock is applied the same way in both branches: the
                            // Enter Bid item is disabled and TxtBid becomes read-only.
                            if (Convert.ToInt32(dtsellermanualflg.Rows[0][0].ToString()) > 0)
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
                            // Two Y/N columns. Column 0 chooses between the green and red your-bid
                            // flags, and column 1 between the green and red rank flags, with green
                            // for Y.
                            DataTable dtinautbidflg = getAuctionBiddingDetails.checkautobidflag();

                            // These are text comparisons against what BindLinks rendered. When the
                            // rank is hidden, lblRank is "-", so this no-bid case cannot match,
                            // and the Y/N flags below decide instead.
                            if (lblYourBid.Text.ToString() == "0.00" && lblRank.Text.ToString() == "0" && lblCurrentHighest.Text.ToString() == "0.00")
                            {
                                ybflggreen.Visible = false;
                                ybflgred.Visible = false;
                                rflggreen.Visible = false;
                                rflgred.Visible = false;
                                lblmn.Visible = false;
                            }
                            else
                            {
                                // Example: a row of Y then N shows the green your-bid flag and the
                                // red rank flag. A value pair outside the four listed leaves the
                                // flags as they were.
                                if (dtinautbidflg.Rows[0][0].ToString() == "Y" && dtinautbidflg.Rows[0][1].ToString() == "Y")
                                {
                                    ybflggreen.Visible = true;
                                    ybflgred.Visible = false;
                                    rflggreen.Visible = true;
                                    rflgred.Visible = false;
                                    lblmn.Visible = true;
                                }
                                else if (dtinautbidflg.Rows[0][0].ToString() == "Y" && dtinautbidflg.Rows[0][1].ToString() == "N")
                                {
                                    ybflggreen.Visible = true;
                                    ybflgred.Visible = false;
                                    rflggreen.Visible = false;
                                    rflgred.Visible = true;
                                    lblmn.Visible = true;
                                }
                                else if (dtinautbidflg.Rows[0][0].ToString() == "N" && dtinautbidflg.Rows[0][1].ToString() == "Y")
                                {
                                    ybflggreen.Visible = false;
                                    ybflgred.Visible = true;
                                    rflggreen.Visible = true;
                                    rflgred.Visible = false;
                                    lblmn.Visible = true;
                                }
                                else if (dtinautbidflg.Rows[0][0].ToString() == "N" && dtinautbidflg.Rows[0][1].ToString() == "N")
                                {
                                    ybflggreen.Visible = false;
                                    ybflgred.Visible = true;
                                    rflggreen.Visible = false;
                                    rflgred.Visible = true;
                                    lblmn.Visible = true;
                                }

                            }
                        }
                        else
                        {
                            //remove autobid option from radio button
                            if (RadioButtonList1.Items.Count == 4)
                            {

                                RadioButtonList1.Items.Remove(RadioButtonList1.Items.FindByValue("Autobid"));
                            }
                                //manual bid control validate
                                if (Convert.ToInt32(dtsellermanualflg.Rows[0][0].ToString()) > 0)
                            {
                                RadioButtonList1.Items.FindByValue("Enter Bid").Enabled = false;
                                TxtBid.ReadOnly = true;
                            }
                            else
                            {
                                RadioButtonList1.Items.FindByValue("Enter Bid").Enabled = true;
                                TxtBid.ReadOnly = false;
                            }
                            // Without seller autobid, the ceiling box and every indicator image
                            // and flag are hidden.
                            txtAutobid.Visible = false;
                            Image1.Visible = false;
                            Image2.Visible = false;
                            ybflggreen.Visible = false;
                            ybflgred.Visible = false;
                            rflggreen.Visible = false;
                            rflgred.Visible = false;
                            lblmn.Visible = false;
                        }
                        dtsellerautoflg = null;

                        //pop showing autobid value if exists
                        if (dtbuyauto.Rows.Count > 0 && float.Parse(dtbuyauto.Rows[0]["Ceiling"].ToString()) != 0)
                        {
                            // Index 3 requires the list to hold four items at this point.
                            RadioButtonList1.SelectedIndex = 3;
                            txtAutobid.Text = dtbuyauto.Rows[0]["Ceiling"].ToString();
                            txtAutobid.Enabled = true;
                            ddlBidValues.Enabled = false;
                            lblmn.Visible = true;
                            // The hidden field mirrors the selected mode as a word (zero, one,
                            // two, three). RadioButtonList1_SelectedIndexChanged sets the same
                            // words.
                            hdnRadioBtn.Value = "three";
                        }
                    }
                    else
                    {
                        Response.Clear();
                        Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td ><div style='color:Green'><b>Lot not yet started</div></td></tr></table></b>");
                        // The Refresh header makes the browser reload the page every 20 seconds,
                        // so it switches to the live view once the lot starts.
                        this.Context.Response.AppendHeader("Refresh", "20"); //refresh the page for every 20 sec
                        Response.End();
                    }

                }
                else
                {
                    Response.Clear();
                    // Both branches write the same Lot Over markup. The first one also clears the
                    // ItemDescrption session entry.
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
    }
#region Bind Tax Details

    public void getTaxData()
    {
        DataTable dt = new DataTable();
        // Reads TaxAmount from the seventh row (index 6) into lblGST. A non-empty result is
        // therefore expected to hold at least seven tax rows.
        auctionItemDetailsPreview.AuctionId = Request.QueryString["Auctionid"].ToString();
        dt = auctionItemDetailsPreview.BindAAuctionTaxDetails();
        if (dt.Rows.Count > 0)
        {
            lblGST.Text = dt.Rows[6]["TaxAmount"].ToString();
        }
    }
#endregion
#region Bind Auction Related Details
    //Bind Auction Labels
    public void BindLinks()
    {
        // Loads the lot's registration row into the labels. btnSubmit_Click parses these labels as
        // numbers and calls this method again before validating a bid, so its checks use current
        // values rather than those of the previous render.
        dtRegisterAuction = new DataTable();
        dtRegisterAuctionsupcurrency = new DataTable();
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();
        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetailsAuctionId();
        dtRegisterAuctionsupcurrency = viewRegisterAuctions.getsuppliercurrency();
        viewRegisterAuctions.getEMDStatusAuction();
        DataTable dtrankvisblebyflag = viewRegisterAuctions.getauctionSingleRankvisbleflag();

        // With no registration row, the reply becomes a No lot available message and the request
        // ends.
        if (dtRegisterAuction.Rows.Count > 0)
        {
            lblAuctionid.Text = HttpUtility.HtmlEncode(Request.QueryString["Auctionid"].ToString());
            string[] Temp;
            char[] spltArraySpace = { ':' };
            string Auctiontype = dtRegisterAuction.Rows[0]["ItemName"].ToString();
            Temp = Auctiontype.Split(spltArraySpace);
            // Type ids 1, 2 and 3 all display the same reverse-auction caption. Any other id shows
            // a dash.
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
            lblCurrentHighest.Text = dtRegisterAuction.Rows[0]["bidamounthighest"].ToString();
            lblYourBid.Text = dtRegisterAuction.Rows[0]["bidamount1"].ToString();

            // The first cell of the visibility flag table is read as a count. A positive count
            // shows the srno1 rank, and zero shows a dash.
            int isrankbidvisible = Convert.ToInt32(dtrankvisblebyflag.Rows[0][0].ToString());

            //rank based on flag
            if (isrankbidvisible > 0)
            {
                lblRank.Text = dtRegisterAuction.Rows[0]["srno1"].ToString().Trim();
                //rank validate for yellow color
                if (lblRank.Text == "L1")
                {
                    lblRank.BackColor = Color.Yellow;
                }
                else
                {
                    // BackColor persists in ViewState across postbacks, so without this reset a
                    // rank that was L1 earlier would stay yellow.
                    lblRank.BackColor = System.Drawing.Color.Empty;
                }
            }
            else
            {
                lblRank.Text = "-";
            }
            lblQty.Text = dtRegisterAuction.Rows[0]["Quantity"].ToString();
            lblUOM.Text = dtRegisterAuction.Rows[0]["unitofmeasurement"].ToString();
            lbluom1.Text = dtRegisterAuction.Rows[0]["unitofmeasurement"].ToString();
            lblLocation.Text = dtRegisterAuction.Rows[0]["location"].ToString();
            lblDescription.Text = dtRegisterAuction.Rows[0]["description"].ToString();

            lblbrand.Text = dtRegisterAuction.Rows[0]["brand"].ToString();
            lblcomdt.Text = dtRegisterAuction.Rows[0]["compdate"].ToString();
            lblcurrency.Text = dtRegisterAuction.Rows[0]["CurrencyId"].ToString();
        }
        else
        {
            Response.Clear();
            Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td><font color='#0000FF'><b>No lot available</b></font></td></tr></table>");
            Response.End();
        }
    }//functon
#endregion
#region Bind Date Time Details
    public void AuctionBidTimePreview()
    {
        BindOnlineBidDateTimeDetails();
    }

    //Bind Date &Time Details
    public void BindOnlineBidDateTimeDetails()
    {
        DataTable dt = new DataTable();
        // StartTime and EndTime are parsed with DateTime.Parse under the current culture. The
        // labels show only the time of day, so the date part is not displayed.
        auctionViewOnlinePreview.AuctionId = Request.QueryString["Auctionid"].ToString();
        dt = auctionViewOnlinePreview.GetOnlineBidDateTimeDetails();
        if (dt.Rows.Count > 0)
        {
            DateTime date;

            date = DateTime.Parse(dt.Rows[0]["StartTime"].ToString());

            DateTime date1;

            date1 = DateTime.Parse(dt.Rows[0]["EndTime"].ToString());

            // Storing EndDate also adds an entry to ViewState on every bind.
            this.ViewState["EndDate"] = date1;


            lblStartTime.Text = date.ToLongTimeString();
            lblEndtime.Text = date1.ToLongTimeString();
        }
    }

#endregion
#region Bind Three Lowest Bids
    private void bindget3highest()
    {
        dtRegisterAuction = new DataTable();
        // Relies on viewRegisterAuctions.Auctionid already being set by the caller's earlier
        // steps. No property is set here.
        dtRegisterAuction = viewRegisterAuctions.getcurrentHighest3();

        if (dtRegisterAuction.Rows.Count > 0)
        {

            // The list is cleared only when new rows exist, so an empty result leaves the previous
            // items in place.
            ddlBidValues.Items.Clear();
            ddlBidValues.DataSource = dtRegisterAuction;
            ddlBidValues.DataBind();
        }
    }

    private void bindget3highestown()
    {
        dtRegisterAuction = new DataTable();
        // bidderid narrows the query to the logged-in supplier's own values, which fill
        // ddlbidownvalue.
        viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
        dtRegisterAuction = viewRegisterAuctions.getcurrentHighestown3();

        if (dtRegisterAuction.Rows.Count > 0)
        {

            ddlbidownvalue.Items.Clear();
            ddlbidownvalue.DataSource = dtRegisterAuction;
            ddlbidownvalue.DataBind();
        }
    }
#endregion
#region Bind Remarks
    public void AuctionMessages()
    {
        try
        {
            DataTable dt = new DataTable();
            auctionViewOnlinePreview.AuctionId = Request.QueryString["Auctionid"].ToString();
            // Convert.ToInt32 throws on a non-numeric Supplierid. The empty catch below then
            // leaves the grid with its previous contents.
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);
            dt = auctionViewOnlinePreview.GetAuctionMessagesforbidder();

            // Extra display column added after loading, holding a bold label for each message.
            DataColumn dc = new DataColumn("MsgCnt");
            dt.Columns.Add(dc);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Numbering counts down, so the first row gets the highest number. Example:
                    // with 3 rows, row 0 reads Msg 3, row 1 Msg 2 and row 2 Msg 1.
                    dt.Rows[i]["MsgCnt"] = "<b>Msg " + (dt.Rows.Count - i) + " :</b>";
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
#region Show Lot Details
    protected void lnkAuctioniD_Click(object sender, EventArgs e)
    {

        StringBuilder sb = new StringBuilder();
        // The auction id reaches AuctionDetails.aspx through session, not the URL, so the new
        // window depends on the same session.
        Session["auctionidurl"] = Request.QueryString["Auctionid"].ToString();
        sb.Append("<script type=\"text/javascript\">");
        sb.Append("window.open(\"AuctionDetails.aspx\");");
        sb.Append("</script>");
        // Most scripts on this page register under the same type and key "temp". ScriptManager
        // keeps only the first registration for a given type and key in one request, so a later
        // alert under "temp" in the same request is dropped.
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", sb.ToString(), false);
    }
#endregion
#region Place Bid
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Without the posted hdnbox value Yes, the click does nothing at all: no alert and no
        // refresh.
        if (Request.Form["hdnbox"] == "Yes")
        {

            try
            {
                // The button stays disabled on every return that does not call PageSetupValue or
                // re-enable it directly: not enabled, not started, lot over, and a first-bid
                // autobid. It comes back on the next refresh or timer tick.
                btnSubmit.Enabled = false;
                if (this.ViewState.Count > 0)
                {
                    getAuctionBiddingDetailsbuyer = new BusinessLayer.GetAuctionBiddingDetails();
                    getAuctionBiddingDetailsbuyer.AuctionId = Request.QueryString["Auctionid"].ToString();
                    getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();

                    // A first cell of N means the supplier is barred from bidding. The alert is
                    // shown and no bid is stored.
                    DataTable dtvalidatebidder = getAuctionBiddingDetailsbuyer.CheckBidderEnable();

                    if (dtvalidatebidder.Rows[0][0].ToString() == "N")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                        return;
                    }

                    string AuctionId = Request.QueryString["Auctionid"].ToString();
                    viewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();
                    // Rechecked on submit so that a bid posted after the lot ended or before it
                    // started gets an alert instead of being stored.
                    string startvalidateauctionstart = viewRegisterAuctions.Validatestarttime();
                    string endvalidate = viewRegisterAuctions.validateendtime();
                    if (endvalidate.ToString() != "1")
                        {
                            if (startvalidateauctionstart.ToString() == "1")
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction not yet started');</script>", false);
                                return;
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Lot Over');</script>", false);
                            return;
                        }
                    AuctionId = Request.QueryString["Auctionid"].ToString();
                    getAuctionBiddingDetailsbuyer = new BusinessLayer.GetAuctionBiddingDetails();
                    getAuctionBiddingDetailsbuyer.AuctionId = Request.QueryString["Auctionid"].ToString();
                    getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();
                    // The enable check runs again with a fresh instance right before the bid
                    // branches. This second check guards all four bid modes.
                    DataTable dtvalidatebidder1 = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
                                    
                    
                   

                    if (dtvalidatebidder1.Rows[0][0].ToString() == "N")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                        return;
                    }
                    //Placing Bid
                    //selection ddl
                    if (RadioButtonList1.SelectedIndex == 1)
                    {
                        double bidamount;
                        bidamount = Convert.ToDouble(ddlBidValues.SelectedValue);

                        getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
                        getAuctionBiddingDetails.AuctionId = AuctionId;
                        object ip1 = Session["ClientReportedPublicIp"];
                        // The IP comes from the clientIp side POST stored in session, or is "(none
                        // yet)" if that never arrived.
                        getAuctionBiddingDetails.IPAddress = (ip1 != null) ? ip1.ToString() : "(none yet)";
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        getAuctionBiddingDetails.Bidamount = bidamount;

                        DataTable dtAutobegin = new DataTable();
                        // When CheckAutoBidcnt returns any rows, updateBuyerAuctionDetails runs
                        // before the duplicate checks and the insert.
                        dtAutobegin = getAuctionBiddingDetails.CheckAutoBidcnt();
                        if (dtAutobegin.Rows.Count > 0)
                        {
                            getAuctionBiddingDetails.updateBuyerAuctionDetails();
                        }

                        //matchauto check
                        int matchautocnt = getAuctionBiddingDetails.CheckAutobidAmount();

                        if (matchautocnt == 0)
                        {
                            getAuctionBiddingDetails.AuctionId = AuctionId;
                            getAuctionBiddingDetails.Bidamount = bidamount;
                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                            // Checksamebid returning "0" is the only case that inserts. Any other
                            // string shows the same-amount alert.
                            string sameamt = getAuctionBiddingDetails.Checksamebid();
                            if (sameamt == "0")
                            {

                                getAuctionBiddingDetails.insertBuyerBidValues();
                                txtAutobid.Text = string.Empty;
                                TxtBid.Text = string.Empty;

                                // Rebinding after the insert refreshes the labels, both dropdowns
                                // and the indicator flags with the new standings, and re-enables
                                // btnSubmit.
                                PageSetupValue();

                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same Bid Amount  not Allowed');</script>", false);
                                txtAutobid.Text = string.Empty;
                                TxtBid.Text = string.Empty;
                                PageSetupValue();
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                            PageSetupValue();
                            txtAutobid.Text = string.Empty;
                            TxtBid.Text = string.Empty;
                        }
                    }
                    else if (RadioButtonList1.SelectedIndex == 2)
                    {
                        double bidamount;
                        // Index 2 runs the same sequence as index 1, but takes the amount from the
                        // supplier's own-values dropdown.
                        bidamount = Convert.ToDouble(ddlbidownvalue.SelectedValue);

                        getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
                        getAuctionBiddingDetails.AuctionId = AuctionId;
                        object ip1 = Session["ClientReportedPublicIp"];
                        getAuctionBiddingDetails.IPAddress = (ip1 != null) ? ip1.ToString() : "(none yet)";
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        getAuctionBiddingDetails.Bidamount = bidamount;

                        DataTable dtAutobegin = new DataTable();
                        dtAutobegin = getAuctionBiddingDetails.CheckAutoBidcnt();
                        if (dtAutobegin.Rows.Count > 0)
                        {
                            getAuctionBiddingDetails.updateBuyerAuctionDetails();
                        }

                        //matchauto check
                        int matchautocnt = getAuctionBiddingDetails.CheckAutobidAmount();

                        if (matchautocnt == 0)
                        {
                            getAuctionBiddingDetails.AuctionId = AuctionId;
                            getAuctionBiddingDetails.Bidamount = bidamount;
                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                            string sameamt = getAuctionBiddingDetails.Checksamebid();
                            if (sameamt == "0")
                            {
                                getAuctionBiddingDetails.insertBuyerBidValues();
                                txtAutobid.Text = string.Empty;
                                TxtBid.Text = string.Empty;
                                PageSetupValue();
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same Bid Amount not Allowed');</script>", false);
                                txtAutobid.Text = string.Empty;
                                TxtBid.Text = string.Empty;
                                PageSetupValue();
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                            txtAutobid.Text = string.Empty;
                            TxtBid.Text = string.Empty;
                            PageSetupValue();
                        }

                    }

                    else if (RadioButtonList1.SelectedIndex == 0)
                    {

                        if (TxtBid.Text != "")
                        {
                            // Reloads the labels from the database before validating, so the
                            // comparisons below use the current opening price, decrement and own
                            // bid.
                            BindLinks();
                            string val = TxtBid.Text.ToString();
                            double validated = Convert.ToDouble(val);
                            double bidamount = validated;
                            if (TxtBid.Text != "")
                            {
                                // Only an all-zero fraction passes. Example: "1200.00" continues,
                                // and "1200.50" is rejected. "1200." leaves an empty fraction,
                                // Convert.ToInt32 throws, and the user gets the numeric-value
                                // alert.
                                if (TxtBid.Text.Contains("."))
                                {
                                    string val1 = TxtBid.Text.ToString();
                                    string[] value1 = val1.Split('.');
                                    string value = value1[0];
                                    string val2 = value1[1];
                                    if (Convert.ToInt32(value1[1].ToString()) != 0)
                                    {
                                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Decimal places not allowed');</script>", false);
                                        btnSubmit.Enabled = true;
                                        TxtBid.Text = string.Empty;
                                        BindLinks();

                                        return;
                                    }
                                }

                            }
                           

                            viewRegisterAuctions.Auctionid = AuctionId;
                            DataTable dtIncr = new DataTable();
                            dtIncr = viewRegisterAuctions.getbidincrement();
                            string getbid = bidamount.ToString();


                            //Buyerbid>Bid decrement
                            if (bidamount <= Convert.ToDouble(lblIncrement.Text))
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be greater than Bid decrement');</script>", false);
                                TxtBid.Text = string.Empty;
                                btnSubmit.Enabled = true;
                                return;
                            }


                            //yourbid value
                            if (lblYourBid.Text != "0.00")
                            {
                                // Example: own bid 1000 and decrement 50 give a ceiling of 950. A
                                // bid of 960 is rejected, and 950 moves on to the opening-price
                                // check.
                                if (bidamount > Convert.ToDouble(Convert.ToDouble(lblYourBid.Text) - (Convert.ToDouble(lblIncrement.Text))))
                                {

                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than Your last register bid - Bid decrement');</script>", false);
                                    TxtBid.Text = string.Empty;
                                    btnSubmit.Enabled = true;
                                }
                                else if (bidamount > Convert.ToDouble(lblOPening.Text)) //lot opening with input data
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Value must be less than opening price');</script>", false);
                                    TxtBid.Text = string.Empty;
                                    btnSubmit.Enabled = true;
                                }
                                else
                                {
                                    if (bidamount <= Convert.ToDouble(Convert.ToDouble(lblYourBid.Text) - (Convert.ToDouble(lblIncrement.Text))))
                                    {
                                        // Once the bounds pass, the typed bid follows the same
                                        // autobid-count update, autobid-match check and
                                        // same-amount check as the dropdown modes before
                                        // insertBuyerBidValues.
                                        getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
                                        getAuctionBiddingDetails.AuctionId = AuctionId;
                                        object ip1 = Session["ClientReportedPublicIp"];
                                        getAuctionBiddingDetails.IPAddress = (ip1 != null) ? ip1.ToString() : "(none yet)";
                                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                        getAuctionBiddingDetails.Bidamount = bidamount;

                                        DataTable dtAutobegin = new DataTable();
                                        dtAutobegin = getAuctionBiddingDetails.CheckAutoBidcnt();
                                        if (dtAutobegin.Rows.Count > 0)
                                        {
                                            getAuctionBiddingDetails.updateBuyerAuctionDetails();
                                        }

                                        //matchauto check
                                        int matchautocnt = getAuctionBiddingDetails.CheckAutobidAmount();

                                        if (matchautocnt == 0)
                                        {
                                            getAuctionBiddingDetails.AuctionId = AuctionId;
                                            getAuctionBiddingDetails.Bidamount = bidamount;
                                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                            string sameamt = getAuctionBiddingDetails.Checksamebid();

                                            if (sameamt == "0")
                                            {
                                                getAuctionBiddingDetails.insertBuyerBidValues();
                                                txtAutobid.Text = string.Empty;
                                                TxtBid.Text = string.Empty;
                                                PageSetupValue();

                                            }
                                            else
                                            {
                                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same Bid Amount not Allowed');</script>", false);
                                                txtAutobid.Text = string.Empty;
                                                TxtBid.Text = string.Empty;
                                                PageSetupValue();
                                            }

                                        }
                                        else
                                        {
                                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                                            txtAutobid.Text = string.Empty;
                                            TxtBid.Text = string.Empty;
                                            PageSetupValue();
                                        }
                                    }
                                    else
                                    {
                                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than Your last Submit Bid - Bid decrement');</script>", false);
                                        TxtBid.Text = string.Empty;
                                        btnSubmit.Enabled = true;
                                        PageSetupValue();
                                    }
                                }
                            }
                            else
                            {
                                // With no earlier bid, the only upper bound is the opening price.
                                // Example: with an opening of 5000, 5000 is accepted and 5001 gets
                                // the opening-price alert. No multiple-of-decrement rule applies
                                // to typed bids.
                                if (bidamount <= Convert.ToDouble(lblOPening.Text))
                                {
                                    getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
                                    getAuctionBiddingDetails.AuctionId = AuctionId;
                                    object ip1 = Session["ClientReportedPublicIp"];
                                    getAuctionBiddingDetails.IPAddress = (ip1 != null) ? ip1.ToString() : "(none yet)";
                                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                    getAuctionBiddingDetails.Bidamount = bidamount;

                                    DataTable dtAutobegin = new DataTable();
                                    dtAutobegin = getAuctionBiddingDetails.CheckAutoBidcnt();
                                    if (dtAutobegin.Rows.Count > 0)
                                    {
                                        getAuctionBiddingDetails.updateBuyerAuctionDetails();
                                    }

                                    //matchauto check
                                    int matchautocnt = getAuctionBiddingDetails.CheckAutobidAmount();
                                    if (matchautocnt == 0)
                                    {
                                        getAuctionBiddingDetails.AuctionId = AuctionId;
                                        getAuctionBiddingDetails.Bidamount = bidamount;
                                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                        string sameamt = getAuctionBiddingDetails.Checksamebid();
                                        if (sameamt == "0")
                                        {
                                            getAuctionBiddingDetails.insertBuyerBidValues();
                                            txtAutobid.Text = string.Empty;
                                            TxtBid.Text = string.Empty;
                                            PageSetupValue();

                                        }
                                        else
                                        {
                                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same Bid Amount Is not Allowed');</script>", false);
                                            txtAutobid.Text = string.Empty;
                                            TxtBid.Text = string.Empty;
                                            PageSetupValue();
                                        }

                                    }
                                    else
                                    {
                                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                                        txtAutobid.Text = string.Empty;
                                        TxtBid.Text = string.Empty;
                                        PageSetupValue();
                                    }
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Value must be less than opening price');</script>", false);
                                    TxtBid.Text = string.Empty;
                                    btnSubmit.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                            txtAutobid.Text = string.Empty;
                            TxtBid.Text = string.Empty;
                            PageSetupValue();
                        }

                    }
                    else if (RadioButtonList1.SelectedIndex == 3)
                    {
                        if (txtAutobid.Text != "")
                        {
                            DataTable dtbidc = new DataTable();
                            getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
                            getAuctionBiddingDetails.AuctionId = AuctionId;
                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                            dtbidc = getAuctionBiddingDetails.checkAutoBidDetails();
                            // A count below 1 means the supplier has no earlier bid, and an
                            // autobid cannot be the first bid.
                            if (Convert.ToInt32(dtbidc.Rows[0][0].ToString()) < 1)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('First bid auotbid is not allowed.');</script>", false);
                                return;
                            }
                            // Uses the same decimal rule as typed bids: "900.0" passes and "900.5"
                            // is rejected.
                            if (txtAutobid.Text.Contains("."))
                            {
                                string val1 = txtAutobid.Text.ToString();
                                string[] value1 = val1.Split('.');
                                string value = value1[0];
                                string val2 = value1[1];
                                if (Convert.ToInt32(value1[1].ToString()) != 0)
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Decimal places not allowed');</script>", false);
                                    btnSubmit.Enabled = true;
                                    txtAutobid.Text = string.Empty;
                                    BindLinks();
                                    return;
                                }
                            }

                            // The ceiling must be a whole multiple of the decrement. Example: with
                            // a decrement of 50, 900 % 50 = 0 passes and 925 % 50 = 25 is
                            // rejected. A decrement of 0 gives NaN, which is not greater than 0,
                            // so the check passes.
                            if ((Convert.ToDouble(txtAutobid.Text) % Convert.ToDouble(Convert.ToDouble(lblIncrement.Text))) > 0)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Autobid must be in multiples of bid Decrement');</script>", false);
                                btnSubmit.Enabled = true;
                                txtAutobid.Text = string.Empty;
                                BindLinks();
                                return;
                            }
                            // Labels are reloaded after the format checks, so the bounds below use
                            // current values.
                            BindLinks();
                            string val = txtAutobid.Text.ToString();
                            double validated = Convert.ToDouble(val);
                            double bidamount = validated;
                            viewRegisterAuctions.Auctionid = AuctionId;
                            DataTable dtIncr = new DataTable();
                            dtIncr = viewRegisterAuctions.getbidincrement();
                            string getbid = bidamount.ToString();


                            // The ceiling must be at most the current best bid minus one
                            // decrement. Example: a best bid of 1000 with a decrement of 50 allows
                            // at most 950.
                            if (bidamount > Convert.ToDouble(Convert.ToDouble(lblCurrentHighest.Text) - (Convert.ToDouble(lblIncrement.Text))))
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be Less than current lowest - Bid Decrement');</script>", false);
                                txtAutobid.Text = string.Empty;
                                btnSubmit.Enabled = true;
                            }
                            else if (bidamount >= Convert.ToDouble(lblOPening.Text)) //lot opening with input data
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Value must be Less than opening price - Bid Decrement');</script>", false);
                                txtAutobid.Text = string.Empty;
                                btnSubmit.Enabled = true;
                            }
                            else if (bidamount > Convert.ToDouble(Convert.ToDouble(lblOPening.Text) + (Convert.ToDouble(lblIncrement.Text))))
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than opening price - Bid Decrement');</script>", false);
                                txtAutobid.Text = string.Empty;
                                btnSubmit.Enabled = true;
                            }
                            else
                            {
                                // Once the bounds pass, the ceiling is stored through
                                // insertBuyerAutoBidValues. CheckAutoBidcnt and
                                // updateBuyerAuctionDetails are not called on this path.
                                if (bidamount <= Convert.ToDouble(Convert.ToDouble(lblCurrentHighest.Text) - (Convert.ToDouble(lblIncrement.Text))))
                                {
                                    getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
                                    getAuctionBiddingDetails.AuctionId = AuctionId;
                                    object ip2 = Session["ClientReportedPublicIp"];
                                    getAuctionBiddingDetails.IPAddress = (ip2 != null) ? ip2.ToString() : "(none yet)";
                                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                    getAuctionBiddingDetails.Bidamount = bidamount;

                                    //matchauto check
                                    int matchautocnt = getAuctionBiddingDetails.CheckAutobidAmount();

                                    // A non-zero autobid-match count shows the already-inserted
                                    // alert and clears the ceiling box. A zero count goes on to
                                    // the same-amount check.
                                    if (matchautocnt == 0)
                                    {
                                        string sameamt = getAuctionBiddingDetails.Checksamebid();

                                        if (sameamt == "0")
                                        {
                                            getAuctionBiddingDetails.insertBuyerAutoBidValues();
                                            PageSetupValue();
                                        }
                                        else
                                        {
                                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same Bid Amount not Allowed');</script>", false);
                                            PageSetupValue();
                                        }
                                    }
                                    else
                                    {
                                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same Amount already inserted');</script>", false);
                                        txtAutobid.Text = string.Empty;
                                        PageSetupValue();
                                    }


                                }

                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                            txtAutobid.Text = string.Empty;
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // The match relies on the exact English message of FormatException. Any other
                // exception, including ones with a different message text, falls to the generic
                // already-inserted alert.
                if (ex.Message.ToString() == "Input string was not in a correct format.")
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid amount should be numeric value');</script>", false);
                    txtAutobid.Text = string.Empty;
                    btnSubmit.Enabled = true;

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same amount already inserted , Click on refresh button');</script>", false);
                    txtAutobid.Text = string.Empty;
                    btnSubmit.Enabled = true;
                }
                // Every exception path ends with a full rebind, which also re-enables btnSubmit.
                PageSetupValue();
            }
        }
    }
#endregion
#region Show Part Images
    protected void imgBtnPhoto_Click(object sender, ImageClickEventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<script type=\"text/javascript\">");
        // The auction id is escaped for the URL first and then for the JavaScript string literal
        // that carries it into window.open.
        sb.Append("window.open(\"AuctionPhotosPreview.aspx?AuctionId=" + HttpUtility.JavaScriptStringEncode(Uri.EscapeDataString(Request.QueryString["Auctionid"].ToString())) + "\");");
        sb.Append("</script>");
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", sb.ToString(), false);
    }
#endregion
#region Refresh Datas
    protected void grvMessages_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
        try
        {


            // Refresh is a full rebind through PageSetupValue. Any exception is swallowed, leaving
            // the page as it was.
            PageSetupValue();
        }
        catch (Exception)
        {
        }
    }
    protected void UpdateTimer_Tick(object sender, System.EventArgs e)
    {
        try
        {
            // Only the end status is checked here. A lot that has not started still goes through
            // PageSetupValue, which writes its waiting message and Refresh header.
            viewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();
            string endvalidate = viewRegisterAuctions.validateendtime();
            if (endvalidate.ToString() != "1")
            {
                PageSetupValue();
            }
            else
            {
                // After the lot ends, the browser is sent to this page without a query string.
                // Page_Load then answers with the click-on-auction-ID prompt. This script uses the
                // key "redirect", not "temp".
                ScriptManager.RegisterStartupScript((Page)this, this.GetType(), "redirect", "window.location='auctionmultibid2.aspx';", true);
            }
        }
        catch (Exception)
        {
        }
    }
#endregion
#region Bind Auto Bid
    protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 enables typed entry only. TxtBid keeps its text, and the dropdowns and ceiling
        // box are disabled.
        if (RadioButtonList1.SelectedIndex == 0)
        {
            ddlBidValues.Enabled = false;
            ddlbidownvalue.Enabled = false;
            TxtBid.Enabled = true;
            txtAutobid.Enabled = false;
            hdnRadioBtn.Value = "zero";
            return;
        }
        else if (RadioButtonList1.SelectedIndex == 1)
        {
            // Index 1 enables the best-values dropdown and clears both text boxes. txtAutobid
            // keeps its earlier enabled state.
            ddlBidValues.Enabled = true;
            TxtBid.Enabled = false;
            ddlbidownvalue.Enabled = false;
            TxtBid.Text = "";
            txtAutobid.Text = "";
            hdnRadioBtn.Value = "one";
            return;
        }
        else if (RadioButtonList1.SelectedIndex == 3)
        {
            getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = Request.QueryString["Auctionid"].ToString();
            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
            DataTable dtbidc = new DataTable();
            dtbidc = getAuctionBiddingDetails.checkAutoBidDetails();
            // Uses the same first-bid rule as btnSubmit_Click. On failure the controls stay as
            // they were, while the list still shows index 3 selected.
            if (Convert.ToInt32(dtbidc.Rows[0][0].ToString()) < 1)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('First bid auotbid is not allowed.');</script>", false);
                return;
            }
            ddlBidValues.Enabled = false;
            ddlbidownvalue.Enabled = false;
            TxtBid.Enabled = false;
            TxtBid.Text = "";
            txtAutobid.Enabled = true;
            hdnRadioBtn.Value = "three";
            return;
        }
        else if (RadioButtonList1.SelectedIndex == 2)
        {
            // Index 2 enables only the own-values dropdown and clears and disables the text entry
            // fields.
            ddlbidownvalue.Enabled = true;
            ddlBidValues.Enabled = false;
            TxtBid.Enabled = false;
            TxtBid.Text = "";
            txtAutobid.Text = "";

            txtAutobid.Enabled = false;
            hdnRadioBtn.Value = "two";
        }

    }
#endregion
#region bid history
    protected void lnkbidHisotry_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        // The history and graph pages both read the auction id from the session key
        // auctionbidhistory, so opening one overwrites the value for the other.
        Session["auctionbidhistory"] = Request.QueryString["Auctionid"].ToString();
        sb.Append("<script type=\"text/javascript\">");
        sb.Append("window.open(\"BidderBidHistory.aspx\");");
        sb.Append("</script>");
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", sb.ToString(), false);
    }

    protected void lnksuppliergraph_Click(object sender, EventArgs e)
    {

        StringBuilder sb = new StringBuilder();
        Session["auctionbidhistory"] = Request.QueryString["Auctionid"].ToString();
        sb.Append("<script type=\"text/javascript\">");
        sb.Append("window.open(\"graph.aspx\");");
        sb.Append("</script>");
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", sb.ToString(), false);
    }
    
#endregion
#region BroadCast Remarks
    //Broadcast Messages
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        // Broadcast needs a query string. The message is sent with the fixed MessageTo and
        // MessageFrom codes under the supplier's id. The lookup key AuctionId matches Auctionid
        // because query string keys are case-insensitive.
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionViewOnlinePreview.MessageTo = "A";
            auctionViewOnlinePreview.MessageFrom = "S";
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);
            // A blank message is refused with an alert, and nothing is stored.
            if (txtMessage.Text.ToString() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }

            auctionViewOnlinePreview.Message = txtMessage.Text.ToString();
            // Only a true result rebinds the message grid and confirms. A false result gives the
            // user no feedback.
            if (auctionViewOnlinePreview.InsertOnlineAuctionMessagefromsupplier())
            {
                AuctionMessages();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                txtMessage.Text = "";
            }


        }
    }
#endregion
#region Tab Index
    protected void grvMessages_DataBound(object sender, EventArgs e)
    {
        // Tab indexes run from 1058: first the header cells, then each body cell row by row.
        // Example: with 2 columns and 3 rows, the header gets 1058 and 1059 and the body cells get
        // 1060 to 1065.
        int _tabIndex = 1058;
        GridViewRow gr = grvMessages.HeaderRow;
        if (grvMessages.Rows.Count > 0)
        {
            for (int i = 0; i < gr.Cells.Count; i++)
            {
                TableCell tc = gr.Cells[i];
                // Int16.Parse throws once the running index passes 32767, which would take about
                // 31,700 cells.
                tc.TabIndex = Int16.Parse((_tabIndex++).ToString());
            }

            for (int row = 0; row < grvMessages.Rows.Count; row++)
            {

                // The column count comes from the header row, so every body row is assumed to have
                // as many cells as the header.
                for (int col = 0; col < gr.Cells.Count; col++)
                {
                    TableCell tc = grvMessages.Rows[row].Cells[col];
                    tc.TabIndex = Int16.Parse((_tabIndex++).ToString());
                }

            }
        }
    }
#endregion

}
