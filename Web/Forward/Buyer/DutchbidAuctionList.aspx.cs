/*
 * Shows a bidder the lots of one RFQ, taken from the Rfqid query string, for the seller picked in
 * ddlSellerName. When live lots exist it offers one-click bids, and when they do not it offers a
 * typed best-bid entry. The mode is kept in Session["AType"] ("NormalBid", "BestBid" or empty).
 * bindRegisterAuctionDataSeller sets it, and it is read by gvRegisterAuction_RowDataBound,
 * btnBrodcast_Click and Page_PreRender. UpdateTimer rebinds the lots and UpdateTimer2 reloads the
 * message grid. The client IP saved by an early POST in Page_Load is attached to view records,
 * bids and logout records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;
using System.Text;

public partial class Forward_Buyer_DutchbidAuctionList : System.Web.UI.Page
{
    /// <summary>
    /// Message-feed object; its Rfqid and memberid are assigned before every query or insert, so
    /// values from an earlier call do not leak into the next.
    /// </summary>
    AuctionAllOnlinePreview auctionViewOnlinePreview = new AuctionAllOnlinePreview();
    /// <summary>
    /// Shared query object used as a parameter bag: rfqid, MemberId, SellerId, Auctionid and
    /// bidderid are set, then a method is called. Several methods overwrite the same properties, so
    /// each call sees whatever the last assignment left.
    /// </summary>
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Carries AuctionId, BuyerRegId, Bidamount and IPAddress for the two bid-insert calls in
    /// gvRegisterAuction_RowCommand.
    /// </summary>
    GetAuctionBiddingDetails getAuctionBiddingDetails = new GetAuctionBiddingDetails();
    /// <summary>
    /// Rows last loaded for the grid or drop-down. gvRegisterAuction_RowDataBound indexes it by
    /// e.Row.RowIndex, guarded only by its row count.
    /// </summary>
    DataTable dtRegisterAuction;
    DataTable dtEMDStatus;
    /// <summary>
    /// Page field, so it starts null on every request. It only gets a value once a handler reads
    /// ddlSellerName or GetCurrentlyOnlineSeller finds exactly one seller.
    /// </summary>
    string sellername;
    DataTable dtlocation;

    /// <summary>
    /// Runs on every request. A POST carrying clientIp is answered with a bare "OK" and stops
    /// there. Any other request resets labels, the clock and the timer intervals, and does the
    /// binding only on first load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Handle the client IP reported by the page through the clientIp field
        if (Request.HttpMethod == "POST" && !string.IsNullOrEmpty(Request.Form["clientIp"]))
        {
            string ip = Request.Form["clientIp"];

            // Store public IP in session for later use
            Session["ClientReportedPublicIp"] = ip;
            // Clearing and ending the response sends back just "OK", so no page markup is rendered
            // for the IP report; Response.End stops processing of the request.
            Response.Clear();
            Response.Write("OK");
            Response.End();
            return;
        }

        // Normal page load continues
        lblstartime1.Visible = true;
        // Start-time labels shown and end-time labels hidden; every rebind path below repeats
        // these four assignments.
        lblEndtime1.Visible = false;
        lblstartime.Visible = true;
        lblEndtime.Visible = false;

        // The server clock text is refreshed on every request, including the partial postbacks
        // raised by the timers.
        LblUpdateServerTime.Text = viewRegisterAuctions.getcurrenttime();
        // Reset to 3 seconds on each request; row binding and bid commands later set 20 seconds in
        // best-bid mode. UpdateTimer2 reloads messages every 20 seconds.
        UpdateTimer.Interval = 3000;
        UpdateTimer2.Interval = 20000;

        if (!IsPostBack)
        {
            // With no session entries at all, the else branch below redirects to multibid.aspx.
            if (Session.Count > 0)
            {
                // A session that has entries but no Supplierid binds nothing and renders the page
                // without data.
                if (Session["Supplierid"] != null)
                {
                    // Buyer Auction List Page Check forward Online.
                    if (Request.QueryString.Count >= 0)
                    {
                        // Session["SupplierUserName"] must exist alongside Supplierid; calling
                        // ToString on a missing entry throws.
                        lblBidderName.Text = Session["SupplierUserName"].ToString();
                        int Buyerempid = Convert.ToInt32(Session["Supplierid"].ToString());

                        // Auction Base Currency.
                        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                        // Clears the mode before any binding, so row formatting never follows a
                        // mode left over from an earlier page.
                        Session["AType"] = "";
                        // Sellers are loaded first because, with exactly one seller, this selects
                        // it, stores it in Session and binds the lots itself.
                        GetCurrentlyOnlineSeller();

                        AuctionMessages();

                        if (Request.QueryString.Count > 0)
                            if (Request.QueryString["rfqid"] != "")
                            {
                                // Binds with the sellername left by GetCurrentlyOnlineSeller. That
                                // is the single seller's value, or null when several sellers were
                                // listed.
                                bindRegisterAuctionDataSeller();
                                lblstartime1.Visible = true;
                                lblEndtime1.Visible = false;
                                lblstartime.Visible = true;
                                lblEndtime.Visible = false;
                            }
                    }
                    else
                    {
                        Response.Redirect("multibid.aspx");
                    }
                }
            }
            else
            {
                // Both branches redirect to multibid.aspx, so a request with an empty session
                // always leaves the page.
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
    /// PreRender runs after all event handlers, so Session["AType"] already holds the mode decided
    /// in this request. The page passes true to the client function setChatState only in
    /// "NormalBid" mode.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        bool isNormalBid = Convert.ToString(Session["AType"]) == "NormalBid";
        ScriptManager.RegisterStartupScript(
            this.Page,
            this.GetType(),
            "chatState",
            "setChatState(" + (isNormalBid ? "true" : "false") + ");",
            true);
    }







    /// <summary>
    /// Writes a logout record: supplier id, the reported IP or the literal "(none yet)", status "Y"
    /// and type "ILogout". It then redirects to ~/IndexLogout.aspx. Without Supplierid in session
    /// only the redirect happens.
    /// </summary>
    protected void lnkbtnlogout_Click(object sender, EventArgs e)
    {
        UserLoginn USERL = new UserLoginn();

        if (Session["Supplierid"] != null)
        {
            USERL.Memberid = Convert.ToInt32(Session["Supplierid"].ToString());
            object publicIp = Session["ClientReportedPublicIp"];
            USERL.ipaddress = publicIp != null ? publicIp.ToString() : "(none yet)";



            USERL.logoutstatus = "Y";
            USERL.Prologout = "ILogout";
            USERL.InsertProperlogout();
        }
        Response.Redirect("~/IndexLogout.aspx");
    }

    /// <summary>
    /// Sends a chat message from the bidder with MessageFrom "S" and MessageTo "B". The server-side
    /// mode check blocks sending outside "NormalBid" mode, whatever state the client chat box is
    /// in.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(Session["AType"]) != "NormalBid")
        {
            ScriptManager.RegisterStartupScript(
                this.Page, this.GetType(), "chatClosed",
                "alert('Chat is available only while the auction is running.');", true);
            return;
        }
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.MessageTo = "B";
            auctionViewOnlinePreview.MessageFrom = "S";
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);

            // Only an exactly empty box is rejected; text made of spaces is sent as a message.
            if (txtMessage.Text.ToString() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                   "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";

            }
            else
            {
                auctionViewOnlinePreview.Message = txtMessage.Text.ToString();

                // On a false return no alert is shown and the typed text stays in the box.
                if (auctionViewOnlinePreview.InsertOnlineAuctionMessagefromsuppliermultiline())
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                                         "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                    txtMessage.Text = "";
                }
            }
        }
    }

    /// <summary>
    /// Loads the messages for this RFQ and supplier into grvMessages, adding a MsgCnt label that
    /// counts down. With 3 rows, row 0 gets "Msg 3", row 1 "Msg 2" and row 2 "Msg 1". Any exception
    /// ends the method silently, and the grid is not rebound.
    /// </summary>
    public void AuctionMessages()
    {
        try
        {
            System.Data.DataTable dtAuction = new System.Data.DataTable();
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);

            dtAuction = auctionViewOnlinePreview.GetAuctionMessagesforbiddermultiline();
            DataColumn MsgCnt = new DataColumn("MsgCnt");
            dtAuction.Columns.Add(MsgCnt);


            if (dtAuction.Rows.Count > 0)
            {
                for (int i = 0; i < dtAuction.Rows.Count; i++)
                {
                    int TotalMsg = dtAuction.Rows.Count;
                    // The label is HTML bold markup with the number TotalMsg − i, so the first row
                    // carries the highest number.
                    dtAuction.Rows[i]["MsgCnt"] = "<b>Msg " + (TotalMsg - (i)) + " :</b>";
                }

            }



            grvMessages.DataSource = dtAuction;
            grvMessages.DataBind();
        }
        catch (Exception ex)
        {
        }
    }





    /// <summary>
    /// Decides the page mode for the RFQ and the selected seller. With live lots, it binds them and
    /// sets "NormalBid". Otherwise it queries best-bid lots: if some exist it sets "BestBid" and
    /// shows entry rows only when DisplayLot is "Y". If none exist, the status comes from dtminChk.
    /// </summary>
    private void bindRegisterAuctionDataSeller()
    {
        // The mode is reset first, so it stays empty when every lookup below returns no rows. Chat
        // and best-bid row formatting are then both off.
        Session["AType"] = "";
        dtRegisterAuction = new DataTable();

        dtEMDStatus = new DataTable();
        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        // sellername is this request's field and may be null when no handler has set it yet.
        viewRegisterAuctions.SellerId = sellername;

        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        else
        {
            /* ========== DUTCH BID ===========*/
            dtRegisterAuction = viewRegisterAuctions.GetSellerDetailsDutchtbid();
            DataTable dtStarttime = new DataTable();
            // Start and end labels take the first row only. Black text shows them; the best-bid
            // branches switch them to white.
            dtStarttime = viewRegisterAuctions.getminmaxstarttimeForDutch();

            if (dtStarttime.Rows.Count > 0)
            {
                lblstartime.Text = dtStarttime.Rows[0]["starttime"].ToString();
                lblEndtime.Text = dtStarttime.Rows[0]["endtime"].ToString();
                lblstartime1.ForeColor = System.Drawing.Color.Black;
                lblstartime.ForeColor = System.Drawing.Color.Black;
            }

            if (dtRegisterAuction.Rows.Count > 0)
            {
                gvbestbid.Visible = false;
                lblstartime1.ForeColor = System.Drawing.Color.Black;
                LblAuctionOver.Visible = false;
                gvRegisterAuction.Visible = true;
                // The mode is set before DataBind because gvRegisterAuction_RowDataBound fires
                // during binding and reads Session["AType"] for each row.
                Session["AType"] = "NormalBid";
                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                // The lot label shows the first row's lotno only.
                LblAuctionUnder.Text = dtRegisterAuction.Rows[0]["lotno"].ToString();
            }
            else
            {
                DataTable dtStarttimeAstOver = new DataTable();
                viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                // Best-bid lots for the RFQ. SellerId is set again afterwards because
                // GetSellerName reads it from the same shared object.
                dtStarttimeAstOver = viewRegisterAuctions.GetSellerDetailsDutchtbidBestBid();

                viewRegisterAuctions.SellerId = sellername;
                // The returned name is placed in the "Auction is Over" messages below.
                string buyername = viewRegisterAuctions.GetSellerName();

                if (dtStarttimeAstOver.Rows.Count > 0)
                {
                    gvbestbid.Visible = true;
                    // BindBestBid runs before the currency check. It reassigns
                    // viewRegisterAuctions.rfqid and getAuctionBiddingDetails.BuyerRegId.
                    BindBestBid();
                    viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                    viewRegisterAuctions.Auctionid = dtStarttimeAstOver.Rows[0]["AuctionId"].ToString();
                    // A "-" result sends the bidder to CurrencyAcceptance.aspx with the same
                    // Rfqid; Response.Redirect(string) ends the request, so nothing below runs.
                    string defCur = viewRegisterAuctions.GetCurrencyByAucID();
                    if (defCur == "-")
                    {
                        string rfqid = Request.QueryString["Rfqid"].ToString();
                        Response.Redirect("CurrencyAcceptance.aspx?Rfqid=" + rfqid);
                    }

                    // Set before the DataBind below, so each bound row is formatted for typed
                    // best-bid entry instead of live bidding.
                    Session["AType"] = "BestBid";
                    if (dtStarttimeAstOver.Rows[0]["DisplayLot"].ToString() == "Y")
                    {
                        lblstartime1.ForeColor = System.Drawing.Color.White;
                        lblstartime.ForeColor = System.Drawing.Color.White;

                        LblAuctionOver.Visible = true;
                        // The text ends with the currency code from GetCurrencyByAucID, so the
                        // bidder sees which currency to bid in.
                        LblAuctionOver.Text = "Auction is Over and Report Shall Be Submitted To " + buyername + ".<br /><br /> Since you have not won the Auction, Buyer want to know, Your BEST Price for Given Lot. Hence please enter your BEST price in " + defCur;
                        gvRegisterAuction.DataSource = dtStarttimeAstOver;
                        gvRegisterAuction.DataBind();
                        LblAuctionUnder.Text = dtStarttimeAstOver.Rows[0]["lotno"].ToString();

                    }
                    else // No Display now..
                    {
                        // With DisplayLot other than "Y", both grids are hidden and only the
                        // over-message is shown.
                        gvRegisterAuction.Visible = false;
                        gvbestbid.Visible = false;
                        LblAuctionOver.Visible = true;
                        lblstartime1.ForeColor = System.Drawing.Color.White;
                        lblstartime.ForeColor = System.Drawing.Color.White;
                        LblAuctionOver.Text = "Auction is Over and Report Shall Be Submitted To " + buyername + ".";
                    }
                }
                else
                {
                    gvRegisterAuction.Visible = false;
                    gvbestbid.Visible = false;
                    LblAuctionOver.Visible = true;
                    DataTable dtminchk = new DataTable();
                    // The first cell of the first row selects the text: "Not Yet Start" or "Over".
                    // Any other value, or no rows, leaves LblAuctionOver with its previous text.
                    dtminchk = viewRegisterAuctions.dtminChk();

                    if (dtminchk.Rows.Count > 0)
                    {
                        if (dtminchk.Rows[0][0].ToString() == "Not Yet Start")
                        {
                            LblAuctionOver.Text = "Auction Not Yet Start.";
                        }
                        else if (dtminchk.Rows[0][0].ToString() == "Over")
                        {
                            LblAuctionOver.Text = "Auction is Over and Report Shall Be Submitted To 1" + buyername + ".";
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Empty and "Select" values are ignored. Otherwise the seller goes into
    /// Session["sellernamefq"], which the Bestbid command reads on a later postback, and the lots
    /// are rebound.
    /// </summary>
    protected void ddlSellerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();

        if (sellername != "")
            if (sellername != "Select")
            {
                Session["sellernamefq"] = sellername;
                bindRegisterAuctionDataSeller();
                lblstartime1.Visible = true;
                lblEndtime1.Visible = false;
                lblstartime.Visible = true;
                lblEndtime.Visible = false;
            }
    }

    /// <summary>
    /// Binds every registered auction for the member, without an RFQ filter. When there are none,
    /// the grid shows one full-width "No Auctions currently online" cell.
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
        else
        {
            dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetails();
            if (dtRegisterAuction.Rows.Count > 0)
            {

                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                if (dtRegisterAuction.Rows.Count > 0)
                {
                    DataTable dtStarttime = new DataTable();
                    dtStarttime = viewRegisterAuctions.getminmaxstarttime();
                    if (dtStarttime.Rows.Count > 0)
                    {
                        lblstartime.Text = dtStarttime.Rows[0]["starttime"].ToString();
                        lblEndtime.Text = dtStarttime.Rows[0]["endtime"].ToString();
                    }
                }
            }
            else
            {
                // A blank row is added because an empty source renders no data row that could hold
                // the message.
                dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());
                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                // Read before the cells are cleared. With 11 columns, the single new cell gets
                // ColumnSpan 11 and covers the whole row.
                int TotalColumns = gvRegisterAuction.Rows[0].Cells.Count;
                gvRegisterAuction.Rows[0].Cells.Clear();
                gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
                gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = TotalColumns;
                gvRegisterAuction.Rows[0].Cells[0].Text = "No Auctions currently online";
            }
        }
    }

    /// <summary>
    /// Fills ddlSellerName with the sellers online for the RFQ. With exactly one row it also
    /// selects that seller, saves it to Session["sellernamefq"] and binds the lots. With zero or
    /// several rows it only rebinds the list and leaves sellername unchanged.
    /// </summary>
    private void GetCurrentlyOnlineSeller()
    {
        dtRegisterAuction = new DataTable();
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
        else
        {
            dtRegisterAuction = viewRegisterAuctions.GetCurrentlyOnlineSellerDutch();
            if (dtRegisterAuction.Rows.Count == 1)
            {
                // Removes whatever item is first in the list before reading the selection;
                // RemoveAt throws when the list is empty.
                ddlSellerName.Items.RemoveAt(0);
                sellername = ddlSellerName.SelectedValue;
                if (sellername != " ")
                {
                    if (sellername != "Select")
                    {
                        ddlSellerName.DataSource = dtRegisterAuction;
                        ddlSellerName.DataBind();
                        // Read again after DataBind so that sellername and the session value match
                        // the seller just bound.
                        sellername = ddlSellerName.SelectedValue;
                        Session["sellernamefq"] = sellername;
                        bindRegisterAuctionDataSeller();
                        lblstartime1.Visible = true;
                        lblEndtime1.Visible = false;
                        lblstartime.Visible = true;
                        lblEndtime.Visible = false;

                    }
                }
            }
            else
            {
                ddlSellerName.DataSource = dtRegisterAuction;
                ddlSellerName.DataBind();
            }
        }
    }

    /// <summary>
    /// Fires once per grid row during DataBind. For each data row it gets the lot currency, sets
    /// column visibility and header text by mode, and logs a view record. It also formats the price
    /// cells and greys the row last bid on. Column indexes refer to the grid markup: best-bid mode
    /// shows column 10 and hides 2–7, while live mode hides 10 and shows 9 and 2–7.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Dutch Bid.
            if (Session["AType"].ToString() == "BestBid")
            {
                // Best-bid mode rebinds the lot grid every 20 seconds instead of every 3.
                UpdateTimer.Interval = (20000);
                // An empty bound cell renders as "&nbsp;", so rows without an auction id skip the
                // currency lookup and the column changes.
                string auctionid = e.Row.Cells[0].Text.ToString();
                viewRegisterAuctions.Auctionid = auctionid;
                // Get Base Currency
                if (auctionid != "&nbsp;")
                {
                    viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                    string defCur = viewRegisterAuctions.GetCurrencyByAucID();
                    // As in bindRegisterAuctionDataSeller, a "-" currency redirects to the
                    // acceptance page and ends the request.
                    if (defCur == "-")
                    {
                        string rfqid = Request.QueryString["Rfqid"].ToString();
                        Response.Redirect("CurrencyAcceptance.aspx?Rfqid=" + rfqid);
                    }
                    // Visibility and header text are set on the shared Column objects, so the last
                    // data row bound decides the headers for the whole grid.
                    gvRegisterAuction.Columns[10].Visible = true;
                    Button lnkAuctionId = (Button)e.Row.FindControl("lnkAuctionId");
                    // Best-bid rows hide the one-click bid button; the live branch hides
                    // lnkBestBid instead.
                    lnkAuctionId.Visible = false;
                    gvRegisterAuction.Columns[5].HeaderText = "Bid increment in " + defCur;
                    gvRegisterAuction.Columns[6].HeaderText = "Start Price in " + defCur;
                    gvRegisterAuction.Columns[7].HeaderText = "Current Price in " + defCur;
                    gvRegisterAuction.Columns[10].HeaderText = "Enter Best Bid in " + defCur;
                    gvRegisterAuction.Columns[2].Visible = false;
                    gvRegisterAuction.Columns[3].Visible = false;
                    gvRegisterAuction.Columns[4].Visible = false;
                    gvRegisterAuction.Columns[5].Visible = false;
                    gvRegisterAuction.Columns[6].Visible = false;
                    gvRegisterAuction.Columns[7].Visible = false;

                }

                // Auction id from the data item. When it is non-empty, a view record with seller,
                // member, reported IP and server time is inserted, so every rebind logs at least
                // one record per row.
                String itemdesc = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));


                // Only for seller value "4973" does cell 1 get the row's location1 as a tooltip.
                // In best-bid mode dtRegisterAuction holds the empty live result, so the count
                // guard skips this.
                if (ddlSellerName.SelectedValue == "4973")
                {
                    if (dtRegisterAuction.Rows.Count > 0)
                    {
                        if (dtRegisterAuction.Rows[e.Row.RowIndex]["location1"].ToString() != "")
                        {
                            e.Row.Cells[1].ToolTip = dtRegisterAuction.Rows[e.Row.RowIndex]["location1"].ToString();
                        }
                    }
                }

                if (itemdesc != "")
                {
                    viewRegisterAuctions.Auctionid = itemdesc;
                    viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue;
                    viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();

                    object publicIp = Session["ClientReportedPublicIp"];
                    viewRegisterAuctions.IPAddress = publicIp != null ? publicIp.ToString() : "(none yet)";
                    viewRegisterAuctions.Date = DateTime.Now.ToString();

                    viewRegisterAuctions.InsertAuctionnDetailsForSeller();
                }


                // After binding, the label holds cell 1 of the last data row.
                lblDescription.Text = e.Row.Cells[1].Text;

                // "{0:n}" formats with the current culture and two decimals, for example 1234.5
                // becomes "1,234.50" under en-US. Non-numeric cell text makes Convert.ToDecimal
                // throw.
                if (e.Row.Cells[9].Text != "" && e.Row.Cells[9].Text != "&nbsp;")
                {
                    decimal openingpriceformat1 = Convert.ToDecimal(e.Row.Cells[9].Text.ToString());
                    string openingpriceformat = string.Format("{0:n}", openingpriceformat1);
                    e.Row.Cells[9].Text = openingpriceformat;
                }

                if (e.Row.Cells[6].Text != "" && e.Row.Cells[6].Text != "&nbsp;")
                {
                    decimal limitpriceformat1 = Convert.ToDecimal(e.Row.Cells[6].Text.ToString());
                    string limitpriceformat = string.Format("{0:n}", limitpriceformat1);
                    e.Row.Cells[6].Text = limitpriceformat;
                }

                if (e.Row.Cells[7].Text.ToString() != "" && e.Row.Cells[7].Text != "&nbsp;")
                {
                    decimal buyerpriceformat1 = Convert.ToDecimal(e.Row.Cells[7].Text.ToString());
                    string buyerpriceformat = string.Format("{0:n}", buyerpriceformat1);
                    e.Row.Cells[7].Text = buyerpriceformat;
                }
            }
            else
            {
                // Live mode goes back to refreshing every 3 seconds.
                UpdateTimer.Interval = (3000);
                gvRegisterAuction.Columns[10].Visible = false;
                gvRegisterAuction.Columns[9].Visible = true;
                String auctionid = e.Row.Cells[0].Text.ToString();
                viewRegisterAuctions.Auctionid = auctionid;
                // Get Base Currency
                if (auctionid != "&nbsp;")
                {
                    viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                    string defCur = viewRegisterAuctions.GetCurrencyByAucID();
                    if (defCur == "-")
                    {
                        string rfqid = Request.QueryString["Rfqid"].ToString();
                        Response.Redirect("CurrencyAcceptance.aspx?Rfqid=" + rfqid);
                    }

                    Button lnkBestBid = (Button)e.Row.FindControl("lnkBestBid");
                    lnkBestBid.Visible = false;
                    gvRegisterAuction.Columns[5].HeaderText = "Bid increment in " + defCur;
                    gvRegisterAuction.Columns[6].HeaderText = "Start Price in " + defCur;
                    gvRegisterAuction.Columns[7].HeaderText = "Current Price in " + defCur;
                    gvRegisterAuction.Columns[9].HeaderText = "My Bid in " + defCur;
                    gvRegisterAuction.Columns[2].Visible = true;
                    gvRegisterAuction.Columns[3].Visible = true;
                    gvRegisterAuction.Columns[4].Visible = true;
                    gvRegisterAuction.Columns[5].Visible = true;
                    gvRegisterAuction.Columns[6].Visible = true;
                    gvRegisterAuction.Columns[7].Visible = true;
                }

                String itemdesc = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));

                if (ddlSellerName.SelectedValue == "4973")
                {
                    if (dtRegisterAuction.Rows.Count > 0)
                    {
                        if (dtRegisterAuction.Rows[e.Row.RowIndex]["location1"].ToString() != "")
                        {
                            e.Row.Cells[1].ToolTip = dtRegisterAuction.Rows[e.Row.RowIndex]["location1"].ToString();
                        }
                    }
                }

                if (itemdesc != "")
                {
                    viewRegisterAuctions.Auctionid = itemdesc;
                    viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue;
                    viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();

                    object publicIp = Session["ClientReportedPublicIp"];
                    viewRegisterAuctions.IPAddress = publicIp != null ? publicIp.ToString() : "(none yet)";
                    viewRegisterAuctions.Date = DateTime.Now.ToString();
                    viewRegisterAuctions.InsertAuctionnDetailsForSeller();
                }

                lblDescription.Text = e.Row.Cells[1].Text;
                // Read before cell 7 is formatted below, so the label keeps the raw value, such as
                // "1234.5" rather than "1,234.50".
                LblBidValues.Text = e.Row.Cells[7].Text;

                // openingprice
                if (e.Row.Cells[9].Text != "" && e.Row.Cells[9].Text != "&nbsp;")
                {
                    decimal openingpriceformat1 = Convert.ToDecimal(e.Row.Cells[9].Text.ToString());
                    string openingpriceformat = string.Format("{0:n}", openingpriceformat1);
                    e.Row.Cells[9].Text = openingpriceformat;
                }

                // limitprice
                if (e.Row.Cells[6].Text != "" && e.Row.Cells[6].Text != "&nbsp;")
                {
                    decimal limitpriceformat1 = Convert.ToDecimal(e.Row.Cells[6].Text.ToString());
                    string limitpriceformat = string.Format("{0:n}", limitpriceformat1);
                    e.Row.Cells[6].Text = limitpriceformat;
                }
                // buyerprice
                if (e.Row.Cells[7].Text.ToString() != "" && e.Row.Cells[7].Text != "&nbsp;")
                {
                    decimal buyerpriceformat1 = Convert.ToDecimal(e.Row.Cells[7].Text.ToString());
                    string buyerpriceformat = string.Format("{0:n}", buyerpriceformat1);
                    e.Row.Cells[7].Text = buyerpriceformat;
                }
            }

            // Row highlight logic
            string currentAuctionId = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            // A row whose auction id matches ViewState["AuctionIdOrig"] is painted LightGray. The
            // bid commands set that value and ViewState keeps it across postbacks.
            viewRegisterAuctions.Auctionid = currentAuctionId;

            if (gvRegisterAuction.Rows.Count >= 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    if (this.ViewState.Count > 0)
                    {
                        if (this.ViewState["AuctionIdOrig"].ToString().Trim() == currentAuctionId.ToString().Trim())
                        {
                            e.Row.BackColor = System.Drawing.Color.LightGray;
                        }
                    }
                }
            }
            if (gvRegisterAuction.Rows.Count > 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    if (this.ViewState["AuctionIdOrig"] != null)
                    {
                        if (this.ViewState["AuctionIdOrig"].ToString().Trim() == currentAuctionId.ToString().Trim())
                        {
                            e.Row.BackColor = System.Drawing.Color.LightGray;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Acts only when the posted form field hdnbox equals "Yes". "AuctionID" submits the row's
    /// shown current price as a live bid. "Bestbid" checks a typed amount against the lot's floor
    /// before submitting it. Any exception in either path shows one generic alert.
    /// </summary>
    protected void gvRegisterAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (Request.Form["hdnbox"] == "Yes")
        {
            try
            {
                // Dutch Bid.
                if (e.CommandName == "AuctionID")
                {
                    UpdateTimer.Interval = (3000);
                    // CommandArgument is the row index; DataKeys at that index supplies the
                    // auction id.
                    int i = Convert.ToInt32(e.CommandArgument);
                    GridViewRow rows = gvRegisterAuction.Rows[i];

                    string auctid = gvRegisterAuction.DataKeys[i].Value.ToString().Trim();
                    // Stored before the insert, so the lot is highlighted on the next bind whether
                    // or not the bid is accepted.
                    this.ViewState["AuctionIdOrig"] = auctid;

                    getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[i].Value.ToString().Trim();
                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                    getAuctionBiddingDetails.Bidamount = Convert.ToDouble(rows.Cells[7].Text); // Buyer used Amount.
                    object publicIp = Session["ClientReportedPublicIp"];
                    getAuctionBiddingDetails.IPAddress = publicIp != null ? publicIp.ToString() : "(none yet)";

                    // "1" means accepted. Any other result shows the already-submitted alert.
                    string Resa = getAuctionBiddingDetails.insertBuyerBidValuesForDutch();
                    if (Resa == "1")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                                       "temp", "<script type='text/javascript'> alert('Bid sumitted Successfully');</script>", false);

                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                                        "temp", "<script type='text/javascript'> alert('Sorry Bid All ready sumitted by other');</script>", false);

                    }
                    StringBuilder strScript = new StringBuilder();


                }

                //Best bid
                if (e.CommandName == "Bestbid")
                {
                    // open timer only in bestbid
                    UpdateTimer.Interval = (20000);
                    int index = Convert.ToInt32(e.CommandArgument);
                    GridViewRow rows = gvRegisterAuction.Rows[index];

                    DataTable dtBestbid = new DataTable();
                    viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                    // Session["sellernamefq"] must already be set by a seller selection. If it is
                    // missing, ToString throws and the catch shows the generic alert.
                    viewRegisterAuctions.SellerId = Session["sellernamefq"].ToString();
                    viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();

                    dtBestbid = viewRegisterAuctions.GetSellerDetailsDutchtbidBestBid();

                    if (dtBestbid.Rows.Count > 0)
                    {
                        // The text box in the clicked row, located by the same CommandArgument
                        // index.
                        TextBox TextBox1 = (TextBox)gvRegisterAuction.Rows[Convert.ToInt32(e.CommandArgument)].FindControl("TextBox1");
                        string lotId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                        DataRow lotRow = dtBestbid.Rows[0];
                        // Uses the best-bid row whose AuctionId matches the clicked lot, or the
                        // first row if none matches. The loop does not stop early, so with
                        // duplicate ids the last match wins.
                        foreach (DataRow r in dtBestbid.Rows) if (r["AuctionId"].ToString().Trim() == lotId) lotRow = r;

                        // Compared as decimals, so "500" and a stored "500.00" count as equal. The
                        // box is cleared and the bid is treated as already submitted.
                        if (Convert.ToDecimal(TextBox1.Text) == Convert.ToDecimal(lotRow["bidamount1"].ToString()))
                        {
                            TextBox1.Text = "";
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                                      "temp", "<script type='text/javascript'> alert('Bid already Submitted');</script>", false);
                        }
                        else
                        {
                            // The floor is openingprice unless that is 0, in which case fixopening
                            // is used. openingprice 0 with fixopening 1000 gives a floor of 1000;
                            // openingprice 1200 gives 1200.
                            decimal OpenAmt = Convert.ToDecimal(lotRow["openingprice"].ToString()) == 0
                                              ? Convert.ToDecimal(lotRow["fixopening"].ToString())
                                              : Convert.ToDecimal(lotRow["openingprice"].ToString());
                            // Empty or non-numeric text throws a FormatException, which ends in
                            // the generic alert.
                            decimal ValidAmt = Convert.ToDecimal(TextBox1.Text);

                            // An amount equal to the floor passes, as does any higher amount.
                            if (ValidAmt >= OpenAmt)
                            {
                                string auctid = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                                this.ViewState["AuctionIdOrig"] = auctid;
                                getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                                getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                getAuctionBiddingDetails.Bidamount = Convert.ToDouble(TextBox1.Text); // Buyer used Amount.

                                object publicIp = Session["ClientReportedPublicIp"];
                                getAuctionBiddingDetails.IPAddress = publicIp != null ? publicIp.ToString() : "(none yet)";

                                // "1" means accepted; any other value shows the other-bidder
                                // alert.
                                string Resa = getAuctionBiddingDetails.insertBuyerBidValuesForDutchBestBid();
                                if (Resa == "1")
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                                                   "temp", "<script type='text/javascript'> alert('Bid submitted successfully.');</script>", false);

                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                                                    "temp", "<script type='text/javascript'> alert('Sorry, bid already submitted by another bidder.');</script>", false);

                                }
                                StringBuilder strScript = new StringBuilder();
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                                                  "temp", "<script type='text/javascript'> alert('Please enter a bid greater than the current best bid price.');</script>", false);
                            }
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                                  "temp", "<script type='text/javascript'> alert('Bid could not be submitted. Please check the amount and try again.');</script>", false);
            }
        }
    }

    /// <summary>
    /// Each tick rebinds the lots when a seller is selected and the session has Supplierid; without
    /// Supplierid it redirects to the logout page. It then reloads the sellers, which rebinds once
    /// more when only one seller is online, and refreshes the clock. SelectedItem is null if the
    /// drop-down has no items, and reading Value then throws.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();

        if (sellername != "Select")
        {

            if (Session["Supplierid"] != null)
            {
                bindRegisterAuctionDataSeller();
                lblstartime1.Visible = true;
                lblEndtime1.Visible = false;
                lblstartime.Visible = true;
                lblEndtime.Visible = false;
            }
            else
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
        }
        else
        {
            lblstartime1.Visible = true;
            lblEndtime1.Visible = false;
            lblstartime.Visible = true;
            lblEndtime.Visible = false;
        }
        GetCurrentlyOnlineSeller();

        LblUpdateServerTime.Text = viewRegisterAuctions.getcurrenttime();
    }



    /// <summary>
    /// Binds GetBestBid for the RFQ into gvbestbid. The query runs on the shared
    /// viewRegisterAuctions object, so it also sees whatever MemberId or SellerId earlier calls
    /// left there.
    /// </summary>
    private void BindBestBid()
    {
        DataTable dtBestbid = new DataTable();
        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        dtBestbid = viewRegisterAuctions.GetBestBid();


        gvbestbid.DataSource = dtBestbid;
        gvbestbid.DataBind();
    }


    protected void CloseLots_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Buyer/DutchClosedAuction.aspx");
    }
    /// <summary>
    /// Manual refresh of lots and messages for the selected seller. Unlike the selection handlers,
    /// it does not write Session["sellernamefq"].
    /// </summary>
    protected void LinkRefresh_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();

        if (sellername != "")
        {
            if (sellername != "Select")
            {
                bindRegisterAuctionDataSeller();
                AuctionMessages();
                lblstartime1.Visible = true;
                lblEndtime1.Visible = false;
                lblstartime.Visible = true;
                lblEndtime.Visible = false;
            }
        }
    }
    /// <summary>
    /// Same logout record as lnkbtnlogout_Click, but it lands on ..\homepage.aspx instead.
    /// </summary>
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        UserLoginn USERL = new UserLoginn();
        if (Session["Supplierid"] != null)
        {
            USERL.Memberid = Convert.ToInt32(Session["Supplierid"].ToString());
            object publicIp = Session["ClientReportedPublicIp"];
            USERL.ipaddress = publicIp != null ? publicIp.ToString() : "(none yet)";
            USERL.logoutstatus = "Y";
            USERL.Prologout = "ILogout";
            USERL.InsertProperlogout();
        }
        Response.Redirect("..\\homepage.aspx");
    }
    /// <summary>
    /// Same steps as ddlSellerName_SelectedIndexChanged, triggered by a button instead of a
    /// selection change.
    /// </summary>
    protected void btnSeller_Click(object sender, EventArgs e)
    {

        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "")
        {
            if (sellername != "Select")
            {
                Session["sellernamefq"] = sellername;
                bindRegisterAuctionDataSeller();
                lblstartime1.Visible = true;
                lblEndtime1.Visible = false;
                lblstartime.Visible = true;
                lblEndtime.Visible = false;
            }
        }
    }
    //for dutch no text mode mentioned     
    protected void TextBox2_TextChanged(object sender, EventArgs e)
    {
        // Always reads TextBox1 from the first grid row, whichever box raised the event; with no
        // grid rows, Rows[0] throws.
        TextBox txtbs = (TextBox)gvRegisterAuction.Rows[0].FindControl("TextBox1");
        LblBidValues.Text = txtbs.Text;
    }
    /// <summary>
    /// Reloads the message grid on its own 20-second interval, independent of the lot refresh.
    /// </summary>
    protected void UpdateTimer2_Tick(object sender, EventArgs e)
    {
        AuctionMessages();
    }
}
