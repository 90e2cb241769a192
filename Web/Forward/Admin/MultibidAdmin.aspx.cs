/*
 * Gives an admin a grid of auctions for one seller and one of that seller's purchasing groups,
 * with per-row controls to change the opening amount, block or unblock an auction, open its bid
 * screen, and hide or re-show columns. Page_Load checks the admin session and, on the first
 * request, merges the seller-name rows for every seller id into one table for ddlSellerName.
 * Choosing a seller refills ddlpgname. Choosing a group, the timer, the refresh link and a saved
 * opening price all bind the grid from the two current drop-down selections. Row events mark
 * blocked rows, add hide links to the header and apply the hidden column indexes kept in
 * ViewState. RowCommand acts on clicks on those controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;

using BusinessLayer;
using DataAccess;
using System.Data;
using System.Drawing;
using System.Text;
using System.Data.Sql;
using AjaxControlToolkit;

public partial class Forward_Admin_MultibidAdmin : System.Web.UI.Page
{

    /// <summary>
    /// Display names for the show-column list, looked up by column index; index 4 shows as
    /// "CompanyName", and an index of 7 or more has no entry and throws in SetupShowHideColumns.
    /// </summary>
    private List<string> columnNames = new List<string>() { "AuctionId", "Description", "Opening", "CurrentHighest", "CompanyName", "EndTime", "BlockAuctions" };
    AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Refilled with seller ids on every request; Page_Load is the only reader.
    /// </summary>
    ArrayList arSeller = new ArrayList();

    /// <summary>
    /// The getter hands back the stored list object, so Add and Remove on it change ViewState
    /// directly. Before Page_Load stores a list on the first request, it returns a new list that is
    /// not kept.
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
        // Only a missing admin id redirects here, and a blank one passes. Response.Redirect with
        // only a URL ends the request.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }

        // Runs on every request; the first column of each row must parse as an int in the loop
        // below.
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
                    Response.Redirect("adminlogout.aspx");
                }
                else if (Session["adminid"].ToString().Trim() == "")
                {
                    Response.Redirect("adminlogout.aspx");
                }
            }

            // Each pass adds the rows returned for one id in arSeller, and the drop-down is bound
            // once after the loop. ViewState["MemberId"] holds the last id.
            DataTable allSellers = null;
            for (int i = 0; i < arSeller.Count; i++)
            {
                int id = int.Parse(arSeller[i].ToString());
                ViewState["MemberId"] = id;
                AuctionAllOnlinePreview.MemberId = id;
                DataTable atbSellerdat = AuctionAllOnlinePreview.GetSellerName();

                if (!IsPostBack)
                {
                    // Copy gives the first result its own table, so later merges don't change it.
                    // Merge on tables without primary keys appends rows, so a name returned for
                    // two ids appears twice.
                    if (allSellers == null)
                        allSellers = atbSellerdat.Copy();
                    else
                        allSellers.Merge(atbSellerdat);
                }
            }

            // With no seller ids the drop-down is left unbound.
            if (allSellers != null)
            {
                ddlSellerName.DataSource = allSellers;
                ddlSellerName.DataBind();
            }

            // Each fresh visit starts with no hidden columns and a list in ViewState for later
            // postbacks to change.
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
        // The button's parent is a cell whose parent is the grid row, so Parent.Parent finds the
        // clicked row.
        gvAuctionData.SelectedIndex = ((GridViewRow)((Button)o).Parent.Parent).DataItemIndex;
        GridViewRow gvr;
        gvr = gvAuctionData.SelectedRow;


        int RowIndex = Convert.ToInt32(gvAuctionData.SelectedRow.RowIndex.ToString());

        // DataKeys holds each row's auction id, read by the row's index.
        String auctionid = gvAuctionData.DataKeys[RowIndex].Value.ToString().Trim();

        AuctionViewOnlinePreview AuctionViewOnline = new AuctionViewOnlinePreview();
        AuctionViewOnline.AuctionId = auctionid;

        TextBox txtopnning = (TextBox)gvr.FindControl("TxtOpening");
        AuctionViewOnline.Description = "Opening Amount has been changed to " + txtopnning.Text.Trim() + ".Kindly refresh your bidding screen";

        // Blank input stops with an alert before anything is saved.
        if (txtopnning.Text == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }


        // decimal.TryParse uses the current culture and rejects text such as "12a".
        decimal openingPrice;
        if (!decimal.TryParse(txtopnning.Text.Trim(), out openingPrice))
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount should be a valid number');</script>", false);
            return;
        }
        AuctionViewOnline.OpeningPrice = openingPrice;
        // Update type 'O' is sent along with the opening price through UpdateOpeningBalance.
        AuctionViewOnline.UpdateType = 'O';

        if (txtopnning.Text == "")
        {

            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", false);
            return;
        }
        else
        {
            // Only a true result shows the confirmation and rebinds the grid; a false result shows
            // nothing.
            bool bIsSaved = AuctionViewOnline.UpdateOpeningBalance();

            if (bIsSaved == true)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Opening price is changed to " + txtopnning.Text + " ');</script>", false);
                BindOnlineAuctions();
            }
        }
        // Runs after any attempt that passed validation, saved or not.
        txtopnning.Text = "0";
    }

    /// <summary>
    /// Binds the grid for the seller and purchasing group chosen in the two drop-downs, and stores
    /// the seller id in Session and ViewState. A missing seller or group shows an alert and empties
    /// the grid. Timer1_Tick calls this, so an unfinished selection raises the alert on every tick.
    /// </summary>
    public void BindOnlineAuctions()
    {
        if (ddlSellerName.SelectedValue == "Select" || string.IsNullOrEmpty(ddlSellerName.SelectedValue))
        {
            // Display an alert message if no seller is selected
            ScriptManager.RegisterStartupScript(this, this.GetType(), "alertMessage", "alert('Please select Seller Name first.');", true);
            // Index 0 is the "Select PG Name" item that ddlSellerName_SelectedIndexChanged
            // inserts.
            ddlpgname.SelectedIndex = 0; // Reset PG Name selection
            gvAuctionData.DataSource = null;
            gvAuctionData.DataBind();
            return;
        }

        // Ensure PG Name is selected
        if (ddlpgname.SelectedValue == "Select" || string.IsNullOrEmpty(ddlpgname.SelectedValue))
        {
            // Display an alert message if no PG Name is selected
            ScriptManager.RegisterStartupScript(this, this.GetType(), "alertMessage", "alert('Please select PG group.');", true);
            gvAuctionData.DataSource = null;
            gvAuctionData.DataBind();
            return;
        }





        // Both selections are set on the shared AuctionAllOnlinePreview object before
        // GetOnlineAuctionDetailsAdminNew is called.
        AuctionAllOnlinePreview.MemberId = (Convert.ToInt32(ddlSellerName.SelectedValue));
        AuctionAllOnlinePreview.PurchasinggroupId = ddlpgname.SelectedValue.ToString();
        DataTable table = AuctionAllOnlinePreview.GetOnlineAuctionDetailsAdminNew();

        gvAuctionData.DataSource = table;
        gvAuctionData.DataBind();
        Session["SelectedSeller"] = Convert.ToInt32(ddlSellerName.SelectedValue);
        ViewState["SelectedSeller"] = Convert.ToInt32(ddlSellerName.SelectedValue);

    }
    protected void gvAuctionData_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            // CommandArgument is the row's index in the current grid rows, used for Rows and
            // DataKeys alike.
            int rfqRowSelected = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvr = gvAuctionData.Rows[rfqRowSelected];

            String auctionid = gvAuctionData.DataKeys[rfqRowSelected].Value.ToString().Trim();

            // The id is kept in Session, and the script loads AuctionMultibidscreen2.aspx with
            // that id as auctionid into the 'main' frame of the parent window.
            Session["AuctionIdOrigAdmin"] = auctionid;
            StringBuilder str = new StringBuilder();
            str.Append("<script type=\"text/javascript\">");
            str.Append("window.parent.frames['main'].location=\"" + "AuctionMultibidscreen2.aspx?auctionid=" + auctionid.ToString() + "\";");
            str.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "script", str.ToString(), false);
        }


        if (e.CommandName == "hideCol")
        {
            // CommandArgument is the header cell index set in RowCreated; the cell is hidden from
            // the next row creation onward.
            hiddenColumnIndexes.Add(int.Parse(e.CommandArgument.ToString()));
        }
        if (e.CommandName == "Block")
        {
            int rfqRowSelected = Convert.ToInt32(e.CommandArgument);
            GridViewRow gvr = gvAuctionData.Rows[rfqRowSelected];

            string btntext = ((Button)gvr.FindControl("btnblock")).Text;

            // "B" is the text RowDataBound gives blocked rows, so it leads to unblock and a white
            // row; any other text blocks the auction and turns the row wheat.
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

        // Runs after every command so the show-column list reflects hiddenColumnIndexes.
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
        string auction = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            AuctionAllOnlinePreview.AuctionId = auction;
            // Checked for each data row; the first cell of the first returned row is read as a
            // number, and above zero marks the row wheat and labels its button "B".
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
            // A row whose auction id matches ViewState["AuctionIdOrigAdmin"] turns light gray,
            // overriding the wheat set above.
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

            string auctionid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // add the hide me link to the row and build tooltips       

            for (int iCol = 0; iCol < e.Row.Cells.Count; iCol++)
            {
                // add the hide me link                
                LinkButton hideColumnLink = new LinkButton();
                // Clicks reach gvAuctionData_RowCommand as "hideCol" with this cell's index.
                hideColumnLink.CommandName = "hideCol";
                hideColumnLink.CommandArgument = iCol.ToString();
                hideColumnLink.Text = "-";
                hideColumnLink.CssClass = "gvHideColLink";
                hideColumnLink.Attributes.Add("title", "Hide Column");

                e.Row.Cells[iCol].Controls.AddAt(0, hideColumnLink);


                // A cell that holds controls no longer renders its Text, so the header text moves
                // into a Label after the link.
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
            // Runs for every row type, so a hidden column loses its header and data cells
            // together; indexes beyond this row's cells are skipped.
            if (iColIndex < e.Row.Cells.Count)
                e.Row.Cells[iColIndex].Visible = false;
        }
    }

    /// <summary>
    /// Lists the hidden columns in the order they were hidden, after an intro item valued -1, and
    /// hides the list when nothing is hidden. Example: hidden indexes [5] give "-Show Column-" and
    /// "EndTime".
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
        // Emptied first so no groups from a previously chosen seller remain; the grid is not
        // rebound here.
        ddlpgname.Items.Clear();

        if (ddlSellerName.SelectedValue != "Select" && !string.IsNullOrEmpty(ddlSellerName.SelectedValue))
        {
            int rfqSelectedSeller = Convert.ToInt32(ddlSellerName.SelectedValue);
            AuctionAllOnlinePreview.MemberId = rfqSelectedSeller;

            // Group rows supply purchasinggroupid as the item value and pgname as the text. The
            // placeholder inserted after this has an empty value, which the IsNullOrEmpty checks
            // treat as no group.
            DataTable apgname = AuctionAllOnlinePreview.GetPGNameadmin();
            ddlpgname.DataSource = apgname;
            ddlpgname.DataValueField = "purchasinggroupid";
            ddlpgname.DataTextField = "pgname";
            ddlpgname.DataBind();
        }

        // Add the "Select PG Name" item with an empty value
        ddlpgname.Items.Insert(0, new ListItem("Select PG Name", ""));

    }



    protected void GridView1ShowHideColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the intro item and is ignored.
        if (GridView1ShowHideColumns.SelectedIndex > 0)
        {
            int iColToShow = int.Parse(GridView1ShowHideColumns.SelectedValue);
            hiddenColumnIndexes.Remove(iColToShow);
            // The column reappears at the next row creation, since RowCreated hides only indexes
            // still listed.
            SetupShowHideColumns();
        }
    }
    protected void lnkrefresh_Click(object sender, EventArgs e)
    {
        BindOnlineAuctions();
    }
    protected void gvAuctionData_DataBound(object sender, EventArgs e)
    {
        // Tab indexes run from 66 across the header cells, then row by row across the data cells.
        // Example: with 7 columns the header gets 66 to 72 and the second data row 80 to 86.
        // short.Parse throws past 32767.
        int startIndex = 66;
        GridViewRow topRow = gvAuctionData.HeaderRow;
        if (gvAuctionData.Rows.Count > 0)
        {
            for (int k = 0; k < topRow.Cells.Count;k++)
            {
                TableCell tempCell = topRow.Cells[k];
                int tabCounter = startIndex++;

                tempCell.TabIndex = short.Parse(tabCounter.ToString());
            }

            for (int i = 0; i < gvAuctionData.Rows.Count;i++)
            {
                for(int z=0;z<topRow.Cells.Count;z++)
                {
                    TableCell tempCell = gvAuctionData.Rows[i].Cells[z];
                    int tabCounter = startIndex++;
                    tempCell.TabIndex = short.Parse(tabCounter.ToString());
                }
            }
        }
    }


    /// <summary>
    /// Repeats the checks and binding of BindOnlineAuctions, so choosing a group loads the grid at
    /// once.
    /// </summary>
    protected void ddlpgname_SelectedIndexChanged(object sender, EventArgs e)
{
    // Ensure Seller Name is selected
    if (ddlSellerName.SelectedValue == "Select" || string.IsNullOrEmpty(ddlSellerName.SelectedValue))
    {
        // Display an alert message if no seller is selected
        ScriptManager.RegisterStartupScript(this, this.GetType(), "alertMessage", "alert('Please select Seller Name first.');", true);
        ddlpgname.SelectedIndex = 0; // Reset PG Name selection
        gvAuctionData.DataSource = null;
        gvAuctionData.DataBind();
        return;
    }

    // Ensure PG Name is selected
    if (ddlpgname.SelectedValue == "Select" || string.IsNullOrEmpty(ddlpgname.SelectedValue))
    {
        // Display an alert message if no PG Name is selected
        ScriptManager.RegisterStartupScript(this, this.GetType(), "alertMessage", "alert('Please select PG group.');", true);
        gvAuctionData.DataSource = null;
        gvAuctionData.DataBind();
        return;
    }

    







    AuctionAllOnlinePreview.MemberId = (Convert.ToInt32(ddlSellerName.SelectedValue));
    AuctionAllOnlinePreview.PurchasinggroupId = ddlpgname.SelectedValue.ToString();
    DataTable table = AuctionAllOnlinePreview.GetOnlineAuctionDetailsAdminNew();
    gvAuctionData.DataSource = table;
    gvAuctionData.DataBind();
    Session["SelectedSeller"] = Convert.ToInt32(ddlSellerName.SelectedValue);
    ViewState["SelectedSeller"] = Convert.ToInt32(ddlSellerName.SelectedValue);
}
}
