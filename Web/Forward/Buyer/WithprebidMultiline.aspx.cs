/*
 * An ASP.NET Web Forms page where the bidder held in Session["Supplierid"] views and bids on the
 * lines of the RFQ named by the Rfqid query string. Page_Load checks that the auction is still
 * running and that the bidder has entered prebids, then fills the seller list. Choosing a seller,
 * the timer, the refresh controls and every bid submission all lead to
 * bindRegisterAuctionDataSeller. That method binds the grid, and RowDataBound then sets up each
 * row's bid controls. The page keeps one shared viewRegisterAuctions object, whose properties
 * (rfqid, Auctionid, bidderid, MemberId, SellerId) must be set before each business-layer call
 * that reads them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using BusinessLayer;

#region "Forward_Buyer_WithprebidMultiline"

public partial class Forward_Buyer_WithprebidMultiline : System.Web.UI.Page
{
    #region "Fields"

    /// <summary>
    /// Shared working table that GetCurrentlyOnlineSeller, both grid-binding methods and
    /// RowDataBound each overwrite. Its contents are only meaningful right after the method that
    /// last filled it.
    /// </summary>
    DataTable dtRegisterAuction = null;
    DataTable dtRegisterownAuction = null;
    DataTable dtRegisterAuction1 = null;
    DataTable dtEMDStatus = null;
    string sellername;
    /// <summary>
    /// Created anew on each row bind and each submit, then given the auction id and bidder before
    /// the business calls that read those values.
    /// </summary>
    GetAuctionBiddingDetails getAuctionBiddingDetails = null;
    GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer = null;

    AuctionAllOnlinePreview auctionViewOnlinePreview = new AuctionAllOnlinePreview();
    /// <summary>
    /// Parameter holder reused for every ViewRegisterAuctions query on the page. A call picks up
    /// whatever id values were assigned to it last.
    /// </summary>
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();

   
    #endregion

    #region "Page_Load"
    ///<summary>
    ///This procedure contains the code which performs the actions on Page Load
    ///Page_Load procedure
    ///</summary>
    ///<param name="sender">Accepts sender as Object</param>
    ///<param name="e">Accepts e as EventArgs</param>
    ///<returns>Procedure does't Return any value</returns> 
    protected void Page_Load(object sender, EventArgs e)
    { 
        // The seller and time labels start hidden on every request. Only the handlers that
        // successfully bind a seller's grid turn them back on.
        lblstartime1.Visible = false;
        lblEndtime1.Visible = false;
        lblSeller.Visible = false;
        lblstartime.Visible = false;
        lblEndtime.Visible = false;

        // Validation and the first seller load run only on the first GET. Postbacks rely on the
        // event handlers and on view state instead.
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
                    // The query string and session values are copied into the shared object,
                    // because both checks below read rfqid and bidderid from it.
                    viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                    viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
                    lblBidderName.Text = Session["SupplierUserName"].ToString();

                    DataTable dt1 = viewRegisterAuctions.checkprebidenterforallline();
                    DataTable dt_eauctioncheck = viewRegisterAuctions.Checktimeforauctionover();

                    // A first-cell value of zero or less is treated as the auction being over. The
                    // alert and redirect run in the browser, so the server keeps on through the
                    // prebid check below.
                    if (Convert.ToInt32(dt_eauctioncheck.Rows[0][0].ToString()) <= 0)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction is Over'); window.location='" + Request.ApplicationPath + "/Forward/Buyer/checkbuyerscreen.aspx';", true);
                    }
                    // Both checks register their script under the same type and the key
                    // "redirect". A later registration with the same type and key is not added, so
                    // when the auction is over, that alert is the one that gets emitted. A
                    // first-cell count of 1 or more leads to the prebid alert; zero goes on to
                    // load the sellers.
                    if (Convert.ToInt32(dt1.Rows[0][0].ToString()) >= 1)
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

    #endregion

    #region "Events"

    /// <summary>
    /// Sends the user to the logout page at the application root.
    /// </summary>
    protected void lnkbtnlogout_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/IndexLogout.aspx");
    }

    /// <summary>
    /// Runs once for each row bound by bindRegisterAuctionDataSeller. It formats the amount
    /// columns, then shows or hides the bid controls depending on several per-auction queries,
    /// highlights the L1 rank, and renumbers the tab order. Its queries take the auction id from
    /// the row's DataKey and the bidder from the session.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        getAuctionBiddingDetails = new GetAuctionBiddingDetails();
        DataTable dt = new DataTable();

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Cells 10, 9 and 8 are reformatted with the "n" format, which adds group separators
            // and two decimals. In an en-US culture, for example, 12345.5 becomes "12,345.50".
            // Empty cells render as "&nbsp;" and are skipped, because Convert.ToDecimal would
            // throw on them.
            if ((e.Row.Cells[10].Text != "") && (e.Row.Cells[10].Text != "&nbsp;"))
            {
                decimal temp1;
                string temp2;
                temp1 = Convert.ToDecimal(e.Row.Cells[10].Text.ToString());
                temp2 = string.Format("{0:n}", temp1);
                e.Row.Cells[10].Text = temp2;
            }

            if ((e.Row.Cells[9].Text != "") && (e.Row.Cells[9].Text != "&nbsp;"))
            {
                decimal temp1;
                string temp2;
                temp1 = Convert.ToDecimal(e.Row.Cells[9].Text.ToString());
                temp2 = string.Format("{0:n}", temp1);
                e.Row.Cells[9].Text = temp2;
            }

            if ((e.Row.Cells[8].Text != "") && (e.Row.Cells[8].Text != "&nbsp;"))
            {
                decimal temp1;
                string temp2;
                temp1 = Convert.ToDecimal(e.Row.Cells[8].Text.ToString());
                temp2 = string.Format("{0:n}", temp1);
                e.Row.Cells[8].Text = temp2;
            }

            // These controls come from the row's template. RowCommand later reads them back from
            // the same row.
            TextBox txt1 = (TextBox)e.Row.FindControl("TxtBid");
            DropDownList ddlcurrent = (DropDownList)e.Row.FindControl("ddlBidValues");
            DropDownList ddlmy = (DropDownList)e.Row.FindControl("ddlBidMyValues");

            // Clicking Submit first runs the client-side getMessage function. RowCommand checks
            // txtHide, whose value may be set by that function.
            var btn = (Button)e.Row.FindControl("btnSubmit");
            btn.Attributes.Add("onclick", "getMessage(this)");

            // The row's auction id and the bidder are put on the shared object so checkprebidenter
            // and the getcurrentHighest calls below query this row's auction.
            viewRegisterAuctions.Auctionid = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            viewRegisterAuctions.bidderid = Session["Supplierid"].ToString().Trim();
            DataTable dt1 = viewRegisterAuctions.checkprebidenter();

            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            dt = getAuctionBiddingDetails.checksellermanualbid();

            // A positive count from checksellermanualbid, queried for the AuctionId set just
            // above, makes the bid text box read-only. The dropdowns stay usable.
            if (dt.Rows[0][0].ToString() != null && Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
            {
                txt1.ReadOnly = true;
            }

            // A first-cell value of exactly "1" from checkprebidenter hides the text box, both
            // dropdowns and the submit button for this row.
            if (dt1.Rows[0][0].ToString() == "1")
            {
                btn.Visible = false;
                txt1.Visible = false;
                ddlcurrent.Visible = false;
                ddlmy.Visible = false;
            }

            getAuctionBiddingDetails.AuctionId = gvRegisterAuction.DataKeys[e.Row.RowIndex].Value.ToString().Trim();
            getAuctionBiddingDetails.BuyerRegId = Session["SupplierUserName"].ToString();

            string rowauction = e.Row.Cells[14].Text.ToString();

            dtRegisterAuction = new DataTable();
            dtRegisterownAuction = new DataTable();


            // Both lists reuse the Auctionid and bidderid set earlier for this row. One holds the
            // current highest values and the other the bidder's own, and each feeds its dropdown.
            dtRegisterAuction = viewRegisterAuctions.getcurrentHighest3();
            dtRegisterownAuction = viewRegisterAuctions.getcurrentHighestown3();

            // "Select Bid" is inserted at index 0 after binding. RowCommand uses SelectedIndex 0
            // to mean no value was picked from the current-bid list.
            if (dtRegisterAuction.Rows.Count > 0)
            {
                ddlcurrent.Items.Clear();
                ddlcurrent.DataSource = dtRegisterAuction;
                ddlcurrent.DataBind();
                ddlcurrent.Items.Insert(0, "Select Bid");
            }
            else
            {
                btn.Visible = false;
                txt1.Visible = false;
                ddlcurrent.Visible = false;
                ddlmy.Visible = false;
            }

            // If either query returns no rows, all bid controls for the row are hidden, even when
            // the other list has values.
            if (dtRegisterownAuction.Rows.Count > 0)
            {
                ddlmy.Items.Clear();
                ddlmy.DataSource = dtRegisterownAuction;
                ddlmy.DataBind();
                ddlmy.Items.Insert(0, "Select Bid");
            }
            else
            {
                btn.Visible = false;
                txt1.Visible = false;
                ddlcurrent.Visible = false;
                ddlmy.Visible = false;
            }

            String auctionid = System.Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            viewRegisterAuctions.Auctionid = auctionid;

            // A rank cell holding exactly "L1" (after trimming) gets a yellow, bold highlight. "0"
            // and "&nbsp;" fall through without styling.
            if (e.Row.Cells[19].Text != "0")
            {
                string strresult;
                if ((e.Row.Cells[19].Text != "&nbsp;"))
                {
                    strresult = e.Row.Cells[19].Text.ToString().Trim();
                }
                else
                {
                    strresult = "";
                }
                if (strresult == "L1")
                {
                    e.Row.Cells[19].BackColor = Color.FromName("Yellow");
                    e.Row.Cells[19].ForeColor = System.Drawing.Color.Black;
                    e.Row.Cells[19].Font.Bold = true;
                }
            }

        }

        // Header cells are numbered from 200 upward, then each row's cells continue the same
        // sequence. For example, with 3 header cells and 2 rows, the header gets 200–202, the
        // first row 203–205 and the second 206–208. The count of header cells sets how many cells
        // are numbered in each row.
        int tabIndex = 200;
        GridViewRow gvRow = gvRegisterAuction.HeaderRow;

        if (gvRegisterAuction.Rows.Count > 0)
        {
            for (int i = 0; i < gvRow.Cells.Count; i++)
            {
                TableCell tableCell = gvRow.Cells[i];
                tableCell.TabIndex = Int16.Parse(tabIndex++.ToString());
            }

            for (int j = 0; j < gvRegisterAuction.Rows.Count; j++)
            {
                for (int i = 0; i < gvRow.Cells.Count; i++)
                {
                    TableCell tableCell = gvRegisterAuction.Rows[j].Cells[i];
                    tableCell.TabIndex = Int16.Parse(tabIndex++.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Applies the same tab numbering to the messages grid, starting from 17 instead of 200.
    /// </summary>
    protected void grvMessages_DataBound(object sender, EventArgs e)
    {
        int tabIndex = 17;
        GridViewRow gvRow = grvMessages.HeaderRow;

        if (grvMessages.Rows.Count > 0)
        {
            for (int i = 0; i < gvRow.Cells.Count; i++)
            {
                TableCell tableCell = gvRow.Cells[i];
                tableCell.TabIndex = Int16.Parse(tabIndex++.ToString());
            }

            for (int j = 0; j < grvMessages.Rows.Count; j++)
            {
                for (int i = 0; i < gvRow.Cells.Count; i++)
                {
                    TableCell tableCell = grvMessages.Rows[j].Cells[i];
                    tableCell.TabIndex = Int16.Parse(tabIndex++.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Handles the Submit command for one grid row. It checks whether the bidder is enabled and
    /// whether the auction window is open, then works out the bid amount from one of three inputs
    /// and validates it against the row's amounts. It rejects a bid equal to the highest or already
    /// recorded, and otherwise inserts it. Any exception, such as non-numeric text, ends with the
    /// generic invalid-bid alert.
    /// </summary>
    protected void gvRegisterAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
        {


            // CommandArgument holds the row index. It is kept in view state and in the hidden
            // field hdfValue.
            int index = Convert.ToInt32(e.CommandArgument);
            this.ViewState["Index"] = hdfValue.Value = index.ToString();
            GridViewRow gvrow = gvRegisterAuction.Rows[index];

            DataTable dtbid = new DataTable();
            DataTable dttimeext = new DataTable();

            dtbid.Columns.Add("Auction", typeof(System.String));

            string auctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
            TextBox txtbid = (TextBox)gvrow.FindControl("TxtBid");
            DropDownList ddl = (DropDownList)gvrow.FindControl("ddlBidValues");
            DropDownList ddlmy = (DropDownList)gvrow.FindControl("ddlBidMyValues");
            Button btnsbmt = (Button)gvrow.FindControl("btnSubmit");

            dtRegisterAuction1 = new DataTable();
            viewRegisterAuctions.Auctionid = auctionId;
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
            dtRegisterAuction1 = viewRegisterAuctions.GetRegiteredAuctionPreviewDetailssinglebid();

            // The row's displayed amounts are read back as text: cell 10 the current lowest, cell
            // 9 the last registered bid, cell 12 the decrement, and cell 8 the value the alert
            // below calls the opening price. Cells 8–10 were reformatted with separators in
            // RowDataBound before being converted here.
            string txtclbidvalueamt1 = gvrow.Cells[10].Text;
            string txtccbidvalueamt1 = gvrow.Cells[9].Text;
            string txtdecvalue11 = gvrow.Cells[12].Text;
            string txtmybidvalueamt1 = gvrow.Cells[8].Text;
            this.ViewState["Auctionid"] = auctionId;
            this.ViewState["AuctionIdOrig"] = auctionId;



            if (e.CommandName == "Submit")
            {

                // When the hidden txtHide box holds "No", the submission is abandoned and the
                // alert reports it as cancelled.
                if (txtHide.Text == "No")
                {

                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid is cancelled');</script>", false);
                    txtbid.Text = string.Empty;
                    return;
                }

                btnsbmt.Visible = false;
               
                double d = 0;
                getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                getAuctionBiddingDetails.AuctionId = auctionId;
                getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();

                if (this.ViewState.Count > 0)
                {
                    // CheckBidderEnable returning "N" in its first cell blocks the bid before any
                    // amount is checked.
                    DataTable dataTable1 = getAuctionBiddingDetails.CheckBidderEnable();
                    if (dataTable1.Rows[0][0].ToString() == "N")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                        return;
                    }


                    // validatestartendtime returns a start flag in column 0 and an end flag in
                    // column 1. Both default to "1" when no row comes back.
                    viewRegisterAuctions.Auctionid = this.ViewState["Auctionid"].ToString();
                    DataTable auctiontimecheck = viewRegisterAuctions.validatestartendtime();
                    string startAuctionTimeCheck = "1";
                    string endAuctionTimeCheck = "1";

                    if (auctiontimecheck.Rows.Count > 0)
                    {
                        startAuctionTimeCheck = auctiontimecheck.Rows[0][0].ToString();
                        endAuctionTimeCheck = auctiontimecheck.Rows[0][1].ToString();
                    }

                    // An end flag of "1" means the auction is over. Otherwise a start flag of "1"
                    // means it has not started, and any other combination lets the bid through.
                    // With the defaults, an empty result counts as over.
                    if (endAuctionTimeCheck.ToString() != "1")
                    {
                        if (startAuctionTimeCheck.ToString() == "1")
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

                    #region "ddl values"

                    // First input source: the text box is empty and a current-bid value is chosen.
                    // The limit is the current lowest (cell 10), or cell 8 when cell 10 is zero or
                    // less, minus the decrement. For example, with a lowest of 1000 and a
                    // decrement of 50, 960 is rejected and 940 passes.
                    if (txtbid.Text == "" && ddl.SelectedIndex != 0)
                    {

                        if (Convert.ToDouble(txtclbidvalueamt1) <= 0)
                        {
                            txtclbidvalueamt1 = txtmybidvalueamt1;
                        }
                        else
                        {
                            txtclbidvalueamt1 = txtclbidvalueamt1;
                        }


                        d = Convert.ToDouble(ddl.SelectedValue);
                        if (d > Convert.ToDouble(Convert.ToDouble(txtclbidvalueamt1) - Convert.ToDouble(txtdecvalue11)))
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than current Lowest - Bid increment');</script>", false);
                            txtbid.Text = string.Empty;
                            return;
                        }
                        getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                        getAuctionBiddingDetails.Bidamount = d;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                    }
                    else if (txtbid.Text != "")
                    {

                        // Second input source: typed text. It must not exceed cell 8. Then, when
                        // the last registered bid (cell 9) is positive or the amount is 0, the
                        // amount must be above 0.9 and at most cell 9 minus the decrement, rounded
                        // to two places. For example, with cell 9 at 500 and a decrement of 10,
                        // 495 is rejected and 490 passes.
                        d = Convert.ToDouble(txtbid.Text);
                        if (d > Convert.ToDouble(txtmybidvalueamt1))
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid Value must be less than opening price');</script>", false);
                            txtbid.Text = string.Empty;
                            return;
                        }
                        if (Convert.ToDouble(txtccbidvalueamt1) > 0 || d == 0)
                        {
                            if (Convert.ToDouble(d) <= 0.9)
                            {

                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid must be gretter than or equal to 1');</script>", false);
                                txtbid.Text = string.Empty;
                                return;

                            }
                            else if (d > Convert.ToDouble(string.Format("{0:0.00}", (Convert.ToDouble(txtccbidvalueamt1) - Convert.ToDouble(txtdecvalue11))).ToString()))
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than last register bid - Bid increment');</script>", false);
                                txtbid.Text = string.Empty;
                                return;
                            }
                        }
                        else
                        {
                            getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                            getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                        }
                    }
                    else if (txtbid.Text == "" && ddl.SelectedIndex == 0)
                    {
                        // Third input source: empty text and no current-bid choice. The bidder's
                        // own-bid list is used, capped at cell 8 minus the decrement. If that list
                        // still shows "Select Bid", the conversion throws and the catch shows the
                        // invalid-value alert.
                        d = Convert.ToDouble(ddlmy.SelectedValue);
                        string strresult;
                        strresult = gvrow.Cells[8].Text;

                        if (Convert.ToDouble(strresult) <= 0)
                        {
                            txtclbidvalueamt1 = txtmybidvalueamt1;
                        }
                        else
                        {
                            txtclbidvalueamt1 = strresult;
                        }
                        if (d > Convert.ToDouble(Convert.ToDouble(txtclbidvalueamt1) - Convert.ToDouble(txtdecvalue11)))
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be less than current Lowest - Bid increment');</script>", false);
                            txtbid.Text = string.Empty;
                            return;
                        }
                        getAuctionBiddingDetails.IPAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                        getAuctionBiddingDetails.Bidamount = d;

                    }

                    #endregion


                    int t = 0;
                    if (t == 0)
                    {
                        DataTable dttt = new DataTable();

                        // GetHighestBid runs before Bidamount is reassigned. Cell 11 shows the
                        // submitted amount until the rebind in finally recreates the rows.
                        dttt = getAuctionBiddingDetails.GetHighestBid();
                        gvrow.Cells[11].Text = d.ToString();

                        getAuctionBiddingDetails.Bidamount = d;
                        getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();

                        DataTable dtchekbidvaluexist = new DataTable();

                        // chekBidValuesexist uses the Bidamount and BuyerRegId assigned just
                        // above. A first-cell count of 1 or more means this amount is already
                        // recorded.
                        dtchekbidvaluexist = getAuctionBiddingDetails.chekBidValuesexist();

                        // An amount equal to the value GetHighestBid returns is refused.
                        // Otherwise, and also when that query returns no rows, the duplicate check
                        // decides whether insertBuyerBidValues runs.
                        if (dttt.Rows.Count > 0)
                        {
                            if (Convert.ToDouble(dttt.Rows[0][0]) == d)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value must be Less than current Lowest - Bid Decrement');</script>", false);
                                return;
                            }
                            else
                            {


                                if (Convert.ToInt32(dtchekbidvaluexist.Rows[0][0]) >= 1)
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value already exist');</script>", false);
                                    return;
                                }

                                getAuctionBiddingDetails.insertBuyerBidValues();
                            }
                        }
                        else
                        {

                            if (Convert.ToInt32(dtchekbidvaluexist.Rows[0][0]) >= 1)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid value already exist');</script>", false);
                                return;
                            }

                            getAuctionBiddingDetails.insertBuyerBidValues();
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid match with autobid kindly bid more than current bid');</script>", false);
                        return;
                    }

                    // Reached only after an insert. Every earlier rejection returns before this
                    // point.
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid submitted successfully');</script>", false);
                    btnsbmt.Enabled = true;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid should not be blank');</script>", false);
                }
            }
        }
        }
        catch (Exception)
        {
            // Conversion failures, such as non-numeric text or "&nbsp;" in an amount cell, end
            // here.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid could not be submitted. Please enter a valid bid value');</script>", false);
        }
        finally
        {
            // The finally block runs after every return above as well, so the grid is always
            // rebound with fresh amounts and controls.
            bindRegisterAuctionDataSeller();
        }
    }

    #endregion

    #region "User_Defind"

    /// <summary>
    /// Loads the sellers currently online for this bidder into ddlSellerName. With exactly one
    /// seller it selects that seller and loads the grid and messages at once. With several it only
    /// fills the list and waits for the user to choose. With none it shows an alert.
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
        }
        else
        {
            dtRegisterAuction = viewRegisterAuctions.GetCurrentlyOnlineSellermultiline();
            
            

            // With a single seller, the first existing item in the dropdown is removed before the
            // selected value is read and compared against " " and "Select".
            if (dtRegisterAuction.Rows.Count == 1)
            {
                ddlSellerName.Items.RemoveAt(0);

                sellername = ddlSellerName.SelectedValue;


                // Binding the one-row table makes that seller the selection. Its value is saved in
                // Session["sellernamefq"] before the grid is bound.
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
            else
            {
                // Several sellers: the list is bound, but no grid is loaded until the user selects
                // one.
                if (dtRegisterAuction.Rows.Count > 0)
                {

                    ddlSellerName.DataSource = dtRegisterAuction;
                    ddlSellerName.DataBind();

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "alert('Auction not started.,click on refresh button to refresh screen.');", true);
                }
               
            }

        }
    }

    /// <summary>
    /// Binds the bidder's registered auctions without a seller filter. It sums the bidamount1
    /// column into the footer of column 8, labelled "Grand Total" in column 6; for example, rows of
    /// 100 and 250.5 give "350.5". It also fills the start, end and Icname labels.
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

                double grandTotal = 0;
                foreach (DataRow row in dtRegisterAuction.Rows)
                {
                    grandTotal = grandTotal + Convert.ToDouble(row["bidamount1"]);
                }

                
                gvRegisterAuction.Columns[6].FooterText = "Grand Total";
                gvRegisterAuction.Columns[8].FooterText = grandTotal.ToString();


                gvRegisterAuction.DataBind();

                if (dtRegisterAuction.Rows.Count > 0)
                {
                    DataTable dt_starttime = new DataTable();
                    viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                    dt_starttime = viewRegisterAuctions.getminmaxstarttimenewmulti();
                    if (dt_starttime.Rows.Count > 0)
                    {
                        lblstartime.Text = dt_starttime.Rows[0]["starttime"].ToString();
                        lblEndtime.Text = dt_starttime.Rows[0]["endtime"].ToString();
                        lblSeller.Text = dt_starttime.Rows[0]["Icname"].ToString();

                    }
                }

                Table1.Visible = true;
                


            }
            else
            {
                // An empty result gets one blank row so the grid still renders. That row's cells
                // are then collapsed into a single cell spanning every column that shows the
                // message.
                dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());
                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                int columnsCount = gvRegisterAuction.Rows[0].Cells.Count;

                gvRegisterAuction.Rows[0].Cells.Clear();
                gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
                gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = columnsCount;
                gvRegisterAuction.Rows[0].Cells[0].Text = "No Auctions currently online";
                Table1.Visible = false;
            }
        }
    }

    /// <summary>
    /// Timer refresh. When a seller other than "Select" is chosen, it reloads the messages and the
    /// seller's grid and shows the labels; otherwise it hides them. The server-time label is
    /// updated on every tick.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        sellername = ddlSellerName.SelectedItem.Value.ToString();

        if (sellername != "Select")
        {
            AuctionMessages();
            bindRegisterAuctionDataSeller();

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

        // Day/month/year date followed by the current culture's long time.
        LblUpdateServerTime.Text = DateTime.Now.ToString("dd/MM/yyyy") + ' ' + DateTime.Now.ToLongTimeString();
    }

    protected void lnkLogoff_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Saves the text box message for this RFQ and bidder, with the fixed MessageTo and MessageFrom
    /// codes. A blank message is refused before any insert, and the messages grid is reloaded only
    /// when the insert reports success.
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
                return;
            }       
            else
            {
                auctionViewOnlinePreview.Message = txtMessage.Text.ToString();
             
                if(auctionViewOnlinePreview.InsertOnlineAuctionMessagefromsuppliermultiline())
                {
                    AuctionMessages();
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", false);
                    txtMessage.Text = "";
                }
            }
        }
    }

    /// <summary>
    /// Binds the messages for this RFQ and bidder to grvMessages, adding a numbered label to each
    /// row. Any exception is caught and ignored, so a failed load does not interrupt the timer tick
    /// or broadcast that called it.
    /// </summary>
    public void AuctionMessages()
    {
        try
        {
            DataTable dt = new DataTable();
            auctionViewOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();

            auctionViewOnlinePreview.memberid = Convert.ToInt32(Session["Supplierid"]);

            dt = auctionViewOnlinePreview.GetAuctionMessagesforbiddermultiline();


            // MsgCnt is added after the query and counts down. For example, with 3 rows, row 0
            // gets "Msg 3" and row 2 gets "Msg 1".
            DataColumn colMsgCnt = new DataColumn("MsgCnt");
            dt.Columns.Add(colMsgCnt);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["MsgCnt"] = "<b>Msg " + (dt.Rows.Count - i) + " :</b>";
                }
            }
           

            grvMessages.DataSource = dt;
            grvMessages.DataBind();
        }
        catch { }
    }

    /// <summary>
    /// Adds client-side hover colouring to data rows. The row's previous background is saved on
    /// mouse-over and restored on mouse-out.
    /// </summary>
    protected void gvRegisterAuction_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#eefae1'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");
        }
    }

    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect(@"..\homepage.aspx");
    }
   
    /// <summary>
    /// Main grid loader, used by seller selection, refresh, the timer and the finally block of
    /// RowCommand. It filters by the bidder, the selected seller and the RFQ. Binding the grid
    /// fires RowDataBound for each row; after that, column 17's visibility, the time labels and the
    /// extension labels are set.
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
        // SellerId comes from the dropdown's current value, so this method shows whichever seller
        // is selected at the time it runs.
        viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue;
        viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();

        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        else
        {

            dtRegisterAuction = viewRegisterAuctions.GetSellerDetailsmultbidmultiline();
            
            if (dtRegisterAuction.Rows.Count > 0)
            {


                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();


                try
                {
                    BusinessLayer.AuctionupdateStatus auctionupdatestatus = new BusinessLayer.AuctionupdateStatus();
                    auctionupdatestatus.rfqid = Request.QueryString["Rfqid"].ToString();

                    DataTable dtdisplaycolumn = auctionupdatestatus.getlowestcolhidedisplaystatus();

                    if (dtdisplaycolumn != null && dtdisplaycolumn.Rows.Count > 0)
                    {
                        // A first-cell value of 1 from getlowestcolhidedisplaystatus shows grid
                        // column 17, and any other integer hides it. With no rows, the column
                        // keeps its previous visibility.
                        int isselected = Convert.ToInt32(dtdisplaycolumn.Rows[0][0].ToString());

                        int i = 17;

                        if (isselected == 1)
                        {
                            gvRegisterAuction.Columns[i].Visible = true;
                        }
                        else
                        {
                            gvRegisterAuction.Columns[i].Visible = false;
                        }
                    }
                }
                catch (Exception ex)
                { 
                    throw ex;
                }

                // The extension labels are filled only when getextensiondetails returns a row;
                // otherwise they keep their earlier text.
                DataTable dt_starttime = new DataTable();
                DataTable dt_extentiondetails = new DataTable();
                viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                dt_extentiondetails = viewRegisterAuctions.getextensiondetails();

                dt_starttime = viewRegisterAuctions.getminmaxstarttimenewmulti();
                if (dt_starttime.Rows.Count > 0)
                {
                    lblstartime.Text = dt_starttime.Rows[0]["starttime"].ToString();
                    lblEndtime.Text = dt_starttime.Rows[0]["endtime"].ToString();
                    lblSeller.Text = dt_starttime.Rows[0]["Icname"].ToString();

                }

                if (dt_extentiondetails.Rows.Count > 0)
                {
                    lblnoext.Text = dt_extentiondetails.Rows[0]["Noofextention"].ToString();
                    lblfxtext.Text = dt_extentiondetails.Rows[0]["Fixedextention"].ToString();
                }


                Table1.Visible = true;

            }
            else
            {
                // An empty result is shown as one blank row spanning all columns with no text, and
                // Table1 is hidden.
                dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());
                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
                int columnsCount = gvRegisterAuction.Rows[0].Cells.Count;
                gvRegisterAuction.Rows[0].Cells.Clear();
                gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
                gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = columnsCount;
                gvRegisterAuction.Rows[0].Cells[0].Text = "";
                Table1.Visible = false;
            }
        }
    }

    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Buyer/checkbuyerscreen2.aspx");
    }

    #endregion

    /// <summary>
    /// function to reset the auction screen for the selected seller
    /// </summary>
    protected void ddlSellerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Ignores the empty value and "Select". For a real seller, it stores the choice in
        // Session["sellernamefq"] and rebinds the grid.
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

    /// <summary>
    /// Same steps as a change of the seller dropdown, run from a button.
    /// </summary>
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

    /// <summary>
    /// Rebinds the chosen seller's grid without updating Session["sellernamefq"].
    /// </summary>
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

    #region "Form Link Event"

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect(@"..\homepage.aspx");
    }

    /// <summary>
    /// Same refresh as lnkrefresh_Click, run from an image button.
    /// </summary>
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

    #endregion
}
#endregion
