/*
 * Renders an admin control screen for one live auction, chosen by the AuctionId query string, and
 * lets the admin change its prices, extend its time and broadcast messages to bidders. Page_Load
 * lets only a session with an adminid through and checks the auction's start and end times before
 * it calls PageSetupValue. PageSetupValue fills every panel: item details, bidder ranks, timing,
 * the message templates and the message history. All data goes through the single
 * auctionViewOnlinePreview object; each method sets its AuctionId before calling it. The original
 * prices and the end time are kept in ViewState so the change handlers and the timer can use them
 * on later postbacks.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;
using DataLayer;


public partial class Forward_Admin_AuctionMultibidscreen2 : System.Web.UI.Page
{
    /// <summary>
    /// Shared by every method on this request; each caller sets AuctionId (or buyerauctionid) from
    /// the query string just before it fetches or updates, so no earlier call's values are relied
    /// on.
    /// </summary>
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    Dataaccess dataaccess = new Dataaccess();
    /// <summary>
    /// Holds the message template rows; AdminMessages and Message each reload it rather than
    /// reading one another's copy.
    /// </summary>
    DataTable dtAdminMessages;
    /// <summary>
    /// Filled only in the all-lots branch of imgBtnExtend, where it holds the one seller taken from
    /// the session.
    /// </summary>
    ArrayList arSeller;

    protected void Page_Load(object sender, EventArgs e)
    {
        ViewRegisterAuctions ViewRegisterAuctions = new ViewRegisterAuctions();
        // A postback with no adminid, or a blank one, is sent to the logout page before any event
        // handler runs.
        if (IsPostBack && (Session["adminid"] == null || Session["adminid"].ToString().Trim() == ""))
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            if (Session["adminid"] == null || Session["adminid"].ToString().Trim() == "")
            {
                // Null and blank are tested apart because calling ToString on a null session value
                // would throw.
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                    return;
                }

                if (Session["adminid"].ToString().Trim() == "")
                {
                    Response.Redirect("adminlogout.aspx");
                    return;
                }
            }


            else
            {
                // First load needs an auction id in the URL; the "Auctionid" key here and
                // "AuctionId" elsewhere both work because query string keys match without regard
                // to case.
                if (Request.QueryString.Count > 0)
                {
                    ViewRegisterAuctions.Auctionid = Request.QueryString["Auctionid"].ToString();
                    string startTimeValidation = ViewRegisterAuctions.Validatestarttime();
                    string endTimeValidation=ViewRegisterAuctions.validateendtime();


                    // The end time is tested first, so an auction that reports both checks as "1"
                    // shows "Lot Over" and not "not yet started"; the panels are filled only when
                    // neither check returns "1".
                    if (endTimeValidation.ToString() != "1")
                    {
                        if (startTimeValidation.ToString() != "1")
                        {
                            PageSetupValue();
                        }
                        else
                        {
                            // Response.End stops the request, so the client gets only this inline
                            // message and none of the page markup.
                            Response.Clear();
                            Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td style='font-family: Verdana; font-size: small; font-weight: bold'><div style='color:Green'><b>Auction not yet started</div></td></tr></table></b>");
                            Response.End();
                        }
                    }
                    else
                    {
                        Response.Clear();
                        Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td style='font-family: Verdana; font-size: small; font-weight: bold'><b>Lot Over</td></tr></table></b>");
                        Response.End();
                    }
                }
                else
                {
                    Response.Clear();
                    Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td style='font-family:Verdana; font-size:X-small;font-weight: normal'><b>CLICK ON AUCTION ID TO SEE AUCTION DETAILS</td></tr></table></b>");
                    Response.End();
                }
            }
        }
    }

    /// <summary>
    /// The calls run in a set order: BindLinks must first store the original prices and VALUETYPE
    /// in ViewState for the change handlers, and AdminMessages must bind DDLMessage before Message
    /// reads its selected index.
    /// </summary>
    public void PageSetupValue()
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("~/admin.aspx");
            return;
        }

     
        BindLinks();
        AuctionBiddersRankPreview();
        AuctionBidTimePreview();
        AdminMessages();
        Message();
        AuctionMessages();
    }

    /// <summary>
    /// Binds the template names as the list text; no value field is set, so each item's value is
    /// the same as its text.
    /// </summary>
    public void AdminMessages()
    {
        dtAdminMessages = new DataTable();
        dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");
        DDLMessage.DataSource = dtAdminMessages;
        DDLMessage.DataTextField = "Name";
        DDLMessage.DataBind();
    }

    /// <summary>
    /// Reloads the same stored procedure and takes the row at the dropdown's selected index, so it
    /// depends on both calls returning rows in the same order and on the list having a selection.
    /// </summary>
    public void Message()
    {
        dtAdminMessages = new DataTable();
        dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");

        int selectedIndex = Convert.ToInt32(DDLMessage.SelectedIndex);
        txtMessage.Text = dtAdminMessages.Rows[selectedIndex]["Message"].ToString();
    }

    #region BindLinks Event

    /// <summary>
    /// Needs at least one row for the auction, since every field is read from Rows[0]; the
    /// displayed values also become the baselines the change handlers compare against.
    /// </summary>
    public void BindLinks()
    {
        DataTable dtOnlineAuctionPreview = new DataTable();
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        
        dtOnlineAuctionPreview = auctionViewOnlinePreview.GetAuctionPreviewDetails();
        lblAuctionid.Text = Request.QueryString["AuctionId"].ToString();
        char[] delimiter; string[] split;
        delimiter = new char[] { ':' };
        // Only the text before the first colon is shown as the item description, e.g. "Steel:Grade
        // A" becomes "Steel"; a name with no colon is shown whole.
        split = dtOnlineAuctionPreview.Rows[0]["ItemName"].ToString().Split(delimiter);
        lblrfqid.Text = dtOnlineAuctionPreview.Rows[0]["RfqID"].ToString();
        lblrfqdesc.Text = dtOnlineAuctionPreview.Rows[0]["rfqdescription"].ToString();
        lblItemDescription.Text = split[0];

        TxtOpening.Text = dtOnlineAuctionPreview.Rows[0]["openingprice"].ToString();
        // The ViewState copies survive postbacks, which lets each change handler tell whether the
        // admin actually edited the value.
        ViewState["OPENINGPRICE"] = dtOnlineAuctionPreview.Rows[0]["openingprice"].ToString();

        txtBidIncrement.Text = dtOnlineAuctionPreview.Rows[0]["bidincrement"].ToString();
        ViewState["BIDINCREMENT"] = dtOnlineAuctionPreview.Rows[0]["bidincrement"].ToString();

        txtReservePrice.Text = dtOnlineAuctionPreview.Rows[0]["reserveprice"].ToString();
        ViewState["RESERVEPRICE"] = dtOnlineAuctionPreview.Rows[0]["reserveprice"].ToString();
        // VALUETYPE is appended after the amount in the broadcast descriptions built by the change
        // handlers.
        ViewState["VALUETYPE"] = dtOnlineAuctionPreview.Rows[0]["ValueType"].ToString();
    }

    #endregion

    #region AuctionBidTimePreview

    /// <summary>
    /// The extend list is rebuilt before the times are bound, so each setup pass starts from a
    /// fresh "Select" entry.
    /// </summary>
    public void AuctionBidTimePreview()
    {
        FillExtendTime();
        BindOnlineBidDateTimeDetails();
    }

    public void BindOnlineBidDateTimeDetails()
    {
        DataTable dtOnlineBidTimePreview = new DataTable();
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dtOnlineBidTimePreview = auctionViewOnlinePreview.GetOnlineBidDateTimeDetails();

        // With no time row, ViewState["EndDate"] is not set and Timer1_Tick leaves the countdown
        // unchanged.
        if (dtOnlineBidTimePreview.Rows.Count > 0)
        {
            DateTime dtStartDate = new DateTime();
            DateTime dtEndDate = new DateTime();

            dtStartDate = DateTime.Parse(dtOnlineBidTimePreview.Rows[0]["StartTime"].ToString());
            dtEndDate = DateTime.Parse(dtOnlineBidTimePreview.Rows[0]["EndTime"].ToString());
            // The full DateTime is kept so the timer can compute the remaining time; the labels
            // show only the time of day.
            ViewState["EndDate"] = dtEndDate;
            lblStartTime.Text = dtStartDate.ToLongTimeString();
            lblEndtime.Text = dtEndDate.ToLongTimeString();
        }
    }

    /// <summary>
    /// Builds 61 items: "Select" with value "0" and then 1 to 60; imgBtnExtend treats "0" as no
    /// choice.
    /// </summary>
    public void FillExtendTime()
    {
        ddTime.Items.Clear();
        ListItem itemHeader = new ListItem();
        itemHeader.Text = "Select";
        itemHeader.Value = "0";
        ddTime.Items.Add(itemHeader);
        for (int iCount = 1; iCount <= 60; iCount++)
        {
            ListItem item = new ListItem();
            item.Text = iCount.ToString();
            item.Value = iCount.ToString();
            ddTime.Items.Add(item);
        }
    }
    #endregion

    #region btnBrodcast_Click event

    /// <summary>
    /// Needs the auction id in the URL; with none, the click does nothing.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            // A selected value that is not empty sends the textbox contents; otherwise the
            // dropdown's item text is sent.
            if (DDLMessage.SelectedValue != "")
            {
                // Each single quote is doubled before the message is handed to the business layer.
                auctionViewOnlinePreview.Message = txtMessage.Text.Replace("'", "''");
            }
            else
            {
                auctionViewOnlinePreview.Message = DDLMessage.SelectedItem.Text.Replace("'", "''");
            }
            // Sends "B", "S" or "C" for buyers, seller or both; when none of the radio buttons is
            // checked MessageTo is not set here.
            if (rbtnBuyers.Checked)
            {
                auctionViewOnlinePreview.MessageTo = "B";
            }
            else if (rbtnSeller.Checked)
            {
                auctionViewOnlinePreview.MessageTo = "S";
            }
            else if (rbtnBoth.Checked)
            {
                auctionViewOnlinePreview.MessageTo = "C";
            }

            // The blank test reads the textbox, not the message chosen above, so an empty textbox
            // stops the send in either branch.
            if (txtMessage.Text == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Message Should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }
            // "A" marks the admin as sender; on success the history grid is rebound so the new
            // message shows at once.
            auctionViewOnlinePreview.MessageFrom = "A";
            if (auctionViewOnlinePreview.InsertOnlineAuctionMessage())
            {
                AuctionMessages();
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                txtMessage.Text = "";
            }
        }
    }

    #endregion

    #region AuctionMessages

    /// <summary>
    /// Adds a MsgCnt label column numbered in reverse: with 3 rows the labels are "Msg3", "Msg2",
    /// "Msg1", so the first row returned gets the highest number.
    /// </summary>
    public void AuctionMessages()
    {
        DataTable dtAuctionMessages = new DataTable();
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dtAuctionMessages = auctionViewOnlinePreview.GetAuctionMessages();
        DataColumn dc = new DataColumn("MsgCnt");
        dtAuctionMessages.Columns.Add(dc);

        if (dtAuctionMessages.Rows.Count>0)
        {
            for (int iCount = 0; iCount < dtAuctionMessages.Rows.Count;iCount++ )
            {
                dtAuctionMessages.Rows[iCount]["MsgCnt"] = "<b>Msg" + (dtAuctionMessages.Rows.Count - iCount) + " :</b>";
            }
        }

        grvMessages.DataSource = dtAuctionMessages;
        grvMessages.DataBind();
    }

    #endregion

    #region grvAuctionBiddersRankPreview Event

    protected void grvAuctionBiddersRankPreview_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }

    /// <summary>
    /// CommandArgument holds the clicked row's index, which picks both the GridViewRow and the data
    /// key passed on as buyerauctionid.
    /// </summary>
    protected void grvAuctionBiddersRankPreview_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "ieloginname")
        {
            int index = Convert.ToInt32(e.CommandArgument);

            GridViewRow Row = this.grvAuctionBiddersRankPreview.Rows[index];

            string auctionid = grvAuctionBiddersRankPreview.DataKeys[index].Value.ToString().Trim();

            DataTable dsAccounts = new DataTable();

            auctionViewOnlinePreview.buyerauctionid = auctionid.ToString();

            dsAccounts = auctionViewOnlinePreview.GetBidhistory();

            GridView1.DataSource = dsAccounts;
            GridView1.DataBind();

            // The bid history is bound into GridView1 first and then shown in the modal popup.
            ModalPopupExtender3.Show();
        }
    }
    protected void grvAuctionBiddersRankPreview_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Each cell's tooltip repeats its text so that content cut off in a narrow column can
            // still be read.
            for (int t = 0; t < e.Row.Cells.Count; t++)
            {
                e.Row.Cells[t].ToolTip = e.Row.Cells[t].Text;
            }
            
            // The first data row (RowIndex 0) is highlighted light green.
            if (e.Row.RowIndex == 0)
            {
                e.Row.BackColor = System.Drawing.Color.LightGreen;
            }
        }

        if (grvAuctionBiddersRankPreview.Rows.Count > 0)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Column index 1 is expected to hold the rank; a value of exactly "L1" after
                // trimming colours that cell orange-red.
                string value = e.Row.Cells[1].Text.ToString().Trim();
                if (value == "L1")
                {
                    e.Row.Cells[1].BackColor = System.Drawing.Color.OrangeRed;
                }
            }
        }
    }

    #endregion

    #region DDLMessage_SelectedIndexChanged event

    /// <summary>
    /// Refills the textbox from the template that matches the new selection.
    /// </summary>
    protected void DDLMessage_SelectedIndexChanged(object sender, EventArgs e)
    {
        Message();
    }
    #endregion

    #region AuctionBiddersRankPreview

    public void AuctionBiddersRankPreview()
    {
        DataTable dtAuctionBiddersRankPreview = new DataTable();
        DataTable dtAuctionBiddersRankPreview2 = new DataTable();
        DataTable dtNOOBUYERS = new DataTable();
        DataTable dtNOOBUYERS1 = new DataTable();
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dtAuctionBiddersRankPreview = auctionViewOnlinePreview.GetAuctionBiddersRankDetails();
        dtAuctionBiddersRankPreview2 = auctionViewOnlinePreview.GetAuctionBiddersRankDetails2();

        // Both counts come from the first row of the rank details; without a row the labels keep
        // their previous text.
        if (dtAuctionBiddersRankPreview.Rows.Count > 0)
        {
            lnlNORB.Text = "";
            lnlNORB.Text = "Registered Buyers: " + dtAuctionBiddersRankPreview.Rows[0]["RegBidders"].ToString();
            lnlNOOB.Text = "";
            lnlNOOB.Text = "Online Buyers: " + dtAuctionBiddersRankPreview.Rows[0]["OnlineBidders"].ToString();
        }
        if (dtAuctionBiddersRankPreview2 != null && dtAuctionBiddersRankPreview2.Rows.Count > 0)
        {
            // The offline count is the number of rows returned, not a column value; null or empty
            // shows 0.
            lnlNOOA.Text = "Offline Buyers: " + dtAuctionBiddersRankPreview2.Rows.Count.ToString();
        }
        else
        {
            lnlNOOA.Text = "Offline Buyers: 0";
        }

        DataTable dtBlankSeller = new DataTable();

        // Binding here raises RowDataBound for each row and then DataBound, which set the colours,
        // tooltips and tab order.
        grvAuctionBiddersRankPreview.DataSource = auctionViewOnlinePreview.GetHighestBidauctionDetailsforadminwithra();
        grvAuctionBiddersRankPreview.DataBind();

        

        dtNOOBUYERS = auctionViewOnlinePreview.GetNOOFARBuyers();
        DLNORB.DataSource = dtNOOBUYERS;
        DLNORB.DataBind();

        dtNOOBUYERS = auctionViewOnlinePreview.GetNOOFAONLINEBuyers();
        DLNOOFONLINEBUYERS.DataSource = dtNOOBUYERS;
        DLNOOFONLINEBUYERS.DataBind();
        // The same offline data used for the count above is fetched again to fill the offline
        // grid.
        dtNOOBUYERS1 = auctionViewOnlinePreview.GetAuctionBiddersRankDetails2();
        grvofflinetb.DataSource = dtNOOBUYERS1;
        grvofflinetb.DataBind();
    }

    #endregion


    /// <summary>
    /// Changes the opening price only when the entered value differs from the stored baseline and
    /// is greater than the bid decrement field; e.g. baseline 1000 and decrement 50: entering 1200
    /// updates, entering 40 gives an alert, and entering 1000 does nothing.
    /// </summary>
    protected void ImgChangeOpening_Click(object sender, ImageClickEventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.userid = Session["adminid"].ToString().Trim();
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            // The broadcast text is built from the raw textbox before any validation, e.g.
            // "Opening Amount has been changed to 1200 " followed by the value type.
            auctionViewOnlinePreview.Description = "Opening Amount has been changed to " + TxtOpening.Text.Trim() + " " + ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
            
            if (TxtOpening.Text == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
                return;
            }

            // UpdateType 'O' marks this as an opening-price change for the shared update call.
            auctionViewOnlinePreview.OpeningPrice = Decimal.Parse(TxtOpening.Text.Trim());
            auctionViewOnlinePreview.UpdateType = 'O';
            if (TxtOpening.Text == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
                return;
            }

            decimal decOpeningAmt = 0;
            decOpeningAmt = Decimal.Parse(ViewState["OPENINGPRICE"].ToString());

            if (Decimal.Parse(TxtOpening.Text) != decOpeningAmt)
            {
                if (Decimal.Parse(TxtOpening.Text) > Decimal.Parse(txtBidIncrement.Text))
                {
                    if (auctionViewOnlinePreview.UpdateOpeningBalance())
                    {
                        ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening price is changed to " + TxtOpening.Text + " ');</script>", false);
                        TxtOpening.ForeColor = System.Drawing.Color.Green;
                        // Rebinding resets the ViewState baselines to the values now stored.
                        BindLinks();
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening price must be greater than decrement value');</script>", false);
                }
            }
            // The field is set to "0", but PageSetupValue then runs BindLinks, which writes the
            // stored opening price back into the field.
            TxtOpening.Text = "0";
            PageSetupValue();
        }

    }

    /// <summary>
    /// Changes the reserve price whenever it differs from the ViewState baseline; unlike the
    /// opening and decrement handlers, it does not compare it with any other field.
    /// </summary>
    protected void imgbtnChangeReserve_Click(object sender, ImageClickEventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.userid = Session["adminid"].ToString().Trim();
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionViewOnlinePreview.Description = "Reserved Amount has been changed to " + txtReservePrice.Text.Trim() + " " + ViewState["VALUETYPE"].ToString().ToString() + ".Kindly refresh your bidding screen";
            if (txtReservePrice.Text == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Reserver Amount Should not be blank');</script>", false);
                return;
            }

            auctionViewOnlinePreview.ReservePrice = Decimal.Parse(txtReservePrice.Text.Trim());
            // UpdateType 'R' marks a reserve change for UpdateReservePrice.
            auctionViewOnlinePreview.UpdateType = 'R';
            if (txtReservePrice.Text == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Reserver price Should not be blank');</script>", false);
                return;
            }
            decimal decReservePrice = 0;
            decReservePrice = Decimal.Parse(ViewState["RESERVEPRICE"].ToString());

            if (Decimal.Parse(txtReservePrice.Text) != decReservePrice)
            {
                if (auctionViewOnlinePreview.UpdateReservePrice())
                {
                    ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Reserve price is changed to " + txtReservePrice.Text + "');</script>", false);
                    BindLinks();
                    txtReservePrice.ForeColor = System.Drawing.Color.Green;
                }
            }
            // As with the opening price, the following PageSetupValue rebind replaces this "0"
            // with the stored reserve price.
            txtReservePrice.Text = "0";
            PageSetupValue();
        }
    }
    /// <summary>
    /// Runs only after BindOnlineBidDateTimeDetails has stored an end date in ViewState.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        if (ViewState["EndDate"] != null)
        {
            DateTime dtCurrentDate = DateTime.Now;
            DateTime dtEnddate = new DateTime();
            // The DateTime stored in ViewState is turned back into a value by parsing its own
            // string form.
            dtEnddate = DateTime.Parse(ViewState["EndDate"].ToString());

            TimeSpan diffEnddate = dtEnddate.Subtract(dtCurrentDate);
            // With less than one second left, the page is replaced by "Auction Over" and
            // Response.End stops the request, so the label below is not updated.
            if (diffEnddate.TotalSeconds < 1)
            {
                Response.Clear();
                Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td><b>Auction Over</td></tr></table></b>");
                Response.End();
            }

            string strlabelValue;

            // Total hours are truncated to int so spans over a day keep counting up; e.g. 1 day 2
            // h 5 m 9 s shows "26 Hrs : 5 Mins : 9 Secs ".
            strlabelValue = ((int)diffEnddate.TotalHours).ToString() + " Hrs : " + diffEnddate.Minutes.ToString() + " Mins : " + diffEnddate.Seconds.ToString() + " Secs ";
            txtTimeRemaining.Text = strlabelValue.ToString();
        }
    }

    /// <summary>
    /// Applies a new bid decrement only when it differs from the baseline and is below the value in
    /// the opening field; e.g. opening 1000: 50 is accepted and 1000 gives an alert.
    /// </summary>
    protected void ImgbtnChangeInc_Click(object sender, ImageClickEventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.userid = Session["adminid"].ToString().Trim();
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionViewOnlinePreview.Description = "Bid decrement  has been changed to " + txtBidIncrement.Text.Trim() + " " + ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
            if (txtBidIncrement.Text == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement Should not be blank');</script>", false);
                return;
            }

            auctionViewOnlinePreview.BidIncrement = Decimal.Parse(txtBidIncrement.Text.Trim());
            // UpdateType 'B' is set and the change goes through UpdateOpeningBalance, the same
            // call the opening handler uses with 'O'.
            auctionViewOnlinePreview.UpdateType = 'B';
            if (txtBidIncrement.Text == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement should not be blank');</script>", false);
                return;
            }

            decimal decDecrement= 0;
            decDecrement = Decimal.Parse(ViewState["BIDINCREMENT"].ToString());

            if (Decimal.Parse(txtBidIncrement.Text) != decDecrement)
            {
                if (Decimal.Parse(txtBidIncrement.Text) < Decimal.Parse(TxtOpening.Text))
                {
                    if (auctionViewOnlinePreview.UpdateOpeningBalance())
                    {
                        ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement is changed to " + txtBidIncrement.Text + "');</script>", false);
                        BindLinks();
                        txtBidIncrement.ForeColor = System.Drawing.Color.Green;
                        
                    }
                }
                else {
                    ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement must be less than Opening price');</script>", false);
                }
            }
            // The rebind in PageSetupValue restores the field to the stored decrement.
            txtBidIncrement.Text = "0";
            PageSetupValue();
        }
    }
    /// <summary>
    /// Extends either this auction alone or every auction returned for the seller held in the
    /// session, by the number chosen in ddTime (1 to 60); when neither radio button is checked
    /// nothing happens.
    /// </summary>
    protected void imgBtnExtend_Click(object sender, ImageClickEventArgs e)
    {
        DataTable dtExtendAuctionTime = new DataTable();

        if (rbtnForOneLot.Checked)
        {
            // "0" from the "Select" item still parses, so the check below can reject it before any
            // update.
            int extendtime = int.Parse(ddTime.SelectedValue);
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            if (ddTime.SelectedValue.ToString() == "0")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Time extension must be greater than 0');</script>", false);
                return;
            
            }

            auctionViewOnlinePreview.ExtendTime = int.Parse(ddTime.SelectedValue);
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            if (auctionViewOnlinePreview.ExtendOnlineAuctionTime())
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Auction extended sucessfully');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('The Auction time is not extended');</script>", false);
            }
            PageSetupValue();
        }
        else if (rbtnForAllLot.Checked)
        {
            arSeller = new ArrayList();
            if (ddTime.SelectedValue.ToString() == "0")
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Time extension must be greater than 0');</script>", false);
                return;
            }

            auctionViewOnlinePreview.ExtendTime = int.Parse(ddTime.SelectedValue);

            AuctionAllOnlinePreview auctionAllOnlinePreview = new AuctionAllOnlinePreview();
            DataTable dtallauction = new DataTable();
            // The lookup is keyed on the auction id shown in the label, which BindLinks copied
            // from the query string.
            auctionAllOnlinePreview.AuctionId = lblAuctionid.Text;
            dtallauction = null;
            // Only one seller is ever passed, taken from Session["SelectedSeller"]; without it,
            // dtallauction stays null and the loop below runs no times.
            if (Session["SelectedSeller"] != null)
            {
                arSeller.Add(Session["SelectedSeller"].ToString());
                dtallauction = auctionAllOnlinePreview.GetTotalOnlineAuctionFromDetails(arSeller);
            }
            for (int i = 0; dtallauction != null && i < dtallauction.Rows.Count; i++)
            {
                // The first column of each returned row is taken as an auction id and extended in
                // turn; the shared object's AuctionId is left at the last id processed.
                auctionViewOnlinePreview.AuctionId = dtallauction.Rows[i][0].ToString();
                auctionViewOnlinePreview.ExtendTime = int.Parse(ddTime.SelectedValue);
                auctionViewOnlinePreview.ExtendOnlineAuctionTime();
            }
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Auction extended sucessfully');</script>", false);
            // A single success alert follows the loop, and the page is rebuilt so the new end time
            // is shown.
            PageSetupValue();
        }
    }

    /// <summary>
    /// Opens the auction details page in a new browser window through a startup script, with the id
    /// URL-encoded.
    /// </summary>
    protected void lnkAuctioniD_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["AuctionId"] != null)
        {
            System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
            sb1.Append("<script type=\"text/javascript\">");
            sb1.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + HttpUtility.UrlEncode(Request.QueryString["AuctionId"].ToString()) + "\");");
            sb1.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", sb1.ToString(), false);
        }
    }
    /// <summary>
    /// Same window pattern as above, but it reads the id from the label, which holds its value
    /// across postbacks.
    /// </summary>
    protected void lnkExtend_Click(object sender, EventArgs e)
    {
        System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
        sb1.Append("<script type=\"text/javascript\">");
        sb1.Append("window.open(\"extendparticular.aspx?AuctionId=" + HttpUtility.UrlEncode(lblAuctionid.Text) + "\");");
        sb1.Append("</script>");
        ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", sb1.ToString(), false);
    }

    protected void lnlNORB_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// The data is fetched again on each page change because the grid's source is not kept between
    /// postbacks.
    /// </summary>
    protected void DLNORB_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        DLNORB.PageIndex = e.NewPageIndex;
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        DLNORB.DataSource = auctionViewOnlinePreview.GetNOOFARBuyers();
        DLNORB.DataBind();
    }
    protected void DLNOOFONLINEBUYERS_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        DLNOOFONLINEBUYERS.PageIndex = e.NewPageIndex;
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        DLNOOFONLINEBUYERS.DataSource = auctionViewOnlinePreview.GetNOOFAONLINEBuyers();
        DLNOOFONLINEBUYERS.DataBind();
    }
    /// <summary>
    /// Gives header cells and then each row's cells consecutive tab indexes from 215; e.g. 5
    /// columns and 2 rows give header 215–219, row 0 220–224 and row 1 225–229.
    /// </summary>
    protected void grvAuctionBiddersRankPreview_DataBound(object sender, EventArgs e)
    {
        int myTabIndex = 215;
       
        GridViewRow grvHead = grvAuctionBiddersRankPreview.HeaderRow;
        int ji, k;
        if (grvAuctionBiddersRankPreview.Rows.Count > 0)
        {
            for (ji = 0; ji < grvHead.Cells.Count; ji++)
            {
                // Each index goes through short.Parse, so the last one assigned must stay within
                // the range of a short.
                grvHead.Cells[ji].TabIndex = short.Parse((myTabIndex++).ToString());
            }
            for (k = 0; k < grvAuctionBiddersRankPreview.Rows.Count; k++)
            {
                for (int j = 0; j < grvHead.Cells.Count; j++)
                {
                    grvAuctionBiddersRankPreview.Rows[k].Cells[j].TabIndex = short.Parse((myTabIndex++).ToString());
                }
            }
        }
    }
}
