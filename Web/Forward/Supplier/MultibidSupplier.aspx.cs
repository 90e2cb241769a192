/*
 * Lists the online auctions for the session's member and purchasing group in a grid with per-row
 * actions: saving a new opening price, toggling an auction's block state, and loading the bidding
 * screen into the parent window's main frame. Columns can be hidden from header links and restored
 * through a drop-down. The hidden indexes live in view state and are shared by RowCommand,
 * RowCreated and the drop-down handler. One AuctionAllOnlinePreview instance is reused, so
 * AuctionId, MemberId or PurchasinggroupId is set on it right before each query.
 * BindOnlineAuctions rebinds the grid after a price change, on each timer tick and on refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using BusinessLayer;
using System.Collections;
using System.Data;
using System.Drawing;



public partial class Forward_Supplier_MultibidSupplier : System.Web.UI.Page
{
    /// <summary>
    /// Display names by grid column position, used to label restorable columns in the drop-down; a
    /// hidden index past the seventh entry makes that lookup throw.
    /// </summary>
    List<String> columnNames = new List<String>
    {
           "AuctionId", "Description", "Opening",
           "CurrentHighest", "CompanyName", "EndTime","BlockAuctions"
    };

    AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    ArrayList arSeller = new ArrayList();

    /// <summary>
    /// The getter returns the list instance stored in view state, so Add and Remove on it change
    /// the stored list. Only when nothing is stored does it hand back a fresh, unsaved list.
    /// </summary>
    private List<int> hiddenColumnIndexes
    {
        get
        {
            if (this.ViewState["hiddenColumnIndexes"] != null)
            {
                return this.ViewState["hiddenColumnIndexes"] as List<int>;
            }
            return new List<int>();
        }
        set
        {
            this.ViewState["hiddenColumnIndexes"] = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the request, so nothing below runs when either session entry is
        // missing or the buyer id is blank.
        if (Session["Buyerid"] == null || Session["PurchasinggroupId"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
        }
        else
        {
            if (Session["Buyerid"].ToString().Trim() == "")
            {
                Response.Redirect("~/Indexlogout.aspx");
            }
        }

        DataTable dd = AuctionAllOnlinePreview.GetOnlineAuctionData();

        // Runs on every request, postbacks included, collecting each online auction's first
        // column.
        for (int i = 0; i < dd.Rows.Count; i++)
        {
            arSeller.Add(dd.Rows[i][0].ToString());
        }

        if (!IsPostBack)
        {
            AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
            AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());

            DataTable dd1 = AuctionAllOnlinePreview.GetSellerName();

            // Takes the first cell of the first row, so an empty seller result throws here.
            lblSellerName.Text = dd1.Rows[0][0].ToString();
            lblofficer.Text = Session["BuyerUserName"].ToString();

            AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());

            DataTable a = new DataTable();
            a = AuctionAllOnlinePreview.GetOnlineAuctionDetailsAdminpg();

            gvAuctionData.DataSource = a;
            gvAuctionData.DataBind();



            // Stores an empty list in view state; without it, hideCol commands would add to a
            // fresh list that is never saved.
            hiddenColumnIndexes = new List<int>();
        }
    }
    #region Methods

    private void SetupShowHideColumns(GridView gridView, Literal showHideColumnsLiteral)
    {
        StringBuilder htmlString = new StringBuilder();

        htmlString.Append("<div class=\"showHideColumnsContainer\">");
        htmlString.Append("<select id=\"");
        htmlString.Append(gridView.ClientID);
        htmlString.Append("_showCols\" onchange=\"javascript:ShowCol('");
        htmlString.Append(gridView.ClientID);
        htmlString.Append("', this.value);\" style=\"display:none;\">");
        htmlString.Append("<option>- Show Column -</option></select></div>");

        showHideColumnsLiteral.Text = htmlString.ToString();
    }

    protected void gvAuctionData_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    protected void btnsubmit_Click(object o, EventArgs e)
    {
        // The clicked button sits in a cell whose parent is the row, so Parent.Parent gives the
        // GridViewRow, and its DataItemIndex becomes the selection.
        gvAuctionData.SelectedIndex = ((GridViewRow)((System.Web.UI.WebControls.Button)o).Parent.Parent).DataItemIndex;
        GridViewRow gvRow = gvAuctionData.SelectedRow;
        int index = Convert.ToInt32(gvAuctionData.SelectedRow.RowIndex.ToString());
        // DataKeys is indexed by row position, so the selected row's RowIndex picks that row's
        // auction id.
        string auctionId = gvAuctionData.DataKeys[index].Value.ToString().Trim();

        AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
        auctionViewOnlinePreview.AuctionId = auctionId;
        TextBox TxtOpening = (TextBox)gvRow.FindControl("TxtOpening");

        // Built before validation from the trimmed entry; for example, 1500 gives "Opening Amount
        // has been changed to 1500.Kindly refresh your bidding screen".
        auctionViewOnlinePreview.Description = "Opening Amount has been changed to " + TxtOpening.Text.Trim() + ".Kindly refresh your bidding screen";
        if (TxtOpening.Text == "")
        {
            ScriptManager.RegisterStartupScript((Page)this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }

        decimal openingPrice;
        // Input that is not a number, such as "abc", shows an alert and nothing is saved.
        if (!decimal.TryParse(TxtOpening.Text.Trim(), out openingPrice))
        {
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should be a valid number');</script>", false);
            return;
        }
        auctionViewOnlinePreview.OpeningPrice = openingPrice;
        auctionViewOnlinePreview.UpdateType = 'O';

        if (TxtOpening.Text == "")
        {
            ScriptManager.RegisterStartupScript((Page)this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }

        // The grid is rebound only when the update reports success; the box is reset to 0 in
        // either case.
        if (auctionViewOnlinePreview.UpdateOpeningBalance())
        {
            ScriptManager.RegisterStartupScript((Page)this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening price is changed to " + TxtOpening.Text + " ');</script>", false);
            BindOnlineAuctions();
        }

        TxtOpening.Text = "0";
    }

    public void BindOnlineAuctions()
    {
        arSeller = new ArrayList();

        // A seller stored in view state narrows the grid to that seller through a one-item list;
        // otherwise the same group-and-member query as the first load runs.
        if (this.ViewState["SelectedSeller"] != null)
        {
            arSeller.Add(this.ViewState["SelectedSeller"].ToString());
            gvAuctionData.DataSource = AuctionAllOnlinePreview.GetTotalOnlineAuctionDetailsAdmin(arSeller);
            gvAuctionData.DataBind();
        }
        else
        {
            AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();

            AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());

            DataTable a = new DataTable();
            a = AuctionAllOnlinePreview.GetOnlineAuctionDetailsAdminpg();

            gvAuctionData.DataSource = a;
            gvAuctionData.DataBind();
        }


    }

    protected void gvAuctionData_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            // For this command, CommandArgument holds the row index, which also indexes DataKeys.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvRow = gvAuctionData.Rows[index];

            string auctionId = gvAuctionData.DataKeys[index].Value.ToString().Trim();
            Session["AuctionIdOrigAdmin"] = auctionId;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<script type=\"text/javascript\">");
            // Sets the location of the frame named main in the parent window, so the bidding
            // screen loads there with the auction id in its query string.
            stringBuilder.Append("window.parent.frames['main'].location=\"AuctionMultibidscreen2.aspx?auctionid=" + auctionId.ToString() + "\";");
            stringBuilder.Append("</script>");
            ScriptManager.RegisterStartupScript((Page)this.Page, GetType(), "script", stringBuilder.ToString(), false);

        }

        // A header hide link carries its column index; the index is appended to the view-state
        // list and takes effect when rows are next created.
        if (e.CommandName == "hideCol")
            hiddenColumnIndexes.Add(int.Parse(e.CommandArgument.ToString()));

        if (e.CommandName == "Block")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvRow = gvAuctionData.Rows[index];
            string divblock = ((Button)gvRow.FindControl("btnblock")).Text;
            // "B" marks a row already blocked (set in RowDataBound), so clicking unblocks it and
            // clears the highlight; any other text blocks it and paints the row wheat.
            if (divblock == "B")
            {
                string auctionId = gvAuctionData.DataKeys[index].Value.ToString().Trim();
                gvRow.BackColor = Color.White;
                AuctionAllOnlinePreview.AuctionId = auctionId;
                AuctionAllOnlinePreview.UnBlockAuctionId();
            }
            else
            {
                string auctionId = gvAuctionData.DataKeys[index].Value.ToString().Trim();
                gvRow.BackColor = Color.Wheat;
                AuctionAllOnlinePreview.AuctionId = auctionId;
                AuctionAllOnlinePreview.BlockAuctionId();
            }
        }
        // Runs after every row command so the restore drop-down matches the current hidden list.
        SetupShowHideColumns();
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        BindOnlineAuctions();
    }
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        Response.Redirect("../HomepageSupplier.aspx");
    }
    protected void gvAuctionData_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string auctionid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));


        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Each data row triggers its own checkBlockauctionid query; a first cell above zero
            // marks the auction blocked, shown by a wheat background and the button text "B".
            AuctionAllOnlinePreview.AuctionId = auctionid;
            DataTable controlpg = AuctionAllOnlinePreview.checkBlockauctionid();
            if (Convert.ToInt32(controlpg.Rows[0][0].ToString()) > 0)
            {
                e.Row.BackColor = Color.Wheat;
                ((Button)e.Row.FindControl("btnblock")).Text = "B";
            }

        }
        // A row whose auction id equals the AuctionIdOrigAdmin view-state value is painted light
        // gray, overriding the wheat set above.
        if (gvAuctionData.Rows.Count > 0 && e.Row.RowType == DataControlRowType.DataRow &&
      this.ViewState["AuctionIdOrigAdmin"] != null && this.ViewState["AuctionIdOrigAdmin"].ToString().Trim() == auctionid.ToString().Trim())
        {
            e.Row.BackColor = Color.LightGray;
        }

    }

    protected void gvAuctionData_RowCreated(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Saves the row's current colour before the hover colour, so mouse-out restores block
            // or selection colours.
            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#d3d3d3'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");
            Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
        }

        if (e.Row.RowType == DataControlRowType.Header)
        {
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                LinkButton lnkHideColumn = new LinkButton();
                lnkHideColumn.CommandName = "hideCol";
                lnkHideColumn.CommandArgument = i.ToString();
                lnkHideColumn.Text = "-";
                lnkHideColumn.CssClass = "gvHideColLink";
                lnkHideColumn.Attributes.Add("title", "Hide Column");

                // AddAt(0) puts the hide link first; because a cell with child controls renders
                // them instead of its Text, any header text is re-added as a Label after the link.
                e.Row.Cells[i].Controls.AddAt(0, lnkHideColumn);

                if (e.Row.Cells[i].Text.Length > 0)
                {
                    Label lblTitle = new Label();
                    lblTitle.Text = e.Row.Cells[i].Text;
                    e.Row.Cells[i].Controls.Add(lblTitle);
                }
            }
        }

        // Applied to every row type, header included, so the whole column disappears; the bounds
        // check skips rows with fewer cells.
        foreach (int columnIndex in hiddenColumnIndexes)
        {
            //ensure this row contains enough cells
            if (columnIndex < e.Row.Cells.Count)
            {
                e.Row.Cells[columnIndex].Visible = false;
            }
        }
    }

    private void SetupShowHideColumns()
    {
        // Rebuilt each time: a placeholder with value -1 comes first, then one item per hidden
        // index labelled from columnNames; the list is hidden when no column is hidden.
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
        {
            GridView1ShowHideColumns.Visible = false;
        }
    }
    protected void GridView1ShowHideColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder, so choosing it does nothing; another choice removes that
        // index, letting the column show again when rows are next created.
        if (GridView1ShowHideColumns.SelectedIndex > 0)
        {
            int columnIndex = int.Parse(GridView1ShowHideColumns.SelectedValue);
            hiddenColumnIndexes.Remove(columnIndex);
            SetupShowHideColumns();
        }
    }

    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        BindOnlineAuctions();
    }
    protected void gvAuctionData_DataBound(object sender, EventArgs e)
    {
        //get your header row
        int tabIndex = 22;
        // Tab indexes start at 22 and run header first, then row by row; with 7 header cells the
        // header gets 22 to 28 and the first data row 29 to 35. Data rows use the header's cell
        // count, and short.Parse throws once the counter passes 32767.
        GridViewRow headerRow = gvAuctionData.HeaderRow;
        if (gvAuctionData.Rows.Count > 0)
        {
            //loop through  header row cells
            for (int i = 0; i < headerRow.Cells.Count; i++)
            {
                TableCell cell = headerRow.Cells[i];
                cell.TabIndex = short.Parse((tabIndex++).ToString());
            }
            //loop through rows and their cells setting the tab Index
            for (int i = 0; i < gvAuctionData.Rows.Count; i++)
            {
                for (int j = 0; j < headerRow.Cells.Count; j++)
                {
                    TableCell cell1 = gvAuctionData.Rows[i].Cells[j];
                    cell1.TabIndex = short.Parse((tabIndex++).ToString());
                }
            }
        }
    }
    #endregion
}
