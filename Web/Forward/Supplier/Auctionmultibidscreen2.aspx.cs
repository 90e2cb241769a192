/*
 * Runs the screen for a live online auction lot. On first load it checks the session, confirms the
 * lot has started and not ended, then fills the labels, price boxes, bidder-rank grids, extension
 * drop-down and message list. One shared AuctionViewOnlinePreview object carries every read and
 * update, and each method sets its AuctionId before calling it. BindLinks copies opening price,
 * bid increment and reserve price into ViewState as a baseline; the change handlers compare the
 * edited box against that baseline before updating, then rerun PageSetupValue to reload
 * everything. Timer ticks count down to the end time kept in ViewState and end the response once
 * it passes.
 */
using DataLayer;
using System;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections;

using BusinessLayer;

public partial class Forward_Supplier_Auctionmultibidscreen2 : System.Web.UI.Page
{
    /// <summary>
    /// One instance serves every handler in a request. Its AuctionId is overwritten before each
    /// call, and the all-lot extension loop points it at other auctions, so any call here sets
    /// AuctionId first.
    /// </summary>
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();

    private DataTable dtAdminMessages;

    /// <summary>
    /// Built fresh for each all-lot extension; it holds only the one seller id taken from
    /// Session["SelectedSeller"].
    /// </summary>
    private ArrayList arSeller;
    protected void Page_Load(object sender, EventArgs e)
    {
        ViewRegisterAuctions registeredbuyers = new ViewRegisterAuctions();
        if (!IsPostBack)
        {
            // A null or blank Buyerid always ends in the logout redirect: when PurchasinggroupId
            // is set, Convert.ToString turns a null Buyerid into an empty string, so the inner
            // check redirects as well.
            if (Session["Buyerid"] == null || Session["Buyerid"].ToString().Trim() == "")
            {
                if (Session["Buyerid"] == null && Session["PurchasinggroupId"] == null)
                {
                    Response.Redirect("~/Indexlogout.aspx");
                }
                else
                {
                    if (Convert.ToString(Session["Buyerid"]).Trim() == "")
                    {
                        Response.Redirect("~/Indexlogout.aspx");
                    }
                }
            }
            else
            {
                // QueryString lookups ignore case, so "Auctionid" here and "AuctionId" elsewhere
                // read the same parameter.
                if (Request.QueryString.Count > 0)
                {

                    registeredbuyers.Auctionid = Request.QueryString["Auctionid"].ToString(); 
                    string validatestarttime = registeredbuyers.Validatestarttime();
                    string validatendtime = registeredbuyers.validateendtime();
                    // The end check comes first: a "1" from validateendtime shows "Lot Over", and
                    // a "1" from Validatestarttime shows "Auction not yet started". The page is
                    // filled only when neither returns "1"; otherwise Response.End stops the page
                    // after the replacement markup.
                    if (validatendtime.ToString() != "1")
                    {
                        if (validatestarttime.ToString() != "1")
                        {
                            PageSetupValue();
                        }
                        else
                        {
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
    /// Repeats the session check because the change and extension handlers also call it on
    /// postbacks, then reloads every panel. BindLinks runs first, so the price baselines in
    /// ViewState and the shared AuctionId are reset before the other loads.
    /// </summary>
    public void PageSetupValue()
    {


        if (Session["Buyerid"] == null || Session["Buyerid"].ToString().Trim() == "") {
            if (Session["Buyerid"] == null && Session["PurchasinggroupId"] == null) {
                Response.Redirect("~/Indexlogout.aspx");
            } else {
                if (Convert.ToString(Session["Buyerid"]).Trim() == "") {
                    Response.Redirect("~/Indexlogout.aspx");
                }
            }
        } else {
            BindLinks();
            AuctionBiddersRankPreview();
            AuctionBidTimePreview();
            AdminMessages();
            Message();
            AuctionMessages();
        }
    }
    /// <summary>
    /// Replaces dtAdminMessages with the result of the GetAdminMessages stored procedure; Message
    /// does exactly the same.
    /// </summary>
    public void AdminMessages()
    {
        dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");

    }
    public void Message()
    {
        dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");

    }
    /// <summary>
    /// Needs at least one row from GetAuctionPreviewDetails; Rows[0] throws on an empty table.
    /// </summary>
    public void BindLinks()
    {
        auctionViewOnlinePreview.AuctionId =  Request.QueryString["AuctionId"].ToString();
        DataTable dt = new DataTable();
        dt = auctionViewOnlinePreview.GetAuctionPreviewDetails();

        lblAuctionid.Text = Request.QueryString["AuctionId"].ToString();
        string[] aData;
        char[] achar = new char[1];
        achar[0] = Convert.ToChar(":");
        // Only the text before the first colon is shown: "Pump:Model 5" becomes "Pump", and a name
        // with no colon is shown whole.
        aData = dt.Rows[0]["ItemName"].ToString().Split(achar);
        lblItemDescription.Text = aData[0];

        TxtOpening.Text = dt.Rows[0]["openingprice"].ToString();
        // These ViewState copies are the baselines the change handlers compare against, so an
        // update is sent only when the box differs from the last loaded value.
        ViewState["OPENINGPRICE"] = dt.Rows[0]["openingprice"].ToString();

        txtBidIncrement.Text = dt.Rows[0]["bidincrement"].ToString();
        ViewState["BIDINCREMENT"] = dt.Rows[0]["bidincrement"].ToString();

        txtReservePrice.Text = dt.Rows[0]["reserveprice"].ToString();
        ViewState["RESERVEPRICE"] = dt.Rows[0]["reserveprice"].ToString();

        // ValueType is appended to the broadcast Description each change handler builds.
        ViewState["VALUETYPE"] = dt.Rows[0]["ValueType"].ToString();

    }
    public void AuctionBidTimePreview()
    {
        FillExtendTime();
        BindOnlineBidDateTimeDetails();
    }
    public void BindOnlineBidDateTimeDetails()
    {

        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        DataTable dt = new DataTable();
        dt = auctionViewOnlinePreview.GetOnlineBidDateTimeDetails();
        // With no row back, the labels keep their old text and ViewState["EndDate"] stays unset,
        // so Timer1_Tick does nothing.
        if (dt.Rows.Count > 0)
        {
            DateTime starTime = new DateTime();
            DateTime endTime = new DateTime();
            starTime = DateTime.Parse(dt.Rows[0]["StartTime"].ToString());
            endTime = DateTime.Parse(dt.Rows[0]["EndTime"].ToString());
            // Stored as a DateTime and read back by Timer1_Tick through ToString and
            // DateTime.Parse. The labels show only the time of day, not the date.
            ViewState["EndDate"] = endTime;
            lblStartTime.Text = starTime.ToLongTimeString();
            lblEndtime.Text = endTime.ToLongTimeString();

        }
    }
    public void FillExtendTime()
    {

        // Clearing first stops repeated PageSetupValue calls from stacking items. The list ends
        // with 61 entries: "Select" with value 0, then 1 through 60.
        ddTime.Items.Clear();

        ListItem itm = new ListItem();

        itm.Text = "Select";

        itm.Value = "0";
        ddTime.Items.Add(itm);

        for (int i = 1; i <= 60; i++)
        {

            ListItem li = new ListItem();

            li.Text = i.ToString();

            li.Value = i.ToString();

            ddTime.Items.Add(li);
        }
    }
    /// <summary>
    /// Sends the typed text to the auction's message list with MessageTo "A" and MessageFrom "B".
    /// Only an exactly empty box is refused, so whitespace-only text passes. On success the message
    /// grid is reloaded and the box cleared; on failure nothing is shown.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionViewOnlinePreview.MessageTo = "A";
            auctionViewOnlinePreview.MessageFrom = "B";

            if (txtMessage.Text.ToString() == "")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }
            else
            {
                auctionViewOnlinePreview.Message = txtMessage.Text.ToString();
            }

            if (auctionViewOnlinePreview.InsertOnlineAuctionMessagefrombuyer())
            {
                AuctionMessages();
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                txtMessage.Text = "";
            }
        }
    }
    /// <summary>
    /// Adds a MsgCnt column that numbers rows in reverse: with three rows, row 0 gets Msg3, row 1
    /// Msg2 and row 2 Msg1. Each value carries bold tags around the label.
    /// </summary>
    public void AuctionMessages()
    {

        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        DataTable dt = new System.Data.DataTable();
        dt = auctionViewOnlinePreview.GetAuctionMessagestobuyer();
        DataColumn newColumn = new DataColumn("MsgCnt");
        dt.Columns.Add(newColumn);
        // here the count to be added
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["MsgCnt"] = "<b>Msg" + (dt.Rows.Count - i) + " :</b>";
            }
        }
        grvMessages.DataSource = dt;
        grvMessages.DataBind();
    }
    protected void grvAuctionBiddersRankPreview_RowCreated(object sender, GridViewRowEventArgs e)
    {

    }
    /// <summary>
    /// CommandArgument carries the row index. That row's data key is the buyer-auction id whose bid
    /// history fills GridView1, which is then shown in the modal popup.
    /// </summary>
    protected void grvAuctionBiddersRankPreview_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "ieloginname")
        {
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = grvAuctionBiddersRankPreview.Rows[rowIndex];
            string strbuyerauctionid = grvAuctionBiddersRankPreview.DataKeys[rowIndex].Value.ToString().Trim();

            DataTable dt = new DataTable();

            auctionViewOnlinePreview.buyerauctionid = strbuyerauctionid.ToString();
            dt = auctionViewOnlinePreview.GetBidhistory();
            GridView1.DataSource = dt;
            GridView1.DataBind();

            ModalPopupExtender3.Show();
        }
    }
    /// <summary>
    /// Each data cell's tooltip repeats its text. The first data row is shaded light green, and a
    /// second cell reading "L1" is coloured orange-red.
    /// </summary>
    protected void grvAuctionBiddersRankPreview_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                e.Row.Cells[i].ToolTip = e.Row.Cells[i].Text;
            }

            if (e.Row.RowIndex == 0)
            {
                e.Row.BackColor = System.Drawing.Color.LightGreen;
            }
        }

        if (grvAuctionBiddersRankPreview.Rows.Count > 0 && e.Row.RowType == DataControlRowType.DataRow && e.Row.Cells[1].Text.ToString().Trim() == "L1")
        {
            e.Row.Cells[1].BackColor = System.Drawing.Color.OrangeRed;
        }
    }
    protected void DDLMessage_SelectedIndexChanged(object sender, EventArgs e)
    {
        Message();
    }

    /// <summary>
    /// The counts come from the RegBidders and OnlineBidders columns of the first row; with no rows
    /// the link texts stay as they were.
    /// </summary>
    public void AuctionBiddersRankPreview()
    {
        DataTable AuctionBiddersRankView = new DataTable();
        auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        AuctionBiddersRankView = auctionViewOnlinePreview.GetAuctionBiddersRankDetails();

        if (AuctionBiddersRankView.Rows.Count > 0)
        {
            lnlNORB.Text = "";
            lnlNORB.Text = "Registered Buyers: " + AuctionBiddersRankView.Rows[0]["RegBidders"].ToString();


            lnlNOOB.Text = "";
            lnlNOOB.Text = "Online Buyers: " + AuctionBiddersRankView.Rows[0]["OnlineBidders"].ToString();
        }

        DataTable AuctionBiddersRankDetailsView = new DataTable();

        AuctionBiddersRankDetailsView = auctionViewOnlinePreview.GetHighestBidauctionDetails();

        grvAuctionBiddersRankPreview.DataSource = auctionViewOnlinePreview.GetHighestBidauctionDetails();
        grvAuctionBiddersRankPreview.DataBind();

        DataTable dt = new System.Data.DataTable();

        // dt is reused: first it is bound to the registered-buyer grid, then it is replaced by the
        // online-buyer result.
        dt = auctionViewOnlinePreview.GetNOOFARBuyers();
        DLNORB.DataSource = dt;
        DLNORB.DataBind();

        dt = auctionViewOnlinePreview.GetNOOFAONLINEBuyers();
        DLNOOFONLINEBUYERS.DataSource = dt;
        DLNOOFONLINEBUYERS.DataBind();
    }

    //***** Changing the opening price
    protected void ImgChangeOpening_Click(object sender, ImageClickEventArgs e)
    {


        // The broadcast Description is built from the box before any validation. Checks run in
        // order: blank, not a number, unchanged from the ViewState baseline, not greater than the
        // bid increment box. Example with baseline 100 and increment 5: entering 120 calls
        // UpdateOpeningBalance with UpdateType 'O'; entering 4 shows the must-be-greater alert;
        // entering 100 does nothing and shows no alert.
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionViewOnlinePreview.Description = "Opening Amount has been changed to " + TxtOpening.Text.Trim() + " " + ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
            decimal oldopeningprice;

            if (TxtOpening.Text == "")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);

                return;
            }

            decimal openingPrice;
            if (!decimal.TryParse(TxtOpening.Text.Trim(), out openingPrice))
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount should be a valid number');</script>", false);
                return;
            }
            auctionViewOnlinePreview.OpeningPrice = openingPrice;
            auctionViewOnlinePreview.UpdateType = 'O';



            if (TxtOpening.Text == "")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);

                return;
            }
            else
            {
                oldopeningprice = decimal.Parse(ViewState["OPENINGPRICE"].ToString());
                if (decimal.Parse(TxtOpening.Text) != oldopeningprice)
                {
                    if (decimal.Parse(TxtOpening.Text) > decimal.Parse(txtBidIncrement.Text))
                    {
                        if (auctionViewOnlinePreview.UpdateOpeningBalance())
                        {
                            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening price is changed to " + TxtOpening.Text + " ');</script>", false);
                            TxtOpening.ForeColor = System.Drawing.Color.Green;
                            BindLinks();
                        }
                    }
                    else
                    {

                        ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening price must be greater than decrement value');</script>", false);

                    }
                }
            }

            // The "0" is overwritten straight away: PageSetupValue calls BindLinks, which loads
            // the stored opening price back into the box.
            TxtOpening.Text = "0";
            PageSetupValue();

        }
    }
    //****Changing the reserve price
    protected void imgbtnChangeReserve_Click(object sender, ImageClickEventArgs e)
    {
        // Follows the opening-price flow with UpdateType 'R' and UpdateReservePrice, with no
        // comparison against the other boxes. Only a value that differs from the ViewState
        // baseline is sent.
        if (Request.QueryString.Count > 0)
        {
            decimal oldreserveprice;
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionViewOnlinePreview.Description = "Reserved Amount has been changed to " + txtReservePrice.Text.Trim() + " " + ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";

            if (txtReservePrice.Text == "")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Reserver Amount Should not be blank');</script>", false);

                return;
            }
            auctionViewOnlinePreview.ReservePrice = decimal.Parse(txtReservePrice.Text.Trim());
            auctionViewOnlinePreview.UpdateType = 'R';


            if (txtReservePrice.Text == "")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Reserver price Should not be blank');</script>", false);

                return;
            }
            else
            {
                oldreserveprice = decimal.Parse(ViewState["RESERVEPRICE"].ToString());
                if (decimal.Parse(txtReservePrice.Text) != oldreserveprice)
                {
                    if (auctionViewOnlinePreview.UpdateReservePrice())
                    {
                        ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Reserve price is changed to " + txtReservePrice.Text + "');</script>", false);
                        BindLinks();
                        txtReservePrice.ForeColor = System.Drawing.Color.Green;


                    }
                }
            }
            // As with the opening price, PageSetupValue reloads the stored value over this "0".
            txtReservePrice.Text = "0";
            PageSetupValue();

        }
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        // Remaining time is the end time minus now. When no component is positive, the response is
        // replaced with "Auction Over" and ended. Hours come from the truncated TotalHours, so
        // days fold into hours: 1 day 2 h 5 min 9 s shows "26 Hrs : 5 Mins : 9 Secs". With the end
        // at 10:00:00 and now at 09:58:30, the box shows "0 Hrs : 1 Mins : 30 Secs".
        if (ViewState["EndDate"] != null)
        {
            {
                DateTime startdate = DateTime.Now;
                DateTime enddate = new DateTime();
                enddate = DateTime.Parse(ViewState["EndDate"].ToString());
                TimeSpan s = enddate.Subtract(startdate);
                if (s.Days <= 0 && s.Hours <= 0 && s.Minutes <= 0 && s.Seconds <= 0)
                {
                    Response.Clear();
                    Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td><b>Auction Over</td></tr></table></b>");
                    Response.End();
                }

                string value = ((int)s.TotalHours).ToString() + " Hrs : " + s.Minutes.ToString() + " Mins : " + s.Seconds.ToString() + " Secs ";
                txtTimeRemaining.Text = value.ToString();


            }
        }
    }
    //****Changing the Increment
    protected void ImgbtnChangeInc_Click(object sender, ImageClickEventArgs e)
    {
        // Sets UpdateType 'B' and calls UpdateOpeningBalance, the same update method the
        // opening-price handler uses with 'O'. The new value has to differ from the ViewState
        // baseline and be below the opening price box. With an opening price of 100, an increment
        // of 10 is sent, while 150 brings up the must-be-less alert.
        if (Request.QueryString.Count > 0)
        {
            decimal oldbidincrement;
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            auctionViewOnlinePreview.Description = "Bid decrement  has been changed to " + txtBidIncrement.Text.Trim() + " " + ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
            if (txtBidIncrement.Text == "")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement Should not be blank');</script>", false);

                return;
            }
            auctionViewOnlinePreview.BidIncrement = decimal.Parse(txtBidIncrement.Text.Trim());

            auctionViewOnlinePreview.UpdateType = 'B';

            if (txtBidIncrement.Text == "")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement should not be blank');</script>", false);

                return;
            }
            else
            {
                oldbidincrement = decimal.Parse(ViewState["BIDINCREMENT"].ToString());

                if (decimal.Parse(txtBidIncrement.Text) != oldbidincrement)
                {
                    if (decimal.Parse(txtBidIncrement.Text) < decimal.Parse(TxtOpening.Text))
                    {
                        if (auctionViewOnlinePreview.UpdateOpeningBalance())
                        {
                            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement is changed to " + txtBidIncrement.Text + "');</script>", false);
                            BindLinks();
                            txtBidIncrement.ForeColor = System.Drawing.Color.Green;
                        }
                    }
                    else
                    {

                        ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement must be less than Opening price');</script>", false);

                    }
                }
            }
            // PageSetupValue reloads the stored increment over this "0".
            txtBidIncrement.Text = "0";

            PageSetupValue();

        }
    }
    /// <summary>
    /// With rbtnForOneLot checked, only this auction is extended by the ddTime value. With
    /// rbtnForAllLot checked, every auction returned for the seller in Session["SelectedSeller"] is
    /// extended. With neither checked nothing happens. The value "0" is the "Select" placeholder
    /// and is refused in both branches.
    /// </summary>
    protected void imgBtnExtend_Click(object sender, ImageClickEventArgs e)
    {
        DataTable dt = new System.Data.DataTable();
        if (rbtnForOneLot.Checked == true)
        {
            // Parsing happens before the placeholder check. "0" parses without error, so the check
            // below still catches it.
            int Timex = int.Parse(ddTime.SelectedValue);
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            if (ddTime.SelectedValue.ToString() == "0")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Time extension must be greater than 0');</script>", false);
                return;
            }
            else
            {
                auctionViewOnlinePreview.ExtendTime = int.Parse(ddTime.SelectedValue);
            }
            auctionViewOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            if (auctionViewOnlinePreview.ExtendOnlineAuctionTime())
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction extended sucessfully');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('The Auction time is not extended');</script>", false);
            }
            PageSetupValue();
        }
        else if (rbtnForAllLot.Checked == true)
        {
            arSeller = new ArrayList();
            if (ddTime.SelectedValue.ToString() == "0")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Time extension must be greater than 0');</script>", false);
                return;
            }
            else
            {
                auctionViewOnlinePreview.ExtendTime = int.Parse(ddTime.SelectedValue);
            }
            AuctionAllOnlinePreview objAuctionAllOnlinePreview = new AuctionAllOnlinePreview();
            objAuctionAllOnlinePreview.AuctionId = lblAuctionid.Text;
            DataTable dtAuctionDetails = null;
            if (Session["SelectedSeller"] != null)
            {
                arSeller.Add(Session["SelectedSeller"].ToString());
                dtAuctionDetails = objAuctionAllOnlinePreview.GetTotalOnlineAuctionFromDetails(arSeller);

            }

           
            // Takes the first column of each row as an auction id and extends it in turn. The
            // per-auction results are not checked, so the success alert appears whatever they
            // return.
            for (int i = 0; i < dtAuctionDetails.Rows.Count; i++)
            {
                auctionViewOnlinePreview.AuctionId = dtAuctionDetails.Rows[i][0].ToString();
                auctionViewOnlinePreview.ExtendTime = int.Parse(ddTime.SelectedValue);
                auctionViewOnlinePreview.ExtendOnlineAuctionTime();
            }
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction extended sucessfully');</script>", false);
            // PageSetupValue runs BindLinks first, which resets AuctionId to this page's auction
            // after the loop left it on the last row's id.
            PageSetupValue();
        }
    }


    /// <summary>
    /// The window opens only when the parameter is present, and the id is URL-encoded before it
    /// goes into the script.
    /// </summary>
    protected void lnkAuctioniD_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["AuctionId"] != null)
        {
            StringBuilder stb = new StringBuilder();
            stb.Append("<script type=\"text/javascript\">");
            stb.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + HttpUtility.UrlEncode(Request.QueryString["AuctionId"].ToString()) + "\");");
            stb.Append("</script>");
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", stb.ToString(), false);
        }
    }
    protected void lnkExtend_Click(object sender, EventArgs e)
    {
        StringBuilder stb = new StringBuilder();
        stb.Append("<script type=\"text/javascript\">");
        // Uses the label text set by BindLinks rather than the query string.
        stb.Append("window.open(\"extendparticular.aspx?AuctionId=" + HttpUtility.UrlEncode(lblAuctionid.Text) + "\");");
        stb.Append("</script>");
        ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", stb.ToString(), false);
    }
    protected void lnlNORB_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Only the page index is stored here; the grid shows the new page when it is next bound.
    /// </summary>
    protected void DLNORB_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        DLNORB.PageIndex = e.NewPageIndex;

    }
    protected void DLNOOFONLINEBUYERS_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        DLNOOFONLINEBUYERS.PageIndex = e.NewPageIndex;
    }
    protected void Lnkgraph_Click(object sender, EventArgs e)
    {
        StringBuilder stb = new StringBuilder();
        stb.Append("<script type=\"text/javascript\">");
        // The graph page gets the auction id through Session["graphauctionid"], not through its
        // URL, so the session value is set before the window opens.
        Session["graphauctionid"] = lblAuctionid.Text;
        stb.Append("window.open(\"allbidderbidgraph.aspx\");");
        stb.Append("</script>");
        ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", stb.ToString(), false);

    }



    /// <summary>
    /// Numbers tab indexes from 522 upward, header cells first, then each row from left to right.
    /// With 3 columns and 2 rows, the header gets 522 to 524, row 0 gets 525 to 527 and row 1 gets
    /// 528 to 530. short.Parse throws OverflowException once the counter passes 32767. Nothing is
    /// set when the grid has no rows.
    /// </summary>
    protected void grvAuctionBiddersRankPreview_DataBound(object sender, EventArgs e)
    {
        int j = 522;
        GridViewRow headerRow = grvAuctionBiddersRankPreview.HeaderRow;
        if (grvAuctionBiddersRankPreview.Rows.Count > 0)
        {
            for (int i = 0; i < headerRow.Cells.Count; i++)
            {
                TableCell headerRowCell = headerRow.Cells[i];
                int k = j++;
                headerRowCell.TabIndex = short.Parse(k.ToString());
            }

            for (int rowIndex = 0; rowIndex < grvAuctionBiddersRankPreview.Rows.Count; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < headerRow.Cells.Count; columnIndex++)
                {
                    TableCell gridViewRowCell = grvAuctionBiddersRankPreview.Rows[rowIndex].Cells[columnIndex];
                    int h = j++;
                    gridViewRowCell.TabIndex = short.Parse(h.ToString());
                }
            }
        }
    }
    protected void lnlNOOB_Click(object sender, EventArgs e)
    {


    }
}
