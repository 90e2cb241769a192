/*
 * Admin console for one live auction, chosen by the AuctionId query value. It shows prices, bidder
 * counts and rankings, messages and the time left, and lets the admin change the opening price,
 * bid increment and reserve price, extend the end time and broadcast messages. PageSetupValue
 * loads every section, and the change handlers call it again afterwards to redraw them. BindLinks
 * stores the current prices and value type in view state; the change handlers compare new input
 * with the stored prices, and the ranking header and messages read the value type. A client script
 * reloads the page every 25 seconds, and a timer counts down to the end time held in view state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataLayer;
using BusinessLayer;
using System.Text;
using BussinessLayer;

public partial class Forward_Admin_auctionViewOnlinePreview : System.Web.UI.Page
{
    /// <summary>
    /// Created anew for each request, so its AuctionId is set from the query string before the
    /// calls that use it.
    /// </summary>
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    Dataaccess dataaccess = new Dataaccess();
    ErrorMessage errorMessage = new ErrorMessage();
    DataTable dtAdminMessages;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Registered on every load, postbacks included, so the browser reloads the page 25
            // seconds after each response; the surrounding try swallows any exception raised in
            // this method.
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "refresh", "setTimeout(' document.location=document.location' ,25000);", true);
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else if (!IsPostBack)
            {
                // Page sections and client-side checks are set up only on first load; view state
                // keeps them across postbacks.
                PageSetupValue();
                // Each button runs a client check on its input before posting back; when the check
                // returns false, the click is cancelled.
                btnOpeningAmount.Attributes.Add("onclick", "return CheckBlank('" + txtOpeningAmount.ClientID + "','Amount');");
                btnBidIncrement.Attributes.Add("onclick", "return CheckBlank('" + txtBidIncrement.ClientID + "','Amount');");
                btnReservePrice.Attributes.Add("onclick", "return CheckBlank('" + txtReservePrice.ClientID + "','Amount');");

                btnExtend.Attributes.Add("onclick", "return CheckSelect('" + ddTime.ClientID + "','Amount');");
                btnBroadcast.Attributes.Add("onclick", "return CheckBlank('" + txtMessage.ClientID + "','Message');");

                // The same counter is wired to key and mouse events so the remaining-characters
                // label tracks the 180-character limit however the text changes.
                txtMessage.Attributes.Add("onkeydown", "textCounter(this,'" + lblcharrem.ClientID + "', 180)");
                txtMessage.Attributes.Add("onkeyup", "textCounter(this,'" + lblcharrem.ClientID + "', 180)");
                txtMessage.Attributes.Add("onmousedown", "textCounter(this,'" + lblcharrem.ClientID + "', 180)");
                txtMessage.Attributes.Add("onmouseup", "textCounter(this,'" + lblcharrem.ClientID + "', 180)");
                txtMessage.Attributes.Add("onblur", "textCounter(this,'" + lblcharrem.ClientID + "', 180)");
            }
        }
        catch (Exception)
        {
        }
    }

    #region Custom Method
    public void PageSetupValue()
    {
        // Order matters here. BindLinks must run first because it puts VALUETYPE in view state,
        // and the ranking grid's RowCreated handler reads it while AuctionBiddersRankPreview
        // binds. AdminMessages must also bind the drop-down before Message uses its selected
        // index.
        BindLinks();
        AuctionBiddersRankPreview();
        AuctionMessages();
        AuctionBidTimePreview();
        AdminMessages();
        Message();
    }
    public void BindLinks()
    {
        DataTable dt = new DataTable();
        // The query value must be present for ToString to succeed, and the price fields are read
        // from the first row, so the lookup must return at least one row.
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dt = auctionViewOnlinePreview.GetAuctionPreviewDetails();
        lblAuctionId.Text = HttpUtility.HtmlEncode(Request.QueryString["AuctionId"].ToString());
        lblItemDescription.Text = dt.Rows[0]["ItemName"].ToString();
        lblOpeningPrice.Text = dt.Rows[0]["openingprice"].ToString();
        // The opening price, bid increment and reserve price are kept in view state so the change
        // handlers can skip an update when the entered value equals the current one.
        this.ViewState["OPENINGPRICE"] = dt.Rows[0]["openingprice"].ToString();
        lblBidIncrement.Text = dt.Rows[0]["bidincrement"].ToString();
        this.ViewState["BIDINCREMENT"] = dt.Rows[0]["bidincrement"].ToString();
        lblReservePrice.Text = dt.Rows[0]["reserveprice"].ToString();
        this.ViewState["RESERVEPRICE"] = dt.Rows[0]["reserveprice"].ToString();

        lbValueType1.Text = dt.Rows[0]["ValueType"].ToString();
        this.ViewState["VALUETYPE"] = dt.Rows[0]["ValueType"].ToString();
        lblValueType2.Text = dt.Rows[0]["ValueType"].ToString();
        lblValueType3.Text = dt.Rows[0]["ValueType"].ToString();
        lblValueType4.Text = dt.Rows[0]["ValueType"].ToString();
        lblValueType5.Text = dt.Rows[0]["ValueType"].ToString();
        lblValueType6.Text = dt.Rows[0]["ValueType"].ToString();

    }
    public void Message()
    {
        dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");
        // The drop-down's selected position is used as a row index into a fresh copy of the same
        // message table. The two line up because AdminMessages binds the items in table order with
        // nothing inserted.
        int i = Convert.ToInt32(DDLMessage.SelectedIndex);
        txtMessage.Text = dtAdminMessages.Rows[i]["Message"].ToString();
    }
    public void AdminMessages()
    {
        dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");
        DDLMessage.DataSource = dtAdminMessages;
        DDLMessage.DataTextField = "Name";
        DDLMessage.DataBind();
    }
    public void AuctionMessages()
    {
        DataTable dtmessages = new DataTable();
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dtmessages = auctionViewOnlinePreview.GetAuctionMessages();
        // MsgCnt is added to the fetched table to hold a bold label numbered downward from the row
        // count. With three messages, rows 0, 1 and 2 get Message 3, Message 2 and Message 1.
        DataColumn dcMessageCnt = new DataColumn("MsgCnt");
        dtmessages.Columns.Add(dcMessageCnt);
        if (dtmessages.Rows.Count > 0)
            for (int i = 0; i < dtmessages.Rows.Count; i++)
                dtmessages.Rows[i]["MsgCnt"] = "<b>Message " + (dtmessages.Rows.Count - i) + " :</b>";

        grvMessages.DataSource = dtmessages;
        grvMessages.DataBind();
    }
    public void AuctionBiddersRankPreview()
    {
        DataTable dt = new DataTable();
        DataTable dtDate = new DataTable();
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dt = auctionViewOnlinePreview.GetAuctionBiddersRankDetails();
        // The counts and the price-met text come from the first row only, and are left unchanged
        // when the query returns nothing.
        if (dt.Rows.Count > 0)
        {
            lblNoOfRegBuyers.Text = dt.Rows[0]["RegBidders"].ToString();
            lnlNORB.Text = dt.Rows[0]["RegBidders"].ToString();
            lblNoOfOnlineBuyers.Text = dt.Rows[0]["OnlineBidders"].ToString();
            lnlNOOB.Text = dt.Rows[0]["OnlineBidders"].ToString();

            lblPriceMet.Text = dt.Rows[0]["MetMessage"].ToString();

        }

        DataTable dtHighestBid = new DataTable();
        dtHighestBid = auctionViewOnlinePreview.GetHighestBidauctionDetails();
        grvAuctionBiddersRankPreview.DataSource = auctionViewOnlinePreview.GetHighestBidauctionDetails();
        grvAuctionBiddersRankPreview.DataBind();
        dtDate = auctionViewOnlinePreview.GetNOOFARBuyers();
        DLNORB.DataSource = dtDate;
        DLNORB.DataBind();
        dtDate = auctionViewOnlinePreview.GetNOOFAONLINEBuyers();
        DLNOOFONLINEBUYERS.DataSource = dtDate;
        DLNOOFONLINEBUYERS.DataBind();


    }
    protected void grvAuctionBiddersRankPreview_RowCreated(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.Header)
        {
            // Only header cell 2 is touched, and only when its text is exactly Bid Amount; a space
            // and the stored value type are appended. This needs VALUETYPE to be in view state,
            // which BindLinks puts there.
            if (e.Row.Cells[2].Text == "Bid Amount")
                e.Row.Cells[2].Text = "Bid Amount " + this.ViewState["VALUETYPE"].ToString();
        }
    }
    public void AuctionBidTimePreview()
    {
        FillExtendTime();
        BindOnlineBidDateTimeDetails();
    }
    public void BindOnlineBidDateTimeDetails()
    {
        DataTable dt = new DataTable();
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        dt = auctionViewOnlinePreview.GetOnlineBidDateTimeDetails();
        if (dt.Rows.Count > 0)
        {
            DateTime startDateTime = new DateTime();
            DateTime endDateTime = new DateTime();
            // Both times are parsed with the current culture; the end time is stored in view state
            // for the countdown in Timer1_Tick.
            startDateTime = DateTime.Parse(dt.Rows[0]["StartTime"].ToString());
            endDateTime = DateTime.Parse(dt.Rows[0]["EndTime"].ToString());

            this.ViewState["EndDate"] = endDateTime;


            lblStartDate.Text = startDateTime.ToShortDateString();
            lblStartTime.Text = startDateTime.ToLongTimeString();

            lblEndDate.Text = endDateTime.ToShortDateString();
            lblEndTime.Text = endDateTime.ToLongTimeString();
        }

    }
    public void FillExtendTime()
    {
        // The list is rebuilt from scratch each time: a Select entry with value 0, then 1 to 60,
        // giving 61 items. The selected number is used as minutes when extending.
        ddTime.Items.Clear();
        ListItem liDefault = new ListItem();
        liDefault.Text = "Select";
        liDefault.Value = "0";
        ddTime.Items.Add(liDefault);
        for (int i = 1; i <= 60; i++)
        {
            ListItem li = new ListItem();
            li.Text = i.ToString();
            li.Value = i.ToString();
            ddTime.Items.Add(li);
        }
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {

        // Nothing happens until BindOnlineBidDateTimeDetails has stored an end time.
        if (this.ViewState["EndDate"] != null)
        {
            DateTime currentDate = DateTime.Now;

            DateTime startDate = new DateTime();
            startDate = DateTime.Parse(this.ViewState["EndDate"].ToString());

            TimeSpan difference = startDate.Subtract(currentDate);

            // The auction counts as over when every component of the remaining span is zero or
            // less. A past end time always qualifies because a TimeSpan's components share its
            // sign. Less than a second left also qualifies: 0.4 seconds has a Seconds part of 0.
            if (difference.Days <= 0 && difference.Hours <= 0 && difference.Minutes <= 0 && difference.Seconds <= 0)
            {
                Response.Redirect("~/AuctionOver.aspx");
            }
            // Total hours are truncated to a whole number so days fold into the hour count: 1 day,
            // 2 hours, 5 minutes and 7 seconds shows as 26 Hours : 5 Mins : 7 Secs.
            string timediff = ((int)difference.TotalHours).ToString() + " Hours : " + difference.Minutes.ToString() + " Mins : " + difference.Seconds.ToString() + " Secs ";
            txttime.Text = timediff.ToString();
        }
    }
    protected void lnlMoreDetails_Click(object sender, EventArgs e)
    {
        StringBuilder stb = new StringBuilder();
        stb.Append("<script type=\"text/javascript\">");
        // The auction ID is URL-encoded for the query string, then JavaScript-encoded so it cannot
        // break out of the string literal passed to window.open.
        stb.Append("window.open(\"../admin/auctionItemDetailsPreview.aspx?AuctionId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["AuctionId"].ToString())) + "\");");
        stb.Append("</script>");

        ClientScript.RegisterStartupScript(this.GetType(), "script", stb.ToString());
    }
    #endregion

    protected void btnOpeningAmount_Click(object sender, ImageClickEventArgs e)
    {
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        auctionViewOnlinePreview.Description = "Opening Amount has been changed to " + txtOpeningAmount.Text.Trim() + " " + this.ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
        // Both prices are parsed before the blank check below. The reserve price falls back to the
        // stored one when its box is empty, so an opening-price change sends the current reserve
        // price with it.
        auctionViewOnlinePreview.OpeningPrice = decimal.Parse(txtOpeningAmount.Text.Trim());
        auctionViewOnlinePreview.ReservePrice = decimal.Parse(txtReservePrice.Text.Trim() != "" ? txtReservePrice.Text.Trim() : this.ViewState["RESERVEPRICE"].ToString());
        auctionViewOnlinePreview.UpdateType = 'O';
        if (txtOpeningAmount.Text != "")
        {
            decimal openingPrice = decimal.Parse(this.ViewState["OPENINGPRICE"].ToString());
            // The update runs only when the new opening price differs from the stored one. With
            // 100 stored and 100 entered, no update is sent, yet the box is still reset to 0 and
            // the page sections are reloaded.
            if (decimal.Parse(txtOpeningAmount.Text) != openingPrice)
                if (auctionViewOnlinePreview.UpdateOpeningBalance())
                    BindLinks();
        }
        else
            return;

        // A blank entry returns before this point, so the reset and reload happen only after a
        // non-blank value was handled.
        txtOpeningAmount.Text = "0";
        PageSetupValue();
    }
    protected void btnBidIncrement_Click(object sender, ImageClickEventArgs e)
    {
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        auctionViewOnlinePreview.Description = "Bid Increment has been changed to  " + txtBidIncrement.Text.Trim() + " " + this.ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
        auctionViewOnlinePreview.BidIncrement = decimal.Parse(txtBidIncrement.Text.Trim());
        // Type B marks a bid-increment change. It goes through the same UpdateOpeningBalance call
        // as the opening price, and is sent only when the new value differs from the stored one.
        auctionViewOnlinePreview.UpdateType = 'B';
        if (txtBidIncrement.Text != "")
        {
            decimal bidincrement = decimal.Parse(this.ViewState["BIDINCREMENT"].ToString());
            if (decimal.Parse(txtBidIncrement.Text) != bidincrement)
                if (auctionViewOnlinePreview.UpdateOpeningBalance())
                    BindLinks();
        }
        else
            return;

        txtBidIncrement.Text = "0";
        PageSetupValue();
    }
    protected void btnExtend_Click(object sender, ImageClickEventArgs e)
    {
        // The one-lot branch posts a message announcing the extra minutes, then extends the time
        // and reports the result on the master page. The all-lots branch extends without posting a
        // message. With neither option checked, nothing happens.
        if (rbtnForOneLot.Checked == true)
        {
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionViewOnlinePreview.ExtendTime = int.Parse(ddTime.SelectedValue);
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            // MessageTo is set to D only when rbtnBoth is also checked; otherwise it is not set
            // here.
            if (rbtnBoth.Checked == true)
            {
                auctionViewOnlinePreview.MessageTo = "D";
            }
            auctionViewOnlinePreview.Message = "The Auction time is extended for " + ddTime.SelectedValue + " minutes.";
            if (auctionViewOnlinePreview.InsertOnlineAuctionMessage())
            {
                AuctionMessages();
            }


            if (auctionViewOnlinePreview.ExtendOnlineAuctionTime())
            {
                errorMessage.setErrorMsg(Master, "The Auction time is extended for " + ddTime.SelectedValue + " minutes.", true);
            }
            else
            {
                errorMessage.setErrorMsg(Master, "The Auction time is not extended.", false);
            }

            PageSetupValue();

        }
        else if (rbtnForAllLot.Checked == true)
        {

            auctionViewOnlinePreview.ExtendTime = int.Parse(ddTime.SelectedValue);


            if (auctionViewOnlinePreview.ExtendOnlineAuctionTimeForAll())
            {
                errorMessage.setErrorMsg(Master, "The Auction time is extended for " + ddTime.SelectedValue + " minutes.", true);
            }
            else
            {
                errorMessage.setErrorMsg(Master, "The Auction time is not extended.", false);
            }

            PageSetupValue();

        }
    }
    protected void btnBroadcast_Click(object sender, ImageClickEventArgs e)
    {
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        // When the drop-down has a selected value, the text box is sent; otherwise the selected
        // item's text is sent. Single quotes are doubled before the text is handed on.
        if (DDLMessage.SelectedValue != "")
            auctionViewOnlinePreview.Message = txtMessage.Text.Replace("'", "''");
        else
            auctionViewOnlinePreview.Message = DDLMessage.SelectedItem.Text.Replace("'", "''");

        // Audience codes are B for buyers, S for the seller and A for both; when no option is
        // checked, MessageTo is not set here.
        if (rbtnBuyers.Checked == true)
        {
            auctionViewOnlinePreview.MessageTo = "B";
        }
        else if (rbtnSeller.Checked == true)
        {
            auctionViewOnlinePreview.MessageTo = "S";
        }
        else if (rbtnBoth.Checked == true)
        {
            auctionViewOnlinePreview.MessageTo = "A";
        }

        // On success the message list is rebound, a confirmation is shown and the text box is
        // cleared; a failed insert leaves the screen as it was.
        if (auctionViewOnlinePreview.InsertOnlineAuctionMessage())
        {
            AuctionMessages();
            errorMessage.setErrorMsg(Master, "Message has been sent.", true);
            txtMessage.Text = "";
        }
    }
    protected void grvAuctionBiddersRankPreview_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // GridView renders an empty or null value as &nbsp;, so a blank fourth cell is filled
            // with a fixed time zone label.
            if (e.Row.Cells[3].Text.ToString() == "&nbsp;")
                e.Row.Cells[3].Text = "IST (GMT + 5h 30m)";
        }
    }
    protected void btnReservePrice_Click(object sender, ImageClickEventArgs e)
    {
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        auctionViewOnlinePreview.Description = "Reserved Price has been changed to  " + txtReservePrice.Text.Trim() + " " + this.ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
        auctionViewOnlinePreview.ReservePrice = decimal.Parse(txtReservePrice.Text.Trim());
        auctionViewOnlinePreview.UpdateType = 'R';
        if (txtReservePrice.Text != "")
        {
            // Only the exact text 0 is rejected here, with a message on the master page and no
            // update.
            if (txtReservePrice.Text == "0")
            {
                errorMessage.setErrorMsg(Master, "Reserver price should not be zero.", false);
                return;
            }
            decimal reservePrice = decimal.Parse(this.ViewState["RESERVEPRICE"].ToString());
            // The reserve price uses its own UpdateReservePrice call and is sent only when it
            // differs from the stored value.
            if (decimal.Parse(txtReservePrice.Text) != reservePrice)
                if (auctionViewOnlinePreview.UpdateReservePrice())
                    BindLinks();
        }
        else
            return;

        txtReservePrice.Text = "0";
        PageSetupValue();
    }
    protected void DDLMessage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Refills the message box with the text of the newly selected admin message.
        Message();
    }
}
