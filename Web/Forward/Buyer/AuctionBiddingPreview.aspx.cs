/*
 * Runs a buyer-side live auction page. The first GET takes the bidder from the session and the
 * auction id from the query string, then setPageValues fills the item, schedule, messages, opening
 * price, rank and hidden form values from GetAuctionBiddingDetails and related data classes. A
 * timer tick re-reads the end time, redirects to the auction-over page once it has passed, and
 * refreshes rank and hidden values in between. The submit buttons route to insertAuctionBidValues,
 * which picks a bid mode from the hidden txtbidtyp value and checks the amount against the current
 * highest bid, the increment and a computed upper limit before inserting. Most steps swallow their
 * own exceptions, so a failed lookup leaves the affected controls as they were.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using BussinessLayer;
using BusinessLayer;
using System.Data.SqlClient;
using AjaxControlToolkit;

public partial class Forward_Buyer_AuctionBiddingPreview : System.Web.UI.Page
{
    /// <summary>
    /// Writes success or failure text onto the master page; the boolean passed to setErrorMsg is
    /// true for success messages and false for rejections.
    /// </summary>
    ErrorMessage errorMessage = new ErrorMessage();
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    /// <summary>
    /// Re-created in nearly every helper, with AuctionId and BuyerRegId set just before the calls,
    /// so no query state carries over from one helper to the next.
    /// </summary>
    GetAuctionBiddingDetails getAuctionBiddingDetails;
    /// <summary>
    /// Scratch tables shared across helpers; each helper reassigns the ones it uses, so their
    /// contents reflect only the last method that ran.
    /// </summary>
    DataTable dtAuctionDetails;
    DataTable dtTechReport;
    DataTable dtOpeningPrice;
    DataTable dtBidValues;
    DataTable dtOnlineBidValues;
    DataTable dtBidAmount;
    DataTable dtsubmitBid;
    DataTable dtCheckAuto;
    DataTable dtEndTime;
    /// <summary>
    /// Shared by the three bid branches of insertAuctionBidValues, which reset AuctionId and
    /// Bidamount before each Checkauctionautobid call.
    /// </summary>
    BidderAuctionLimit BidAuctionLimit = new BidderAuctionLimit();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Setup runs only on the first request; postbacks rely on ViewState["Auctionid"] and
            // on the handlers that run after the postback.
            if (!IsPostBack)
            {
                HiddenField typ = (HiddenField)this.FindControl("txtbidtyp");
                if (Session["Supplierid"] != null)
                {
                    // Every later helper reads Session["Buyerid"], so this copy has to happen
                    // before setPageValues.
                    Session["Buyerid"] = Session["Supplierid"].ToString();
                    lblBidderName.Text = Session["Supplierid"].ToString();
                }
                else
                {
                    // Response.Redirect ends the request here, so a visitor without a session
                    // never reaches the auction id lookup or the page setup below.
                    Response.Redirect("RegisterAuctionPreview.aspx");
                }
                // A missing Auctionid query value makes ToString throw; the outer catch then
                // leaves the page unpopulated.
                ViewState["Auctionid"] = Request.QueryString["Auctionid"].ToString();
                // Forces a full page reload every 30000 ms, on top of the partial refresh done by
                // the timer.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "refresh", "setTimeout('document.location=document.location' ,30000);", true);
                setPageValues();
            }
        }
        catch (Exception)
        {
            
           
        }
    }

    protected void Timer1_Tick(object sender, EventArgs e)
    {
        // EndDate is set only by BindOnlineBidDateTimeDetails, so the countdown runs only after
        // the schedule loaded; the end time itself is re-read from the database on each tick.
        if (ViewState["EndDate"] != null)
        {
            DateTime CurDateTime = System.DateTime.Now;

            DateTime Enddate = new DateTime();

            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = ViewState["Auctionid"].ToString();
            dtEndTime = getAuctionBiddingDetails.getAuctionEndTime();
            Enddate = DateTime.Parse(dtEndTime.Rows[0]["EndTime"].ToString());

            TimeSpan ts = Enddate.Subtract(CurDateTime);
            // Once the end time has passed, the bidder is sent to the auction-over page with the
            // item description and the rank label's current text.
            if (ts.TotalSeconds <= 0)
            {
                string des;
                des = lblDescription.Text.ToString();
                des.Replace("\r\n\r\n", string.Empty);
                Response.Redirect("AuctionOverPreview.aspx?Aucid=" + ViewState["Auctionid"].ToString() + "&Itemdesc=" + Server.UrlEncode(des.ToString()) + "&Rank=" + lblYourRank.Text);
            }
            // Hours are taken from TotalHours so days roll into the hour count: 1 day 2 h 5 min 3
            // s left shows "26 Hours : 5 Mins : 3 Secs ".
            string Elapsedtime = ((int)ts.TotalHours).ToString() + " Hours : " + ts.Minutes.ToString() + " Mins : " + ts.Seconds.ToString() + " Secs ";
            txttime.Text = Elapsedtime.ToString();
        }
        // These two refreshes run on every tick, including when no end date is stored.
        setBidderRankValues();
        setFormHiddenValues();
    }

    protected void lbtndownload_Click(object sender, EventArgs e)
    {
        // The path comes from getTechnicalReport as an app-relative URL and is mapped back to a
        // physical file; with no stored path ToString throws, and this handler has no catch.
        string filepath = Server.MapPath(ViewState["filepath"].ToString());
        FileInfo file = new FileInfo(filepath);
        Response.Clear();
        Response.AddHeader("Content-Disposition", "attachment; filename=" + file.Name);
        Response.AddHeader("Content-Length", file.Length.ToString());
        Response.ContentType = "application/octet-stream";
        Response.WriteFile(file.FullName);
        // Ending the response stops the rest of the page from being written after the file bytes.
        Response.End();
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            insertAuctionBidValues();
            // After a manual bid the whole page is rebuilt so rank, highest bid and hidden values
            // reflect the new bid; the auto-submit path skips this rebuild.
            setPageValues();
        }
        catch(Exception)
        {
        }
        
    }
    protected void btnAutoSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            insertAuctionBidValues();
        }
        catch(Exception)
        {
        }
    }
    

    #region UserDefinedMethods

    /// <summary>
    /// Builds the entire page from the database in a fixed order. Any exception that escapes a step
    /// skips all the steps after it. checkFirstAutoBid has no catch of its own, so a failure there
    /// leaves the remaining sections empty. setFormHiddenValues runs last so its autobid flag and
    /// text box values overwrite those set by setBiddingValues.
    /// </summary>
    private void setPageValues()
    {
        try
        {
            SetLoggedin();
            checkFirstAutoBid();
            showSlideShow();
            BindOnlineBidDateTimeDetails();
            setLinksValues();
            AuctionMessages();
            setOpeningDetails();
            getTechnicalReport();
            setBidderRankValues();
            setBiddingValues();
            setFormHiddenValues();
        }
        catch(Exception)
        {  
           
        }
    }
    

    private void SetLoggedin()
    {
        try
        {
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = ViewState["Auctionid"].ToString();
            getAuctionBiddingDetails.BuyerRegId = Session["Buyerid"].ToString();
            // Records the bidder as logged into this auction; failures are ignored, so the rest of
            // the page still loads.
            getAuctionBiddingDetails.setLoggedIn();
        }
        catch (Exception)
        {
           
        }
    }

    /// <summary>
    /// Fills the numbered description boxes and photos, then the item summary labels. Image rows
    /// map in order onto txtDesc1/imgPhoto1, txtDesc2/imgPhoto2 and so on. If a row has no matching
    /// control, FindControl returns null and the inner catch stops the loop, but the summary labels
    /// are still filled.
    /// </summary>
    private void setLinksValues()
    {
        try
        {
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = ViewState["Auctionid"].ToString();
            dtAuctionDetails = new DataTable();
            dtAuctionDetails = getAuctionBiddingDetails.getAuctionImages();
            if (dtAuctionDetails.Rows.Count > 0)
            {
                int i = 1;
                try
                {
                    for (int currow = 0; currow < dtAuctionDetails.Rows.Count; currow++)
                    {
                        TextBox txt1 = (TextBox)dvLinks.FindControl("txtDesc" + Convert.ToString(i));
                        Image img = (Image)dvLinks.FindControl("imgPhoto" + Convert.ToString(i));
                        txt1.Text = dtAuctionDetails.Rows[currow]["description"].ToString();
                        string AppPath = dtAuctionDetails.Rows[currow]["filename"].ToString();                       
                        // Image paths are built relative to the admin folder next to this page and
                        // URL-path-encoded so spaces in file names survive.
                        img.ImageUrl = Server.UrlPathEncode("../admin/" + AppPath);
                        i = i + 1;
                    }
                }
                catch (Exception)
                {
                }
            }
            dtAuctionDetails = new DataTable();
            dtAuctionDetails = getAuctionBiddingDetails.getAuctionDetails();
            if (dtAuctionDetails.Rows.Count > 0)
            {
                lblAuctionId.Text = dtAuctionDetails.Rows[0]["Auctionid"].ToString();
                lblQty.Text = dtAuctionDetails.Rows[0]["Quantity"].ToString();
                lblUOM.Text = dtAuctionDetails.Rows[0]["UnitOfMeasurement"].ToString();
                lblDescription.Text = dtAuctionDetails.Rows[0]["Description"].ToString();
            }
            else
            {
                // The more-photos link is disabled only when the auction detail query returns no
                // row, not when the auction has no images.
                lbtnMorePhotos.Enabled = false;
            }
        }
        catch (Exception)
        {
            
           
        }
    }

    /// <summary>
    /// Emits a client-side slideshow script holding one URL per auction image. Only counts from one
    /// to five fill the Pic array; any other count leaves it empty. The auction id here comes from
    /// the query string instead of ViewState.
    /// </summary>
    private void showSlideShow()
    {

        try
        {
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = Request.QueryString["Auctionid"].ToString();
            dtAuctionDetails = new DataTable();
            dtAuctionDetails = getAuctionBiddingDetails.getAuctionImages();

            if (dtAuctionDetails.Rows.Count > 0)
            {
                StringBuilder csm = new StringBuilder();
                csm.Append("<script language=JavaScript>");
                csm.Append("var slideShowSpeed = 5000;var crossFadeDuration = 3;");
                // countofimg is written as a quoted string; the generated if tests compare it with
                // == against numbers, which JavaScript coerces.
                csm.Append("var Pic = new Array(); var countofimg= '" + dtAuctionDetails.Rows.Count.ToString() + "'; ");

                if (dtAuctionDetails.Rows.Count.Equals(1))
                {
                    csm.Append("if (countofimg == 1){");
                    csm.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[0]["filename"].ToString()) + "'; }");

                }
                else if (dtAuctionDetails.Rows.Count.Equals(2))
                {
                    csm.Append("if (countofimg == 2){");
                    csm.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[0]["filename"].ToString()) + "'; ");
                    csm.Append("Pic[1] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[1]["filename"].ToString()) + "' ; }");
                }
                else if (dtAuctionDetails.Rows.Count.Equals(3))
                {
                    csm.Append("if (countofimg == 3){");
                    csm.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[0]["filename"].ToString()) + "'; ");
                    csm.Append("Pic[1] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[1]["filename"].ToString()) + "' ;");
                    csm.Append("Pic[2] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[2]["filename"].ToString()) + "'; }");
                }
                else if (dtAuctionDetails.Rows.Count.Equals(4))
                {
                    csm.Append("if (countofimg == 4){");
                    csm.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[0]["filename"].ToString()) + "'; ");
                    csm.Append("Pic[1] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[1]["filename"].ToString()) + "' ;");
                    csm.Append("Pic[2] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[2]["filename"].ToString()) + "' ;");
                    csm.Append("Pic[3] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[3]["filename"].ToString()) + "'; }");
                }
                else if (dtAuctionDetails.Rows.Count.Equals(5))
                {
                    csm.Append("if (countofimg == 5){");
                    csm.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[0]["filename"].ToString()) + "'; ");
                    csm.Append("Pic[1] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[1]["filename"].ToString()) + "' ;");
                    csm.Append("Pic[2] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[2]["filename"].ToString()) + "' ;");
                    csm.Append("Pic[3] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[3]["filename"].ToString()) + "' ;");
                    csm.Append("Pic[4] ='" + this.Page.ResolveUrl("~/forward/admin/" + dtAuctionDetails.Rows[4]["filename"].ToString()) + "'; }");
                }
                csm.Append("document.images.SlideShow.style.filter = 'blendTrans(duration=2)';");
                csm.Append("document.images.SlideShow.style.filter = 'blendTrans(duration=crossFadeDuration)';");
                // Preloads every picture, shows the first, and advances j so the scheduled
                // runSlideShow call starts from the second picture, wrapping to 0 when there is
                // only one.
                csm.Append(" var t;var j = 0; var p = Pic.length; var preLoad = new Array(); for (i = 0; i < p; i++) {preLoad[i] = new Image();preLoad[i].src = Pic[i]; } document.images.SlideShow.src =preLoad[j].src ; j = j + 1;if (j > (p - 1)) j = 0;");
                csm.Append("t = setTimeout('runSlideShow()', slideShowSpeed);");
                csm.Append("  </script>");
                // The last argument is false because the built string already carries its own
                // script tags.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "onload", csm.ToString(), false); 
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Shows the start and end date and time, and stores the end time in ViewState where
    /// Timer1_Tick checks it before counting down.
    /// </summary>
    public void BindOnlineBidDateTimeDetails()
    {
        try
        {
            DataTable DtGetDatetime = new DataTable();
            auctionViewOnlinePreview.AuctionId = ViewState["Auctionid"].ToString();
            DtGetDatetime = auctionViewOnlinePreview.GetOnlineBidDateTimeDetails();

            if (DtGetDatetime.Rows.Count > 0)
            {
                DateTime dtstart1 = new DateTime();
                DateTime dt1 = new DateTime();
                dtstart1 = DateTime.Parse(DtGetDatetime.Rows[0]["StartTime"].ToString());
                dt1 = DateTime.Parse(DtGetDatetime.Rows[0]["EndTime"].ToString());
                ViewState["EndDate"] = dt1;
                lblStartDate.Text = dtstart1.ToShortDateString();
                lblStartTime.Text = dtstart1.ToLongTimeString();
                lblEndDate.Text = dt1.ToShortDateString();
                lblEndTime.Text = dt1.ToLongTimeString();


            }
        }
        catch (Exception)
        {        
            
        }
    }

    /// <summary>
    /// Binds the bidder-visible messages to the grid with a numbered heading column added.
    /// Numbering counts down from the row count, so three rows read "Message 3", "Message 2",
    /// "Message 1" from top to bottom. The column is added even when there are no rows.
    /// </summary>
    public void AuctionMessages()
    {
        try
        {
            DataTable dt = new DataTable();
            auctionViewOnlinePreview.AuctionId = ViewState["Auctionid"].ToString();
            dt = auctionViewOnlinePreview.GetAuctionMessagesforbidder();
            DataColumn Msg = new DataColumn("MsgCnt");
            dt.Columns.Add(Msg);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["MsgCnt"] = "<b>Message " + (dt.Rows.Count - i) + " :</b>";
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
    /// Shows the opening price and increment with their unit. An increment of exactly "0.00" as
    /// text hides every autobid control, so an increment formatted any other way, such as "0",
    /// keeps them visible.
    /// </summary>
    public void setOpeningDetails() 
    {
        try
        {
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = ViewState["Auctionid"].ToString();
            dtAuctionDetails = new DataTable();
            dtAuctionDetails = getAuctionBiddingDetails.getOpeningDetails();
            if (dtAuctionDetails.Rows.Count > 0)
            {
                lblOpeningBidAmt.Text = dtAuctionDetails.Rows[0]["OpeningPrice"].ToString();
                lblBidIncrement.Text = dtAuctionDetails.Rows[0]["BidIncrement"].ToString();
                if (lblBidIncrement.Text.Equals("0.00"))
                {
                    txtAutoBidMaxLimit.Visible = false;
                    chkEnableAutoBid.Visible = false;
                    btnAutoclear.Visible = false;
                    btnAutoSubmit.Visible = false;
                }
                // Only the literal "percent" gives a percent unit; every other value type is shown
                // as rupees.
                if (dtAuctionDetails.Rows[0]["valuetype"].ToString() == "percent")
                {
                    lblOpeningBidType.Text = "%";
                    lblBidincType.Text = "%";
                }
                else
                {
                    lblBidincType.Text = "Rs.";
                    lblOpeningBidType.Text ="Rs.";
                }
            }
        }
        catch (Exception)
        {
    
        }
    }

    /// <summary>
    /// Looks up the technical report file for the auction. When a file exists, its resolved URL is
    /// stored in ViewState for lbtndownload_Click and shown as the link tooltip. When none exists,
    /// the download panel is hidden and a notice is shown.
    /// </summary>
    private void getTechnicalReport()
    {
        try
        {
            GetTechnicalReport getTechnicalReport = new GetTechnicalReport();
            dtTechReport = new DataTable();
            getTechnicalReport.AuctionId = ViewState["Auctionid"].ToString();
            dtTechReport = getTechnicalReport.returnFilePath();
            if (dtTechReport.Rows.Count > 0)
            {
                ViewState["filepath"] = this.Page.ResolveUrl("~//Forward//Admin//" + dtTechReport.Rows[0]["Filename"].ToString());
                lbtndownload.ToolTip = ViewState["filepath"].ToString();
            }
            else
            {
                lblMessage.Text = "Technical Report is not Available for the selected Auction.";
                pnlDownloadFile.Visible = false;
            }
        }
        catch (Exception)
        {
            
          
        }
        
    }

    /// <summary>
    /// Fills the highest bid, value type, autobid flag, bidder count and this buyer's rank. The
    /// rank is the buyer's position in the order the auto-bid query returns its rows, counted from
    /// 1: a buyer on row index 2 gets rank 3. Rank is forced to 0 when the first row's amount is
    /// "0.00", when the buyer's own amount is "0.00" or below 1, or when the highest bid is still
    /// below the opening price.
    /// </summary>
    private void setBidderRankValues()
    {
        try
        {
            string buyerid = string.Empty;
            int rank = 1;
            DataTable dtGetHighestAcbiddingDetails = new DataTable();
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = ViewState["Auctionid"].ToString();
            dtOpeningPrice = new DataTable();
            dtOpeningPrice = getAuctionBiddingDetails.getAuctionOpeningPrice();
            dtGetHighestAcbiddingDetails = getAuctionBiddingDetails.getAuctionRankValues();
            dtBidValues = getAuctionBiddingDetails.getAuctionAutoBidValues();

            if (dtOpeningPrice.Rows.Count > 0 && dtGetHighestAcbiddingDetails.Rows.Count > 0)
            {
                // A highest bid below the opening price is shown as 0, with rank 0. For example, a
                // highest bid of 800 against an opening price of 1000 shows 0.
                if (float.Parse(dtGetHighestAcbiddingDetails.Rows[0]["BidAmount"].ToString()) <
                    float.Parse(dtOpeningPrice.Rows[0]["OpeningPrice"].ToString()))
                {
                    lblHighestBid.Text = "0";
                    lblYourRank.Text = "0";
                }
                else
                {
                    lblHighestBid.Text = dtGetHighestAcbiddingDetails.Rows[0]["BidAmount"].ToString();
                }
                if (dtGetHighestAcbiddingDetails.Rows[0]["valuetype"].ToString() == "percent")
                {
                    lblValueType.Text = "%";
                }
                else
                {
                    // Any value type other than "percent" is shown as stored, trimmed.
                    lblValueType.Text =
                        dtGetHighestAcbiddingDetails.Rows[0]["valuetype"].ToString().Trim();
                }

                if (dtGetHighestAcbiddingDetails.Rows[0]["valuetype"].ToString() != null &&
                    dtGetHighestAcbiddingDetails.Rows[0]["AutoBid"].ToString() == "Y")
                {
                    imgHighestBid.ImageUrl = "~/Images/flag-green.gif";
                    imgHighestBid.ToolTip = "AutoBid On.";
                }
                else
                {
                    imgHighestBid.ImageUrl = "~/Images/flag-red.gif";
                    imgHighestBid.ToolTip = "AutoBid Off.";
                }

                if (dtGetHighestAcbiddingDetails.Rows[0]["AutoBid"].ToString() == "Y" && rank == 1)
                {
                    imgYourRank.ImageUrl = "~/Images/flag-green.gif";
                    imgHighestBid.ToolTip = "AutoBid On.";
                }
                else
                {
                    imgHighestBid.ImageUrl = "~/Images/flag-red.gif";
                    imgHighestBid.ToolTip = "AutoBid Off.";
                }

                // The bidder count comes from the "cnt" column of the first rank row.
                lblTotalbidders.Text = dtGetHighestAcbiddingDetails.Rows[0]["cnt"].ToString();

            }

            if (dtBidValues.Rows.Count > 0)
            {
                for (int currow = 0; currow < dtBidValues.Rows.Count; currow++)
                {
                    // Only the row that belongs to the session buyer sets the rank label; rank
                    // still advances on every row so the position stays correct.
                    if (dtBidValues.Rows[currow]["BuyerRegId"].ToString() == Session["Buyerid"].ToString())
                    {
                        dtBidValues.Rows[currow]["Autobid"].ToString();

                        if (dtBidValues.Rows[0]["BidAmount"].ToString() == "0.00")
                        {
                            lblYourRank.Text = "0";
                        }

                        else if (dtBidValues.Rows[currow]["BidAmount"].ToString() == "0.00")
                        {
                            lblYourRank.Text = "0";
                        }
                        else if (Convert.ToSingle(dtBidValues.Rows[currow]["BidAmount"].ToString()) < 1)
                        {
                            lblYourRank.Text = "0";
                        }
                        else if (float.Parse(dtGetHighestAcbiddingDetails.Rows[0]["BidAmount"].ToString()) <
                                 float.Parse(dtOpeningPrice.Rows[0]["OpeningPrice"].ToString()))
                        {
                            lblYourRank.Text = "0";
                        }
                        else
                        {
                            lblYourRank.Text = Convert.ToString((rank));
                        }
                    }
                    rank = rank + 1;   
                }
            }
        }
        catch (Exception)
        {
            
           
        }
    }

    /// <summary>
    /// Sets the autobid flag and the unit label from the buyer's online bid values. It also derives
    /// a highest-bid figure: the stored bid amount when positive, otherwise the opening price, and
    /// never below the opening price. For example, a stored 800 against an opening price of 1000
    /// gives 1000.
    /// </summary>
    private void setBiddingValues()
    {
        try
        {
            float HighestsBid = 0;
            dtOnlineBidValues = new DataTable();
            dtBidAmount = new DataTable();
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = ViewState["Auctionid"].ToString();
            getAuctionBiddingDetails.BuyerRegId = Session["Buyerid"].ToString();
            dtOnlineBidValues = getAuctionBiddingDetails.getOnlineAuctionBidValues();
            dtBidAmount = getAuctionBiddingDetails.getOnlineAuctionBidAmount();
            if (dtOnlineBidValues.Rows.Count > 0)
            {
                // A non-zero ceiling means the buyer has an autobid maximum, so the hidden flag
                // becomes "Y" and the text box value is copied into the hidden autobidvalue field.
                if (float.Parse(dtOnlineBidValues.Rows[0]["Ceiling"].ToString()) != 0)
                {
                    autobidon.Value = "Y";
                    autobidvalue.Value = txtAutoBidMaxLimit.Text.Trim();
                }
                else
                {
                    autobidon.Value = "N";
                }

                // Both capitalisations of the rupee unit are accepted; anything else is treated as
                // a percent.
                if (dtOnlineBidValues.Rows[0]["valuetype"].ToString().Trim() == "Rs." ||
                    dtOnlineBidValues.Rows[0]["valuetype"].ToString().Trim() == "RS.")
                {
                    lblValue.Text = "Rs.";
                }
                else
                {
                    lblValue.Text = "%";
                }
            }
            if (dtBidAmount.Rows.Count > 0)
            {
                if (float.Parse(dtBidAmount.Rows[0]["BidAmount"].ToString()) > 0)
                {
                    HighestsBid = float.Parse(dtBidAmount.Rows[0]["BidAmount"].ToString());
                }
                else
                {
                    HighestsBid = float.Parse(dtOnlineBidValues.Rows[0]["OpeningPrice"].ToString());
                }
                if (HighestsBid < float.Parse(dtOnlineBidValues.Rows[0]["OpeningPrice"].ToString()))
                {
                    HighestsBid = float.Parse(dtOnlineBidValues.Rows[0]["OpeningPrice"].ToString());
                }
            }
        }
        catch (Exception)
        {


        }
    }


    /// <summary>
    /// Validates and stores a bid according to the mode in the txtbidtyp hidden field. Any
    /// exception that escapes a branch, including a non-numeric mode or bid text, shows "Bid not
    /// submitted". The bid box is cleared after any branch that does not return early.
    /// </summary>
    public void insertAuctionBidValues()
    {
        try
        {
            int typ = Convert.ToInt32(txtbidtyp.Value.ToString());
            float openingprice = 0;
            float bidincrement = 0;
            float bidlimit = 0;
            float highestbid = 0;
            float autobidmax = 0;
            float minimumbid = 0;
            float autobidvalue = 0;
            string overridebid = string.Empty;

            dtsubmitBid = new DataTable();
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = ViewState["Auctionid"].ToString();
            getAuctionBiddingDetails.BuyerRegId = Session["Buyerid"].ToString();
            getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
            dtsubmitBid = getAuctionBiddingDetails.getAuctionSubmitDetails();
            dtBidAmount = getAuctionBiddingDetails.getOnlineAuctionBidAmount();
            dtOnlineBidValues = getAuctionBiddingDetails.getOnlineAuctionBidValues();
            openingprice = float.Parse(dtOnlineBidValues.Rows[0]["OpeningPrice"].ToString());
            bidincrement = float.Parse(dtOnlineBidValues.Rows[0]["BidIncrement"].ToString());
            // The highest bid falls back to the opening price unless a positive bid amount already
            // exists.
            float currenthighestbid = openingprice;
            if (dtBidAmount.Rows.Count > 0 && float.Parse(dtBidAmount.Rows[0]["BidAmount"].ToString()) > 0)
            {
                currenthighestbid = float.Parse(dtBidAmount.Rows[0]["BidAmount"].ToString());
            }
            highestbid = currenthighestbid;

            //Disable AutoBid
            if (typ == 4)
            {
                // this. is required because the local float autobidvalue declared above shadows
                // the hidden field of the same name.
                this.autobidvalue.Value = txtAutoBidMaxLimit.Text.Trim();
                if (getAuctionBiddingDetails.updateBuyerAuctionDetails())
                {
                    errorMessage.setErrorMsg(this.Master, "Your AutoBid Mode has been Disabled.", true);
                }
            }
            // The upper limit depends on whether a limit row exists for the auction. With a row it
            // is 100000000 times the increment (or 100000000 when the increment is 0). Without one
            // it is 500 times the increment, so increment 10 gives a limit of 5000. With a highest
            // bid of 1000, a manual bid must then be at least 1010 and below 6000.
            DataSet dsauctionlimit = new DataSet();
            BidAuctionLimit.AuctionId = ViewState["Auctionid"].ToString();
            dsauctionlimit = BidAuctionLimit.CheckAuctionLimit();
            if (dsauctionlimit.Tables[0].Rows.Count > 0)
            {
                if (bidincrement > 0)
                {
                    bidlimit = bidincrement * 100000000;
                }
                else
                {
                    bidlimit = 100000000;
                }
            }
            else
            {
                if (bidincrement == 0)
                {
                    bidlimit = 100000000;
                }
                else
                {
                    bidlimit = bidincrement * 500;
                }
            }

            // Because the highest bid defaults to the opening price, this applies only when the
            // opening price itself is below 1 and no positive bid exists. Opening price 0 with
            // increment 5 gives -5, so the minimum bid becomes 0.
            if (highestbid < 1)
            {
                highestbid = openingprice - bidincrement;
            }


            if (dtsubmitBid.Rows.Count > 0)
            {
                dtsubmitBid.Rows[0]["BidTime"].ToString();
            }

            //New Bid
            if (highestbid != 0 && typ == 1)
            {
                // Rows[0] is read without a count check; an empty submit-details table throws and
                // ends in the "Bid not submitted" message.
                if (dtsubmitBid.Rows[0]["cnt"].ToString() == "0" ||
                    dtsubmitBid.Rows[0]["overridebid"].ToString() == "Y" ||
                    highestbid >= 0)
                {
                    minimumbid = highestbid + bidincrement;

                    //bid the value entered in text box
                    autobidvalue = float.Parse((txtBidValue.Text.ToString()));
                    BidAuctionLimit.AuctionId = ViewState["Auctionid"].ToString();
                    BidAuctionLimit.Bidamount = autobidvalue;
                    // A positive count from Checkauctionautobid means the amount collides with an
                    // existing autobid, and the bid is refused before insertion.
                    int Count = BidAuctionLimit.Checkauctionautobid(); 

                    if (autobidvalue >= highestbid + bidlimit)
                    {
                        errorMessage.setErrorMsg(this.Master, "Your Bid should be Less than HighestBid + 500 times BidIncrement.",false);
                    }
                    else if (minimumbid > autobidvalue)
                    {
                        errorMessage.setErrorMsg(this.Master, "Your Bid should be Greater than HighestBid + BidIncrement.",false);
                    }

                    else
                    {
                        if (autobidvalue == autobidmax)
                        {
                            errorMessage.setErrorMsg(this.Master, "Your Bid has matched Autobid. Please place a bid greater than Rs'"+autobidvalue+"'.'", false);
                            return;
                        }
                        if (Count > 0)
                        {
                            errorMessage.setErrorMsg(this.Master, "Your Bid has matched Autobid. Please place a bid greater than Rs'" + autobidvalue + "'.'", false);
                            return;
                        }
                        try
                        {
                            getAuctionBiddingDetails.Bidamount = autobidvalue;
                            getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
                            getAuctionBiddingDetails.insertBuyerBidValues();
                            errorMessage.setErrorMsg(this.Master, "Your Bid has been Submitted.", true);
                        }
                        catch (Exception)
                        {
                            errorMessage.setErrorMsg(this.Master, "Sorry! Same Amount already inserted.",false);
                        }

                    }
                }

            }

            //New AutoBid
            if (typ == 2)
            {
                // An empty maximum stops the method before the bid box is cleared; text that is
                // not a number throws in float.Parse and reaches the outer catch.
                if (txtAutoBidMaxLimit.Text == "")
                {
                    errorMessage.setErrorMsg(this.Master, "Please enter maximum bid amount.",false);
                    return;
                }
                else
                {
                    minimumbid = highestbid + bidincrement;
                    autobidvalue = float.Parse(txtAutoBidMaxLimit.Text.ToString());

                    BidAuctionLimit.AuctionId = ViewState["Auctionid"].ToString();
                    BidAuctionLimit.Bidamount = autobidvalue;
                    int Count = BidAuctionLimit.Checkauctionautobid();


                    if (autobidvalue < minimumbid)
                    {
                        errorMessage.setErrorMsg(this.Master, "Maximum AutoBid should be Greater than HighestBid + BidIncrement.",false);

                    }
                    else if (autobidvalue == autobidmax)
                    {
                        errorMessage.setErrorMsg(this.Master, "Your Bid has matched Autobid. Please place a bid greater than Rs." + autobidvalue +
                                                 ".", false);
                    }
                    else
                    {
                        if (Count > 0)
                        {
                            errorMessage.setErrorMsg(this.Master, "Your Bid has matched Autobid. Please place a bid greater than Rs'" + autobidvalue + "'.'", false);
                            return;
                        }
                        try
                        {
                            getAuctionBiddingDetails.Bidamount = autobidvalue;
                            getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
                            // A non-zero count from CheckAutobidAmount refuses the maximum, then
                            // clears the text box and unticks the checkbox so the buyer must enter
                            // a new one.
                            int count = getAuctionBiddingDetails.CheckAutobidAmount();
                            if (count == 0)
                            {
                                getAuctionBiddingDetails.insertBuyerAutoBidValues();
                                errorMessage.setErrorMsg(this.Master, "Your Bid has been submited.", true);
                            }
                            else
                            {
                                errorMessage.setErrorMsg(this.Master, "Sorry! same amount already inserted.", false);
                                txtAutoBidMaxLimit.Text = string.Empty;
                                chkEnableAutoBid.Checked = false;
                            }

                        }
                        catch (Exception)
                        {
                            errorMessage.setErrorMsg(this.Master, "Sorry! same amount already inserted.",false);
                        }
                    }
                }
            }

            //Override Bid
            if (typ == 3)
            {
                if (dtsubmitBid.Rows[0]["cnt"].ToString() == "0" ||
                    dtsubmitBid.Rows[0]["overridebid"].ToString() == "Y" ||
                    highestbid >= 0)
                {
                    minimumbid = highestbid + bidincrement;
                    // The override amount is not taken from the bidder but computed as one
                    // increment above the current highest bid, before any adjustment for a highest
                    // bid below 1.
                    autobidvalue = currenthighestbid + bidincrement;
                    BidAuctionLimit.AuctionId = ViewState["Auctionid"].ToString();
                    BidAuctionLimit.Bidamount = autobidvalue;
                    int Count = BidAuctionLimit.Checkauctionautobid(); 

                    if (autobidvalue > highestbid + bidlimit)
                    {
                        errorMessage.setErrorMsg(this.Master,"Your Bid should be Less than HighestBid + 500 times BidIncrement.",false);
                    }
                    else if (minimumbid > autobidvalue)
                    {
                        errorMessage.setErrorMsg(this.Master,"Your Bid should be greater than HighestBid + BidIncrement.",false);
                    }
                    else if (autobidvalue == autobidmax)
                    {
                        errorMessage.setErrorMsg(this.Master, "Your Bid has matched Autobid. Please place a bid greater than Rs.'" + autobidvalue +
                                                 ".", false);
                    }
                    else
                    {
                        if (Count > 0)
                        {
                            errorMessage.setErrorMsg(this.Master, "Your Bid has matched Autobid. Please place a bid greater than Rs'" + autobidvalue + "'.'", false);
                            return;
                        }
                        try
                        {
                            getAuctionBiddingDetails.Bidamount = autobidvalue;
                            getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
                            getAuctionBiddingDetails.insertBuyerBidValues();
                            errorMessage.setErrorMsg(this.Master, "Your Bid has been Submitted.", true);
                        }
                        catch (Exception)
                        {
                            errorMessage.setErrorMsg(this.Master, "Same Amount already inserted.",false);
                        }
                    }
                }
                else
                {
                    errorMessage.setErrorMsg(this.Master, "Same Amount already inserted.", false);
                }
            }
            txtBidValue.Text = string.Empty;
        }
        catch (Exception)
        {
            errorMessage.setErrorMsg(this.Master, "Bid not submitted", false);
        }
    }

    /// <summary>
    /// Copies the increment, opening price, autobid ceiling and current highest bid into hidden
    /// fields, and syncs the autobid checkbox and maximum box. It reads three result sets before
    /// deciding, and a failure in any read leaves every field unchanged.
    /// </summary>
    public void setFormHiddenValues()
    {
        try
        {
            DataTable dtgetHighestBid = new DataTable();
            DataTable dtgetOnlineBidAmt = new DataTable();
            DataTable dtgetHighestAutoBid = new DataTable();
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = ViewState["Auctionid"].ToString();
            getAuctionBiddingDetails.BuyerRegId = Session["Buyerid"].ToString();
            dtOnlineBidValues = getAuctionBiddingDetails.getOnlineAuctionBidValues();
            dtgetOnlineBidAmt = getAuctionBiddingDetails.getOnlineAuctionBidAmount();
            dtgetHighestAutoBid = getAuctionBiddingDetails.getHighestAutoBid();
            if (dtOnlineBidValues.Rows.Count > 0)
            {
                hdnBidincr.Value = dtOnlineBidValues.Rows[0]["BidIncrement"].ToString();
                hdnOpenbd.Value = dtOnlineBidValues.Rows[0]["OpeningPrice"].ToString();
                // With a non-zero ceiling, the checkbox stays ticked only if the highest autobid's
                // text equals the ceiling's text. For example, "5000.00" against "5000.00" keeps
                // it ticked, but "5000" against "5000.00" unticks it and clears the box.
                if (float.Parse(dtOnlineBidValues.Rows[0]["Ceiling"].ToString()) != 0)
                {
                    // Rows[0] is read without a count check; an empty highest-autobid result
                    // throws, and the catch leaves the hidden fields as they were.
                    string bis = dtgetHighestAutoBid.Rows[0]["Autobid"].ToString();
                    hdnAutobid.Value = dtOnlineBidValues.Rows[0]["Ceiling"].ToString();
                    autobidon.Value = "Y";
                    txtAutoBidMaxLimit.Text = autobidvalue.Value.ToString();
                    chkEnableAutoBid.Checked = true;
                    txtAutoBidMaxLimit.Text = dtOnlineBidValues.Rows[0]["Ceiling"].ToString();
                    if (bis == txtAutoBidMaxLimit.Text)
                    {
                        chkEnableAutoBid.Checked = true;
                    }
                    else
                    {
                        chkEnableAutoBid.Checked = false;
                        txtAutoBidMaxLimit.Text = "";
                    }
                }
                else
                {
                    hdnAutobid.Value = "0";
                    txtAutoBidMaxLimit.Text = string.Empty;
                }
            }
            // The hidden highest bid uses the positive stored amount, otherwise the opening price,
            // which is read from the online values table fetched above.
            if (dtgetOnlineBidAmt.Rows.Count > 0)
            {
                if (float.Parse(dtgetOnlineBidAmt.Rows[0]["BidAmount"].ToString()) > 0)
                {
                    hdnhighestbid.Value = dtgetOnlineBidAmt.Rows[0]["BidAmount"].ToString();
                }
                else
                {
                    hdnhighestbid.Value = dtOnlineBidValues.Rows[0]["OpeningPrice"].ToString();
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Shows a modal popup whose icon and header follow the four known types. An unknown type keeps
    /// the previous icon and header but still sets the text and opens the popup.
    /// </summary>
    public void setMessage(string strMassage, string msgType)
    {
        if (msgType == "Information")
        {
            imgIcon.ImageUrl = ResolveUrl("../../Images/inf.png");
            lblHeader.Text = "Information";
        }
        if (msgType == "Error")
        {
            imgIcon.ImageUrl = ResolveUrl("../../Images/err.png");
            lblHeader.Text = "Error!";
        }
        if (msgType == "Attention")
        {
            imgIcon.ImageUrl = ResolveUrl("../../Images/att.png");
            lblHeader.Text = "Attention";
        }
        if (msgType == "Success")
        {
            imgIcon.ImageUrl = ResolveUrl("../../Images/suc.png");
            lblHeader.Text = "Success";
        }
        lblMsg.Text = strMassage.ToString();
        ModalPopupExtMsg.TargetControlID = "hpPopup";
        ModalPopupExtMsg.Show();
    }
    
    #endregion UserDefinedMethods
    protected void lbtnMoreDetails_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<script type=\"text/javascript\">");
        // The id is URL-encoded for the query string and then JavaScript-encoded so it cannot end
        // the quoted string in the generated script.
        sb.Append("window.open(\"../admin/auctionItemDetailsPreview.aspx?AuctionId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(ViewState["Auctionid"].ToString())) + "\");");
        sb.Append("</script>");
        ClientScript.RegisterStartupScript(GetType(), "script", sb.ToString());
    }

    /// <summary>
    /// Enables the autobid checkbox only when the buyer's first bid id is positive. There is no
    /// catch here: an empty result makes Rows[0] throw into setPageValues, which then skips its
    /// later steps.
    /// </summary>
    protected void checkFirstAutoBid()
    {
        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
        getAuctionBiddingDetails.AuctionId = ViewState["Auctionid"].ToString();
        getAuctionBiddingDetails.BuyerRegId = Session["Buyerid"].ToString();
        dtCheckAuto = new DataTable();
        dtCheckAuto = getAuctionBiddingDetails.checkAutoBidDetails();
        if (Convert.ToInt32(dtCheckAuto.Rows[0]["bidid"].ToString()) > 0)
        {
            chkEnableAutoBid.Enabled = true;
        }
        else
        {
            chkEnableAutoBid.Enabled = false;
        }

    }
   
    protected void lbtnTechnicalReports_Click(object sender, EventArgs e)
    { 
        
    }

    protected void lbtnMorePhotos_Click(object sender, EventArgs e)
    {
    }
}
