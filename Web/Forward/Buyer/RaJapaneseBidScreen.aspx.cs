/*
 * Serves a logged-in supplier, identified by Session["Supplierid"], a live bidding screen for the
 * RFQ named in the "Rfqid" query string. A bare POST carrying a clientIp form field is answered
 * with "OK" and only stores that IP in session; logout, view logging and bid acceptance later send
 * it. On first load GetCurrentlyOnlineSeller fills the seller list, and when exactly one seller is
 * online it calls bindRegisterAuctionDataSeller. That method chooses the normal-bid grid, the
 * best-bid grid or a status message, and records the mode in Session["AType"].
 * gvRegisterAuction_RowDataBound reads that mode to set columns, currency headers and the
 * accept/reject buttons, while two timers rebind the grid and the message list.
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
using BusinessLayer;

public partial class Forward_Buyer_RaJapaneseBidScreen : System.Web.UI.Page
{
    /// <summary>
    /// dtRegisterAuction is shared state: GetCurrentlyOnlineSeller fills it with online sellers,
    /// and bindRegisterAuctionDataSeller then replaces it with the grid's rows, so RowDataBound can
    /// index it by grid row for the location tooltip.
    /// </summary>
    DataTable dtRegisterAuction, dtEMDStatus;
    /// <summary>
    /// The business objects take their inputs as properties set just before each call; a stale
    /// value from an earlier call in the same request is reused unless it is overwritten.
    /// </summary>
    BusinessLayer.AuctionAllOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();

    /// <summary>
    /// Holds the seller list's value for one request only, so every handler reads it again from
    /// ddlSellerName before binding.
    /// </summary>
    string sellername;
    DataTable dtlocation;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A client-side POST reports the public IP; it is stored for later audit calls and
        // answered with plain "OK", and the request ends there, before any label or grid work
        // runs.
        if (Request.HttpMethod == "POST" && !string.IsNullOrEmpty(Request.Form["clientIp"]))
        {
            string clientIp = Request.Form["clientIp"];
            Session["ClientReportedPublicIp"] = clientIp;

            Response.Clear();
            Response.Write("OK");
            // Response.End stops page processing, so no page markup follows the "OK" text.
            Response.End(); // ensure no view/layout output; no Response.Redirect
            return;
        }

        // Runs on every request, postbacks included: label visibility and both timer intervals are
        // reset here, and RowDataBound may later raise UpdateTimer to 20 seconds in best-bid mode.
        lblstartime1.Visible = true;
        lblEndtime1.Visible = false;
        lblstartime.Visible = true;
        lblEndtime.Visible = false;
        LblUpdateServerTime.Text = viewRegisterAuctions.getcurrenttime();
        UpdateTimer.Interval = 3000;
        UpdateTimer2.Interval = 20000;

        // Setup runs on the first GET only; later requests rely on view state and on the event
        // handlers.
        if (!IsPostBack)
        {
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    if (Request.QueryString.Count >= 0)
                    {

                        // Needs SupplierUserName in session and an Rfqid query value, because
                        // ToString is called on both without a null check.
                        lblBidderName.Text = Session["SupplierUserName"].ToString();
                        int memberid = Convert.ToInt32(Session["Supplierid"].ToString());
                        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                        // The seller list must be filled first, because
                        // bindRegisterAuctionDataSeller reads ddlSellerName.SelectedItem; with one
                        // online seller this call already binds the grid, so the grid can bind
                        // twice on first load.
                        GetCurrentlyOnlineSeller();
                        AuctionMessages();

                        // QueryString keys compare without regard to case, so "rfqid" and "Rfqid"
                        // read the same value.
                        if (Request.QueryString.Count > 0 && Request.QueryString["rfqid"] != "")
                        {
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
    /// Records a proper logout for the supplier with the reported IP, or "(none yet)" if none was
    /// posted, then redirects whether or not a session was found.
    /// </summary>
    protected void lnkbtnlogout_Click(object sender, EventArgs e)
    {
        UserLoginn proLogout = new UserLoginn();

        if (Session["Supplierid"] != null)
        {
            proLogout.Memberid = Convert.ToInt32(Session["Supplierid"].ToString());
            var ip = Session["ClientReportedPublicIp"];
            proLogout.ipaddress = ip != null ? ip.ToString() : "(none yet)";
            proLogout.logoutstatus = "Y";
            proLogout.Prologout = "ILogout";
            proLogout.InsertProperlogout();
        }
        Response.Redirect("~/IndexLogout.aspx");
    }

    /// <summary>
    /// Sends the text box content as a message from "S" to "B" for this RFQ; a blank message only
    /// raises an alert, and the list is reloaded in every case.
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
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
            }
            else
            {
                auctionViewOnlinePreview.Message = txtMessage.Text.ToString();

                // The success alert appears only when the insert reports true; a false result
                // clears nothing and shows no alert.
                if (auctionViewOnlinePreview.InsertOnlineAuctionMessagefromsuppliermultiline() == true)
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                    txtMessage.Text = "";
                }
            }
        }
        AuctionMessages();
    }

    /// <summary>
    /// Loads this supplier's messages for the RFQ and adds a display column that numbers them in
    /// reverse; any exception is swallowed, and the grid then keeps what it showed before.
    /// </summary>
    public void AuctionMessages()
    {
        try
        {
            DataTable dt = new DataTable();
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);

            dt = auctionViewOnlinePreview.GetAuctionMessagesforbiddermultiline();

            DataColumn col;
            col = new DataColumn("MsgCnt");
            dt.Columns.Add(col);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Numbers count down from the newest row: with 3 rows, row 0 gets "Msg 3", row
                    // 1 "Msg 2" and row 2 "Msg 1", each wrapped in bold tags.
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


    /// <summary>
    /// Decides which view the supplier sees. Rows from GetSellerDetailsRajapanaesebid give normal
    /// bidding. Otherwise, best-bid rows give a best-price prompt, or only an "over" message when
    /// DisplayLot is not "Y". With no rows at all, dtminChk gives a not-started or over message.
    /// </summary>
    private void bindRegisterAuctionDataSeller()
    {
        // AType is cleared first and set again before each DataBind, because RowDataBound reads it
        // while rows are created.
        Session["AType"] = "";
        dtRegisterAuction = new DataTable();
        dtEMDStatus = new DataTable();
        // Requires the seller list to have a selected item; the value becomes SellerId for the
        // lookups below.
        sellername = ddlSellerName.SelectedItem.Value.ToString();

        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }

        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.SellerId = sellername;

        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
            return;
        }

        // The result is kept in the shared field so RowDataBound can index it by row position.
        dtRegisterAuction = viewRegisterAuctions.GetSellerDetailsRajapanaesebid();

        DataTable dtstarttimeendtime = new DataTable();

        // Fills the start and end time labels from the first row when the lookup returns any.
        dtstarttimeendtime = viewRegisterAuctions.getminmaxstarttimeForDutch();

        if (dtstarttimeendtime.Rows.Count > 0)
        {
            lblstartime.Text = dtstarttimeendtime.Rows[0]["starttime"].ToString();
            lblEndtime.Text = dtstarttimeendtime.Rows[0]["endtime"].ToString();

            lblstartime1.ForeColor = System.Drawing.Color.Black;
            lblstartime.ForeColor = System.Drawing.Color.Black;
        }


        // Normal mode: the grid is bound to dtRegisterAuction, so grid row N lines up with table
        // row N in RowDataBound.
        if (dtRegisterAuction.Rows.Count > 0)
        {
            lblstartime1.ForeColor = System.Drawing.Color.Black;
            LblAuctionOver.Visible = false;
            gvRegisterAuction.Visible = true;
            btnBrodcast.Visible = true;
            Session["AType"] = "NormalBid";

            DataTable bidamount = new DataTable();
            bidamount = viewRegisterAuctions.getbiddetailsbyrfqid();

            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();

            // The bid-amount grid is bound only when it has rows; with none it is not bound in
            // this call.
            if (bidamount.Rows.Count > 0)
            {
                gvbidamount.DataSource = bidamount;
                gvbidamount.DataBind();
            }
            // The lot number shown comes from the first row only.
            LblAuctionUnder.Text = dtRegisterAuction.Rows[0]["lotno"].ToString();
        }
        else
        {
            // Reached only when dtRegisterAuction is empty, so RowDataBound's location tooltip
            // check fails for best-bid rows.
            DataTable BestBidDtls = new DataTable();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
            BestBidDtls = viewRegisterAuctions.GetSellerDetailsDutchtbidBestBid(); // Forward Dutch Best Bid

            viewRegisterAuctions.SellerId = sellername;
            string Sellername1 = viewRegisterAuctions.GetSellerName();

            if (BestBidDtls.Rows.Count > 0)
            {
                viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                viewRegisterAuctions.Auctionid = BestBidDtls.Rows[0]["AuctionId"].ToString();
                string getcurrencyidbyauctionid = viewRegisterAuctions.GetCurrencyByAucID();

                // A "-" currency is treated as not accepted; the supplier is sent to
                // CurrencyAcceptance.aspx with the same Rfqid, and the redirect ends the request.
                if (getcurrencyidbyauctionid == "-")
                {
                    string rfqid1 = Request.QueryString["Rfqid"].ToString();
                    Response.Redirect("CurrencyAcceptance.aspx?Rfqid=" + rfqid1);
                }

                Session["AType"] = "BestBid";

                // DisplayLot "Y" keeps the grid and asks for a best price in the auction's
                // currency; any other value hides the grid and the broadcast button.
                if (BestBidDtls.Rows[0]["DisplayLot"].ToString() == "Y")
                {
                    // The start-time labels switch to a white foreground here; the normal and
                    // timed paths above set them back to black.
                    lblstartime1.ForeColor = System.Drawing.Color.White;
                    lblstartime.ForeColor = System.Drawing.Color.White;
                    LblAuctionOver.Visible = true;
                    LblAuctionOver.Text = "Auction is Over and Report Shall Be Submitted To " + Sellername1 + ".<br /><br /> Since you have not won the Auction, Buyer want to know, Your BEST Price for Given Lot. Hence please enter your BEST price in " + getcurrencyidbyauctionid;
                    gvRegisterAuction.DataSource = BestBidDtls;
                    gvRegisterAuction.DataBind();
                    LblAuctionUnder.Text = BestBidDtls.Rows[0]["lotno"].ToString();
                }
                else
                {
                    gvRegisterAuction.Visible = false;
                    btnBrodcast.Visible = false;
                    LblAuctionOver.Visible = true;
                    lblstartime1.ForeColor = System.Drawing.Color.White;
                    lblstartime.ForeColor = System.Drawing.Color.White;
                    LblAuctionOver.Text = "Auction is Over and Report Shall Be Submitted To2 " + Sellername1 + ".";
                }
            }
            else
            {
                gvRegisterAuction.Visible = false;
                btnBrodcast.Visible = false;
                LblAuctionOver.Visible = true;

                // The first cell of the first row decides the text; values other than "Not Yet
                // Start" or "Over" leave LblAuctionOver with its earlier text.
                DataTable dtminchk = new DataTable();
                dtminchk = viewRegisterAuctions.dtminChk();

                if (dtminchk.Rows.Count > 0)
                {
                    if (dtminchk.Rows[0][0].ToString() == "Not Yet Start")
                    {
                        LblAuctionOver.Text = "Auction Not Yet Started.";
                    }
                    else if (dtminchk.Rows[0][0].ToString() == "Over")
                    {
                        LblAuctionOver.Text = "Auction is Over and Report Shall Be Submitted To " + Sellername1 + ".";
                    }
                }
            }
        }
    }
    /// <summary>
    /// Binds the grid for the chosen seller and stores the choice in Session["sellernamefq"]; an
    /// empty value or the "Select" placeholder does nothing.
    /// </summary>
    protected void ddlSellerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();

        if (sellername.ToString() != "" && sellername.ToString() != "Select")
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
    /// Fills the seller list from the sellers online for this RFQ. With exactly one seller, the
    /// first item is removed, the list is rebound and that seller is used at once, so the grid
    /// binds without a user choice. With any other count the list is only rebound.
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
            return;
        }

        dtRegisterAuction = viewRegisterAuctions.GetCurrentlyOnlineSellerDutch();

        if (dtRegisterAuction.Rows.Count == 1)
        {
            // Removes item 0 before the check; if that leaves the list empty, SelectedValue is "",
            // which passes the test below, so the rebind still runs.
            ddlSellerName.Items.RemoveAt(0);
            sellername = ddlSellerName.SelectedValue;
            // The first comparison is against a single space, not an empty string.
            if (sellername != " " && sellername != "Select")
            {
                ddlSellerName.DataSource = dtRegisterAuction;
                ddlSellerName.DataBind();

                // After DataBind a non-empty list selects its first item, so this reads the single
                // seller's value.
                sellername = ddlSellerName.SelectedValue;
                Session["sellernamefq"] = sellername;

                bindRegisterAuctionDataSeller();

                lblstartime1.Visible = true;
                lblEndtime1.Visible = false;
                lblstartime.Visible = true;
                lblEndtime.Visible = false;
            }
        }
        else
        {
            ddlSellerName.DataSource = dtRegisterAuction;
            ddlSellerName.DataBind();
        }
    }
    /// <summary>
    /// Called once per grid row while gvRegisterAuction binds. Session["AType"] picks the branch:
    /// "BestBid" shows only the best-bid entry column, and any other value shows normal bidding
    /// with accept/reject buttons or a final status. Both branches log a view per row and format
    /// price cells.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (Session["AType"].ToString() == "BestBid")
            {
                // Best-bid mode slows the grid refresh to 20 seconds; normal mode sets it back to
                // 3 seconds.
                UpdateTimer.Interval = 20000;
                string auctionid = e.Row.Cells[1].Text.ToString();
                viewRegisterAuctions.Auctionid = auctionid;
                // GridView renders an empty bound cell as "&nbsp;", so that text means the row has
                // no auction id.
                if (auctionid != "&nbsp;")
                {
                    viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                    string getcurrencyidbyauctionid = viewRegisterAuctions.GetCurrencyByAucID();
                    if (getcurrencyidbyauctionid == "-")
                    {
                        string rfqid1 = Request.QueryString["Rfqid"].ToString();
                        Response.Redirect("CurrencyAcceptance.aspx?Rfqid=" + rfqid1);
                    }
                    // Column indexes follow the grid's markup order; here column 10 is the
                    // best-bid entry and columns 2 to 7 are hidden.
                    gvRegisterAuction.Columns[10].Visible = true;
                    Button lnkAuctionId = (Button)e.Row.FindControl("lnkAuctionId");
                    lnkAuctionId.Visible = false;

                    gvRegisterAuction.Columns[5].HeaderText = "Bid Decrement in " + getcurrencyidbyauctionid;
                    gvRegisterAuction.Columns[6].HeaderText = "Start Price in " + getcurrencyidbyauctionid;
                    gvRegisterAuction.Columns[7].HeaderText = "Asking Price in " + getcurrencyidbyauctionid;
                    gvRegisterAuction.Columns[10].HeaderText = "Enter Best Bid in " + getcurrencyidbyauctionid;

                    gvRegisterAuction.Columns[2].Visible = false;
                    gvRegisterAuction.Columns[3].Visible = false;
                    gvRegisterAuction.Columns[4].Visible = false;
                    gvRegisterAuction.Columns[5].Visible = false;
                    gvRegisterAuction.Columns[6].Visible = false;
                    gvRegisterAuction.Columns[7].Visible = false;

                }

                string buyerregid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));

                // The tooltip applies only when the selected seller value is exactly "4973" and
                // the shared table has a location1 value at this row's index.
                if (ddlSellerName.SelectedValue == "4973" && dtRegisterAuction.Rows.Count > 0 && dtRegisterAuction.Rows[e.Row.RowIndex]["location1"].ToString() != "")
                {
                    e.Row.Cells[1].ToolTip = dtRegisterAuction.Rows[e.Row.RowIndex]["location1"].ToString();
                }

                // This insert runs on every bind, so each timer refresh writes one more entry per
                // displayed row with the seller, member, IP and server time.
                if (buyerregid != "")
                {
                    viewRegisterAuctions.Auctionid = buyerregid;
                    viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue;
                    viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                    var ip = Session["ClientReportedPublicIp"];
                    viewRegisterAuctions.IPAddress = ip != null ? ip.ToString() : "(none yet)";
                    viewRegisterAuctions.Date = DateTime.Now.ToString();
                    viewRegisterAuctions.InsertAuctionnDetailsForSeller();
                }


                lblDescription.Text = e.Row.Cells[2].Text;

                // "{0:n}" formats with the current culture's group separators and two decimals,
                // e.g. 12345.5 becomes "12,345.50" under en-US; the cell text must parse as a
                // decimal.
                if (e.Row.Cells[10].Text != "" && e.Row.Cells[10].Text != "&nbsp;")
                {
                    decimal value = System.Convert.ToDecimal(e.Row.Cells[10].Text.ToString());
                    string formattedValue = String.Format("{0:n}", value);
                    e.Row.Cells[10].Text = formattedValue;
                }
                if (e.Row.Cells[7].Text != "" && e.Row.Cells[7].Text != "&nbsp;")
                {
                    decimal value = System.Convert.ToDecimal(e.Row.Cells[7].Text.ToString());
                    string formattedValue = String.Format("{0:n}", value);
                    e.Row.Cells[7].Text = formattedValue;
                }

                if (e.Row.Cells[8].Text.ToString() != "" && e.Row.Cells[8].Text != "&nbsp;")
                {
                    decimal value = System.Convert.ToDecimal(e.Row.Cells[8].Text.ToString());
                    string formattedValue = String.Format("{0:n}", value);
                    e.Row.Cells[8].Text = formattedValue;
                }
            }
            else
            {
                // Normal mode: the best-bid entry column 11 is hidden and the bid column 10 is
                // shown.
                UpdateTimer.Interval = 3000;
                gvRegisterAuction.Columns[11].Visible = false;
                gvRegisterAuction.Columns[10].Visible = true;
                string auctionid = e.Row.Cells[1].Text.ToString();
                viewRegisterAuctions.Auctionid = auctionid;
                if (auctionid != "&nbsp;")
                {
                    viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                    string getcurrencyidbyauctionid = viewRegisterAuctions.GetCurrencyByAucID();
                    if (getcurrencyidbyauctionid == "-")
                    {
                        string rfqid1 = Request.QueryString["Rfqid"].ToString();
                        Response.Redirect("CurrencyAcceptance.aspx?Rfqid=" + rfqid1);
                    }
                    gvRegisterAuction.Columns[6].HeaderText = "Bid Decrement in " + getcurrencyidbyauctionid;
                    gvRegisterAuction.Columns[7].HeaderText = "Start Price in " + getcurrencyidbyauctionid;
                    gvRegisterAuction.Columns[8].HeaderText = "Asking Price in " + getcurrencyidbyauctionid;
                    gvRegisterAuction.Columns[10].HeaderText = "My Bid in " + getcurrencyidbyauctionid;


                    // Status "-" means this supplier has not yet decided, so both buttons show;
                    // any other value hides them and shows a final status.
                    string status = DataBinder.Eval(e.Row.DataItem, "Status").ToString();
                    Button btnaccepted = (Button)e.Row.FindControl("lnkAuctionId");
                    Button btnreject = (Button)e.Row.FindControl("lnkBestBid");
                    // The label is never added to the page; only its Text is copied into cell 12.
                    Label lblStatus = new Label();

                    lblStatus.ID = "lblStatus";
                    lblStatus.Font.Bold = true;

                    if (status == "-")
                    {
                        btnaccepted.Visible = true;
                        btnreject.Visible = true;

                    }
                    else
                    {
                        btnaccepted.Visible = false;
                        btnreject.Visible = false;
                        // Any status other than "Accepted", whatever its text, is shown as
                        // "Rejected", and the time-difference label then reads "-".
                        if (status == "Accepted")
                        {
                            lblStatus.Text = "Accepted";
                        }
                        else
                        {
                            lblStatus.Text = "Rejected";
                        }
                        if (lblStatus.Text == "Rejected")
                        {
                            Label lbltimedifference = (Label)e.Row.FindControl("lblTimeDiff");
                            lbltimedifference.Text = "-";
                        }

                        e.Row.Cells[12].Text = lblStatus.Text;
                        gvRegisterAuction.Columns[3].Visible = true;
                        gvRegisterAuction.Columns[4].Visible = true;
                        gvRegisterAuction.Columns[5].Visible = true;
                        gvRegisterAuction.Columns[6].Visible = true;
                        gvRegisterAuction.Columns[7].Visible = true;
                        gvRegisterAuction.Columns[8].Visible = true;
                    }

                    string buyerregid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));

                    if (ddlSellerName.SelectedValue == "4973" && dtRegisterAuction.Rows.Count > 0 && dtRegisterAuction.Rows[e.Row.RowIndex]["location1"].ToString() != "")
                    {
                        e.Row.Cells[1].ToolTip = dtRegisterAuction.Rows[e.Row.RowIndex]["location1"].ToString();
                    }
                    if (buyerregid != "")
                    {
                        viewRegisterAuctions.Auctionid = buyerregid;
                        viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue;
                        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                        var ip = Session["ClientReportedPublicIp"];
                        viewRegisterAuctions.IPAddress = ip != null ? ip.ToString() : "(none yet)";
                        viewRegisterAuctions.Date = DateTime.Now.ToString();
                        viewRegisterAuctions.InsertAuctionnDetailsForSeller();
                    }

                    // Column 1 holds the description here, not column 2 as in best-bid mode.
                    lblDescription.Text = e.Row.Cells[1].Text;
                    // Cell 8, the asking price, is copied before any formatting and is itself
                    // never reformatted, so the accept command can parse it later.
                    LblBidValues.Text = e.Row.Cells[8].Text;
                    if (e.Row.Cells[9].Text != "" && e.Row.Cells[9].Text != "&nbsp;")
                    {
                        decimal value = System.Convert.ToDecimal(e.Row.Cells[9].Text.ToString());
                        string formattedValue = String.Format("{0:n}", value);
                        e.Row.Cells[9].Text = formattedValue;
                    }
                    if (e.Row.Cells[6].Text != "" && e.Row.Cells[6].Text != "&nbsp;")
                    {
                        decimal value = System.Convert.ToDecimal(e.Row.Cells[6].Text.ToString());
                        string formattedValue = String.Format("{0:n}", value);
                        e.Row.Cells[6].Text = formattedValue;
                    }

                    if (e.Row.Cells[7].Text.ToString() != "" && e.Row.Cells[7].Text != "&nbsp;")
                    {
                        decimal value = System.Convert.ToDecimal(e.Row.Cells[7].Text.ToString());
                        string formattedValue = String.Format("{0:n}", value);
                        e.Row.Cells[7].Text = formattedValue;
                    }
                }

                // Shades in light gray the row whose auction id matches the one last accepted or
                // rejected, which RowCommand stores in ViewState["AuctionIdOrig"].
                string ID = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));

                viewRegisterAuctions.Auctionid = ID;
                if (gvRegisterAuction.Rows.Count >= 0 && (e.Row.RowType == DataControlRowType.DataRow)
                      && (ViewState.Count > 0)
                        && ViewState["AuctionIdOrig"].ToString().Trim() == ID.ToString().Trim())
                {
                    e.Row.BackColor = System.Drawing.Color.LightGray;
                }

                // The second check requires rows already in the grid and a stored id, so it can
                // shade rows on later binds as well.
                if (gvRegisterAuction.Rows.Count > 0 && (e.Row.RowType == DataControlRowType.DataRow)
                           && (ViewState["AuctionIdOrig"] != null)
                           && ViewState["AuctionIdOrig"].ToString().Trim() == ID.ToString().Trim())
                {
                    e.Row.BackColor = System.Drawing.Color.LightGray;
                }
            }
        }
    }

    /// <summary>
    /// Handles the per-row accept and reject buttons, but only when the posted hidden field
    /// "hdnbox" is "Yes"; otherwise the command is ignored and nothing rebinds.
    /// </summary>
    protected void gvRegisterAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (Request.Form["hdnbox"] == "Yes")
        {
            try
            {
                if (e.CommandName == "accept")
                {
                    UpdateTimer.Interval = 3000;
                    // CommandArgument carries the row index, which selects both the grid row and
                    // its data key, the auction id.
                    int index = Convert.ToInt32(e.CommandArgument);
                    GridViewRow row = gvRegisterAuction.Rows[index];
                    string AuctionIdOrig = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                    ViewState["AuctionIdOrig"] = AuctionIdOrig;

                    getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();


                    // Submits the unformatted asking price from cell 8; the bid amount comes from
                    // the grid cell text, not from the database.
                    getAuctionBiddingDetails.Bidamount = Convert.ToDouble(row.Cells[8].Text);
                    var ip = Session["ClientReportedPublicIp"];
                    getAuctionBiddingDetails.IPAddress = ip != null ? ip.ToString() : "(none yet)";
                    string retVal = getAuctionBiddingDetails.insertBuyerBidValuesForrajapanase();
                    // "1" means the bid was stored; any other value is reported as already taken
                    // by another bidder.
                    if (retVal == "1")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Submitted Successfully');</script>", false);
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Sorry Bid All ready sumitted by other');</script>", false);
                    }

                    bindRegisterAuctionDataSeller();
                }
                if (e.CommandName == "reject")
                {
                    UpdateTimer.Interval = 3000;
                    int index = Convert.ToInt32(e.CommandArgument);
                    GridViewRow row = gvRegisterAuction.Rows[index];
                    string AuctionIdOrig = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                    ViewState["AuctionIdOrig"] = AuctionIdOrig;


                    getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();


                    getAuctionBiddingDetails.Bidamount = Convert.ToDouble(row.Cells[7].Text);
                    string retVal = getAuctionBiddingDetails.insertrejectBuyerBidValuesForRa();

                    // Only "0" shows the success alert; other results rebind silently.
                    if (retVal == "0")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid rejected Successfully');</script>", false);
                    }

                    bindRegisterAuctionDataSeller();
                }
            }
            catch (Exception)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid could not be processed. Please try again.');</script>", false);
                try { bindRegisterAuctionDataSeller(); } catch (Exception) { }
            }
        }
    }
    /// <summary>
    /// Runs every UpdateTimer interval: rebinds the grid for the chosen seller, redirects to logout
    /// if the session has lost Supplierid, then refreshes the seller list and the server time.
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
        // Runs even without a chosen seller; with one online seller it binds the grid again, after
        // any bind above.
        GetCurrentlyOnlineSeller();
        LblUpdateServerTime.Text = viewRegisterAuctions.getcurrenttime();
    }
    protected void CloseLots_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Buyer/DutchClosedAuction.aspx");
    }

    /// <summary>
    /// Rebinds the grid and the messages at once for the chosen seller; with no seller chosen it
    /// does nothing.
    /// </summary>
    protected void LinkRefresh_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();

        if (sellername.ToString() != "" && sellername.ToString() != "Select")
        {
            bindRegisterAuctionDataSeller();
            AuctionMessages();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = false;
            lblstartime.Visible = true;
            lblEndtime.Visible = false;


        }
    }
    /// <summary>
    /// Same logout record as lnkbtnlogout_Click, but it redirects to the homepage one folder up.
    /// </summary>
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        UserLoginn proLogout = new UserLoginn();

        if (Session["Supplierid"] != null)
        {
            proLogout.Memberid = Convert.ToInt32(Session["Supplierid"].ToString());
            var ip = Session["ClientReportedPublicIp"];
            proLogout.ipaddress = ip != null ? ip.ToString() : "(none yet)";

            proLogout.logoutstatus = "Y";
            proLogout.Prologout = "ILogout";
            proLogout.InsertProperlogout();
        }
        Response.Redirect("..\\homepage.aspx");
    }

    /// <summary>
    /// Same binding as a seller list change, started by a button.
    /// </summary>
    protected void btnSeller_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();

        if (sellername.ToString() != "" && sellername.ToString() != "Select")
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
    /// Copies TextBox1 from the first grid row into LblBidValues; the grid must have at least one
    /// row and that row must contain TextBox1.
    /// </summary>
    protected void TextBox2_TextChanged(object sender, EventArgs e)
    {
        TextBox TextBox1 = (TextBox)gvRegisterAuction.Rows[0].FindControl("TextBox1");
        LblBidValues.Text = TextBox1.Text;

    }

    /// <summary>
    /// Refreshes only the message list, every 20 seconds as set in Page_Load.
    /// </summary>
    protected void UpdateTimer2_Tick(object sender, EventArgs e)
    {
        AuctionMessages();

    }
}
