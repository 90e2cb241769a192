/*
 * Lists a logged-in supplier's auctions for a chosen seller in a GridView that a timer rebinds,
 * and sends row commands to bidding or pre-bid pages in a parent frame. A client POST carrying
 * clientIp gets a bare OK reply and only stores that address in Session. The binding and logout
 * code later read it from there as the IP they pass to the business layer. On first load the
 * seller dropdown is filled from the sellers currently online, a sellernamefq query value may
 * override that choice, and then the grid is bound. One BusinessLayer.ViewRegisterAuctions object
 * per request carries member, seller, auction and IP values between calls, so its properties must
 * be set before each query. RowDataBound adjusts every data row through extra per-auction queries.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Drawing;
using System.Text;

public partial class Forward_Buyer_multibidAuctionList : System.Web.UI.Page
{
    /// <summary>
    /// Shared query object for the request: each fetch reads whichever MemberId, SellerId,
    /// Auctionid, bidderid and ipaddress were last assigned, so callers set them right before
    /// calling.
    /// </summary>
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    DataTable dtRegisterAuction = new DataTable();
    DataTable dtEMDStatus = new DataTable();
    /// <summary>
    /// Seller chosen for this request; each request gets a new page instance where this starts
    /// null, so handlers fill it from the dropdown or query string before
    /// bindRegisterAuctionDataSeller reads it.
    /// </summary>
    string sellername;
    protected void Page_Load(object sender, EventArgs e)
    {


        // A script posts the browser's reported public address here; the value is kept in Session
        // for later IP fields and the request ends with a bare OK, so no page markup or control
        // events run.
        if (Request.HttpMethod == "POST" && !string.IsNullOrEmpty(Request.Form["clientIp"]))
        {
            string clientIp = Request.Form["clientIp"];
            Session["ClientReportedPublicIp"] = clientIp;
            Response.Clear();
            Response.Write("OK");
            Response.End();
            return;
        }
        else
        {
            // The time labels are shown on every ordinary request; UpdateTimer_Tick hides them
            // again when no seller is selected.
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;

            lblEndtime1.Visible = true;
            lblstartime.Visible = true;

            lblEndtime.Visible = true;

          
        }

        if (!IsPostBack)
        {
            // Binding needs a session holding Supplierid; a session that has items but no
            // Supplierid falls through, and the page renders with nothing bound.
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                  
                    lblBidderName.Text = Session["SupplierUserName"].ToString();
                    // Fills the seller dropdown and binds the grid for its first seller before any
                    // query-string override is applied.
                    GetCurrentlyOnlineSeller();
                    if (Request.QueryString.Count > 0)
                    {
                      
                        // A sellernamefq query value replaces the dropdown choice, and the grid is
                        // bound again for that seller.
                        if (!string.IsNullOrEmpty(Request.QueryString["sellernamefq"]))
                        {
                            sellername = Request.QueryString["sellernamefq"].ToString();
                            ddlSellerName.SelectedValue = Request.QueryString["sellernamefq"].ToString();
                            bindRegisterAuctionDataSeller();
                            lblstartime1.Visible = true;
                            lblEndtime1.Visible = true;
                            lblstartime.Visible = true;

                            lblEndtime.Visible = true;

                           

                            //===to remove URL para
                            var rm = typeof(System.Collections.Specialized.NameValueCollection)
                                        .GetProperty("IsReadOnly",
                                                    System.Reflection.BindingFlags.NonPublic |
                                                    System.Reflection.BindingFlags.Instance);

                            // Make collection editable
                            rm.SetValue(Request.QueryString, false, null);
                            // QueryString is read-only by default; turning off its non-public
                            // IsReadOnly flag by reflection just above lets this Remove succeed
                            // instead of throwing NotSupportedException.
                            Request.QueryString.Remove("sellernamefq");
                        }
                    }
                    else
                    {
                        // Without query parameters the grid is rebound for whatever seller
                        // GetCurrentlyOnlineSeller left in sellername.
                        bindRegisterAuctionDataSeller();
                        lblstartime1.Visible = true;
                        lblEndtime1.Visible = true;
                        lblstartime.Visible = true;

                        lblEndtime.Visible = true;

                    }
                }
            }
            else
            {
                if (Session["Supplierid"] == "")
                {
                    Response.Redirect("multibid.aspx");
                }
                // An empty session sends the user back to multibid.aspx.
                Response.Redirect("multibid.aspx");

            }
        }



    }
    /// <summary>
    /// Runs for each grid row during DataBind. For data rows it asks the business layer, auction by
    /// auction, for the auction type and pre-bid state to fill the pre-bid columns, then reformats
    /// the price, marks L1 ranks and shades the auction selected last.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string hidauctionidorig = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
       
        viewRegisterAuctions.Auctionid = hidauctionidorig;
        if (gvRegisterAuction.Rows.Count >= 0 && e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
        {

            DataTable dtauctiontypeid = new DataTable();
            string aucid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            viewRegisterAuctions.Auctionid = aucid;
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                e.Row.Cells[0].ToolTip = e.Row.Cells[0].Text;
            }
            // The auction type lookup is keyed by auction, selected seller and the logged-in
            // supplier as bidder.
            viewRegisterAuctions.MemberId = ddlSellerName.SelectedValue;
            viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
            dtauctiontypeid = viewRegisterAuctions.getauctiontypeidseller();
            if (dtauctiontypeid.Rows.Count > 0)
            {
                // Overwritten on every data row, so after binding ViewState holds the type of the
                // last data row.
                ViewState["AuctionTypeID"] = dtauctiontypeid.Rows[0]["AuctionTypeId"].ToString();
                if (dtauctiontypeid.Rows[0]["AuctionTypeId"].ToString() == "1" )
                {
                    e.Row.Cells[8].Text = "-";
                }
                else
                {
                    DataTable dt = new DataTable();
                    dt = viewRegisterAuctions.checkprebidenter();
                    // For types other than 1, a positive first value from checkprebidenter shows
                    // 0.00 in column 5 and a dash in column 8. Otherwise CheckPrebidTime decides:
                    // 5 or less gives a dash, and a higher value shows 0.00 and 0, so 3 gives "-"
                    // and 12 gives "0". An empty CheckPrebidTime result leaves the row unchanged.
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
                    {
                        e.Row.Cells[5].Text = "0.00";
                        gvRegisterAuction.Columns[8].Visible = true;
                        e.Row.Cells[8].Text = "-";
                    }
                    else
                    {
                        DataTable dt1 = new DataTable();
                        dt1 = viewRegisterAuctions.CheckPrebidTime();
                        if (dt1.Rows.Count > 0)
                        {
                            if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 5)
                            {
                                e.Row.Cells[8].Text = "-";
                            }
                            else
                            {
                                e.Row.Cells[5].Text = "0.00";
                                gvRegisterAuction.Columns[8].Visible = true;
                                e.Row.Cells[8].Text = "0";
                            }
                        }
                    }
                }
            }  
            // Cell 4 text, which must parse as a decimal in the current culture, is written into
            // cell 3 with group separators and two decimals; under en-US, 12500 becomes 12,500.00.
            if (e.Row.Cells[3].Text != "" && e.Row.Cells[4].Text != "&nbsp;")
            {
                decimal startprice = Convert.ToDecimal(e.Row.Cells[4].Text.ToString());
                string startingprice = String.Format("{0:n}", startprice);
                e.Row.Cells[3].Text = startingprice;
            }

            // An L1 rank in cell 6 gets a yellow background; in cell 5 it is wrapped in a mark
            // element instead.
            if (e.Row.Cells[6].Text.ToString().Trim() == "L1")
            {
                e.Row.Cells[6].BackColor = Color.Yellow;
            }


            if (e.Row.Cells[5].Text.ToString().Trim() == "L1")
            {
                e.Row.Cells[5].Text = "<mark>" + e.Row.Cells[5].Text.ToString() + "</mark>";
            }
        }
        if (gvRegisterAuction.Rows.Count >= 0 && e.Row.RowType == DataControlRowType.DataRow && this.ViewState.Count > 1 && this.ViewState["AuctionIdOrig"].ToString().Trim() == hidauctionidorig.ToString().Trim())
        {
            e.Row.BackColor = Color.LightGray;
        }
        // Shades the row whose auction id RowCommand stored as AuctionIdOrig; ViewState survives
        // postbacks, so the opened auction stays marked across timer rebinds.
        if (gvRegisterAuction.Rows.Count >= 0 && e.Row.RowType == DataControlRowType.DataRow && this.ViewState["AuctionIdOrig"] != null && this.ViewState["AuctionIdOrig"].ToString().Trim() == hidauctionidorig.ToString().Trim())
        {
            e.Row.BackColor = Color.LightGray;
        }
    }
    /// <summary>
    /// Handles the grid's command buttons. CommandArgument is the row index, which is used to read
    /// the auction id from DataKeys. The id is stored in ViewState for row shading, and a startup
    /// script then sends a parent frame to the matching page.
    /// </summary>
    protected void gvRegisterAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "AuctionID")
            {
                int index = Convert.ToInt32(e.CommandArgument);
                   GridViewRow gr = gvRegisterAuction.Rows[index];
                string auctionno1 = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                for (int i = 0; i < gvRegisterAuction.Rows.Count; i++)
                {
                    if(gvRegisterAuction.Rows.Count!= index)
                    {
                        if(gvRegisterAuction.Rows[i].Cells[7].Text.ToString().Trim() == "-")
                        {
                            gvRegisterAuction.Rows[i].Cells[7].Text = "-";
                        }
                    }
                }
                DataTable dt1 = new DataTable();
                this.ViewState["AuctionIdOrig"] = auctionno1;
                viewRegisterAuctions.Auctionid = auctionno1;
                DataTable rankbidding = new DataTable();
                // The rank-bidding flag picks the bidding page: "0" opens AuctionMultibid2.aspx,
                // "1" the rank version, and any other value yields a script that navigates
                // nowhere.
                rankbidding = viewRegisterAuctions.getrankbiddingflag();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("<script type=\"text/javascript\">");
                if(rankbidding.Rows[0][0].ToString().Trim() =="0")
                   sb.Append("window.parent.frames['main'].location=\"AuctionMultibid2.aspx?auctionid=" + auctionno1.ToString() + "\";");
                else if (rankbidding.Rows[0][0].ToString().Trim() =="1")
                  sb.Append("window.parent.frames['main'].location=\"AuctionMultibid2forrank.aspx?auctionid=" + auctionno1.ToString() + "\";");

                sb.Append("</script>");
                // Registering through ScriptManager lets the script run after asynchronous
                // postbacks as well; both commands use the key "temp".
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", sb.ToString(), false);
            }
            // PreBid: type 3 auctions replace the whole parent window with the multi-line pre-bid
            // page, and every other type loads the single pre-bid page into the main frame.
            if(e.CommandName== "PreBid")
            {
                int index = Convert.ToInt32(e.CommandArgument);
                GridViewRow gr = gvRegisterAuction.Rows[index];
                for (int i = 0; i < gvRegisterAuction.Rows.Count; i++)
                {
                    if (gvRegisterAuction.Rows.Count != index)
                    {
                        if (gvRegisterAuction.Rows[i].Cells[9].Text.ToString().Trim() == "-")
                        {
                            gvRegisterAuction.Rows[i].Cells[9].Text = "-";
                        }
                    }
                }
                string auctionno1 = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                DataTable dtauctiontypeid = new DataTable();
                this.ViewState["AuctionIdOrig"] = auctionno1;
                viewRegisterAuctions.Auctionid = auctionno1;
                viewRegisterAuctions.MemberId = ddlSellerName.SelectedValue;
                viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                dtauctiontypeid = viewRegisterAuctions.getauctiontypeidseller();

                if (dtauctiontypeid.Rows[0]["AuctionTypeId"].ToString() == "3")
                {
                    System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
                    sb1.Append("<script type=\"text/javascript\">");
                    sb1.Append("window.parent.location=\"Multilineprebid.aspx?auctionid=" + auctionno1.ToString() + "\";");
                    sb1.Append("</script>");
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", sb1.ToString(), false);

                }
                else
                {
                    System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
                    sb1.Append("<script type=\"text/javascript\">");
                    sb1.Append("window.parent.frames['main'].location=\"SubmitSinglePrebid.aspx?auctionid=" + auctionno1.ToString() + "\";");
                    sb1.Append("</script>");
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", sb1.ToString(), false);
                }
            }
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Loads the sellers currently online for this supplier into the dropdown and, when the
    /// selection left after removing the first item is neither " " nor "Select", binds the grid for
    /// the first seller.
    /// </summary>
    private void GetCurrentlyOnlineSeller()
    {
        dtRegisterAuction = new System.Data.DataTable();
        // Response.Redirect ends the request here, so the code below runs only with a non-empty
        // session.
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
            dtRegisterAuction = viewRegisterAuctions.GetCurrentlyOnlineSeller();

            if (dtRegisterAuction.Rows.Count >= 1)
            {
                // Removes the dropdown's first existing item before binding; if no items remain,
                // SelectedValue is an empty string, which passes the check below.
                ddlSellerName.Items.RemoveAt(0);
                sellername = ddlSellerName.SelectedValue;
                if (sellername != " " && sellername != "Select")
                {
                    ddlSellerName.DataSource = dtRegisterAuction;
                    ddlSellerName.DataBind();
                    sellername = ddlSellerName.SelectedValue;
                    // Saved in Session because bindRegisterAuctionData reads the seller for its
                    // timing query from there.
                    Session["sellernamefq"] = sellername;
                    bindRegisterAuctionDataSeller();
                    lblstartime1.Visible = true;
                    lblEndtime1.Visible = true;
                    lblstartime.Visible = true;

                    lblEndtime.Visible = true;


                }
            }
            else
            {
                // With no online sellers, the dropdown is bound to the empty result.
                ddlSellerName.DataSource = dtRegisterAuction;
                ddlSellerName.DataBind();
            }
        }
    }
    /// <summary>
    /// Binds the grid for the supplier without setting SellerId first, then loads start and end
    /// times for the seller saved in Session["sellernamefq"]. An empty result shows a single
    /// message row.
    /// </summary>
    private void bindRegisterAuctionData()
    {
        dtRegisterAuction = new System.Data.DataTable();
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
            var clientIp = Session["ClientReportedPublicIp"];
            // "(none yet)" is sent when no client address has been posted in this session.
            viewRegisterAuctions.ipaddress = clientIp != null ? clientIp.ToString() : "(none yet)";
            dtRegisterAuction = viewRegisterAuctions.getsuppliersinglscreenbiddingdetails();

            if (dtRegisterAuction.Rows.Count > 0)
            {
                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
               
                if (dtRegisterAuction.Rows.Count > 0)
                {
                    DataTable timings = new DataTable();
                    viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                    // Session["sellernamefq"] must already hold a seller, as set by
                    // GetCurrentlyOnlineSeller or btnSeller_Click.
                    viewRegisterAuctions.SellerId = Session["sellernamefq"].ToString();
                    timings = viewRegisterAuctions.getminmaxstarttime();
                    if(timings.Rows.Count>0)
                    {
                        lblstartime.Text = timings.Rows[0]["starttime"].ToString();
                        lblEndtime.Text = timings.Rows[0]["endtime"].ToString();
                    }
                }
            }
            else
            {
                // One blank row is bound so the grid still renders a row. Its cells are then
                // replaced by a single cell spanning all columns, such as ColumnSpan 10 for a
                // ten-column grid, which carries the message.
                dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());

                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                int columncount = gvRegisterAuction.Rows[0].Cells.Count;
                gvRegisterAuction.Rows[0].Cells.Clear();
                gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
                gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = columncount;
                gvRegisterAuction.Rows[0].Cells[0].Text = "No Auctions currently online";
            }

        }
    }

    /// <summary>
    /// Timer refresh: binds the supplier's grid, then rebinds for the selected seller, which
    /// overwrites the first binding. If "Select" is chosen, the time labels are hidden instead.
    /// Last, it stamps the server time.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        bindRegisterAuctionData();
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "Select")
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
        // Server-local date and time, formatted by the current culture.
        LblUpdateServerTime.Text = System.DateTime.Now.ToShortDateString() + ' ' + System.DateTime.Now.ToLongTimeString();
    }
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        
    }
  
   
    /// <summary>
    /// Adds hover highlighting to each data row; the original background is kept in a custom
    /// originalstyle property on the element and restored on mouse-out.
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
    /// Records a logout for a numeric Supplierid with the reported client IP, status Y and type
    /// ILogout, then leaves for the home page; without a Supplierid only the redirect happens.
    /// </summary>
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        BusinessLayer.UserLoginn objlogut = new BusinessLayer.UserLoginn();
        if (Session["Supplierid"] != null)
        {
            objlogut.Memberid = Convert.ToInt32(Session["Supplierid"].ToString());
            var clientIp = Session["ClientReportedPublicIp"];
            objlogut.ipaddress = clientIp != null ? clientIp.ToString() : "(none yet)";
            objlogut.logoutstatus = "Y";
            objlogut.Prologout = "ILogout";
            objlogut.InsertProperlogout();
        }
        Response.Redirect(@"..\homepage.aspx");   
        
    }
    protected void gvRegisterAuction_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Binds the grid for the supplier and for the seller in the sellername field, which callers
    /// fill first. It also fills the time labels and the buyer label.
    /// </summary>
    private void bindRegisterAuctionDataSeller()
    {
        dtRegisterAuction = new System.Data.DataTable();
        dtEMDStatus = new System.Data.DataTable();
        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.SellerId = sellername;
        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        else
        {
            var clientIp = Session["ClientReportedPublicIp"];
            viewRegisterAuctions.ipaddress = clientIp != null ? clientIp.ToString() : "(none yet)";
            dtRegisterAuction = viewRegisterAuctions.getsuppliersinglscreenbiddingdetails();
            if (dtRegisterAuction.Rows.Count > 0)
            {

                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                DataTable timings = new DataTable();
                viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
                viewRegisterAuctions.SellerId = sellername;
                timings = viewRegisterAuctions.getminmaxstarttime();
                if (timings.Rows.Count > 0)
                {
                    lblstartime.Text = timings.Rows[0]["starttime"].ToString();
                    lblEndtime.Text = timings.Rows[0]["endtime"].ToString();
                }

                // The buyer label takes icname from the last returned row.
                lblbuyernm.Text = dtRegisterAuction.Rows[dtRegisterAuction.Rows.Count - 1]["icname"].ToString();
              

            }
            else
            {
                // Same spanning-row approach as bindRegisterAuctionData, but with empty text.
                dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());

                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                int columncount = gvRegisterAuction.Rows[0].Cells.Count;
                gvRegisterAuction.Rows[0].Cells.Clear();
                gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
                gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = columncount;
                gvRegisterAuction.Rows[0].Cells[0].Text = "";

            }

        }
    }
    protected void BtnSubmit_Click(object sender, EventArgs e)
    {
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Response.Redirect(@"../Buyer/checkbuyerscreen2.aspx");
    }
    protected void ddlSellerName_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Applies the dropdown choice: it is stored in Session for bindRegisterAuctionData's timing
    /// query, and then the grid is rebound for it.
    /// </summary>
    protected void btnSeller_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        // An empty value or the "Select" entry leaves the grid unchanged.
        if (sellername != "" && sellername != "Select")
        {
            Session["sellernamefq"] = sellername;
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblstartime.Visible = true;

            lblEndtime.Visible = true;

          

        }

    }
    /// <summary>
    /// Rebinds for the selected seller without updating Session["sellernamefq"], so the timer's
    /// timing query keeps the seller saved there.
    /// </summary>
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();
        if (sellername != "" && sellername != "Select")
        {           
            bindRegisterAuctionDataSeller();
            lblstartime1.Visible = true;
            lblEndtime1.Visible = true;
            lblstartime.Visible = true;

            lblEndtime.Visible = true;

         

        }
    }
    /// <summary>
    /// After binding, gives the header cells and then each data cell, row by row, consecutive
    /// TabIndex values starting at 515. With 10 columns, for example, the header takes 515–524 and
    /// the first data row 525–534.
    /// </summary>
    protected void gvRegisterAuction_DataBound(object sender, EventArgs e)
    {
        int i = 515;
        // Despite its name, footer holds the header row; its cell count bounds the column loop for
        // every row.
        GridViewRow footer = gvRegisterAuction.HeaderRow;
        if (gvRegisterAuction.Rows.Count > 0)
        {
            for (int colIndex = 0; colIndex < footer.Cells.Count; colIndex++)
            {
                TableCell headercolumn = footer.Cells[colIndex];
                headercolumn.TabIndex = Int16.Parse((i++).ToString());
            }
            for (int rowIndex = 0; rowIndex < gvRegisterAuction.Rows.Count; rowIndex++)
            {
                for (int colIndex = 0; colIndex < footer.Cells.Count; colIndex++)
                {
                    TableCell cell = gvRegisterAuction.Rows[rowIndex].Cells[colIndex];
                    cell.TabIndex = Int16.Parse((i++).ToString());
                }
            }
        }
    }
}
