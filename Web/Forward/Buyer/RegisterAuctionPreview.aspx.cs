/*
 * Lists the auctions a logged-in bidder is registered for, held in session as Supplierid, and
 * takes bids on them from the grid. Page_Load, paging and the update timer all rebind the grid
 * from ViewRegisterAuctions. Row data binding fills each row's bid dropdown with the current top
 * values. Selecting a row checks the auction's start and end state, then enables that row's
 * dropdown and submit button. The previously selected index is kept in ViewState so the earlier
 * row can be disabled. Submitting either posts a value picked from the dropdown, or checks a typed
 * amount against the row's current highest and opening price before inserting the bid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Drawing;
using BusinessLayer;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
public partial class Forward_Buyer_RegisterAuctionPreview : System.Web.UI.Page
{
    /// <summary>
    /// One instance per request, shared by every method here. Its Auctionid is reassigned before
    /// each per-auction call, so each result depends on the id set just before that call.
    /// </summary>
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Used to insert a bid once a value has been accepted.
    /// </summary>
    GetAuctionBiddingDetails getAuctionBiddingDetails;
    /// <summary>
    /// Used only to ask whether this bidder is enabled for the selected auction before any bid is
    /// stored.
    /// </summary>
    GetAuctionBiddingDetails getAuctionBiddingDetailsbuyer;
    /// <summary>
    /// Holds the most recent result of getRegisterAuctionsDetails. The bind methods replace it, and
    /// bindRegisterAuctionData reads it back by DataItemIndex.
    /// </summary>
    DataTable dtRegisterAuction;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A value of -1 means no row has been selected yet; gvRegisterAuction_RowCommand reads
            // it to choose its branch.
            this.ViewState["previousindex"] = -1;
            // Without a supplier id in session there is no bidder to list auctions for, so the
            // user is sent to the index page.
            if (Session["Supplierid"] != null)
            {
                lblBidderName.Text = Session["SupplierUserName"].ToString();
                bindRegisterAuctionData();
            }
            else
            {
                Response.Redirect("~/Index.aspx");
            }
        }
    }

    protected void gvRegisterAuction_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index must be set before rebinding, so the grid renders the requested page.
        gvRegisterAuction.PageIndex = e.NewPageIndex;
        bindRegisterAuctionData();
    }
    public void buttondisable()
    {
        
    }
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        DataTable dt;
        // Read from the row's data item before the row type is checked, so the id is pushed into
        // viewRegisterAuctions for every row bound.
        string auctionID = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
        viewRegisterAuctions.Auctionid = auctionID;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            // Lets the client highlight the clicked data row, using the row's client id.
            e.Row.Attributes.Add("onclick", "javascript:ChangeRowColor('" + e.Row.ClientID + "')");
         
        }
        // An empty id skips filling the dropdown. The "enter value" item is appended after the
        // bound values, and the submit and dropdown handlers test for that exact text to switch to
        // the typed amount.
        if (auctionID != "")
        {
            DropDownList bidvalue = (DropDownList)e.Row.FindControl("ddlbidvalues");
            dt = viewRegisterAuctions.getcurrentHighest3();
            bidvalue.DataSource = dt;
            bidvalue.DataBind();
            bidvalue.Items.Add("enter value");
        }
        if (gvRegisterAuction.Rows.Count > 0 && e.Row.RowType == DataControlRowType.DataRow)
        {
            // A value of 1 in cell 12 is shown in red and wrapped in bold tags. The cell's text
            // must parse as an integer here.
            if (Convert.ToInt32(e.Row.Cells[12].Text) == 1)
            {
                e.Row.Cells[12].ForeColor = System.Drawing.Color.Red; // Or any highlight color
                e.Row.Cells[12].Text = "<b>" + e.Row.Cells[12].Text + "</b>";
            }
        }




    }
    protected void btnsubmit_Click(object o, EventArgs e)
    {

        try
        {
            Button btn = (Button)o;
            // The clicked button sits two levels below its GridViewRow, so Parent.Parent gives the
            // row. Setting SelectedIndex makes SelectedRow and the DataKeys lookup point at that
            // row.
            gvRegisterAuction.SelectedIndex = ((GridViewRow)btn.Parent.Parent).RowIndex;
            GridViewRow row = gvRegisterAuction.SelectedRow;


            int index = Convert.ToInt32(gvRegisterAuction.SelectedRow.RowIndex.ToString());
            string sAuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
            getAuctionBiddingDetailsbuyer = new GetAuctionBiddingDetails();
            getAuctionBiddingDetailsbuyer.AuctionId = sAuctionId;
            getAuctionBiddingDetailsbuyer.BuyerRegId = Session["Supplierid"].ToString();
            DataTable dtbuyer = getAuctionBiddingDetailsbuyer.CheckBidderEnable();
            // Only the first column of the first returned row is read; "N" stops the bid with an
            // alert and nothing is inserted.
            if (dtbuyer.Rows[0][0].ToString() == "N")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You are not enabled for auction.Contact system Administrator for more details');</script>", false);
                return;
            }

            DropDownList ddl = (DropDownList)row.FindControl("ddlbidvalues");
            // A value picked from the dropdown is posted as is, with none of the checks applied to
            // a typed amount below.
            if (ddl.SelectedValue != "enter value")
            {

                double dec = Convert.ToDouble(ddl.SelectedValue);
                getAuctionBiddingDetails = new GetAuctionBiddingDetails();

                getAuctionBiddingDetails.AuctionId = sAuctionId;
                getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
                getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                getAuctionBiddingDetails.Bidamount = dec;
                getAuctionBiddingDetails.insertBuyerBidValues();
                  ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid " + dec.ToString() + " for auctionid " + sAuctionId.ToString() + " submitted successfully ');</script>", false);
            }
            else
            {

                TextBox txtBoxValue = (TextBox)row.FindControl("TxtBid");
                string Pho = txtBoxValue.Text.ToString();

                double bidamt = Convert.ToDouble(Pho);
                double n = bidamt;
                // Checks run in order and the first failure alerts and stops. Example: current
                // highest (cell 11) 5000, increment 100, opening price (cell 7) 4000. Typing 5050
                // fails here since 5050 % 100 is 50. Typing 5100 passes the multiple-of-100 test,
                // is not below 5000+100, is above 4000, and is not below 4000+100, so it is
                // inserted.
                if ((bidamt % 100) != 0)
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid amount must be round figure');</script>", false);
                    // Only this early exit rebinds the grid itself before returning; the other
                    // outcomes rebind after the if/else.
                    bindRegisterAuctionDatarow();
                    return;
                }
                viewRegisterAuctions.Auctionid = sAuctionId;
                DataTable dtbidincrement = new DataTable();
                dtbidincrement = viewRegisterAuctions.getbidincrement();
                // Writes the parsed number back into the box, so the decimal-point test below
                // looks at the number's string form rather than the raw typed text.
                txtBoxValue.Text = n.ToString();
                if (txtBoxValue.Text.ToString().IndexOf(".").ToString() != "-1")
                {

                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid amount should be complete figure');</script>", false);

                }

                else if (n < Convert.ToDouble(Convert.ToDouble(row.Cells[11].Text) + Convert.ToDouble(dtbidincrement.Rows[0]["bidincrement"].ToString())))
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('bid value must be greater than current highest');</script>", false);

                }

                else if ((n <= Convert.ToDouble(row.Cells[7].Text.ToString())))
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('bid value must be greater than opening price');</script>", false);
                }
                else if (n < Convert.ToDouble(Convert.ToDouble(row.Cells[7].Text) + Convert.ToDouble(dtbidincrement.Rows[0]["bidincrement"].ToString())))
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('bid value must be greater than opening price +bid increment');</script>", false);

                }
                else
                {
                    getAuctionBiddingDetails = new GetAuctionBiddingDetails();
                    getAuctionBiddingDetails.AuctionId = sAuctionId;
                    getAuctionBiddingDetails.IPAddress = HttpContext.Current.Request.UserHostAddress;
                    getAuctionBiddingDetails.BuyerRegId = Session["Supplierid"].ToString();
                    getAuctionBiddingDetails.Bidamount = n;
                    getAuctionBiddingDetails.insertBuyerBidValues();
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your bid " + n.ToString() + " for auctionid " + sAuctionId.ToString() + " submitted successfully ');</script>", false);
                }
            }
            // Rebinds after every outcome, so the grid shows the latest highest values. This bind
            // does not refill the labels or reset the forum, prebid and bid controls.
            bindRegisterAuctionDatarow();
        }
        catch (Exception ex)
        {
            if (ex.Message.ToString() == "Input string was not in a correct format.")
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Bid amount should be numeric value');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same amount already inserted');</script>", false);
            }
            bindRegisterAuctionDatarow();
        }
    }

    protected void gvRegisterAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            // Holds the index of the last row selected through the Select command, or -1 before
            // the first one.
            int previousindex = Convert.ToInt32(ViewState["previousindex"]);
            if (e.CommandName == "Select")
            {
                int index = Convert.ToInt32(e.CommandArgument);
                GridViewRow row = gvRegisterAuction.Rows[index];
    

            // The three branches differ only in the row they act on. A first selection or a
            // reselected row is checked and enabled. A different row first has the old row's
            // dropdown and button disabled, then the new row is checked.
            if (previousindex < 0)
                {
                    row = gvRegisterAuction.Rows[index];
                    Button button = (Button)row.FindControl("btnSubmit");
                    DropDownList dropdown = (DropDownList)row.FindControl("ddlBidValues");

                    string sAuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                    viewRegisterAuctions.Auctionid = sAuctionId.ToString();

                    string starttime = viewRegisterAuctions.Validatestarttime();
                    string endtime = viewRegisterAuctions.validateendtime();

                    // A result of "1" from validateendtime means the auction has ended: the row
                    // turns CadetBlue and an alert is shown. Otherwise a "1" from
                    // Validatestarttime leaves the controls disabled and greys the row, and any
                    // other pair enables bidding.
                    if (endtime.ToString() != "1")
                    {
                        if (starttime.ToString() != "1")
                        {
                            dropdown.Enabled = true;
                            button.Enabled = true;
                        }
                        else
                        {
                            row.BackColor = Color.Gray;
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);

                        row.BackColor = Color.CadetBlue;


                    }
                    // Stored even when the auction is over or not started, so the next Select
                    // compares against this row.
                    this.ViewState["previousindex"] = index;
                }
                else if (previousindex != index)
                {
                    // Indexes into Rows of the current page, so a stored index from before a page
                    // change refers to that position on the new page.
                    row = gvRegisterAuction.Rows[previousindex];
                    Button button1 = (Button)row.FindControl("btnSubmit");
                    DropDownList dropdown1 = (DropDownList)row.FindControl("ddlBidValues");

                    dropdown1.Enabled = false;
                    button1.Enabled = false;


                    row = gvRegisterAuction.Rows[index];
                    Button button2 = (Button)row.FindControl("btnSubmit");
                    DropDownList dropdown2 = (DropDownList)row.FindControl("ddlBidValues");

                    string sAuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                    viewRegisterAuctions.Auctionid = sAuctionId.ToString();

                    string starttime = viewRegisterAuctions.Validatestarttime();
                    string endtime = viewRegisterAuctions.validateendtime();

                    if (endtime.ToString() != "1")
                    {
                        if (starttime.ToString() != "1")
                        {
                            dropdown2.Enabled = true;
                            button2.Enabled = true;
                        }
                        else
                        {
                            row.BackColor = Color.Gray;
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                        row.BackColor = Color.CadetBlue;
                        // Unlike the first-selection branch, this branch and the same-row branch
                        // rebind the whole grid after marking the row as over.
                        bindRegisterAuctionData();

                    }
                    this.ViewState["previousindex"] = index;
                }
                else if (previousindex == index)
                {
                    row = gvRegisterAuction.Rows[previousindex];
                    Button button = (Button)row.FindControl("btnSubmit");
                    DropDownList dropdown = (DropDownList)row.FindControl("ddlBidValues");

                    string sAuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                    viewRegisterAuctions.Auctionid = sAuctionId.ToString();

                    string starttime = viewRegisterAuctions.Validatestarttime();
                    string endtime = viewRegisterAuctions.validateendtime();

                    if (endtime.ToString() != "1")
                    {
                        if (starttime.ToString() != "1")
                        {
                            dropdown.Enabled = true;
                            button.Enabled = true;
                        }
                        else
                        {
                            row.BackColor = Color.Gray;
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction Over');</script>", false);
                        row.BackColor = Color.CadetBlue;
                        bindRegisterAuctionData();


                    }

                    this.ViewState["previousindex"] = index;
                }
            }

            if (e.CommandName == "AuctionID")
            {

                int index = Convert.ToInt32(e.CommandArgument);
                GridViewRow row = gvRegisterAuction.Rows[index];


                string sAuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                StringBuilder builder = new StringBuilder();
                builder.Append("<script type=\"text/javascript\">");
                // Opens the auction details page in a new window via a startup script, with the
                // auction id in the query string.
                builder.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + sAuctionId.ToString() + "\");");
                builder.Append("</script>");
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp", builder.ToString(), false);
            }
            if (e.CommandName == "Forum")
            {
                int index = Convert.ToInt32(e.CommandArgument);
                GridViewRow row = gvRegisterAuction.Rows[index];

                string sAuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                // Forum and Prebid navigate this window away, while Details and Bidding open new
                // ones.
                Response.Redirect("AuctionBuyerForum.aspx?AuctionID=" + sAuctionId);
            }
            if (e.CommandName == "Prebid")
            {
                int index = Convert.ToInt32(e.CommandArgument);
                GridViewRow row = gvRegisterAuction.Rows[index];

                string sAuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                Response.Redirect("PrebidForAuction.aspx?AuctionID=" + sAuctionId);
            }
            if (e.CommandName == "Bidding")
            {
                int index = Convert.ToInt32(e.CommandArgument);
                GridViewRow row = gvRegisterAuction.Rows[index];

                string sAuctionId = gvRegisterAuction.DataKeys[index].Value.ToString().Trim();
                string url = "AuctionBiddingPreview.aspx?AuctionID=" + sAuctionId;
                // Registered as a script block on the grid with its own key, opening the bidding
                // preview at a fixed size.
                ScriptManager.RegisterClientScriptBlock(gvRegisterAuction, typeof(GridView), "Auction", "window.open('" + url + "','','height=650px, width=900px,status= no, resizable= no, scrollbars=yes, toolbar=no,location=no,menubar=no,left=50,top=20');", true);
            }
        }
        catch (Exception)
        {
        }
    }

    private void bindget3highest()
    {
        // Binds with whatever MemberIdto viewRegisterAuctions already holds, since this method
        // does not set it. An empty result leaves the grid as it was.
        dtRegisterAuction = new DataTable();
        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetails();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
        }
    }
    private void bindRegisterAuctionData()
    {
        dtRegisterAuction = new DataTable();
        // The session's supplier id must parse as an int, and this filters the auctions to this
        // bidder.
        viewRegisterAuctions.MemberIdto = Convert.ToInt32(Session["Supplierid"].ToString());
        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetails();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();

            // The start time, end time and seller labels show the last row of the result, not a
            // per-auction value.
            lblstartime.Text = dtRegisterAuction.Rows[dtRegisterAuction.Rows.Count - 1]["starttime"].ToString();
            lblEndtime.Text = dtRegisterAuction.Rows[dtRegisterAuction.Rows.Count - 1]["endtime"].ToString();
            lblSellerName.Text = dtRegisterAuction.Rows[dtRegisterAuction.Rows.Count - 1]["icname"].ToString();
            
            for (int i = 0; i < gvRegisterAuction.Rows.Count; i++)
            {
                // DataItemIndex maps the rendered row back to its row in the full table, so on
                // later pages the right auction's counters are read.
                int d = gvRegisterAuction.Rows[i].DataItemIndex;
                LinkButton lnkForum = (LinkButton)gvRegisterAuction.Rows[i].FindControl("lbtnForum");
                LinkButton lnkPrebid = (LinkButton)gvRegisterAuction.Rows[i].FindControl("lbtnPrebid");
                ImageButton ibtnBid = (ImageButton)gvRegisterAuction.Rows[i].FindControl("ibtngBid");

                // A non-"0" count enables the link. A "0" leaves it in whatever state the markup
                // sets, while the bid image is hidden explicitly.
                if (dtRegisterAuction.Rows[d]["cntForumCutOffDate"].ToString() != "0")
                {
                    lnkForum.Enabled = true;
                }
                if (dtRegisterAuction.Rows[d]["cntPreBidCutOffTime"].ToString() != "0")
                {
                    lnkPrebid.Enabled = true;
                }
                if (dtRegisterAuction.Rows[d]["cntEndtime"].ToString() != "0")
                {
                    ibtnBid.Visible = true;
                    ibtnBid.Enabled = true;
                }
                else
                {
                    ibtnBid.Visible = false;
                }
            }

        }
        else
        {
            // A blank row is added so the grid renders one row. Its cells are then merged into one
            // cell spanning all columns that shows the no-auctions text.
            dtRegisterAuction.Rows.Add(dtRegisterAuction.NewRow());

            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();

            int columnscount = gvRegisterAuction.Rows[0].Cells.Count;
            gvRegisterAuction.Rows[0].Cells.Clear();

            gvRegisterAuction.Rows[0].Cells.Add(new TableCell());
            gvRegisterAuction.Rows[0].Cells[0].ColumnSpan = columnscount;
            gvRegisterAuction.Rows[0].Cells[0].Text = "No Auction Available";

        }



    }

    protected void gvRegisterAuction_SelectedIndexChanged(object sender, EventArgs e)
    {

    }





    protected void ddlBidValues_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl = (DropDownList)sender;
        // The dropdown's naming container is its GridViewRow, which gives access to that row's
        // TxtBid.
        GridViewRow gvr = (GridViewRow)ddl.NamingContainer;
        DropDownList newdd = (DropDownList)gvr.FindControl("ddlBidValues");
        string ss=((DropDownList)gvr.FindControl("ddlBidValues")).SelectedValue.ToString();

        // The text box is shown only for the "enter value" item, matching the branch in
        // btnsubmit_Click that reads TxtBid.
        if (ss.ToString() == "enter value") 
        {
            ((TextBox)gvr.FindControl("TxtBid")).Visible = true;
            
        }
        else
        {
            ((TextBox)gvr.FindControl("TxtBid")).Visible = false;
        }
    }



    private void bindRegisterAuctionDatarow()
    {
        // A lighter rebind used after a bid: it skips the labels, link enabling and the
        // no-auctions row, so an empty result leaves the grid unchanged.
        dtRegisterAuction = new DataTable();
        viewRegisterAuctions.MemberIdto = Convert.ToInt32(Session["Supplierid"].ToString());

        dtRegisterAuction = viewRegisterAuctions.getRegisterAuctionsDetails();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
        }
    }
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        // The supplier id is sent wrapped in single quotes along with closeevent=1.
        Response.Redirect("LogoffMultibid.aspx?buyerregid='" + Session["Supplierid"].ToString() + "'&closeevent=1");
    }
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        // Each tick runs the full rebind, so labels, links and the bid image follow the latest
        // counts.
        bindRegisterAuctionData();
    }
}
