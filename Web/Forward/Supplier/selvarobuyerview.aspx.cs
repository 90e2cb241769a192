/*
 * Shows one request's live auction to the logged-in member. It fills a lot grid with amount and
 * quantity pairs under an extra L1 to L10 header, bidder counts and lists, start, end and
 * remaining times, extension settings and a message log, and it sends messages to one or all
 * suppliers of the request. The first non-postback load binds everything only when the session
 * holds values. After that, two timers and a refresh link rebind the same data. A view-state flag
 * notices when the auction stops being returned and reloads the page once. Grid columns can be
 * hidden and shown again through a list of indexes kept in view state.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Text;
using System.Web.Security;
using System.Collections;
// "Reverseauction" is a MariaDB connection string: the SqlClient names stand for MySqlConnector's types.
using SqlConnection = MySqlConnector.MySqlConnection; using SqlCommand = MySqlConnector.MySqlCommand; using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;

using BusinessLayer;
using AjaxControlToolkit;
using System.Web.Profile;

#endregion

public partial class Forward_Supplier_selvarobuyerview : System.Web.UI.Page
{
    /// <summary>
    /// Business-layer object that gets the lot grid rows through selvarobuyerview; its AccountCd,
    /// PurchasingGroupId and rfqid come from session in BindOnlineAuctions.
    /// </summary>
    private AuctionInProgressPreview auctionInProgressPreview = new AuctionInProgressPreview();
    /// <summary>
    /// Gives the seller list read in Page_Load, the live-auction check, the seller name and the
    /// message log; its Rfqid and MemberId are set again before each use.
    /// </summary>
    private AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    /// <summary>
    /// Reads the auction's time window and extension counts; its SellerId and rfqid are set from
    /// session before each query.
    /// </summary>
    private ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Page_Load fills this with column 0 of every online auction row on each request;
    /// BindOnlineAuctions then replaces it with at most the one value stored under SelectedSeller.
    /// </summary>
    ArrayList arSeller = new ArrayList();

    #region "Members"

    /// <summary>
    /// Gives the registered and online bidder counts and lists for the auction id passed to
    /// AuctionBiddersRankPreview.
    /// </summary>
    private AuctionViewOnlinePreview auctionViewOnlinePreviewnew = new AuctionViewOnlinePreview();
    /// <summary>
    /// Used only by the Select row command to check a lot's end time before enabling its row
    /// controls.
    /// </summary>
    private AuctionMultiBidPreview auctionMultiBidPreview = new AuctionMultiBidPreview();

    /// <summary>
    /// Display names for hidden grid columns, matched by position to the indexes stored in
    /// hiddenColumnIndexes.
    /// </summary>
    private List<string> columnNames = new List<string>() { "SrNo", "Description", "Quantity","UOM","Location","Start price","BidDecrement", "Amount1", "qty1","Amount2", "qty2","Amount3", "qty3","Amount4", "qty4","Amount5", "qty5","Amount6", "qty6","Amount7", "qty7","Amount8", "qty8","Amount9", "qty9","Amount10", "qty10" 
                                                            };
    //List of columns to be hidden in GridView1

    private List<int> hiddenColumnIndexes
    {
        // hiddenColumnIndexes will be stored in the view state
        // whenever hiddenColumnIndexes is requested from within
        // your code, this property is called     
        get
        {
            // When nothing is stored, a new list is returned but not saved, so an Add on it is
            // lost; Page_Load stores an empty list on first load so that later Adds and Removes
            // change the stored instance.
            if (ViewState["hiddenColumnIndexes"] != null)
            {
                // Returns the same instance that is kept in view state, so Add and Remove on it
                // persist to the next postback without calling the setter.
                return (List<int>)(ViewState["hiddenColumnIndexes"]);
            }
            else
            {
                return new List<int>();
            }
        }
        // The stored List<int> must stay serializable for view state.
        set
        { ViewState["hiddenColumnIndexes"] = value; }
    }

    //Fill in the showHideColumnsLiteral(Literal object) with a hidden dropdownlist that
    //lets users once again make visible hidden columns of the given grid view.

    private void SetupShowHideColumns(GridView gridView, Literal showHideColumnsLiteral)
    {
        // Writes a hidden select for client script: for a ClientID of GridView1 the element id is
        // GridView1_showCols and its onchange calls ShowCol('GridView1', this.value). The result
        // replaces the literal's text.
        StringBuilder showHideColumnsBuilder = new StringBuilder();

        showHideColumnsBuilder.Append("<div class=\"showHideColumnsContainer\">");

        showHideColumnsBuilder.Append("<select id=\"");

        showHideColumnsBuilder.Append(gridView.ClientID);

        showHideColumnsBuilder.Append("_showCols\" onchange=\"javascript:ShowCol('");

        showHideColumnsBuilder.Append(gridView.ClientID);

        showHideColumnsBuilder.Append("', this.value);\" style=\"display:none;\">");

        showHideColumnsBuilder.Append("<option>- Show Column -</option></select>");

        showHideColumnsBuilder.Append("</div>");

        showHideColumnsLiteral.Text = showHideColumnsBuilder.ToString();
    }
    #endregion


    #region "Page Events"

    /// <summary>
    /// Runs the seller query on every request, postbacks included, before any binding.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        DataTable dtRust = AuctionAllOnlinePreview.GetOnlineAuctionData();

        for (int i = 0; i < dtRust.Rows.Count; i++)
        {
            arSeller.Add(dtRust.Rows[i][0].ToString());
        }
        if (!IsPostBack)
        {
            // With an empty session nothing is bound and hiddenColumnIndexes stays unstored, and
            // then hideCol commands have no lasting effect.
            if (Session.Count > 0)
            {
                // Starts each fresh visit with no hidden columns and stores the list, which the
                // getter then returns by reference.
                hiddenColumnIndexes = new List<int>();

                BindOnlineAuctions();

                AuctionMessages();
            }
        }
    }

    /// <summary>
    /// Called from the first load, both timers and the refresh link. It binds the grid and auction
    /// details while the auction query returns rows, and it reloads the page once when a live
    /// auction stops being returned. Each Session key read here throws if it is missing, and
    /// Buyerid must parse as an integer.
    /// </summary>
    public void BindOnlineAuctions()
    {
        // Replaces the list filled in Page_Load, so from here it holds at most the one seller kept
        // in view state.
        arSeller = new ArrayList();

        if(this.ViewState["SelectedSeller"] != null)
            arSeller.Add(this.ViewState["SelectedSeller"].ToString());
       
        auctionInProgressPreview.AccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
        viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
        auctionInProgressPreview.PurchasingGroupId = Convert.ToString(Session["PurchasinggroupId"].ToString());
        viewRegisterAuctions.PurchasingGroupId = Convert.ToString(Session["PurchasinggroupId"].ToString());
        auctionInProgressPreview.rfqid = Session["rfqidforval"].ToString();
        DataTable dtRust = new DataTable();

        dtRust = auctionInProgressPreview.selvarobuyerview();

        AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.GetSellerName();
        // The label shows the session user name, not a value from GetSellerName.
        lblSellerName.Text = Session["UserName"].ToString();
           
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.Rfqid = Session["rfqidforval"].ToString();
        DataTable dtAUC = AuctionAllOnlinePreview.GetOnlineAuction();

        // Any row means the auction is live; only the first row's AuctionId is used for bidder
        // ranks.
        if (dtAUC.Rows.Count > 0)
        {
            // Remembered across postbacks so the else branch can tell a closed auction from one
            // that was never live.
            this.ViewState["AuctionWasLive"] = "Y";

            DataTable dts = auctionInProgressPreview.selvarobuyerview();
            GridView1.DataSource = dts;
            GridView1.DataBind();

            AuctionBiddersRankPreview(dtAUC.Rows[0]["AuctionId"].ToString());
            DataTable dt = new DataTable();
            viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
            viewRegisterAuctions.rfqid = Session["rfqidforval"].ToString();
            dt = viewRegisterAuctions.getminmaxstarttimeSellermulti();
            // With no rows the three time labels keep their earlier text.
            if (dt.Rows.Count > 0)
            {
                LblstartTime.Text = dt.Rows[0]["starttime"].ToString();
                LblEndTime.Text = dt.Rows[0]["endtime"].ToString();
                LblRemainTime.Text = dt.Rows[0]["Remaining"].ToString();
            }
            DataTable ExtentionCount = new DataTable();
            viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
            viewRegisterAuctions.rfqid = Session["rfqidforval"].ToString();
            ExtentionCount = viewRegisterAuctions.getExtentionCountSeller();
            if (ExtentionCount.Rows.Count > 0)
            {
                LblExtention.Text = ExtentionCount.Rows[0]["Fixedextention"].ToString();
                LblNoofExtention.Text = ExtentionCount.Rows[0]["Noofextention"].ToString();
            }
        }
        else
        {
            // Clearing the flag before reloading makes a closed auction reload only once, not on
            // every later tick.
            if (this.ViewState["AuctionWasLive"] != null)
            {
                this.ViewState["AuctionWasLive"] = null;

                ReloadPageAfterClose();
            }
        }
    }
    /// <summary>
    /// Does nothing when the URL has no query string parameters. The target is the selected
    /// supplier; value 0 is the All Supplier item inserted by BindMessageSupplierdet.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            if (string.IsNullOrEmpty(txtMessage.Text.Trim()))
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                              "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }
            else
            {
                // A missing rfq session value is sent as an empty string rather than throwing.
                string rfqid = Session["rfqidforval"] != null ? Session["rfqidforval"].ToString() : "";
                // Throws if the dropdown has no selected value, which can happen before
                // BindMessageSupplierdet has run.
                int memberid = Convert.ToInt32(ddlsupplierlist.SelectedValue);
                string message = txtMessage.Text.Trim();

                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("Insertmessagefrombuyer", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        cmd.Parameters.AddWithValue("@Rfqid", rfqid);
                        cmd.Parameters.AddWithValue("@Message", message);
                        // S and B mark the message as going to suppliers and coming from the
                        // buyer.
                        cmd.Parameters.AddWithValue("@MsgTo", "S");
                        cmd.Parameters.AddWithValue("@MsgFrom", "B");
                        cmd.Parameters.AddWithValue("@memmberid", memberid);

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp",
                              "<script type='text/javascript'> alert('Message has been sent');</script>", false);

                // The box is cleared only after the insert succeeds; an exception from the
                // procedure leaves the text in place.
                txtMessage.Text = "";
            }
        }
    }
    /// <summary>
    /// Fills the supplier dropdown with the request's sellers, showing icname and posting
    /// buyerregid.
    /// </summary>
    public void BindMessageSupplierdet()
    {
        DataTable dt = new DataTable();

        using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
        {
            using (SqlCommand cmd = new SqlCommand("getsellerrfqid", conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;

                // The rfqidforval session value is what is passed as @rfqid.
                string purchasinggroupid = Session["rfqidforval"].ToString();
                cmd.Parameters.AddWithValue("@rfqid", purchasinggroupid);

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
        // Inserted after DataBind so that binding does not wipe it; it always sits at index 0 with
        // value 0.
        ddlsupplierlist.Items.Insert(0, new ListItem("All Supplier", "0"));

    }
    /// <summary>
    /// Binds the message log for the session request and then rebinds the supplier dropdown, so
    /// each timer tick rebuilds both.
    /// </summary>
    public void AuctionMessages()
    {
        DataTable dt = new DataTable();
        AuctionAllOnlinePreview.Rfqid = Session["rfqidforval"].ToString();
        dt = AuctionAllOnlinePreview.GetAuctionMessagestobuyermultiline();

        DataColumn column = new DataColumn("MsgCnt");
        // Added on the returned table; a column already named MsgCnt would make Add throw.
        dt.Columns.Add(column);

        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Numbers rows in reverse of their order: with 3 rows, row 0 shows Msg3 and row 2
                // shows Msg1.
                dt.Rows[i]["MsgCnt"] = "<b>Msg" + (dt.Rows.Count - i) + " :</b>";
            }
        }
        grvMessages.DataSource = dt;
        grvMessages.DataBind();

        BindMessageSupplierdet();

    }
    /// <summary>
    /// Sets the two count links from the first rank row, then binds the registered and online
    /// bidder lists for the same auction id.
    /// </summary>
    public void AuctionBiddersRankPreview(string AucId)
    {
        DataTable dtRust = new DataTable();
        DataTable dt = new DataTable();
        auctionViewOnlinePreviewnew.AuctionId = AucId;
        dtRust = auctionViewOnlinePreviewnew.GetAuctionBiddersRankDetails();

        // With no rank rows the two links keep their earlier text.
        if (dtRust.Rows.Count > 0)
        {
            lnlNORB.Text = "";
            lnlNORB.Text = "Registered Buyers: " + dtRust.Rows[0]["RegBidders"].ToString();

            lnlNOOB.Text = "";
            lnlNOOB.Text = "Online Buyers: " + dtRust.Rows[0]["OnlineBidders"].ToString();
        }

        DataTable dtB = new DataTable();
        auctionViewOnlinePreviewnew.GetHighestBidauctionDetails();
        dt = auctionViewOnlinePreviewnew.GetNOOFARBuyers();
        DLNORB.DataSource = dt;
        DLNORB.DataBind();

        dt = auctionViewOnlinePreviewnew.GetNOOFAONLINEBuyers();
        DLNOOFONLINEBUYERS.DataSource = dt;
        DLNOOFONLINEBUYERS.DataBind();
    }

    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        // Only redirects to the supplier home page.
        Response.Redirect("../HomepageSupplier.aspx");
    }
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        BindOnlineAuctions();
        #region messages
        AuctionMessages();
        #endregion
    }
    protected void lnlNORB_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Timer1 and Timer2 do the same rebind; ReloadPageAfterClose turns both off.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        BindOnlineAuctions();
        AuctionMessages();

    }
    protected void Timer2_Tick(object sender, EventArgs e)
    {
        BindOnlineAuctions();
        AuctionMessages();

    }
    protected void DLNORB_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

    }
    protected void DLNOOFONLINEBUYERS_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

    }

    /// <summary>
    /// Every command ends by rebuilding the show-column dropdown, so it matches hiddenColumnIndexes
    /// after any row command.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            int index = Convert.ToInt32(e.CommandArgument);

            // CommandArgument is taken as the row index on this page of GridView1 rows, and the
            // same index picks the DataKeys entry.
            GridViewRow row = GridView1.Rows[index];

            Button btnSel = (Button)row.FindControl("btnSubmit");
            DropDownList dd = (DropDownList)row.FindControl("ddlOpinion");
            string auctId = GridView1.DataKeys[index].Value.ToString().Trim();

            auctionMultiBidPreview.AuctionId = auctId;
            string result = auctionMultiBidPreview.Validateendtime();

            // Only the result 1 enables the row's submit button and opinion dropdown; any other
            // result leaves them as they were.
            if (result == "1")
            {
                btnSel.Enabled = true;
                dd.Enabled = true;
            }
        }
        if (e.CommandName == "AuctionID")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = GridView1.Rows[index];

            string auctId = GridView1.DataKeys[index].Value.ToString().Trim();
            StringBuilder sb = new StringBuilder();

            sb.Append("<script type=\"text/javascript\">");
            // The auction id from the data key goes into the script as it stands, without
            // encoding.
            sb.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + auctId.ToString() + "\");");
            sb.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", sb.ToString(), false);
        }
        if (e.CommandName == "hideCol")
        {
            // The header link set in GridView1_RowCreated carries the column index as its
            // argument.
            int i = int.Parse(e.CommandArgument.ToString());

            hiddenColumnIndexes.Add(i);
        }
        SetupShowHideColumns();
    }
    /// <summary>
    /// Runs for every row, header, data and footer alike, so a hidden index hides the whole column.
    /// </summary>
    protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            for (int colCounter = 0; colCounter < e.Row.Cells.Count; colCounter++)
            {
                var linkButton = new LinkButton();

                linkButton.CommandName = "hideCol";
                linkButton.CommandArgument = colCounter.ToString();
                linkButton.Text = "-";
                linkButton.CssClass = "gvHideColLink";
                linkButton.Attributes.Add("title", "Hide Column");

                // Placed at position 0 so the hide link comes before the header label; it posts
                // back as a hideCol row command.
                e.Row.Cells[colCounter].Controls.AddAt(0, linkButton);

                // A cell that has child controls renders them instead of its Text, so the header
                // text is copied into a Label to stay visible.
                if (e.Row.Cells[colCounter].Text.Length > 0)
                {
                    var headerCellLabel = new Label();

                    headerCellLabel.Text = e.Row.Cells[colCounter].Text;
                    e.Row.Cells[colCounter].Controls.Add(headerCellLabel);
                }
            }
        }
        foreach (int i in hiddenColumnIndexes)
        {
            // Indexes beyond this row's cell count are skipped instead of throwing.
            if (i < e.Row.Cells.Count)
            {
                e.Row.Cells[i].Visible = false;
            }
        }
    }
    /// <summary>
    /// Rebuilds the server-side show-column dropdown from hiddenColumnIndexes and hides it when
    /// nothing is hidden.
    /// </summary>
    private void SetupShowHideColumns()
    {
        GridView1ShowHideColumns.Items.Clear();

        if (hiddenColumnIndexes.Count > 0)
        {
            GridView1ShowHideColumns.Visible = true;

            // The -1 prompt sits at index 0, which the selection handler ignores.
            GridView1ShowHideColumns.Items.Add(new ListItem("-Show Column-", "-1"));

            foreach (int i in hiddenColumnIndexes)
            {
                // A hidden index at or past the 27 entries of columnNames is listed by its number.
                GridView1ShowHideColumns.Items.Add(new ListItem(i < columnNames.Count ? columnNames[i] : i.ToString(), i.ToString()));
            }
        }
        else
        {
            GridView1ShowHideColumns.Visible = false;
        }
    }

    protected void GridView1ShowHideColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the -Show Column- prompt, so picking it changes nothing.
        if (GridView1ShowHideColumns.SelectedIndex > 0)
        {
            int i = int.Parse(GridView1ShowHideColumns.SelectedValue);

            // List.Remove drops only the first matching entry, so an index added twice stays
            // hidden until it is picked again.
            hiddenColumnIndexes.Remove(i);

            SetupShowHideColumns();
        }
    }

    #endregion
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {

    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void lnlNOOB_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Adds a second header row above the bound header: a blank cell spanning 8 columns, then L1 to
    /// L10 spanning 2 each, which is 28 columns in all. It also reloads the seller name and session
    /// user label on every bind.
    /// </summary>
    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        GridViewRow headerRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
        AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.GetSellerName();
        lblSellerName.Text = Session["UserName"].ToString();
            
        DataTable dt = new DataTable();

        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.Rfqid = Session["rfqidforval"].ToString();
        auctionInProgressPreview.GetRegisteredAuctionDetailsSupplierMultibid();
        TableHeaderCell cell = new TableHeaderCell();
        cell.Text = "";
        cell.ColumnSpan = 8;
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L1";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L2";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L3";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L4";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L5";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L6";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L7";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L8";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L9";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        cell.ColumnSpan = 2;
        cell.Text = "L10";
        headerRow.Controls.Add(cell);

        cell = new TableHeaderCell();
        // HeaderRow is null when the grid rendered no header, and then no extra row is added;
        // otherwise the row is put at index 0 of the header row's parent table.
        if (GridView1.HeaderRow != null)
            GridView1.HeaderRow.Parent.Controls.AddAt(0, headerRow);
    }

    /// <summary>
    /// Stops both timers so no further ticks rebind the closed auction, then reloads the browser
    /// page.
    /// </summary>
    private void ReloadPageAfterClose()
    {
        Timer1.Enabled = false;
        Timer2.Enabled = false;
        // Registered against the UpOnlineAuction panel so the reload runs on a partial postback
        // too; the final true makes ScriptManager add the script tags.
        ScriptManager.RegisterStartupScript(UpOnlineAuction, UpOnlineAuction.GetType(), "ReloadAfterClose", "window.location.reload();", true);

    }
}
