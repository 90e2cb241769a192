/*
 * Shows a supplier their multi-line auction for the RFQ held in session. It lists the auction
 * lines in a grid where each line has ten amount and quantity pairs, along with auction times,
 * extension counts, buyer counts and a message board with a send box. Page_Load binds the grid and
 * the messages on the first request when the session has entries. The refresh link and both timers
 * repeat the same pair, BindOnlineAuctions followed by AuctionMessages. Every data call reads its
 * identity from the session keys Buyerid, PurchasinggroupId, rfqidforval and UserName. Columns
 * hidden with the header "-" links are stored as a list of indexes in ViewState, applied in
 * GridView1_RowCreated and restored through the show-column dropdown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections;
using BusinessLayer;
// "Reverseauction" is a MariaDB connection string: the SqlClient names stand for MySqlConnector's types.
using SqlConnection = MySqlConnector.MySqlConnection; using SqlCommand = MySqlConnector.MySqlCommand; using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
using System.Text;

public partial class Forward_Supplier_MultilineSellerView : System.Web.UI.Page
{
    /// <summary>
    /// The business-layer objects are configured by setting properties and then calling a Get
    /// method. Each instance lives for one request, so properties set in one method are still in
    /// place for later calls in the same request. For example, GridView1_DataBound reuses the
    /// auctionInProgressPreview settings made in BindOnlineAuctions.
    /// </summary>
    AuctionInProgressPreview auctionInProgressPreview = new AuctionInProgressPreview();
    AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Page_Load fills this with the first column of each online auction row. BindOnlineAuctions
    /// replaces it with a list that holds only ViewState "SelectedSeller", if that is set.
    /// </summary>
    System.Collections.ArrayList arSeller = new System.Collections.ArrayList();
    AuctionViewOnlinePreview auctionViewOnlinePreviewnew = new AuctionViewOnlinePreview();
    AuctionMultiBidPreview auctionMultiBidPreview = new AuctionMultiBidPreview();

    /// <summary>
    /// Seven fixed line columns are followed by ten Amount/qty pairs, giving 27 names in all.
    /// </summary>
    List<string> columnNames = new List<string>
    {
        "SrNo",
        "Description",
        "Quantity",
        "UOM",
        "Location",
        "Start price",
        "BidDecrement",
        "Amount1",
        "qty1",
        "Amount2",
        "qty2",
        "Amount3",
        "qty3",
        "Amount4",
        "qty4",
        "Amount5",
        "qty5",
        "Amount6",
        "qty6",
        "Amount7",
        "qty7",
        "Amount8",
        "qty8",
        "Amount9",
        "qty9",
        "Amount10",
        "qty10"
    };

    /// <summary>
    /// The getter returns the very list stored in ViewState, so Add and Remove on it change the
    /// stored instance and persist across postbacks. When nothing is stored, it returns a new
    /// unsaved list, and changes to that list are lost. Page_Load therefore assigns an empty list
    /// on the first request.
    /// </summary>
    private List<int> hiddenColumnIndexes
    {
        get
        {
            if (ViewState["hiddenColumnIndexes"] != null)
                return (List<int>)ViewState["hiddenColumnIndexes"];
            return new List<int>(); ;
        }
        set
        {
            ViewState["hiddenColumnIndexes"] = value;
        }
    }
    /// <summary>
    /// Writes into the literal a hidden select whose id is the grid's ClientID plus "_showCols".
    /// Its onchange calls the client function ShowCol with the grid id and the chosen value. For a
    /// ClientID of "GridView1", the id becomes "GridView1_showCols". The select holds only the
    /// placeholder option.
    /// </summary>
    private void SetupShowHideColumns(GridView gridView, Literal showHideColumnsLiteral)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<div class=\"showHideColumnsContainer\">");
        sb.Append("<select id=\"");
        sb.Append(gridView.ClientID);
        sb.Append("_showCols\" onchange=\"javascript:ShowCol('");
        sb.Append(gridView.ClientID);
        sb.Append("', this.value);\" style=\"display:none;\">");
        sb.Append("<option>- Show Column -</option></select></div>");
        showHideColumnsLiteral.Text = sb.ToString();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the online auction list is queried on each
        // one.
        DataTable auctions = AuctionAllOnlinePreview.GetOnlineAuctionData();
        for (int i = 0; i < auctions.Rows.Count; i++)
        {
            arSeller.Add(auctions.Rows[i][0].ToString());
        }

        if (!IsPostBack)
        {
            // The bind methods call ToString on several session values, and a missing key would
            // throw a NullReferenceException. This check only ensures that the session holds at
            // least one entry.
            if (Session.Count > 0)
            {
                hiddenColumnIndexes = new List<int>();
                BindOnlineAuctions();
                AuctionMessages();
            }
        }
    }
    /// <summary>
    /// Copies buyer, purchasing group and RFQ ids from the session into three business objects,
    /// then fetches the online auction. Only when that returns rows are the grid, buyer counts,
    /// time labels and extension labels refreshed. With no rows, those controls keep whatever they
    /// already showed.
    /// </summary>
    public void BindOnlineAuctions()
    {
        arSeller = new System.Collections.ArrayList();
        if (ViewState["SelectedSeller"] != null)
        {
            arSeller.Add(ViewState["SelectedSeller"].ToString());
        }
        // Convert.ToInt32 throws a FormatException if Buyerid is not an integer string.
        auctionInProgressPreview.AccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
        viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
        auctionInProgressPreview.PurchasingGroupId = Convert.ToString(Session["PurchasinggroupId"].ToString());
        viewRegisterAuctions.PurchasingGroupId = Convert.ToString(Session["PurchasinggroupId"].ToString());
        auctionInProgressPreview.rfqid = Session["rfqidforval"].ToString();
        DataTable RegAuction = new DataTable();
        RegAuction = auctionInProgressPreview.GetRegisteredAuctionDetailsSupplierMultibid();

        AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.GetSellerName();
        lblSellerName.Text = Session["UserName"].ToString();
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.Rfqid = Session["rfqidforval"].ToString();
        DataTable dtOnlineAuctions = AuctionAllOnlinePreview.GetOnlineAuction();

        if (dtOnlineAuctions.Rows.Count > 0)
        {
            // Uses the properties set above. DataBind raises GridView1_RowCreated for each row and
            // then GridView1_DataBound, which adds the grouped header row.
            DataTable finalData = auctionInProgressPreview.GetRegisteredAuctionDetailsSupplierMultibid();
            GridView1.DataSource = finalData;
            GridView1.DataBind();
            // Only the first online auction row's AuctionId drives the buyer counts. If two rows
            // come back, the second is not used here.
            AuctionBiddersRankPreview(dtOnlineAuctions.Rows[0]["AuctionId"].ToString());
            DataTable dtStartEndTime = new DataTable();
            DataTable dsStartEndTime = new DataTable();

            viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
            viewRegisterAuctions.rfqid = Session["rfqidforval"].ToString();
            // Shows the first returned row's starttime, endtime and Remaining as plain strings.
            dtStartEndTime = viewRegisterAuctions.getminmaxstarttimeSellermulti();
            if (dtStartEndTime.Rows.Count > 0)
            {
                LblstartTime.Text = dtStartEndTime.Rows[0]["starttime"].ToString();
                LblEndTime.Text = dtStartEndTime.Rows[0]["endtime"].ToString();
                LblRemainTime.Text = dtStartEndTime.Rows[0]["Remaining"].ToString();

            }

            viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
            viewRegisterAuctions.rfqid = Session["rfqidforval"].ToString();
            dsStartEndTime = viewRegisterAuctions.getExtentionCountSeller();
            if (dsStartEndTime.Rows.Count > 0)
            {
                LblExtention.Text = dsStartEndTime.Rows[0]["Fixedextention"].ToString();
                LblNoofExtention.Text = dsStartEndTime.Rows[0]["Noofextention"].ToString();
            }
        }
    }
    /// <summary>
    /// Acts only when the URL carries at least one query-string value; otherwise the click does
    /// nothing. A message that is blank after trimming gets an alert. Any other message is stored
    /// through the stored procedure, marked from "B" to "S", and the text box is then cleared.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {

        if (Request.QueryString.Count > 0)
        {
            if (string.IsNullOrEmpty(txtMessage.Text.Trim()))
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
            }
            else
            {
                // Unlike the other methods, this falls back to an empty string when the session
                // has no RFQ id.
                string strrfqid = Session["rfqidforval"] != null ? Session["rfqidforval"].ToString() : "";
                // Choosing the "All Supplier" entry inserted by BindMessageSupplierdet yields 0.
                int buyerregid = Convert.ToInt32(ddlsupplierlist.SelectedValue);
                string Message = txtMessage.Text.Trim();
                // The using blocks dispose the connection and command even if ExecuteNonQuery
                // throws. Close runs only on success.
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("Insertmessagefrombuyer", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Rfqid", strrfqid);
                        cmd.Parameters.AddWithValue("@Message", Message);
                        cmd.Parameters.AddWithValue("@MsgTo", "S");
                        cmd.Parameters.AddWithValue("@MsgFrom", "B");
                        cmd.Parameters.AddWithValue("@memmberid", buyerregid);
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                    }
                }
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message has been sent');</script>", false);
                txtMessage.Text = "";
            }
        }

    }
    /// <summary>
    /// Lists the suppliers for the session RFQ, showing icname and using buyerregid as the value.
    /// The "All Supplier" item with value "0" is inserted after DataBind because DataBind replaces
    /// the existing items. This runs on every AuctionMessages call, so the list is rebuilt on each
    /// refresh.
    /// </summary>
    public void BindMessageSupplierdet()
    {
        DataTable dt = new DataTable();
        using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
        {
            using (SqlCommand cmd = new SqlCommand("getsellerrfqid", con))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                string strrfqid = Session["rfqidforval"].ToString();
                cmd.Parameters.AddWithValue("@rfqid", strrfqid);
                using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
                {
                    adp.Fill(dt);
                }
            }
        }
        ddlsupplierlist.DataSource = dt;
        ddlsupplierlist.DataTextField = "icname";
        ddlsupplierlist.DataValueField = "buyerregid";
        ddlsupplierlist.DataBind();
        ddlsupplierlist.Items.Insert(0, new ListItem("All Supplier", "0"));
    }
    /// <summary>
    /// Loads the RFQ's messages and adds a MsgCnt column numbered downward. With three rows, i = 0,
    /// 1, 2 gives "Msg3", "Msg2" and "Msg1", so the first row carries the highest number. It then
    /// rebinds the recipient dropdown.
    /// </summary>
    public void AuctionMessages()
    {
        DataTable dtAuctionMessages = new DataTable();
        AuctionAllOnlinePreview.Rfqid = Session["rfqidforval"].ToString();
        dtAuctionMessages = AuctionAllOnlinePreview.GetAuctionMessagestobuyermultiline();
        DataColumn MsgCnt = new DataColumn("MsgCnt");
        dtAuctionMessages.Columns.Add(MsgCnt);
        if (dtAuctionMessages.Rows.Count > 0)
        {
            for (int i = 0; i < dtAuctionMessages.Rows.Count; i++)
            {
                dtAuctionMessages.Rows[i]["MsgCnt"] = "<b>Msg" + (dtAuctionMessages.Rows.Count - i) + " :</b>";
            }
        }
        grvMessages.DataSource = dtAuctionMessages;
        grvMessages.DataBind();
        BindMessageSupplierdet();
    }
    /// <summary>
    /// Sets the auction id once, and the following calls query that auction. The registered and
    /// online labels change only when the rank table has rows. The dt variable is reused for the
    /// two buyer lists.
    /// </summary>
    public void AuctionBiddersRankPreview(string AucId)
    {
        DataTable auctionBiddersRank = new DataTable();
        DataTable dt = new DataTable();
        auctionViewOnlinePreviewnew.AuctionId = AucId;
        auctionBiddersRank = auctionViewOnlinePreviewnew.GetAuctionBiddersRankDetails();
        if (auctionBiddersRank.Rows.Count > 0)
        {
            lnlNORB.Text = ""; lnlNORB.Text = "Registered Buyers: " + auctionBiddersRank.Rows[0]["RegBidders"].ToString();
            lnlNOOB.Text = ""; lnlNOOB.Text = "Online Buyers: " + auctionBiddersRank.Rows[0]["OnlineBidders"].ToString();
        }
        DataTable dtAllBidder = new DataTable();
        dtAllBidder = auctionViewOnlinePreviewnew.GetHighestBidauctionDetails();
        dt = auctionViewOnlinePreviewnew.GetNOOFARBuyers();
        DLNORB.DataSource = dt;
        DLNORB.DataBind();
        dt = auctionViewOnlinePreviewnew.GetNOOFAONLINEBuyers();
        DLNOOFONLINEBUYERS.DataSource = dt;
        DLNOOFONLINEBUYERS.DataBind();
    }
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect("../HomepageSupplier.aspx");
    }
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        BindOnlineAuctions();
        AuctionMessages();
    }
    protected void lnlNORB_Click(object sender, EventArgs e)
    { }
    /// <summary>
    /// Both timers and the refresh link run the same rebind of the grid and messages.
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

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
        }
    }

    /// <summary>
    /// CommandArgument is parsed as a row index into both Rows and DataKeys, and the DataKeys value
    /// is the auction id. "Select" enables the row's submit button and opinion dropdown when
    /// Validateendtime returns "1". "AuctionID" opens AuctionDetails.aspx in a new window through a
    /// startup script. "hideCol" records a column index. The show-column dropdown is rebuilt after
    /// every command.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = GridView1.Rows[index];
            Button btnSubmit = (Button)row.FindControl("btnSubmit");
            DropDownList ddlOpinion = (DropDownList)row.FindControl("ddlOpinion");
            string lblAuctionId = GridView1.DataKeys[index].Value.ToString().Trim();
            auctionMultiBidPreview.AuctionId = lblAuctionId;
            string retVal = auctionMultiBidPreview.Validateendtime();
            if (retVal == "1")
            {
                btnSubmit.Enabled = true;
                ddlOpinion.Enabled = true;
            }
        }
        if (e.CommandName == "AuctionID")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = GridView1.Rows[index];
            string lblAuctionId = GridView1.DataKeys[index].Value.ToString().Trim();
            StringBuilder sb = new StringBuilder();
            sb.Append("<script type=\"text/javascript\">");
            sb.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + lblAuctionId.ToString() + "\");");
            sb.Append("</script>");
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", sb.ToString(), false);
        }
        if (e.CommandName == "hideCol")
        {
            // The index comes from a header link made in GridView1_RowCreated. It takes effect
            // when rows are next created.
            int columnIndex = int.Parse(e.CommandArgument.ToString());
            hiddenColumnIndexes.Add(columnIndex);
        }
        SetupShowHideColumns();
    }
    /// <summary>
    /// For the header row, each cell gets a "-" LinkButton at position 0 that carries the hideCol
    /// command and the cell index.
    /// </summary>
    protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
    {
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
                e.Row.Cells[i].Controls.AddAt(0, lb);

                // Once a cell has child controls, it renders those controls instead of its Text.
                // The header text is therefore copied into a Label so it stays visible next to the
                // link.
                if (e.Row.Cells[i].Text.Length > 0)
                {
                    Label tempLabel = new Label();
                    tempLabel.Text = e.Row.Cells[i].Text;
                    e.Row.Cells[i].Controls.Add(tempLabel);
                }
            }
        }

        // Applies to every row type, including header, data and footer rows. Indexes beyond the
        // row's cell count are skipped, so index 30 on a 28-cell row is ignored.
        foreach (int columnIndex in hiddenColumnIndexes)
        {
            if (columnIndex < e.Row.Cells.Count)
            {
                e.Row.Cells[columnIndex].Visible = false;
            }
        }

    }

    /// <summary>
    /// Rebuilds the dropdown from the stored indexes. A "-Show Column-" placeholder with value -1
    /// comes first, then one item per hidden index labelled with that grid column's HeaderText.
    /// When no indexes are stored, the dropdown is hidden.
    /// </summary>
    private void SetupShowHideColumns()
    {
        GridView1ShowHideColumns.Items.Clear();
        if (hiddenColumnIndexes.Count > 0)
        {
            GridView1ShowHideColumns.Visible = true;
            GridView1ShowHideColumns.Items.Add(new ListItem("-Show Column-", "-1"));
            foreach (int columnIndex in hiddenColumnIndexes)
            {
                GridView1ShowHideColumns.Items.Add(new ListItem(GridView1.Columns[columnIndex].HeaderText, columnIndex.ToString()));
            }
        }
        else
        {
            GridView1ShowHideColumns.Visible = false;
        }
    }

    protected void GridView1ShowHideColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder, so it is ignored. Removing the index makes the column
        // reappear the next time rows are created.
        if (GridView1ShowHideColumns.SelectedIndex > 0)
        {
            int columnIndex = int.Parse(GridView1ShowHideColumns.SelectedValue);
            hiddenColumnIndexes.Remove(columnIndex);
            SetupShowHideColumns();
        }
    }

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
    /// Builds an extra header row made of one blank cell spanning 8 columns, followed by ten cells
    /// L1 to L10, each spanning 2. That covers 28 columns in total. It also re-sets the seller name
    /// label from the session.
    /// </summary>
    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        GridViewRow headerRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

        AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.GetSellerName();
        lblSellerName.Text = Session["UserName"].ToString();
        DataTable dtOnlineAuctions = new DataTable();
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        AuctionAllOnlinePreview.Rfqid = Session["rfqidforval"].ToString();
        DataTable RegAuction = new DataTable();
        RegAuction = auctionInProgressPreview.GetRegisteredAuctionDetailsSupplierMultibid();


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

        // Adding the row at position 0 of the header row's parent table renders it above the
        // normal header. This is skipped when the grid produced no header row.
        if (GridView1.HeaderRow != null)
            GridView1.HeaderRow.Parent.Controls.AddAt(0, headerRow);
    }

}
