/*
 * Shows a buyer's monitoring page for a group of Dutch lot auctions, selected by the rfqid query
 * string. It loads the live lot into GridView1 and the bidders' rank grid, the per-lot rows into
 * gvAuctionData, and the message thread with the supplier dropdown. Page_Load binds all of these
 * on the first request; Timer1_Tick and the refresh link rebind the auction grids and the
 * messages, while Timer2_Tick rebinds only the messages. Row commands on gvAuctionData open a lot,
 * block or unblock it, or hide a column; hidden column indexes persist in ViewState and can be
 * restored through GridView1ShowHideColumns. BindOnlineAuctions reads Buyerid, PurchasinggroupId
 * and BuyerUserName from Session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
// "Reverseauction" is a MariaDB connection string: the SqlClient names stand for MySqlConnector's types.
using SqlConnection = MySqlConnector.MySqlConnection; using SqlCommand = MySqlConnector.MySqlCommand; using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.DataVisualization.Charting;
using System.Drawing;
using BusinessLayer;

public partial class Forward_Supplier_DutchAuctionMultibidscreen : System.Web.UI.Page
{
    /// <summary>
    /// Display names for the show-column dropdown, looked up by the column index stored in
    /// hiddenColumnIndexes; index 2 gives "Opening", and any index above 6 would throw in
    /// SetupShowHideColumns.
    /// </summary>
    private List<string> columnNames = new List<string>() { "AuctionId", "Description", "Opening", "CurrentHighest", "CompanyName", "EndTime", "BlockAuctions" };
    /// <summary>
    /// The field has the same name as its type. Methods set its Rfqid, MemberId, PurchasinggroupId
    /// or AuctionId before each business call, so these values carry over between calls within one
    /// request.
    /// </summary>
    private AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    /// <summary>
    /// BindOnlineAuctions gives this instance the rfqid; btnsubmit_Click declares a local of the
    /// same name that hides it.
    /// </summary>
    private AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    private ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Filled in Page_Load from the first column of the online auction data, then replaced with a
    /// new list by BindOnlineAuctions.
    /// </summary>
    private ArrayList arSeller = new ArrayList();
    /// <summary>
    /// A separate instance used only by AuctionBiddersRankPreview, so setting AuctionId there
    /// leaves auctionViewOnlinePreview untouched.
    /// </summary>
    private AuctionViewOnlinePreview auctionViewOnlinePreviewnew = new AuctionViewOnlinePreview();
    /// <summary>
    /// Set from the live lot's CurrencyID in BindOnlineAuctions and read by GridView1_RowDataBound
    /// to build column headers.
    /// </summary>
    private string Currency;
    /// <summary>
    /// Add and Remove change the list object held in ViewState in place, so changes persist only
    /// once ViewState holds a list; when it holds none, a fresh empty list is returned and nothing
    /// is kept.
    /// </summary>
    private List<int> hiddenColumnIndexes
    {
        get
        {
            if (ViewState["hiddenColumnIndexes"] != null)
                return (List<int>)ViewState["hiddenColumnIndexes"];
            else
                return new List<int>();
        }
        set
        {
            ViewState["hiddenColumnIndexes"] = value;
        }
    }
    /// <summary>
    /// Runs on every request, timer postbacks included: it resets label visibility, refreshes the
    /// server time and loads the online auction rows. The first-load binding runs only when the
    /// request is not a postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        lblstartime1.Visible = true;
        lblEndtime1.Visible = false;
        lblstartime.Visible = true;
        lblEndtime.Visible = false;
        LblUpdateServerTime.Visible = true;
        LblUpdateServerTime.Text = viewRegisterAuctions.getcurrenttime();
        DataTable dt = AuctionAllOnlinePreview.GetOnlineAuctionData();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            arSeller.Add(dt.Rows[i][0].ToString());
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
                else if (Session["Buyerid"].ToString().Trim() == "")
                {
                    Response.Redirect("~/Indexlogout.aspx");
                }
            }

            BindOnlineAuctions();
            AuctionMessages();
            // Stores an empty list in ViewState so that later hideCol and show-column changes to
            // the returned list are kept.
            hiddenColumnIndexes = new List<int>();
        }
    }

    /// <summary>
    /// Builds a hidden select element whose onchange calls the client-side ShowCol with the grid's
    /// client id and the chosen value, and writes that markup into the literal.
    /// </summary>
    private void SetupShowHideColumns(GridView gridView, Literal showHideColumnsLiteral)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("<div class=\"showHideColumnsContainer\">");
        stringBuilder.Append("<select id=\"" + gridView.ClientID + "_showCols\" onchange=\"javascript:ShowCol('" + gridView.ClientID + "', this.value);\" style=\"display:none;\">");
        stringBuilder.Append("<option>- Show Column -</option>");
        stringBuilder.Append("</select>");
        stringBuilder.Append("</div>");

        showHideColumnsLiteral.Text = stringBuilder.ToString();
    }

    /// <summary>
    /// Gives the lot id to the separate preview instance and fills the registered and online buyer
    /// count labels from the first row of the rank details; when there are no rows, the labels keep
    /// their old text. It then binds DLNORB to the registered buyers and DLNOOFONLINEBUYERS to the
    /// online buyers.
    /// </summary>
    public void AuctionBiddersRankPreview(string AucId)
    {
        DataTable dtAuctionDetails = new DataTable();
        DataTable dtAuctionBiddingdetails = new DataTable();
        auctionViewOnlinePreviewnew.AuctionId = AucId;
        dtAuctionDetails = auctionViewOnlinePreviewnew.GetAuctionBiddersRankDetails();



        if (dtAuctionDetails.Rows.Count > 0)
        {
            lnlNORB.Text = "";
            lnlNORB.Text = "Registered Buyers: " + dtAuctionDetails.Rows[0]["RegBidders"].ToString();
            lnlNOOB.Text = "";
            lnlNOOB.Text = "Online Buyers: " + dtAuctionDetails.Rows[0]["OnlineBidders"].ToString();

        }
        DataTable dtdetails = new DataTable();
        dtdetails = auctionViewOnlinePreviewnew.GetHighestBidauctionDetails();
        dtAuctionBiddingdetails = auctionViewOnlinePreviewnew.GetNOOFARBuyers();

        DLNORB.DataSource = dtAuctionBiddingdetails;
        DLNORB.DataBind();
        dtAuctionBiddingdetails = auctionViewOnlinePreviewnew.GetNOOFAONLINEBuyers();
        DLNOOFONLINEBUYERS.DataSource = dtAuctionBiddingdetails;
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
    /// Runs the getsellerrfqid stored procedure with the page's rfqid and binds the suppliers to
    /// ddlsupplierlist, with icname as the text and buyerregid as the value.
    /// </summary>
    public void BindMessageSupplierdet()
    {
        DataTable dtsupplier = new DataTable();
        using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
        {
            using (SqlCommand command = new SqlCommand("getsellerrfqid", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                string str = Request.QueryString["rfqid"].ToString();

                command.Parameters.AddWithValue("@rfqid", str);
                using (SqlDataAdapter ad = new SqlDataAdapter(command))
                {
                    ad.Fill(dtsupplier);
                }
            }
        }
        ddlsupplierlist.DataSource = dtsupplier;
        ddlsupplierlist.DataTextField = "icname";
        ddlsupplierlist.DataValueField = "buyerregid";
        ddlsupplierlist.DataBind();
        // Inserted after DataBind so the binding does not drop it; its value "0" is the member id
        // that btnBrodcast_Click sends when the message goes to all suppliers.
        ddlsupplierlist.Items.Insert(0, new ListItem("All Supplier", "0"));
    }


    /// <summary>
    /// Loads the message thread for the rfqid, adds a bold label column to it, binds the messages
    /// grid, then rebinds the supplier dropdown.
    /// </summary>
    public void AuctionMessages()
    {
        DataTable dtall = new DataTable();
        AuctionAllOnlinePreview.Rfqid = Request.QueryString["rfqid"].ToString();
        dtall = AuctionAllOnlinePreview.GetAuctionMessagestobuyermultiline();
        DataColumn dc = new DataColumn("MsgCnt");
        dtall.Columns.Add(dc);
        if (dtall.Rows.Count > 0)
        {
            for (int i = 0; i < dtall.Rows.Count; i++)
            {
                // The numbering counts down: with 3 rows, row 0 gets "Msg3 :" and row 2 gets "Msg1
                // :", so the first row returned carries the highest number.
                dtall.Rows[i]["MsgCnt"] = "<b>Msg" + (dtall.Rows.Count - i) + " :</b>";
            }
        }
        grvMessages.DataSource = dtall;
        grvMessages.DataBind();
        BindMessageSupplierdet();
    }
    /// <summary>
    /// Only acts when a query string is present. A blank message triggers an alert and stops;
    /// otherwise the message is stored through Insertmessagefrombuyer, marked as going from "B" to
    /// "S", and the thread is reloaded.
    /// </summary>
    protected void btnBrodcast_Click(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            if (string.IsNullOrEmpty(txtMessage.Text.Trim()))
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message should not be blank');</script>", false);
                txtMessage.Text = "";
                return;
            }
            string str = Request.QueryString["rfqid"].ToString();
            // The "All Supplier" entry gives 0 here; any other entry gives that supplier's
            // buyerregid.
            int memid = Convert.ToInt32(ddlsupplierlist.SelectedValue);
            string msg = txtMessage.Text.Trim();
            using (SqlConnection autocon = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
            {
                using (SqlCommand autocmd = new SqlCommand("Insertmessagefrombuyer", autocon))
                {
                    autocmd.CommandType = CommandType.StoredProcedure;
                    autocmd.Parameters.AddWithValue("@Rfqid", str);
                    autocmd.Parameters.AddWithValue("@Message", msg);
                    autocmd.Parameters.AddWithValue("@MsgTo", "S");
                    autocmd.Parameters.AddWithValue("@MsgFrom", "B");
                    autocmd.Parameters.AddWithValue("@memmberid", memid);
                    autocon.Open();
                    autocmd.ExecuteNonQuery();
                    autocon.Close();

                }
            }
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Message has been sent');</script>", false);
            txtMessage.Text = "";
            AuctionMessages();
        }
    }
    protected void gvAuctionData_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Handles the button in a gvAuctionData row. Parent.Parent climbs from the button through its
    /// cell to the row, and that row's DataItemIndex becomes SelectedIndex. The lot id comes from
    /// DataKeys, and the new opening price from the row's TxtOpening box.
    /// </summary>
    protected void btnsubmit_Click(object o, EventArgs e)
    {
        gvAuctionData.SelectedIndex = ((GridViewRow)((Button)o).Parent.Parent).DataItemIndex;
        GridViewRow gvRow = gvAuctionData.SelectedRow;
        int Index = Convert.ToInt32(gvAuctionData.SelectedRow.RowIndex.ToString());
        string str2 = gvAuctionData.DataKeys[Index].Value.ToString().Trim();
        AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
        auctionViewOnlinePreview.AuctionId = str2;

        TextBox txtMessage1 = (TextBox)gvRow.FindControl("TxtOpening");
        // The notice is built before the blank check; an entry of "1500" gives "Opening Amount has
        // been changed to 1500.Kindly refresh your bidding screen".
        auctionViewOnlinePreview.Description = "Opening Amount has been changed to " + txtMessage1.Text.Trim() + ".Kindly refresh your bidding screen";
        if (txtMessage1.Text == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }
        // decimal.Parse throws a FormatException for text that is not numeric.
        auctionViewOnlinePreview.OpeningPrice = decimal.Parse(txtMessage1.Text.Trim());
        auctionViewOnlinePreview.UpdateType = 'O';
        if (txtMessage1.Text == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }
        else if (auctionViewOnlinePreview.UpdateOpeningBalance())
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening price is changed to " + txtMessage1.Text + " ');</script>", false);
            BindOnlineAuctions();
        }
        // The row's box is set to "0" whether or not the update succeeded.
        txtMessage1.Text = "0";
    }
    /// <summary>
    /// Order matters here: the rfqid and the Session ids must be set on the business objects before
    /// the seller name and live lot queries run. The live lot decides what the rank section shows,
    /// and the lot rows decide which of the two grids is visible.
    /// </summary>
    public void BindOnlineAuctions()
    {
        this.arSeller = new ArrayList();
        // When ViewState holds a seller, gvAuctionData is first bound to that seller's details;
        // the binding at the end of this method replaces it whenever lot rows exist.
        if (ViewState["SelectedSeller"] != null)
        {
            arSeller.Add(ViewState["SelectedSeller"].ToString());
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
        AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        DataTable dtselname = AuctionAllOnlinePreview.GetSellerName();

        // Reads the first row directly, so an empty seller-name result would throw here.
        LblSellerview.Text = dtselname.Rows[0][0].ToString();
        lblSellerName.Text = Session["BuyerUserName"].ToString();
        AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
        DataTable dt = AuctionAllOnlinePreview.GetOnlineAuctionDutchLot();
        
        if (dt.Rows.Count > 0)
        {
            // This flag lets a later timer tick notice that a lot which was live has since closed.
            ViewState["AuctionWasLive"] = "Y";
            AuctionBiddersRankPreview(dt.Rows[0]["AuctionId"].ToString());
            GridView1.DataSource = dt;
            DataTable dtdetails = new DataTable();
            dtdetails = auctionViewOnlinePreview.GetHighestBidauctionDetailsforadminDutchforBuyer();
            grvAuctionBiddersRankPreview.DataSource = dtdetails;
            grvAuctionBiddersRankPreview.DataBind();
            lblstartime.Text = dt.Rows[0]["StartTime"].ToString();
            lblstartime1.Visible = true;
            // Currency is set before GridView1.DataBind because GridView1_RowDataBound reads it
            // while the rows bind.
            Currency = dt.Rows[0]["CurrencyID"].ToString();
            GridView1.DataBind();
        }
        else
        {
            lblstartime1.Visible = false;
            if (ViewState["AuctionWasLive"] != null)
            {
                // The flag is cleared before the reload, so the reload is requested only once per
                // close.
                ViewState["AuctionWasLive"] = null;
                ReloadPageAfterClose();
            }

        }
        DataTable dtformgetmultiline = AuctionAllOnlinePreview.GetOnlineAuctionDetailsAdminpgDutch();
        // Exactly one of the two grids is shown: gvAuctionData when lot rows exist, otherwise the
        // rank grid.
        if (dtformgetmultiline.Rows.Count > 0)
        {
            gvAuctionData.Visible = true;
            grvAuctionBiddersRankPreview.Visible = false;
            gvAuctionData.DataSource = dtformgetmultiline;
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
    /// "AuctionID" stores the lot id in Session and points the parent window's "main" frame at
    /// AuctionMultibidscreen2.aspx. "hideCol" records the column index set up in RowCreated.
    /// "Block" toggles the lot's blocked state. After any command, the show-column dropdown is
    /// rebuilt.
    /// </summary>
    protected void gvAuctionData_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            int Index = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvRow = gvAuctionData.Rows[Index];
            string str2 = gvAuctionData.DataKeys[Index].Value.ToString().Trim();
            Session["AuctionIdOrigAdmin"] = str2;
            StringBuilder str = new StringBuilder();
            str.Append("<script type=\"text/javascript\">");
            str.Append("window.parent.frames['main'].location=\"AuctionMultibidscreen2.aspx?auctionid=" + str2.ToString() + "\";");
            str.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", str.ToString(), false);
        }
        if (e.CommandName == "hideCol")
        {
            hiddenColumnIndexes.Add(int.Parse(e.CommandArgument.ToString()));
        }

        if (e.CommandName == "Block")
        {
            int Index = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvRow = gvAuctionData.Rows[Index];
            string str1 = ((Button)gvRow.FindControl("btnblock")).Text;
            // RowDataBound sets the button text to "B" when the lot is blocked, so "B" here means
            // the click should unblock the lot and paint its row white; any other text blocks the
            // lot and paints the row Wheat.
            if (str1 == "B")
            {
                string str2 = gvAuctionData.DataKeys[Index].Value.ToString().Trim();

                gvRow.BackColor = Color.White;

                AuctionAllOnlinePreview.AuctionId = str2;
                AuctionAllOnlinePreview.UnBlockAuctionId();
            }
            else
            {
                string str2 = gvAuctionData.DataKeys[Index].Value.ToString().Trim();

                gvRow.BackColor = Color.Wheat;

                AuctionAllOnlinePreview.AuctionId = str2;
                AuctionAllOnlinePreview.BlockAuctionId();
            }
        }

        SetupShowHideColumns();
    }
    /// <summary>
    /// Rebinds both auction grids and the messages, then refreshes the server time label.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        BindOnlineAuctions();
        AuctionMessages();
        LblUpdateServerTime.Visible = true;
        LblUpdateServerTime.Text = viewRegisterAuctions.getcurrenttime();

    }
    /// <summary>
    /// Redirects to HomepageSupplier.aspx in the parent folder.
    /// </summary>
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect("../HomepageSupplier.aspx");
    }
    /// <summary>
    /// For each data row, it asks checkBlockauctionid whether the lot is blocked; a count above 0
    /// marks the row Wheat and sets its button to "B". It also grays the row that matches
    /// ViewState["AuctionIdOrigAdmin"], then merges repeated cells.
    /// </summary>
    protected void gvAuctionData_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string strAuctionId = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            AuctionAllOnlinePreview.AuctionId = strAuctionId;

            DataTable dt = AuctionAllOnlinePreview.checkBlockauctionid();
            if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
            {
                e.Row.BackColor = Color.Wheat;
                ((Button)e.Row.FindControl("btnblock")).Text = "B";
            }
        }

        if (gvAuctionData.Rows.Count > 0 && e.Row.RowType == DataControlRowType.DataRow && (ViewState["AuctionIdOrigAdmin"] != null) && (ViewState["AuctionIdOrigAdmin"]).ToString().Trim() == strAuctionId.ToString().Trim())
        {
            e.Row.BackColor = Color.LightGray;
        }
        // Walks up from the bottom of the rows already in Rows. When a cell's text equals the cell
        // above and the upper cell has no span yet, the lower cell is hidden and the upper one
        // spans it. Example: three rows holding "X" in column 0 give row1 a span of 2 at rowIndex
        // 2, then row0 a span of 3 at rowIndex 1. The RowSpan == 0 test stops rescans on later
        // rows from counting the same cells twice.
        for (int rowIndex = gvAuctionData.Rows.Count - 1; rowIndex > 0; rowIndex--)
        {
            GridViewRow gvRow = gvAuctionData.Rows[rowIndex];
            GridViewRow gvPreviousRow = gvAuctionData.Rows[rowIndex - 1];
            for (int cellCount = 0; cellCount < gvRow.Cells.Count; cellCount++)
            {

                if (gvRow.Cells[cellCount].Text == gvPreviousRow.Cells[cellCount].Text && gvPreviousRow.Cells[cellCount].RowSpan == 0)
                {

                    if (gvRow.Cells[cellCount].RowSpan == 0)
                    {
                        gvPreviousRow.Cells[cellCount].RowSpan += 2;
                    }
                    else
                    {
                        gvPreviousRow.Cells[cellCount].RowSpan = gvRow.Cells[cellCount].RowSpan + 1;
                    }
                    gvRow.Cells[cellCount].Visible = false;
                }
            }
        }
    }
    /// <summary>
    /// Refreshes only the messages, leaving the auction grids as they are.
    /// </summary>
    protected void Timer2_Tick(object sender, EventArgs e)
    {
        AuctionMessages();
    }

    /// <summary>
    /// Adds hover highlighting to data rows and a "-" hideCol link to each header cell, then hides
    /// any column listed in hiddenColumnIndexes in every row type.
    /// </summary>
    protected void gvAuctionData_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#d3d3d3'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");
            string strAuctionId = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
        }

        //show hide

        if (e.Row.RowType == DataControlRowType.Header)
        {
            for (int columnIndex = 0; columnIndex < e.Row.Cells.Count; columnIndex++)
            {
                LinkButton lb = new LinkButton();
                lb.CommandName = "hideCol";
                lb.CommandArgument = columnIndex.ToString();
                lb.Text = "-";
                lb.CssClass = "gvHideColLink";
                lb.Attributes.Add("title", "Hide Column");
                e.Row.Cells[columnIndex].Controls.AddAt(0, lb);


                // A cell that has child controls renders those controls instead of its Text, so
                // the header text is copied into a Label to stay visible beside the link.
                if (e.Row.Cells[columnIndex].Text.Length > 0)
                {
                    Label lblHeader = new Label();
                    lblHeader.Text = e.Row.Cells[columnIndex].Text;
                    e.Row.Cells[columnIndex].Controls.Add(lblHeader);
                }
            }
        }

        foreach (int columnIndex in hiddenColumnIndexes)
        {
            // Indexes beyond this row's cell count are skipped rather than throwing.
            if (columnIndex < e.Row.Cells.Count)
            {
                e.Row.Cells[columnIndex].Visible = false;
            }
        }
    }
    /// <summary>
    /// Rebuilds the dropdown with a "-1" placeholder followed by one entry per hidden column, named
    /// from columnNames; the dropdown is hidden when no columns are hidden.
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
                GridView1ShowHideColumns.Items.Add(new ListItem(columnNames[columnIndex], columnIndex.ToString()));
            }
        }
        else
            GridView1ShowHideColumns.Visible = false;
    }

    protected void GridView1ShowHideColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder, so picking it does nothing. Removing the index lets the
        // column show again when its rows are next created.
        if (GridView1ShowHideColumns.SelectedIndex > 0)
        {
            int ColIndex = int.Parse(GridView1ShowHideColumns.SelectedValue);
            hiddenColumnIndexes.Remove(ColIndex);
            SetupShowHideColumns();
        }
    }
    /// <summary>
    /// Does the same rebinding as Timer1_Tick, except that it leaves the server time label as it
    /// is.
    /// </summary>
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        BindOnlineAuctions();
        AuctionMessages();
    }

    /// <summary>
    /// Takes the lot id from the text of the row's lnkAuctionId link rather than from DataKeys,
    /// stores it in Session and opens AuctionDetails.aspx in a new window.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            int Index = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvRow = GridView1.Rows[Index];
            LinkButton lb = gvRow.FindControl("lnkAuctionId") as LinkButton;
            string auctionId = lb.Text;

            Session["AuctionIdOrigAdmin"] = auctionId;
            StringBuilder str = new StringBuilder();
            str.Append("<script type=\"text/javascript\">");
            str.Append("window.open(\"AuctionDetails.aspx?auctionid=" + auctionId.ToString() + "\");");
            str.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", str.ToString(), false);
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Headers are rewritten on every data row, and the grid needs at least 11 columns.
            // With a CurrencyID of "EUR", column 8 reads "Opening Price in EUR".
            GridView1.Columns[8].HeaderText = "Opening Price in " + Currency;
            GridView1.Columns[9].HeaderText = "Bid Increment in " + Currency;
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
    /// Copies each cell's text into its tooltip, paints the first data row light green, and paints
    /// cell 1 orange-red when it reads "L1".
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
        if (grvAuctionBiddersRankPreview.Rows.Count > 0 && e.Row.RowType == DataControlRowType.DataRow && e.Row.Cells[1].Text.ToString().Trim() == "L1")
        {
            e.Row.Cells[1].BackColor = Color.OrangeRed;
        }
    }
    /// <summary>
    /// Turns off Timer1 so that no further ticks rebind the page. It then registers the reload
    /// script against the UpOnlineAuction panel, so the script runs after the partial postback;
    /// passing true lets the library add the script tags.
    /// </summary>
    private void ReloadPageAfterClose()
    {
        Timer1.Enabled = false;
        ScriptManager.RegisterStartupScript(UpOnlineAuction, UpOnlineAuction.GetType(), "ReloadAfterClose", "window.location.reload();", true);
    }
}
