/*
 * Runs a buyer's live multiline bidding screen for the request given by the Rfqid query value. On
 * the first request Page_Load checks the auction time and pre-bid status. GetCurrentlyOnlineSeller
 * then fills the seller list and, with a single seller, loads the grid at once.
 * bindRegisterAuctionDataSeller loads the lines for the chosen seller, and
 * gvRegisterAuction_RowDataBound formats each row and fills its bid lists.
 * gvRegisterAuction_RowCommand validates and stores a bid for one row or hides a column, then
 * rebinds the grid. Hidden column indexes live in ViewState and are applied as each row is
 * created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;
using System.Web.UI.DataVisualization.Charting;

public partial class Forward_Buyer_withprebidmultilineorig : System.Web.UI.Page
    
{
    /// <summary>
    /// Two business objects are shared by all handlers. viewRegisterAuctions has its Auctionid,
    /// MemberId, SellerId, rfqid and bidderid reassigned before each query, so every call depends
    /// on the values set last.
    /// </summary>
    BusinessLayer.AuctionAllOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
       
    DataTable dtRegisterAuction;
    DataTable dtRegisterownAuction;
    DataTable dtRegisterAuction1;
    DataTable dtautobid;
    DataTable dtEMDStatus;
    string sellername;
    private static int ctn = 0;
    private static int cntindx = 0;
    private static string autobid;
    
    /// <summary>
    /// Display names for hideable columns, by position from grid column 18: column 18 is
    /// "Specification" and column 24 is "IGST"; SetupShowHideColumns reads columnNames[k - 18].
    /// </summary>
    List<String> columnNames = new List<string>() { "Specification","Auction Base","Validity Date","GST","CGST","SGST","IGST" };
    /// <summary>
    /// Indexes of grid columns the user has hidden, kept in ViewState across postbacks. Page_Load
    /// stores an empty list on the first request, so afterwards the getter returns that stored
    /// list, and Add or Remove on it change the saved copy directly.
    /// </summary>
    private List<int> hiddenColumnIndexes
    {
        get
        {
            if (ViewState["hiddenColumnIndexes"] != null)
            {
                return (List<int>)ViewState["hiddenColumnIndexes"];
            }
            return new List<int>();
        }
        set
        {
            ViewState["hiddenColumnIndexes"] = value;
        }
    }


    /// <summary>
    /// Created fresh in RowDataBound and RowCommand; the buyer instance is used for the enable
    /// check on a submitted bid.
    /// </summary>
    private BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetails;
    private BusinessLayer.GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The five time and seller labels start hidden on every request; only the handlers that
        // load a seller's lines show them again.
        lblstartime1.Visible = false;
        lblEndtime1.Visible = false;
        lblSeller.Visible = false;
        lblstartime.Visible = false;
        lblEndtime.Visible = false;

        if (!IsPostBack)
        {
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    if (Session["Supplierid"] == "")
                    {
                        Response.Redirect("multibid.aspx");

                    }



                    // The Rfqid query value and the session's supplier id are the inputs to both
                    // checks below.
                    viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                    viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                    lblBidderName.Text = Session["SupplierUserName"].ToString();

                    DataTable dtREginstarttime = viewRegisterAuctions.checkprebidenterforallline();
                    DataTable dttimecheck = viewRegisterAuctions.Checktimeforauctionover();

                    StringBuilder strbld = new StringBuilder();
                    // A value of 0 or less from the time check means the auction is over; the
                    // alert then sends the browser to checkbuyerscreen.aspx.
                    if (Convert.ToInt32(dttimecheck.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction is Over'); window.location='" + Request.ApplicationPath + "/Forward/Buyer/checkbuyerscreen.aspx';", true);
                    }
                    // Both alerts use the same type and key "redirect", so when both conditions
                    // hold only the first script reaches the page. GetCurrentlyOnlineSeller runs
                    // whenever the pre-bid count is below 1, even after the time alert was
                    // registered.
                    if (Convert.ToInt32(dtREginstarttime.Rows[0][0].ToString()) >= 1)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('You are not Register Prebid'); window.location='" + Request.ApplicationPath + "/Forward/Buyer/checkbuyerscreen.aspx';", true);
                    }
                    else
                    {
                        GetCurrentlyOnlineSeller();
                    }

                }
            }
            else
            {
                // Without any session data the visitor is sent to multibid.aspx.
                if ((Session["Supplierid"] == ""))
                {

                    Response.Redirect("multibid.aspx");
                }

                else
                {
                    Response.Redirect("multibid.aspx");
                }
            }


            hiddenColumnIndexes = new List<int>();
        }
    }

    /// <summary>
    /// Writes a hidden select element whose id is the grid's ClientID plus "_showCols". On change
    /// it calls the client ShowCol function with the grid id and the chosen value, and it starts
    /// with a single "- Show Column -" option.
    /// </summary>
    private void SetupShowHideColumns(GridView gridView, Literal showHideColumnsLiteral)
    {
        StringBuilder strbld = new StringBuilder();

        strbld.Append("<div class=\"showHideColumnsContainer\">");
        strbld.Append("<select id=\"");
        strbld.Append(gridView.ClientID);
        strbld.Append("_showCols\" onchange=\"javascript:ShowCol('");
        strbld.Append(gridView.ClientID);
        strbld.Append("', this.value);\" style=\"display:none;\">");
        strbld.Append("<option>- Show Column -</option></select></div>");

        showHideColumnsLiteral.Text = strbld.ToString();
    }
    /// <summary>
    /// Called for every row while the grid binds. For data rows it formats amounts, decides which
    /// bid controls stay visible and fills both bid lists, making several business-layer calls per
    /// row.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();
        DataTable dtpreg = new DataTable();
               if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (e.Row.Cells[6].Text != "" && e.Row.Cells[6].Text != "&nbsp;")
            {
                decimal ageIndays = Convert.ToDecimal(e.Row.Cells[6].Text.ToString());
                string bidAmt = string.Format("{0:n}", ageIndays);
                e.Row.Cells[6].Text = bidAmt;
            }
            if (e.Row.Cells[7].Text.ToString() != "" && e.Row.Cells[7].Text != "&nbsp;")
            {
                decimal lowbidAmt = Convert.ToDecimal(e.Row.Cells[7].Text.ToString());
                string lowAmt = string.Format("{0:n}", lowbidAmt);
                e.Row.Cells[7].Text = lowAmt;
            }

            // A "1" in cell 9 highlights cell 7.
            if (e.Row.Cells[9].Text.ToString() == "1")
            {
                e.Row.Cells[7].BackColor = System.Drawing.Color.PaleGoldenrod;
            }
            // The bid controls come from the row's template; the submit button also runs
            // getMessage in the browser on click.
            TextBox Txtbid = (TextBox)e.Row.FindControl("TxtBid");
            TextBox Txtbid1 = (TextBox)e.Row.FindControl("txtAutobid");
            DropDownList ddlbidvalues = (DropDownList)e.Row.FindControl("ddlBidValues");
            DropDownList ddlmybidvalues = (DropDownList)e.Row.FindControl("ddlBidMyValues");
            Button btn = (Button)e.Row.FindControl("btnSubmit");
            
                btn.Attributes.Add("onclick", "getMessage(this)");
                
                viewRegisterAuctions.Auctionid = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
                viewRegisterAuctions.bidderid = Session["Supplierid"].ToString().Trim();
            
            DataTable dtreduc = viewRegisterAuctions.checkprebidenter();
            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            dtpreg = getAuctionBiddingDetails.checksellermanualbid();
            // A positive count from checksellermanualbid makes the typed-bid box read-only; a "1"
            // from checkprebidenter hides the button, the box and both bid lists.
            if (Convert.ToInt32(dtpreg.Rows[0][0].ToString()) > 0)
            {
                Txtbid.ReadOnly = true;
            }
          
            if (dtreduc.Rows[0][0].ToString() == "1")
            {
                btn.Visible = false;
                Txtbid.Visible = false;
                ddlbidvalues.Visible = false;
                ddlmybidvalues.Visible = false;

            }

            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            getAuctionBiddingDetails.BuyerRegId = Session["SupplierUserName"].ToString();
            // If an auto bid is on record, its amount appears in txtAutobid only while cell 14 is
            // below it. For example, with cell 14 at 500 and an auto bid of 600 the box shows 600,
            // while cell 14 at 700 clears it.
            DataTable dtautobid = getAuctionBiddingDetails.SelectAutoBid();
            string bidamt = e.Row.Cells[14].Text.ToString();
            if (dtautobid.Rows.Count > 0)
            {
                if (Convert.ToDouble(bidamt) < Convert.ToDouble(dtautobid.Rows[0][0].ToString()))
                {
                    Txtbid1.Text = dtautobid.Rows[0][0].ToString();
                }
                else
                {
                    Txtbid1.Text = string.Empty;
                }

            }

            dtRegisterAuction = new DataTable();
            dtRegisterownAuction = new DataTable();
            // Both lists are loaded for the auction id just set from DataKeys. If either is empty,
            // the submit button, the typed-bid box and both lists are hidden, so a row can take a
            // bid only when both have values.
            dtRegisterAuction = viewRegisterAuctions.getcurrentHighest3();
            dtRegisterownAuction = viewRegisterAuctions.getcurrentHighestown3();
            if (dtRegisterAuction.Rows.Count > 0)
            {
                // Index 0 of each list is the "Select Bid" entry, whose text is also its value;
                // RowCommand reads SelectedIndex 0 of the public list as no choice.
                ddlbidvalues.Items.Clear();
                ddlbidvalues.DataSource = dtRegisterAuction;
                ddlbidvalues.DataBind();
                //Public auction dropdown selenction...
                ddlbidvalues.Items.Insert(0, "Select Bid");
            }
            else
            {
                btn.Visible = false;
                Txtbid.Visible = false;
                ddlbidvalues.Visible = false;
                ddlmybidvalues.Visible = false;
            }

            if (dtRegisterownAuction.Rows.Count > 0)
            {
                ddlmybidvalues.Items.Clear();
                ddlmybidvalues.DataSource = dtRegisterownAuction;
                ddlmybidvalues.DataBind();
                //my auction dropdown selenction...
                ddlmybidvalues.Items.Insert(0, "Select Bid");
            }
            else
            {
                btn.Visible = false;
                Txtbid.Visible = false;
                ddlbidvalues.Visible = false;
                ddlmybidvalues.Visible = false;
            }
            String strAuctionID = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            viewRegisterAuctions.Auctionid = strAuctionID;
            // Grey marks the row whose auction id equals ViewState["AuctionIdOrig"], the row
            // RowCommand last acted on; an "L1" rank below replaces that background.
            if (gvRegisterAuction.Rows.Count > 0 && e.Row.RowType == DataControlRowType.DataRow && ViewState["AuctionIdOrig"] != null && ViewState["AuctionIdOrig"].ToString().Trim() == strAuctionID.ToString().Trim())
            {
                e.Row.BackColor = Color.LightGray;
            }
            // Cell 16 holds a rank. "L1" turns it red and bold and sets the row background, while
            // "0", blank or any other text leaves the row as it is.
            if (e.Row.Cells[16].Text != "0")
             {
                 string l1;
                 if (e.Row.Cells[16].Text != "&nbsp;")
                 {
                     l1 = (e.Row.Cells[16].Text.ToString().Trim());
                 }
                 else
                 {
                     l1 = "";
                 }
                 if (l1 == "L1")
                 {
                     e.Row.Cells[16].ForeColor = System.Drawing.Color.Red;
                     e.Row.Cells[16].Font.Bold = true;
                     e.Row.BackColor = System.Drawing.ColorTranslator.FromHtml("#DAF7A6");
                 }
             }
           
                         
             
        }
         
    }

    /// <summary>
    /// Handles both the header hide links and per-row commands; for row commands the argument is a
    /// row index. The finally block rebinds the grid after every path, including each early return,
    /// so row controls are rebuilt from fresh data.
    /// </summary>
    protected void gvRegisterAuction_RowCommand(Object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "hideCol")
            {
                // Only the index is stored here; the cells are hidden in RowCreated when the
                // rebind in finally recreates the rows.
                hiddenColumnIndexes.Add(int.Parse(e.CommandArgument.ToString()));
            }
            else
            {
                
                int index = Convert.ToInt32(e.CommandArgument);
                // The row index goes to both ViewState and the hdfValue hidden field.
                ViewState["Index"] = hdfValue.Value = index.ToString();
                GridViewRow row = (GridViewRow)gvRegisterAuction.Rows[index];
                DataTable myBidData = new DataTable();
                DataTable autobid = new DataTable();
                myBidData.Columns.Add("Auction", typeof(string));
                string strAuctionID = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                TextBox Txtbid = (TextBox)(row.FindControl("TxtBid"));
                TextBox Txtbid1 = (TextBox)(row.FindControl("txtAutobid"));
                DropDownList ddlbidvalues = (DropDownList)(row.FindControl("ddlBidValues"));
                DropDownList ddlmybidvalues = (DropDownList)(row.FindControl("ddlBidMyValues"));
                Button btnsubmit1 = (Button)(row.FindControl("btnSubmit"));
                dtRegisterAuction1 = new DataTable();
                viewRegisterAuctions.Auctionid = strAuctionID;
                viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                dtRegisterAuction1 = viewRegisterAuctions.GetRegiteredAuctionPreviewDetailssinglebid();
                // Cells are read as text. Cells 6 and 7 are read as shown after RowDataBound
                // formatting, cell 5 is the amount subtracted in the limit checks, and cell 4 is
                // the fallback base and the typed-bid ceiling.
                string strBasePrice = row.Cells[6].Text;
                string strBidAmnt = row.Cells[7].Text;
                string strBidBase = row.Cells[5].Text;
                string strreBidAmnt = row.Cells[4].Text;
                ViewState["Auctionid"] = strAuctionID;
                // AuctionIdOrig is what RowDataBound compares against to grey the row after
                // rebinding.
                ViewState["AuctionIdOrig"] = strAuctionID;

                if (e.CommandName == "AuctionID")
                {
                    StringBuilder strbld = new StringBuilder();
                    strbld.Append("<script type=\"text/javascript\">");
                    // The AuctionID command opens AuctionDetails.aspx for this auction in a new
                    // browser window.
                    strbld.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + strAuctionID.ToString() + "\");");
                    strbld.Append("</script>");
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", strbld.ToString(), false);
                }
                else if (e.CommandName == "Submit")
                {
                    string mess1 = string.Empty;
                    // txtHide carries "No" or "" from the page. "No" cancels the bid and "" asks
                    // for one, and both clear the typed box before returning.
                    if(txtHide.Text == "No")
                    {
                         ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid is cancelled');</script>", false);
                         Txtbid.Text = string.Empty;
                         return;
                    }
                    else if (txtHide.Text == "")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Enter Bid or Select Bid');</script>", false);
                        Txtbid.Text = string.Empty;
                        return;
                    }
                    // The submit button is hidden before any server checks; the rebind in finally
                    // recreates the row's controls.
                    btnsubmit1.Visible = false;
                    double Bidamount = 0;
                    getAuctionBiddingDetails = new BusinessLayer.GetAuctionBiddingDetails();


                    getAuctionBiddingDetails.AuctionId = strAuctionID;
                    getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();



                    if (ViewState.Count > 0)
                    {
                        getAuctionBiddingDetailsbuyer = new BusinessLayer.GetAuctionBiddingDetails();
                        getAuctionBiddingDetailsbuyer.AuctionId = ViewState["Auctionid"].ToString();
                        getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();
                        // An "N" from CheckBidderEnable blocks the bid, both here and in the
                        // second CheckBidderEnable call after the time checks.
                        DataTable dtmsg = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
                        if (dtmsg.Rows[0][0].ToString() == "N")
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                            return;
                        }

                        viewRegisterAuctions.Auctionid = ViewState["Auctionid"].ToString();
                        string dtmsg1 = viewRegisterAuctions.Validatestarttime();
                        string dtmsg2 = viewRegisterAuctions.validateendtime();
                        // validateendtime returning "1" means the auction is over. Otherwise,
                        // Validatestarttime returning "1" means it has not started, and any other
                        // pair lets the bid through.
                        if (dtmsg2.ToString() != "1")
                        {
                            if (dtmsg1.ToString() == "1")
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction not yet started');</script>", false);
                                return;
                            }

                        }
                        else
                        {

                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                            return;
                        }

                        getAuctionBiddingDetailsbuyer = new BusinessLayer.GetAuctionBiddingDetails();
                        getAuctionBiddingDetailsbuyer.AuctionId = ViewState["Auctionid"].ToString();
                        getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();
                        DataTable dtmsg1a = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
                        if (dtmsg1a.Rows[0][0].ToString() == "N")
                        {

                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                            return;
                        }
                        
                        // There are three ways to bid: a public-list choice with the box empty, a
                        // typed amount, or, with the box empty and the public list on "Select
                        // Bid", a choice from the own list.
                        if (Txtbid.Text == "" && ddlbidvalues.SelectedIndex != 0)//for public bidding
                        {
                            // For a public-list bid the base is cell 6, or cell 4 when cell 6 is 0
                            // or less, and the bid may not exceed the base minus cell 5. With a
                            // base of 1,000 and cell 5 of 50 the ceiling is 950, so 960 is
                            // rejected and 940 passes.
                            if (Convert.ToDouble(strBasePrice) <= 0)
                            {
                                strBasePrice = strreBidAmnt;
                            }
                            Bidamount = Convert.ToDouble(ddlbidvalues.SelectedValue);
                            if (Bidamount > Convert.ToDouble(Convert.ToDouble(strBasePrice) - Convert.ToDouble(strBidBase)))
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than current Lowest - Bid increment');</script>", false);
                                Txtbid.Text = string.Empty;
                                return;
                            }
                            getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
                            Txtbid1.Text = string.Empty;
                            getAuctionBiddingDetails.Bidamount = Bidamount;
                            // The local autobid table declared above, not the static field,
                            // receives CheckAutoBidcnt's rows; when there are any,
                            // updateBuyerAuctionDetails is called with the bidder id just set.
                            autobid = getAuctionBiddingDetails.CheckAutoBidcnt();
                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                            if (autobid.Rows.Count > 0)
                            {
                                getAuctionBiddingDetails.updateBuyerAuctionDetails();
                            }
                        }
                        else if (Txtbid.Text != "")//for my bidding
                        {
                            Bidamount = Convert.ToDouble(Txtbid.Text);
                            getAuctionBiddingDetails.Bidamount = Bidamount;
                            // A typed bid above cell 4 is rejected, e.g. 1,050 against 1,000.
                            if (Bidamount > Convert.ToDouble(strreBidAmnt))
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Value must be greater than opening price');</script>", false);
                                Txtbid.Text = string.Empty;
                                return;
                            }
                            else if (Convert.ToDouble(strBidAmnt) > 0 || Bidamount==0)
                            {
                                // When cell 7 is positive or the bid is 0, the bid must exceed
                                // 0.90 and be no more than cell 7 minus cell 5, rounded to two
                                // places. With 800 and 25 the limit is 775.00, so 780 fails and
                                // 770 passes. Otherwise only the auto-bid count check runs.
                                if (Convert.ToDouble(Bidamount) <= .90)
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid must be gretter than or equal to 1');</script>", false);
                                    Txtbid.Text = string.Empty;
                                    return;
                                }
                                else if (Bidamount > Convert.ToDouble(string.Format("{0:0.00}", (Convert.ToDouble(strBidAmnt) - Convert.ToDouble(strBidBase))).ToString()))
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than last register bid - Bid increment');</script>", false);
                                    Txtbid.Text = string.Empty;
                                    return;
                                }
                            }
                            else
                            {
                                getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
                                autobid = getAuctionBiddingDetails.CheckAutoBidcnt();
                                Txtbid1.Text = string.Empty;

                                getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                                if (autobid.Rows.Count > 0)
                                {
                                    getAuctionBiddingDetails.updateBuyerAuctionDetails();
                                }
                            }

                        }
                        else if (Txtbid.Text == "" && ddlbidvalues.SelectedIndex == 0)//for my autobidding reduction
                        {
                            Bidamount = Convert.ToDouble(ddlmybidvalues.SelectedValue);
                            string strBidAmnt2 = row.Cells[7].Text;
                            // The base here is cell 7, or cell 4 when cell 7 is 0 or less, and the
                            // same base-minus-cell-5 ceiling applies.
                            if (Convert.ToDouble(strBidAmnt2) <= 0)
                            {
                                strBasePrice = strreBidAmnt;
                            }
                            else
                            {
                                strBasePrice = strBidAmnt2;
                            }
                            if (Bidamount > Convert.ToDouble(Convert.ToDouble(strBasePrice) - Convert.ToDouble(strBidBase)))
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than current Lowest - Bid increment');</script>", false);
                                Txtbid.Text = string.Empty;
                                return;
                            }
                            getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
                            Txtbid1.Text = string.Empty;
                            getAuctionBiddingDetails.Bidamount = Bidamount;
                            autobid = getAuctionBiddingDetails.CheckAutoBidcnt();
                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                            if (autobid.Rows.Count > 0)
                            {
                                getAuctionBiddingDetails.updateBuyerAuctionDetails();
                            }
                        }
                       
                        // A nonzero result from CheckAutobidAmount stops the bid with the auto-bid
                        // message; 0 lets it continue to the duplicate checks.
                        int res = getAuctionBiddingDetails.CheckAutobidAmount();
                        if (res == 0)
                        {
                            DataTable highbidamt  = getAuctionBiddingDetails.GetHighestBid();
                            row.Cells[10].Text = Bidamount.ToString();
                            getAuctionBiddingDetails.Bidamount = Bidamount;
                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                            DataTable highbidamt1 = getAuctionBiddingDetails.chekBidValuesexist();
                            if (highbidamt.Rows.Count > 0)
                            {
                                // A bid equal to the current highest, or one that
                                // chekBidValuesexist already counts, is refused; only otherwise is
                                // insertBuyerBidValues called.
                                if (Convert.ToDouble(highbidamt.Rows[0][0]) == Bidamount)
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be Less than current Lowest - Bid Decrement');</script>", false);
                                    return;
                                }
                                else if (Convert.ToInt32(highbidamt1.Rows[0][0]) >= 1)
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value already exist');</script>", false);
                                    return;
                                }
                                else
                                {
                                    getAuctionBiddingDetails.insertBuyerBidValues();
                                }

                            }
                            else
                            {
                                if (Convert.ToInt32(highbidamt1.Rows[0][0]) >= 1)
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value already exist');</script>", false);
                                    return;
                                }
                                else
                                {
                                    getAuctionBiddingDetails.insertBuyerBidValues();
                                }

                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                            return;
                        }

                        // Every alert in this handler uses the key "temp", and a given type and
                        // key is registered only once per request, so only the first message
                        // registered is shown.
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid submitted successfully');</script>", false);
                        btnsubmit1.Enabled = true;
                        bindRegisterAuctionDataSeller();


                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                    }
                }
            }
            // The show-column list is rebuilt after any command so it reflects the current hidden
            // indexes.
            SetupShowHideColumns();
        }
        catch (Exception ex)
        {
            // Exceptions, including parse failures on cell text or list values, are shown as one
            // alert prefixed "Bid not saved: ".
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert(" + HttpUtility.JavaScriptStringEncode("Bid not saved: " + ex.Message, true) + ");</script>", false);
        }
        finally
        {

            bindRegisterAuctionDataSeller();

        }

    }
    /// <summary>
    /// Loads the sellers for the current supplier into ddlSellerName. With exactly one seller it
    /// can bind the list, store the value in Session["sellernamefq"] and load that seller's lines
    /// and messages at once. With several it only fills the list for the user to choose, and with
    /// none it alerts.
    /// </summary>
    private void GetCurrentlyOnlineSeller()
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
            return;
        }
        else
        {
            dtRegisterAuction = viewRegisterAuctions.GetCurrentlyOnlineSeller();
            if (dtRegisterAuction.Rows.Count == 1)
            {
                // The check below reads the value selected after removing item 0 but before the
                // list is bound to the data; " " or "Select" stops the automatic load.
                ddlSellerName.Items.RemoveAt(0);
                sellername = ddlSellerName.SelectedValue;
                if (sellername != " " && sellername != "Select")
                {
                    ddlSellerName.DataSource = dtRegisterAuction;
                    ddlSellerName.DataBind();
                    sellername = ddlSellerName.SelectedValue;
                    Session["sellernamefq"] = sellername;
                    bindRegisterAuctionDataSeller();
                    AuctionMessages();
                    lblstartime1.Visible = true;
                    lblEndtime1.Visible = true;
                    lblSeller.Visible = true;
                    lblstartime.Visible = true;
                    lblEndtime.Visible = true;

                }
            }
            else if (dtRegisterAuction.Rows.Count > 0)
            {
                ddlSellerName.DataSource = dtRegisterAuction;
                ddlSellerName.DataBind();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "redirect", "alert('Auction not started.,click on refresh button to refresh screen.');", true);
            }
        }


    }

    /// <summary>
    /// Binds all registered auctions of the member without a seller filter. It puts the sum of
    /// bidamount1 in the footer of column 7 beside a "Grand Total" label in column 6; footer texts
    /// are set before DataBind so the rendered footer shows them.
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
            return;
        }
        else
        {
            dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetails();

            if (dtRegisterAuction.Rows.Count > 0)
            {
                gvRegisterAuction.DataSource = dtRegisterAuction;
                double SumPrice = 0;
                foreach (DataRow dr1 in dtRegisterAuction.Rows)
                {
                    SumPrice += Convert.ToDouble(dr1["bidamount1"]);
                }

                gvRegisterAuction.Columns[6].FooterText = "Grand Total";
                gvRegisterAuction.Columns[7].FooterText = SumPrice.ToString();
                gvRegisterAuction.DataBind();
                if (dtRegisterAuction.Rows.Count > 0)
                {
                    DataTable dtauctionstarttime = new DataTable();
                    viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                    dtauctionstarttime = viewRegisterAuctions.getminmaxstarttimenewmulti();
                    if (dtauctionstarttime.Rows.Count > 0)
                    {
                        lblstartime.Text = dtauctionstarttime.Rows[0]["starttime"].ToString();
                        lblEndtime.Text = dtauctionstarttime.Rows[0]["endtime"].ToString();
                        lblSeller.Text = dtauctionstarttime.Rows[0]["Icname"].ToString();
                    }
                }


            }
            else
            {
                // An empty result still binds one blank row so the grid renders. That row's cells
                // are then replaced by one cell spanning them all, e.g. ColumnSpan 20 for 20
                // cells, which holds the message.
                dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());
                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                int columnsCount = gvRegisterAuction.Rows[0].Cells.Count;
                gvRegisterAuction.Rows[0].Cells.Clear();
                gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
                gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = columnsCount;
                gvRegisterAuction.Rows[0].Cells[0].Text = "No Auctions currently online";

            }
        }

    }

    /// <summary>
    /// On each tick the grid and messages are reloaded for the chosen seller and the labels shown,
    /// unless the list is on "Select"; the server time is then written as day/month/year plus the
    /// long time.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "Select")
        {
            bindRegisterAuctionDataSeller();
            AuctionMessages();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }
        else
        {
            lblstartime1.Visible = false;
            lblEndtime1.Visible = false;
            lblSeller.Visible = false;
            lblstartime.Visible = false;
            lblEndtime.Visible = false;
        }
        LblUpdateServerTime.Text = DateTime.Now.ToString("dd/MM/yyyy") + ' ' + DateTime.Now.ToLongTimeString();


    }

    protected void lnkLogoff_Click(object sender, EventArgs e)
    {

    }

    protected void GridView1ShowHideColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the "-Show Column-" prompt. Picking a real entry removes that column index
        // from the hidden list and rebuilds the list, and the column shows again when rows are
        // next created.
        if (GridView1ShowHideColumns.SelectedIndex > 0)
        {
            int k = int.Parse(GridView1ShowHideColumns.SelectedValue);
            hiddenColumnIndexes.Remove(k);
            SetupShowHideColumns();
        }
    }

    /// <summary>
    /// Posts the typed message for the query's rfqid from the current supplier. Nothing happens
    /// without a query string, a blank message is refused, and a successful insert refreshes the
    /// message grid and clears the box.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.MessageTo = "A";
            auctionViewOnlinePreview.MessageFrom = "S";
            // Convert.ToInt32 turns the session's supplier id into the numeric member id that the
            // message calls take.
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);

            if (txtMessage.Text.ToString() == "")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }
            else
            {
                auctionViewOnlinePreview.Message = txtMessage.Text.ToString();

                if (auctionViewOnlinePreview.InsertOnlineAuctionMessagefromsuppliermultiline())
                {
                    AuctionMessages();
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                    txtMessage.Text = "";
                }
            }
        }
    }
    public void AuctionMessages()
    {
        try
        {
            DataTable dtAuctionMessages = new DataTable();
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);
            dtAuctionMessages = auctionViewOnlinePreview.GetAuctionMessagesforbiddermultiline();

            // MsgCnt numbers messages in reverse of row order: with 3 rows they read "Msg 3", "Msg
            // 2" and "Msg 1", in bold HTML. Any exception skips the rebind and leaves the message
            // grid as it was.
            DataColumn newColumn = new DataColumn("MsgCnt");
            dtAuctionMessages.Columns.Add(newColumn);
            if (dtAuctionMessages.Rows.Count > 0)
            {
                for (int cnt = 0; cnt < dtAuctionMessages.Rows.Count; cnt++)
                {
                    dtAuctionMessages.Rows[cnt]["MsgCnt"] = "<b>Msg " + ((dtAuctionMessages.Rows.Count - cnt).ToString()) + " :</b>";
                }
            }

            grvMessages.DataSource = dtAuctionMessages;

            grvMessages.DataBind();
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Fills the show-column list from hiddenColumnIndexes: a "-Show Column-" prompt first, then
    /// one entry per hidden index, named by columnNames[k - 18] and valued by the index. With
    /// nothing hidden the list is hidden.
    /// </summary>
    private void SetupShowHideColumns()
    {
        GridView1ShowHideColumns.Items.Clear();
        if (hiddenColumnIndexes.Count > 0)
        {
            GridView1ShowHideColumns.Visible = true;
            GridView1ShowHideColumns.Items.Add(new ListItem("-Show Column-", "-1"));
            foreach (int k in hiddenColumnIndexes)
            {
                // Indexes come from the header hide links, which start at column 18, so k - 18 is
                // 0 or more; e.g. k of 20 gives "Validity Date".
                GridView1ShowHideColumns.Items.Add(new ListItem(columnNames[k - 18], k.ToString()));
            }
        }
        else
        {
            GridView1ShowHideColumns.Visible = false;
        }
    }
    /// <summary>
    /// Runs for every row each time the grid builds rows, on first load and on postbacks alike, so
    /// hover effects, hide links and hidden columns are reapplied on each request.
    /// </summary>
    protected void gvRegisterAuction_RowCreated(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#eefae1'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");
        }

        if (e.Row.RowType == DataControlRowType.Header)
        {
            // Each header cell from index 18 on gets a "-" link whose command is hideCol with the
            // column index as argument, which RowCommand records.
            for (int colIndex = 18; colIndex < e.Row.Cells.Count; colIndex++)
            {
                LinkButton lnkHide = new LinkButton();
                lnkHide.CommandName = "hideCol";
                lnkHide.CommandArgument = colIndex.ToString();
                lnkHide.Text = "-";
                lnkHide.CssClass = "gvHideColLink";
                lnkHide.Attributes.Add("title", "Hide Column");
                e.Row.Cells[colIndex].Controls.AddAt(0, lnkHide);
                // Once a cell has child controls it renders them instead of its Text, so non-empty
                // header text is moved into a Label after the link.
                if (e.Row.Cells[colIndex].Text.Length > 0)
                {
                    Label label = new Label();
                    label.Text = e.Row.Cells[colIndex].Text;
                    e.Row.Cells[colIndex].Controls.Add(label);
                }
            }
        }

        // Hidden indexes apply to header, data and footer rows alike; indexes past the row's last
        // cell are skipped.
        foreach (int k in hiddenColumnIndexes)
        {
            if (k < e.Row.Cells.Count)
            {
                e.Row.Cells[k].Visible = false;
            }
        }

    }
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect(@"..\\homepage.aspx");
    }
    protected void gvRegisterAuction_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Loads the lines of the selected seller for this rfqid, rewrites the tax sentinel values,
    /// totals bidamount1 into the footer, and fills the time, seller and extension labels.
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
        viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue;
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
            return;
        }
        else
        {
            dtRegisterAuction = viewRegisterAuctions.GetSellerDetailsmultbidmultiline();

            // Rows with Excise -1.00 or -2.00 get "As Applicable" or "Not Applicable" in column
            // 22, and rows with VAT -1.00 or -2.00 get the same in column 23, before binding.
            DataRow[] result1 = dtRegisterAuction.Select("Excise='-1.00'");
            DataRow[] result2 = dtRegisterAuction.Select("Excise='-2.00'");

            DataRow[] result3 = dtRegisterAuction.Select("VAT='-1.00'");
            DataRow[] result4 = dtRegisterAuction.Select("VAT='-2.00'");
            foreach (DataRow row in result1)
            {
                row[22] = "As Applicable";
            }
            foreach (DataRow row in result2)
            {
                row[22] = "Not Applicable";
            }
            foreach (DataRow row in result3)
            {
                row[23] = "As Applicable";
            }
            foreach (DataRow row in result4)
            {
                row[23] = "Not Applicable";
            }
            if (dtRegisterAuction.Rows.Count > 0)
            {

                gvRegisterAuction.DataSource = dtRegisterAuction;
                double SumPrice = 0;
                foreach (DataRow dr1 in dtRegisterAuction.Rows)
                {
                    SumPrice += Convert.ToDouble(dr1["bidamount1"]);
                }

                gvRegisterAuction.Columns[6].FooterText = "Grand Total";
                gvRegisterAuction.Columns[7].FooterText = SumPrice.ToString();

                gvRegisterAuction.DataBind();
                DataTable dtauctionstarttime = new DataTable();
                DataTable dtauctionext = new DataTable();
                viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                // Extension details and start and end times are read for the same rfqid; each set
                // of labels is filled only when its query returns a row.
                dtauctionext = viewRegisterAuctions.getextensiondetails();
                dtauctionstarttime = viewRegisterAuctions.getminmaxstarttimenewmulti();
                if (dtauctionstarttime.Rows.Count > 0)
                {
                    lblstartime.Text = dtauctionstarttime.Rows[0]["starttime"].ToString();
                    lblEndtime.Text = dtauctionstarttime.Rows[0]["endtime"].ToString();
                    lblSeller.Text = dtauctionstarttime.Rows[0]["Icname"].ToString();
                }

                if (dtauctionext.Rows.Count > 0)
                {
                    lblnoext.Text = dtauctionext.Rows[0]["Noofextention"].ToString();
                    lblfxtext.Text = dtauctionext.Rows[0]["Fixedextention"].ToString();
                }

            }
            else
            {
                // With no lines, one blank row is bound. The DBNull check keeps the footer sum at
                // 0 for it, and the row then shows as one empty cell spanning all columns.
                dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());
                gvRegisterAuction.DataSource = dtRegisterAuction;

                double SumPrice = 0;
                foreach (DataRow dr1 in dtRegisterAuction.Rows)
                {
                    if (dr1["bidamount1"] != DBNull.Value)
                    {
                        SumPrice += Convert.ToDouble(dr1["bidamount1"]);
                    }
                }

                gvRegisterAuction.Columns[6].FooterText = "Grand Total";
                gvRegisterAuction.Columns[7].FooterText = SumPrice.ToString();
                gvRegisterAuction.DataBind();
                int columnsCount = gvRegisterAuction.Rows[0].Cells.Count;
                gvRegisterAuction.Rows[0].Cells.Clear();
                gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
                gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = columnsCount;
                gvRegisterAuction.Rows[0].Cells[0].Text = "";
            }
        }
    }
    protected void BtnSubmit_Click(object sender, EventArgs e)
    {
    }

    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Buyer/checkbuyerscreen2.aspx");
    }

    /// <summary>
    /// Picking a seller, the seller button, the refresh link and ImageButton2 all reload the grid
    /// for the selected seller and show the labels; only this handler and btnSeller_Click also
    /// store the seller in Session["sellernamefq"].
    /// </summary>
    protected void ddlSellerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            Session["sellernamefq"] = sellername;
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }
    }
    protected void btnSeller_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            Session["sellernamefq"] = sellername;
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }
    }
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect(@"..\\homepage.aspx");
    }

    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblSeller.Visible = true;
            lblstartime.Visible = true;
            lblEndtime.Visible = true;
        }

    }
}
