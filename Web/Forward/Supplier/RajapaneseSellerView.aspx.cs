/*
 * Shows the auction lot for the RFQ named by the rfqid query value with its bidder ranking and
 * buyer counts, a second grid of auction rows that can be blocked, unblocked, re-priced or have
 * columns hidden, and a message list with a form that stores new messages through a stored
 * procedure. Page_Load stamps the server time and, on the first request, binds the grids and the
 * messages; two timers then rebind the auction view and the messages on each tick.
 * BindOnlineAuctions is the central refresh: it reads the Buyerid, PurchasinggroupId and
 * BuyerUserName session values, decides whether the lot is live, and reloads the whole page once
 * when a lot that was live stops being live. Values that must outlive a request, such as hidden
 * column indexes, the live flag and the selected seller, sit in ViewState, while the business
 * objects held in fields carry parameters such as Rfqid, MemberId and AuctionId between calls
 * within one request.
 */
using System;
using System.Web;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Data;
// "Reverseauction" is a MariaDB connection string: the SqlClient names stand for MySqlConnector's types.
using SqlConnection = MySqlConnector.MySqlConnection; using SqlCommand = MySqlConnector.MySqlCommand; using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
using System.Configuration;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;

using System.Text;




using BusinessLayer;


public partial class Forward_Supplier_RajapaneseSellerView : System.Web.UI.Page
{
    /// <summary>
    /// Shared by most methods below: callers set Rfqid, MemberId, PurchasinggroupId or AuctionId on
    /// it just before each query, so the value seen by a call is whatever the last setter in this
    /// request left there.
    /// </summary>
    BusinessLayer.AuctionAllOnlinePreview AuctionAllOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();
    BusinessLayer.AuctionViewOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    ArrayList arSeller = new ArrayList();
    /// <summary>
    /// Kept apart from auctionViewOnlinePreview so the rank queries in AuctionBiddersRankPreview
    /// use only the AuctionId set there, while the other object carries rfqid for the bidder-rank
    /// grid.
    /// </summary>
    BusinessLayer.AuctionViewOnlinePreview auctionViewOnlinePreviewnew = new AuctionViewOnlinePreview();
    /// <summary>
    /// Maps a hidden column index to the text shown in the show-column dropdown;
    /// SetupShowHideColumns indexes it directly, so any hidden index must fall within these seven
    /// entries.
    /// </summary>
    List<string> columnNames = new List<string> { "AuctionId", "Description", "Opening", "CurrentHighest", "CompanyName", "EndTime", "BlockAuctions" };
    /// <summary>
    /// Set in BindOnlineAuctions from the live lot's CurrencyID before GridView1 is bound and read
    /// by GridView1_RowDataBound; as a plain field it does not persist between requests.
    /// </summary>
    private string Currency;

