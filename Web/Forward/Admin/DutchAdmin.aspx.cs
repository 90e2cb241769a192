/*
 * Gives an admin a grid of one seller's auctions, with per-row controls to change the opening
 * amount, block or unblock an auction, open its bid screen, and hide or re-show columns. Page_Load
 * checks the admin session, collects seller ids from the online auction data and, on the first
 * request, fills ddlSellerName from them. Choosing a seller binds gvAuctionData and keeps the
 * seller id in ViewState. BindOnlineAuctions, the timer and the refresh link reuse that id. The
 * grid's row events mark blocked rows, add hide links to the header cells and apply the hidden
 * column indexes kept in ViewState. RowCommand turns clicks on those controls into block, hide and
 * navigation actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BusinessLayer;
using DataAccess;
using System.Data;
using System.Drawing;
using System.Text;
using System.Data.Sql;
using AjaxControlToolkit;

public partial class Forward_Admin_DutchAdmin : System.Web.UI.Page
{

    /// <summary>
    /// Display names for the show-column list, looked up by column index, so index 2 shows as
    /// "Opening"; an index of 7 or more has no entry and throws in SetupShowHideColumns.
    /// </summary>
    private List<string> columnNames = new List<string>() { "AuctionId", "Description", "Opening", "CurrentHighest", "CompanyName", "EndTime", "BlockAuctions" };
    AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    ArrayList arSeller = new ArrayList();

    /// <summary>
    /// The getter returns the stored list object itself, so Add and Remove on it change the saved
    /// state; until Page_Load stores a list on the first request, it returns a new list that is not
    /// kept.
    /// </summary>
    private List<int> hiddenColumnIndexes
    {
        get
        {
            if (ViewState["hiddenColumnIndexes"] != null)
            {
                return (List<int>)ViewState["hiddenColumnIndexes"];
            }
            else
                return new System.Collections.Generic.List<int>();
        }
        set
        {
            ViewState["hiddenColumnIndexes"] = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with only a URL ends the request, so a missing or blank admin id stops
        // the page here.
        if (Session["adminid"] == null || Session["adminid"].ToString().Trim() == "")
        {
            Response.Redirect("~/admin.aspx");
        }

        // Runs on every request, postbacks included; the first column of each row must parse as an
        // int in the binding loop below.
        DataTable atbSeller = AuctionAllOnlinePreview.GetOnlineAuctionData();

        for (int i = 0; i < atbSeller.Rows.Count; i++)
        {
            arSeller.Add(atbSeller.Rows[i][0].ToString());
        }

        if (!IsPostBack)
        {
            if (Session.Count < 0)
            {
                if (Session["adminid"].ToString() == null)
                {
                    Response.Redirect("~/admin.aspx");
                }
                else if (Session["adminid"].ToString().Trim() == "")
                {
                    Response.Redirect("~/admin.aspx");
                }
            }

            // Each pass appends one seller's rows to ddlSellerName, so after the loop the list
            // shows every id's data.
            ddlSellerName.AppendDataBoundItems = true;
            for (int i = 0; i < arSeller.Count; i++)
            {
                int id = int.Parse(arSeller[i].ToString());
                AuctionAllOnlinePreview.MemberId = id;
                DataTable atbSellerdat = AuctionAllOnlinePreview.GetSellerName();

                if (!IsPostBack)
                {
                    ddlSellerName.DataSource = atbSellerdat;
                    ddlSellerName.DataBind();
                }
            }

            // Each fresh visit starts with no hidden columns, and ViewState now holds a list that
            // later postbacks change in place.
            hiddenColumnIndexes = new System.Collections.Generic.List<int>();
        }
    }

    private void SetupShowHideColumns(GridView gridView, Literal showHideColumnsLiteral)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append("<div class=\"showHideColumnsContainer\">");
        sb.Append("<select id=\"");
        sb.Append(gridView.ClientID);
        sb.Append("_showCols\" onchange=\"javascript:ShowCol('");
        sb.Append(gridView.ClientID);
        sb.Append("', this.value);\" style=\"display:none;\">");
        sb.Append("<option>- Show Column -</option>");
        sb.Append("</select>");
        sb.Append("</div>");
        showHideColumnsLiteral.Text = sb.ToString();
    }

    protected void gvAuctionData_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void btnsubmit_Click(object o, System.EventArgs e)
    {
        // The button sits in a cell whose parent is the grid row, so Parent.Parent reaches the row
        // that was clicked.
        gvAuctionData.SelectedIndex = ((GridViewRow)((Button)o).Parent.Parent).DataItemIndex;
        GridViewRow gvr;
        gvr = gvAuctionData.SelectedRow;


        int RowIndex = Convert.ToInt32(gvAuctionData.SelectedRow.RowIndex.ToString());

        String auctionid = gvAuctionData.DataKeys[RowIndex].Value.ToString().Trim();

        AuctionViewOnlinePreview AuctionViewOnline = new AuctionViewOnlinePreview();
        AuctionViewOnline.AuctionId = auctionid;

        TextBox txtopnning = (TextBox)gvr.FindControl("TxtOpening");
        AuctionViewOnline.Description = "Opening Amount has been changed to " + txtopnning.Text.Trim() + ".Kindly refresh your bidding screen";

        // Blank input stops here with an alert, before anything is saved.
        if (txtopnning.Text == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }


        // decimal.TryParse is culture-dependent.
        decimal openingAmount;
        if (!decimal.TryParse(txtopnning.Text.Trim(), out openingAmount))
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount should be a valid number');</script>", false);
            return;
        }
        AuctionViewOnline.OpeningPrice = openingAmount;
        AuctionViewOnline.UpdateType = 'O';

        if (txtopnning.Text == "")
        {

            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }
        else
        {
            // Only a true result shows the confirmation and rebinds the grid for the stored
            // seller; a false result gives no message.
            bool bIsSaved = AuctionViewOnline.UpdateOpeningBalance();

            if (bIsSaved == true)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening price is changed to " + txtopnning.Text + " ');</script>", false);
                BindOnlineAuctions();
            }
        }
        txtopnning.Text = "0";
    }

    /// <summary>
    /// Rebinds the grid for the seller in ViewState["SelectedSeller"], passed as a one-element list
    /// to GetTotalOnlineDutchAuctionDetailsAdmin. Before any seller is chosen the grid is left as
    /// it is.
    /// </summary>
    public void BindOnlineAuctions()
    {
        arSeller = new ArrayList();
        if (ViewState["SelectedSeller"] != null)
        {
            arSeller.Add(ViewState["SelectedSeller"].ToString());
            gvAuctionData.DataSource = AuctionAllOnlinePreview.GetTotalOnlineDutchAuctionDetailsAdmin(arSeller);
            gvAuctionData.DataBind();
        }

    }
    protected void gvAuctionData_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            // CommandArgument is the row's index in the current grid rows, used for both Rows and
            // DataKeys.
            int rfqRowSelected = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvr = gvAuctionData.Rows[rfqRowSelected];

            String auctionid = gvAuctionData.DataKeys[rfqRowSelected].Value.ToString().Trim();

            // The auction id is kept in Session, and the script loads AuctionDutchbidscreen2.aspx
            // with that id as Rfqid into the 'main' frame of the parent window.
            Session["AuctionIdOrigAdmin"] = auctionid;
            StringBuilder str = new StringBuilder();
            str.Append("<script type=\"text/javascript\">");
            str.Append("window.parent.frames['main'].location=\"" + "AuctionDutchbidscreen2.aspx?Rfqid=" + auctionid.ToString() + "\";");
            str.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "script", str.ToString(), false);
        }


        if (e.CommandName == "hideCol")
        {
            // CommandArgument is the header cell index set in RowCreated; the column is hidden
            // from the next time rows are created.
            hiddenColumnIndexes.Add(int.Parse(e.CommandArgument.ToString()));
        }
        if (e.CommandName == "Block")
        {
            int rfqRowSelected = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvr = gvAuctionData.Rows[rfqRowSelected];

            string btntext = ((Button)gvr.FindControl("btnblock")).Text;

            // RowDataBound sets the text "B" on rows whose auction is already blocked, so "B"
            // unblocks and whitens the row; any other text blocks the auction and colours the row
            // wheat.
            if (btntext == "B")
            {
                String auctionid = gvAuctionData.DataKeys[rfqRowSelected].Value.ToString().Trim();
                gvr.BackColor = System.Drawing.Color.White;
                AuctionAllOnlinePreview.AuctionId = auctionid;
                AuctionAllOnlinePreview.UnBlockAuctionId();
            }
            else
            {
                String auctionid = gvAuctionData.DataKeys[rfqRowSelected].Value.ToString().Trim();
                gvr.BackColor = System.Drawing.Color.Wheat;
                AuctionAllOnlinePreview.AuctionId = auctionid;
                AuctionAllOnlinePreview.BlockAuctionId();
            }
        }

        // Runs after every command so the show-column list matches hiddenColumnIndexes.
        SetupShowHideColumns();
    }

    protected void Timer1_Tick(object sender, EventArgs e)
    {
        BindOnlineAuctions();
    }

    protected void lnkLogOut_Click(object sender, EventArgs e)
    {

        Response.Redirect("AdminPage.aspx");
    }

    protected void gvAuctionData_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string auction = e.Row.DataItem == null ? "" : Convert.ToString(DataBinder.Eval(e.Row.DataItem, "Rfqid"));

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            AuctionAllOnlinePreview.AuctionId = auction;
            // The first cell of the first returned row is read as a number; above zero marks the
            // row wheat and sets the button text to "B".
            DataTable dt = AuctionAllOnlinePreview.checkBlockauctionid();

            if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
            {
                e.Row.BackColor = System.Drawing.Color.Wheat;
                ((Button)e.Row.FindControl("btnblock")).Text = "B";
            }
        }
        // Highlight the row if it's clicked
        if (gvAuctionData.Rows.Count > 0)
        {
            // A row whose id matches ViewState["AuctionIdOrigAdmin"] turns light gray, overriding
            // the wheat set above.
            if (e.Row.RowType == DataControlRowType.DataRow && ViewState["AuctionIdOrigAdmin"] != null && ViewState["AuctionIdOrigAdmin"].ToString().Trim() == auction.ToString().Trim())
            {
                e.Row.BackColor = System.Drawing.Color.LightGray;

            }
        }
    }
    protected void gvAuctionData_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Set onmouseover and onmouseout attributes for hover effects
            e.Row.Attributes.Add("onmouseover", "this.originalstyle=this.style.backgroundColor;this.style.backgroundColor='#d3d3d3'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.originalstyle;");

            if (e.Row.DataItem != null)
            {
                string auctionid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "Rfqid"));
            }
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // add the hide me link to the row and build tooltips       

            for (int iCol = 0; iCol < e.Row.Cells.Count; iCol++)
            {
                // add the hide me link                
                LinkButton hideColumnLink = new LinkButton();
                // Clicks on this link reach gvAuctionData_RowCommand as "hideCol" with the cell
                // index.
                hideColumnLink.CommandName = "hideCol";
                hideColumnLink.CommandArgument = iCol.ToString();
                hideColumnLink.Text = "-";
                hideColumnLink.CssClass = "gvHideColLink";
                hideColumnLink.Attributes.Add("title", "Hide Column");

                e.Row.Cells[iCol].Controls.AddAt(0, hideColumnLink);


                // Once the cell holds controls its Text is no longer rendered, so the header text
                // is copied into a Label after the link.
                if (e.Row.Cells[iCol].Text.Length > 0)
                {
                    Label LabelContainer = new Label();
                    LabelContainer.Text = e.Row.Cells[iCol].Text;
                    e.Row.Cells[iCol].Controls.Add(LabelContainer);
                }
            }
        }
        // hide the columns hidden by the user
        foreach (int iColIndex in hiddenColumnIndexes)
        {
            // Applies to every row type, so header and data cells of a column hide together;
            // indexes beyond this row's cells are skipped.
            if (iColIndex < e.Row.Cells.Count)
                e.Row.Cells[iColIndex].Visible = false;
        }
    }

    /// <summary>
    /// Lists the hidden columns in the order they were hidden, after an intro item valued -1, and
    /// hides the list when nothing is hidden. Example: hidden indexes [4, 2] give "-Show Column-",
    /// "CompanyName", "Opening".
    /// </summary>
    private void SetupShowHideColumns()
    {

        GridView1ShowHideColumns.Items.Clear();

        // setup the show hide columns list
        if (hiddenColumnIndexes.Count > 0)
        {
            GridView1ShowHideColumns.Visible = true;
            // add the intro item
            GridView1ShowHideColumns.Items.Add(new ListItem("-Show Column-", "-1"));

            foreach (int col in hiddenColumnIndexes)
            {
                GridView1ShowHideColumns.Items.Add(new ListItem(columnNames[col], col.ToString()));
            }
        }
        else
        {
            GridView1ShowHideColumns.Visible = false;
        }

    }

    protected void ddlSellerName_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The "Select" entry binds nothing and leaves the stored seller unchanged.
        if (ddlSellerName.SelectedValue.ToString() != "Select")
        {
            int rfqSelectedSeller = Convert.ToInt32(ddlSellerName.SelectedValue.ToString());
            AuctionAllOnlinePreview.MemberId = rfqSelectedSeller;

            // The first load for a seller uses GetOnlineDutchAuctionDetailsAdmin, while later
            // refreshes go through BindOnlineAuctions.
            DataTable table = AuctionAllOnlinePreview.GetOnlineDutchAuctionDetailsAdmin();
            gvAuctionData.DataSource = table;
            gvAuctionData.DataBind();
            Session["SelectedSeller"] = Convert.ToInt32(ddlSellerName.SelectedValue.ToString());
            ViewState["SelectedSeller"] = Convert.ToInt32(ddlSellerName.SelectedValue.ToString());

        }
    }



    protected void GridView1ShowHideColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the intro item, so choosing it does nothing.
        if (GridView1ShowHideColumns.SelectedIndex > 0)
        {
            int iColToShow = int.Parse(GridView1ShowHideColumns.SelectedValue);
            hiddenColumnIndexes.Remove(iColToShow);
            // The column shows again when rows are next created, since RowCreated hides only
            // indexes still in the list.
            SetupShowHideColumns();
        }
    }
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        BindOnlineAuctions();
    }
    protected void gvAuctionData_DataBound(object sender, EventArgs e)
    {
        // Tab indexes run from 66 across the header cells, then row by row across the data cells,
        // using the header's cell count. Example: with 7 columns the header gets 66 to 72 and the
        // first data row 73 to 79. short.Parse throws once a number passes 32767.
        int startIndex = 66;
        GridViewRow topRow = gvAuctionData.HeaderRow;
        if (gvAuctionData.Rows.Count > 0)
        {
            for (int k = 0; k < topRow.Cells.Count; k++)
            {
                TableCell tempCell = topRow.Cells[k];
                int tabCounter = startIndex++;

                tempCell.TabIndex = short.Parse(tabCounter.ToString());
            }

            for (int i = 0; i < gvAuctionData.Rows.Count; i++)
            {
                for (int z = 0; z < topRow.Cells.Count; z++)
                {
                    TableCell tempCell = gvAuctionData.Rows[i].Cells[z];
                    int tabCounter = startIndex++;
                    tempCell.TabIndex = short.Parse(tabCounter.ToString());
                }
            }
        }
    }
}