    protected void Page_Load(object sender, EventArgs e)
    {
        // RREFRESH SERVER TIME
        lblstartime1.Visible = true;
        // Runs on every request, postbacks and timer ticks included, so the time labels start from
        // this state before any binding changes them.
        lblEndtime1.Visible = false;
        lblstartime.Visible = true;
        lblEndtime.Visible = false;
        LblUpdateServerTime.Visible = true;
        LblUpdateServerTime.Text = viewRegisterAuctions.getcurrenttime();
        // Collects the first column of each online auction row into arSeller on every request.
        DataTable dtSellerList = AuctionAllOnlinePreview.GetOnlineAuctionData();
        for (int i = 0; i < dtSellerList.Rows.Count; i++)
        {
            arSeller.Add(dtSellerList.Rows[i][0].ToString());
        }

        if (!IsPostBack)
        {
            if (Session.Count <= 0)
            {
                Response.Redirect("~/Indexlogout.aspx");
                if (Request.QueryString.Count > 0)
                {
                    AuctionAllOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
                }
                else
                {
                    Response.Redirect("~/Indexlogout.aspx");
                }

                if (Session["Buyerid"].ToString() == null && Session["PurchasinggroupId"] == null)
                {
                    Response.Redirect("~/Indexlogout.aspx");
                }
                else
                    if (Session["Buyerid"].ToString().Trim() == "")
                    {
                        Response.Redirect("~/Indexlogout.aspx");
                    }
            }
            // Both binders read rfqid from the query string, so they need it present on the first
            // request.
            BindOnlineAuctions();
            AuctionMessages();

            // Stores an empty list in ViewState so later Add and Remove calls on
            // hiddenColumnIndexes change the list held there; without it the getter returns a
            // fresh list each time and the changes are lost.
            hiddenColumnIndexes = new List<int>();
        }
    }
    /// <summary>
    /// Emits a hidden select element whose id is the grid's ClientID plus "_showCols" and whose
    /// onchange calls the client-side ShowCol function with that ClientID and the chosen value.
    /// </summary>
    private void SetupShowHideColumns(GridView gridView, Literal showHideColumnsLiteral)
    {
        StringBuilder script = new StringBuilder();
        script.Append("<div class=\"showHideColumnsContainer\">");
        script.Append("<select id=\"");
        script.Append(gridView.ClientID);
        script.Append("_showCols\" onchange=\"javascript:ShowCol('");
        script.Append(gridView.ClientID);
        script.Append("', this.value);\" style=\"display:none;\">");
        script.Append("<option>- Show Column -</option></select></div>");
        showHideColumnsLiteral.Text = script.ToString();
    }
    /// <summary>
    /// Fills the buyer-count labels and the two buyer lists for one auction; the counts come from
    /// the first row's RegBidders and OnlineBidders, and the labels keep their old text when no row
    /// comes back.
    /// </summary>
    public void AuctionBiddersRankPreview(string AucId)
    {
        DataTable dtHigestbidAmount = new DataTable();

        DataTable dt_bid;


        auctionViewOnlinePreviewnew.AuctionId = AucId;
        dtHigestbidAmount = auctionViewOnlinePreviewnew.GetAuctionBiddersRankDetails();
        if (dtHigestbidAmount.Rows.Count > 0)
        {
            lnlNORB.Text = "";
            lnlNORB.Text = "Registered Buyers: " + dtHigestbidAmount.Rows[0]["RegBidders"].ToString();
            lnlNOOB.Text = "";
            lnlNOOB.Text = "Online Buyers: " + dtHigestbidAmount.Rows[0]["OnlineBidders"].ToString();

        }
        DataTable dtmergeHighestbidding = new DataTable();

        dtmergeHighestbidding = auctionViewOnlinePreviewnew.GetHighestBidauctionDetails();

        // dt_bid is reused: first bound to the registered-buyer list, then reassigned for the
        // online-buyer list.
        dt_bid = auctionViewOnlinePreviewnew.GetNOOFARBuyers();

        DLNORB.DataSource = dt_bid;
        DLNORB.DataBind();




        dt_bid = auctionViewOnlinePreviewnew.GetNOOFAONLINEBuyers();

        DLNOOFONLINEBUYERS.DataSource = dt_bid;
        DLNOOFONLINEBUYERS.DataBind();

    }
    protected void lnlNORB_Click(object sender, EventArgs e)
    {

    }
    protected void DLNORB_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

    }
    protected void DLNOOFONLINEBUYERS_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
    }
    /// <summary>
    /// Loads the recipients for the current RFQ through the getsellerrfqid stored procedure,
    /// showing icname and using buyerregid as the value.
    /// </summary>
    public void BindMessageSupplierdet()
    {
        DataTable dt = new DataTable();
        using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
        {
            using (SqlCommand cmd = new SqlCommand("getsellerrfqid", con))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                string Rfqid = Request.QueryString["rfqid"].ToString();
                cmd.Parameters.AddWithValue("@rfqid", Rfqid);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
        }
        ddlsupplierlist.DataSource = dt;
        ddlsupplierlist.DataTextField = "icname";
        ddlsupplierlist.DataValueField = "buyerregid";
        ddlsupplierlist.DataBind();
        // Inserted after DataBind so binding does not clear it; its value "0" is what
        // btnBrodcast_Click passes as the member id when it is chosen.
        ddlsupplierlist.Items.Insert(0, new ListItem("All Supplier", "0"));
    }
    /// <summary>
    /// Binds the message grid for the current RFQ and then reloads the recipient list, so each
    /// refresh also resets the dropdown selection.
    /// </summary>
    public void AuctionMessages()
    {
        DataTable dt = new DataTable();
        AuctionAllOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();

        dt = AuctionAllOnlinePreview.GetAuctionMessagestobuyermultiline();


        DataColumn Ctn = new DataColumn("MsgCnt");
        dt.Columns.Add(Ctn);
        if (dt.Rows.Count > 0)
        {
            // Numbers rows in reverse: with three rows, row 0 gets "Msg3", row 1 "Msg2" and row 2
            // "Msg1". The bold tags are literal text in the column.
            for (int i = 0; i < dt.Rows.Count; i++)
                dt.Rows[i]["MsgCnt"] = "<b>Msg" + (dt.Rows.Count - i) + " :</b>";
        }
        grvMessages.DataSource = dt;
        grvMessages.DataBind();

        BindMessageSupplierdet();
    }
    /// <summary>
    /// Does nothing without a query string; otherwise it checks the text, stores the message with
    /// MsgTo "S" and MsgFrom "B", then alerts and rebinds the messages.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            if (string.IsNullOrEmpty(txtMessage.Text.Trim()))
            {
                // The blank check runs on the trimmed text, so a message of only spaces is refused
                // and the box is cleared.
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }
            string Rfqid = Request.QueryString["rfqid"].ToString();
            // SelectedValue is either a buyerregid from getsellerrfqid or "0" for All Supplier,
            // and it is converted to an int for @memmberid.
            int member_id = Convert.ToInt32(ddlsupplierlist.SelectedValue);
            string message = txtMessage.Text.Trim();
            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand("Insertmessagefrombuyer", con))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Rfqid", Rfqid);
                    cmd.Parameters.AddWithValue("@Message", message);
                    cmd.Parameters.AddWithValue("@MsgTo", "S");
                    cmd.Parameters.AddWithValue("@MsgFrom", "B");
                    cmd.Parameters.AddWithValue("@memmberid", member_id);
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                }
            }
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Message has been sent');</script>", false);
            txtMessage.Text = "";
            AuctionMessages();
        }

    }
    protected void gvAuctionData_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Handles the per-row opening-price button: the row is the button's parent's parent (cell,
    /// then row), and the auction id comes from the grid's DataKeys for that row.
    /// </summary>
    protected void btnsubmit_Click(object o, EventArgs e)
    {
        gvAuctionData.SelectedIndex = ((GridViewRow)((Button)o).Parent.Parent).DataItemIndex;
        GridViewRow row = gvAuctionData.SelectedRow;

        int index = Convert.ToInt32(gvAuctionData.SelectedRow.RowIndex.ToString());
        string AuctionId = gvAuctionData.DataKeys[index].Value.ToString().Trim();

        AuctionViewOnlinePreview obj = new AuctionViewOnlinePreview();
        obj.AuctionId = AuctionId;
        TextBox txtOpening = (TextBox)row.FindControl("TxtOpening");
        // The notice text is built from the raw entry before it is checked; it is only saved if
        // the checks below pass.
        obj.Description = "Opening Amount has been changed to " + txtOpening.Text.Trim() + ".Kindly refresh your bidding screen";

        if (txtOpening.Text == "")
        {

            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }
        decimal openingPrice;
        // A non-numeric entry such as "12a" stops here with an alert; "1500.50" parses and becomes
        // OpeningPrice.
        if (!decimal.TryParse(txtOpening.Text.Trim(), out openingPrice))
        {
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount should be numeric');</script>", false);
            return;
        }
        obj.OpeningPrice = openingPrice;

        // 'O' is the update type passed to UpdateOpeningBalance together with the new price and
        // the notice text.
        obj.UpdateType='O';
         if (txtOpening.Text == "")
        {

            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }
        // Only a true result shows the confirmation and rebinds the grids; on false no alert is
        // shown.
        if (obj.UpdateOpeningBalance())
        {

            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening price is changed to " + txtOpening.Text + " ');</script>", false);
            BindOnlineAuctions();
        }
        txtOpening.Text = "0"; // need to refresh the opening unit 
    }



    /// <summary>
    /// Central refresh used by the first load, Timer1, the refresh link and the opening-price
    /// update; it needs rfqid in the query string and the Buyerid, PurchasinggroupId and
    /// BuyerUserName session values.
    /// </summary>
    public void BindOnlineAuctions()
    {
        arSeller = new System.Collections.ArrayList();
        // When a seller was saved in ViewState, gvAuctionData is first bound to that seller's
        // rows; the binding further down may replace this source.
        if (this.ViewState["SelectedSeller"] != null)
        {
            arSeller.Add(this.ViewState["SelectedSeller"].ToString());
            gvAuctionData.DataSource = AuctionAllOnlinePreview.GetTotalOnlineAuctionDetailsAdmin(arSeller);
            gvAuctionData.DataBind();
        }

        if (Request.QueryString.Count > 0)
        {
            AuctionAllOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
            auctionViewOnlinePreview.rfqid = Request.QueryString["rfqid"].ToString();
        }
        else
        {
            Response.Redirect("~/Indexlogout.aspx");
        }
        {
            AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
            AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
            DataTable dt = AuctionAllOnlinePreview.GetSellerName();
            // Shows the first cell of the first row returned for the current purchasing group and
            // member.
            LblSellerview.Text = dt.Rows[0][0].ToString();
            lblSellerName.Text = Session["BuyerUserName"].ToString();
        }
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        DataTable dtRAJapanesedt = AuctionAllOnlinePreview.GetOnlineAuctionRAJapanasesLot();

        // Live means the lot has a round value other than empty or "0" and its end time has not
        // been reached; see IsAuctionLive.
        bool isLiveRaJap = IsAuctionLive(dtRAJapanesedt);

        if (isLiveRaJap)
        {
            // Remembers across postbacks that a live lot was shown, so a later refresh can tell
            // when it stops being live.
            this.ViewState["AuctionWasLive"] = "Y";
            GridView1.Visible = true;
            AuctionBiddersRankPreview(dtRAJapanesedt.Rows[0]["AuctionId"].ToString());
            GridView1.DataSource = dtRAJapanesedt;
            grvAuctionBiddersRankPreview.DataSource = auctionViewOnlinePreview.GetHighestBidauctionDetailsforadminraforBuyer();
            grvAuctionBiddersRankPreview.DataBind();
            lblstartime.Text = dtRAJapanesedt.Rows[0]["StartTime"].ToString();
            lblstartime1.Visible = true;
            // Currency must be set before GridView1.DataBind below, because GridView1_RowDataBound
            // builds the price column headers from it.
            Currency = dtRAJapanesedt.Rows[0]["CurrencyID"].ToString();
            GridView1.DataBind();
        }
        else
        {
            HideAuctionTable();
            // Only the switch from live to not live triggers a reload; the flag is cleared first
            // so the reload happens once, not on every later tick.
            if (this.ViewState["AuctionWasLive"] != null)
            {
                this.ViewState["AuctionWasLive"] = null;
                ReloadPageAfterClose();
            }
        }



        // When this query returns rows, the auction grid replaces the bidder-rank grid; when it is
        // empty the rank grid is shown and the start-time label is hidden.
        DataTable dt1 = AuctionAllOnlinePreview.GetOnlineAuctionDetailsAdminpgDutch();
        if (dt1.Rows.Count > 0)
        {
            gvAuctionData.Visible = true;
            grvAuctionBiddersRankPreview.Visible = false;
            gvAuctionData.DataSource = dt1;

            gvAuctionData.DataBind();
        }

        else
        {
            lblstartime1.Visible = false;
            gvAuctionData.Visible = false;
            grvAuctionBiddersRankPreview.Visible = true;
        }
    }

    /// <summary>
    /// Handles three commands: AuctionID opens that auction's bid screen, hideCol records a column
    /// to hide, and Block toggles the block state; the show-column dropdown is rebuilt after any
    /// command.
    /// </summary>
    protected void gvAuctionData_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "AuctionID")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvAuctionData.Rows[index];
            string AuctionId = gvAuctionData.DataKeys[index].Value.ToString().Trim();
            Session["AuctionIdOrigAdmin"] = AuctionId;
            StringBuilder script = new StringBuilder();
            script.Append("<script type=\"text/javascript\">");
            // Navigates the frame named main in the parent window rather than this page, and keeps
            // the id in Session under AuctionIdOrigAdmin.
            script.Append("window.parent.frames['main'].location=\"AuctionMultibidscreen2.aspx?auctionid=" + AuctionId.ToString() + "\";");

            script.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "script", script.ToString(), false);
        }


        if (e.CommandName == "hideCol")
        {
            // The argument is the header cell index set by gvAuctionData_RowCreated; the cell is
            // hidden when rows are next created.
            hiddenColumnIndexes.Add(int.Parse(e.CommandArgument.ToString()));
        }
        if (e.CommandName == "Block")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvAuctionData.Rows[index];
            string BlockStatus = ((Button)row.FindControl("btnblock")).Text;
            // The button text "B" is set by gvAuctionData_RowDataBound for blocked rows, so "B"
            // means the auction is blocked and this click unblocks it; the row color changes at
            // once to match.
            if (BlockStatus == "B")
            {
                string AuctionId = gvAuctionData.DataKeys[index].Value.ToString().Trim();
                row.BackColor = Color.White;

                AuctionAllOnlinePreview.AuctionId = AuctionId;
                AuctionAllOnlinePreview.UnBlockAuctionId();

            }
            else
            {
                string AuctionId = gvAuctionData.DataKeys[index].Value.ToString().Trim();
                row.BackColor = Color.Wheat;

                AuctionAllOnlinePreview.AuctionId = AuctionId;
                AuctionAllOnlinePreview.BlockAuctionId();

            }

        }
        SetupShowHideColumns();
    }

    /// <summary>
    /// Rebinds the auction view and refreshes the server time on each tick; ReloadPageAfterClose
    /// turns this timer off.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        BindOnlineAuctions();
        LblUpdateServerTime.Visible = true;
        LblUpdateServerTime.Text = viewRegisterAuctions.getcurrenttime();
    }
    /// <summary>
    /// Rebinds only the message grid on each tick.
    /// </summary>
    protected void Timer2_Tick(object sender, EventArgs e)
    {
        AuctionMessages();
    }
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect("../HomepageSupplier.aspx");
    }

    /// <summary>
    /// Colors blocked and selected rows while binding, and when the footer is bound merges equal
    /// adjacent cells down each column.
    /// </summary>
    protected void gvAuctionData_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string AuctionId = e.Row.DataItem == null ? "" : Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            AuctionAllOnlinePreview.AuctionId = AuctionId;
            DataTable dt = AuctionAllOnlinePreview.checkBlockauctionid();
            // The first cell of checkBlockauctionid's result is read as a count; any value above
            // zero marks the row blocked with a wheat background and "B" on the button.
            if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
            {
                e.Row.BackColor = Color.Wheat;
                ((Button)e.Row.FindControl("btnblock")).Text = "B";
            }

        }

        if (gvAuctionData.Rows.Count > 0)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                    // Highlights the row whose id matches the AuctionIdOrigAdmin value held in
                    // ViewState; this runs after the block color, so light gray wins for that row.
                    if (this.ViewState["AuctionIdOrigAdmin"] != null && this.ViewState["AuctionIdOrigAdmin"].ToString().Trim() == AuctionId.ToString().Trim())
                    {
                        e.Row.BackColor = System.Drawing.Color.LightGray;
                    }
            }

        }


        // The footer is bound after every data row, so Rows is complete here; the walk goes bottom
        // to top and row 0 is only ever a merge target.
        if (e.Row.RowType == DataControlRowType.Footer)
        for (int rowIndex = gvAuctionData.Rows.Count - 1; rowIndex > 0; rowIndex--)
        {

            GridViewRow row = gvAuctionData.Rows[rowIndex];
            GridViewRow previousRow = gvAuctionData.Rows[rowIndex - 1];



            for (int i = 0; i < row.Cells.Count; i++)
            {
                // Example for one column holding A, A, A: at row 2, row 1 gets RowSpan 2 and row 2
                // is hidden; at row 1, row 0 gets RowSpan 2 + 1 = 3 and row 1 is hidden, leaving
                // one cell spanning three rows.
                if (row.Cells[i].Text == previousRow.Cells[i].Text && previousRow.Cells[i].RowSpan == 0)
                {
                    if (row.Cells[i].RowSpan == 0)
                    {
                        previousRow.Cells[i].RowSpan += 2;
                    }
                    else
                    {
                        previousRow.Cells[i].RowSpan = row.Cells[i].RowSpan + 1;
                    }

                    row.Cells[i].Visible = false;

                }
            }
        }

    }

    /// <summary>
    /// Runs each time a row is created, both on binding and when the grid is rebuilt from ViewState
    /// on a postback, so the header link buttons exist again to raise their hideCol command.
    /// </summary>
    protected void gvAuctionData_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The row's own background is saved on the element before the hover color is applied,
            // so moving out restores block or selection colors.
            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#d3d3d3'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");
            string AuctionId = e.Row.DataItem == null ? "" : Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                LinkButton lb = new LinkButton();
                lb.CommandName = "hideCol";
                lb.CommandArgument = i.ToString();
                lb.Text = "-";
                lb.CssClass = "gvHideColLink";
                lb.Attributes.Add("title", "Hide Column");
                // The "-" link goes in front of the header text; because a cell with child
                // controls renders them instead of its Text, the text is re-added as a Label after
                // the link.
                e.Row.Cells[i].Controls.AddAt(0, lb);
                if (e.Row.Cells[i].Text.Length > 0)
                {
                    Label lbl = new Label();
                    lbl.Text = e.Row.Cells[i].Text;
                    e.Row.Cells[i].Controls.Add(lbl);
                }
            }
        }
        // Hides cells of recorded columns in every row type; indexes at or beyond the row's cell
        // count are skipped.
        foreach (int index in hiddenColumnIndexes)
        {
            if (index < e.Row.Cells.Count)
            {
                e.Row.Cells[index].Visible = false;
            }
        }
    }
    /// <summary>
    /// Backed by ViewState so hidden columns survive postbacks; when nothing is stored, the getter
    /// returns a new list that is not saved, so changes to it are lost.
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
    /// Rebuilds the dropdown from the hidden indexes, with a "-1" placeholder first, and hides it
    /// when no column is hidden.
    /// </summary>
    private void SetupShowHideColumns()
    {
        GridView1ShowHideColumns.Items.Clear();
        if (hiddenColumnIndexes.Count > 0)
        {
            GridView1ShowHideColumns.Visible = true;
            GridView1ShowHideColumns.Items.Add(new ListItem("-Show Column-", "-1"));
            foreach (int index in hiddenColumnIndexes)
            {
                GridView1ShowHideColumns.Items.Add(new ListItem(columnNames[index], index.ToString()));
            }
        }
        else
        {
            GridView1ShowHideColumns.Visible = false;
        }
    }
    protected void GridView1ShowHideColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder, so picking it does nothing; any other choice removes that
        // index so the column shows again when rows are next created.
        if (GridView1ShowHideColumns.SelectedIndex > 0)
        {
            int item = int.Parse(GridView1ShowHideColumns.SelectedValue);
            hiddenColumnIndexes.Remove(item);
            SetupShowHideColumns();
        }
    }

    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        BindOnlineAuctions();
        AuctionMessages();
    }
    /// <summary>
    /// Reads the auction id from the row's lnkAuctionId link text, stores it in Session and opens
    /// AuctionDetails.aspx for it in a new browser window.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = GridView1.Rows[index];
            string AuctionId = (row.FindControl("lnkAuctionId") as LinkButton).Text;
            Session["AuctionIdOrigAdmin"] = AuctionId;
            StringBuilder script = new StringBuilder();
            script.Append("<script type=\"text/javascript\">");
            script.Append("window.open(\"AuctionDetails.aspx?auctionid=" + AuctionId.ToString() + "\");");

            script.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "script", script.ToString(), false);
        }
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Column indexes 8 to 10 are fixed positions in GridView1's markup; the headers are
            // set again for every data row, always with the same Currency value.
            GridView1.Columns[8].HeaderText = "Opening Price in " + Currency;
            GridView1.Columns[9].HeaderText = "Bid Decrement in " + Currency;
            GridView1.Columns[10].HeaderText = "Current Price in " + Currency;
        }
    }
    protected void grvAuctionBiddersRankPreview_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }
    protected void grvAuctionBiddersRankPreview_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "ieloginname")
        {

        }
    }
    /// <summary>
    /// Gives each cell a tooltip of its own text, paints the first data row light green and paints
    /// the second cell orange-red when it reads "L1".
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

                e.Row.BackColor = Color.LightGreen;

            }

        }
        if (grvAuctionBiddersRankPreview.Rows.Count > 0)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                if (e.Row.Cells[1].Text.ToString().Trim() == "L1")
                {
                    e.Row.Cells[1].BackColor = System.Drawing.Color.OrangeRed;
                }
            }

        }
    }

    /// <summary>
    /// Both timers are turned off before the reload so no further tick rebinds the page;
    /// registering on the UpOnlineAuction panel lets the script run after a partial postback.
    /// </summary>
    private void ReloadPageAfterClose()
    {
        Timer1.Enabled = false;
        Timer2.Enabled = false;

        ScriptManager.RegisterStartupScript(
            UpOnlineAuction,
            UpOnlineAuction.GetType(),
            "ReloadAfterClose",
            "window.location.reload();",
            true);
    }

    /// <summary>
    /// Returns false when there is no row, no EndTime column or an unparsable end time; otherwise
    /// it compares against the server time string, falling back to the local clock. With EndTime
    /// 10:00 and now 10:00, the lot counts as ended.
    /// </summary>
    private bool IsAuctionEnded(DataTable dt)
    {
        if (dt.Rows.Count == 0 || !dt.Columns.Contains("EndTime")) return false;

        DateTime endTime;
        if (!DateTime.TryParse(dt.Rows[0]["EndTime"].ToString(), out endTime))
            return false;

        DateTime now;
        if (!DateTime.TryParse(viewRegisterAuctions.getcurrenttime(), out now))
            now = DateTime.Now;

        return now >= endTime;
    }


    /// <summary>
    /// Hides the live-lot grid, the rank grid, the start-time labels and the buyer counts and lists
    /// together.
    /// </summary>
    private void HideAuctionTable()
    {
        GridView1.Visible = false;
        grvAuctionBiddersRankPreview.Visible = false;

        lblstartime.Visible = false;
        lblstartime1.Visible = false;
        lnlNORB.Visible = false;
        lnlNOOB.Visible = false;
        DLNORB.Visible = false;
        DLNOOFONLINEBUYERS.Visible = false;
    }

    /// <summary>
    /// Example: round "2" with EndTime still ahead returns true; round "0", an empty or null round,
    /// or no round column returns false without checking the time.
    /// </summary>
    private bool IsAuctionLive(DataTable dt)
    {
        if (dt == null || dt.Rows.Count == 0) return false;
        if (!dt.Columns.Contains("round")) return false;

        object roundObj = dt.Rows[0]["round"];
        if (roundObj == null || roundObj == DBNull.Value) return false;

        string roundStr = roundObj.ToString().Trim();
        if (roundStr == "" || roundStr == "0") return false;

        return !IsAuctionEnded(dt);
    }


}
