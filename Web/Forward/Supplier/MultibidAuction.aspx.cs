/*
 * Shows the signed-in supplier's registered multibid auctions in a grid and lets them record an
 * Accept, Confirm Later or Reject opinion per row. It also lets them hide and restore grid
 * columns. BindRegisteredAuctions fills the grid and sets column visibility from quantity and EMD
 * settings; it runs on the first request and again after a submission, a timer tick or a refresh
 * click. Hidden column indexes live in view state: header links add to the list, RowCreated hides
 * matching cells as rows are built, and a drop-down built from the list brings columns back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

public partial class Forward_Supplier_MultibidAuction : System.Web.UI.Page
{
    private DataTable dtEMDStatus;
    BusinessLayer.AuctionInProgressPreview auctionInProgressPreview = new BusinessLayer.AuctionInProgressPreview();
    BusinessLayer.AuctionBidPreview auctionBidPreview = new BusinessLayer.AuctionBidPreview();
    BusinessLayer.AuctionMultiBidPreview auctionMultiBidPreview = new BusinessLayer.AuctionMultiBidPreview();
    BusinessLayer.GetAuctionDeatails getaucdet = new BusinessLayer.GetAuctionDeatails();
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    BusinessLayer.AuctionViewOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();

    /// <summary>
    /// When view state has no entry, the getter returns a new list that is not stored. Page_Load
    /// therefore saves an empty list first, after which Add and Remove act on the stored list
    /// itself.
    /// </summary>
    private List<int> hiddenColumnIndexes
    {
        get
        {
            if (ViewState["hiddenColumnIndexes"] != null)
                return (List<int>)ViewState["hiddenColumnIndexes"];
            return new List<int>();
        }
        set
        {
            ViewState["hiddenColumnIndexes"] = value;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack == false)
        {
            // Binding happens only on the first request. On postbacks the grid rows come back from
            // view state.
            if (Session.Count > 0)
            {
                if (Session["Buyerid"] != null)
                {
                    hiddenColumnIndexes = new List<int>();
                    BindRegisteredAuctions();
                }
            }
            else
            {
                if ("".Equals(Session["Buyerid"]))
                {
                    Response.Redirect("~/Indexlogout.aspx");
                }
                else
                {
                    Response.Redirect("~/Indexlogout.aspx");
                }
            }

        }
    }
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

    public void BindRegisteredAuctions()
    {
        dtEMDStatus = new DataTable();
        if (Session["Buyerid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
        }
        else
        {
            auctionInProgressPreview.AccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
            viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
            auctionInProgressPreview.PurchasingGroupId = Convert.ToString(Session["PurchasingGroupId"].ToString());
            viewRegisterAuctions.PurchasingGroupId = Convert.ToString(Session["PurchasingGroupId"].ToString());
            dtEMDStatus = viewRegisterAuctions.getEMDStatus();
            DataTable Dt = new DataTable();
            Dt = auctionInProgressPreview.GetRegisteredAuctionDetailsSupplierMultibid();
            DataTable dt1 = viewRegisterAuctions.getqtyStatus();


            // A first cell of "0" in the quantity status shows column 3, and any other value hides
            // it. The table must have a row, or Rows[0] throws.
            if (dt1.Rows[0][0].ToString() == "0")
            {
                gvMultibid.Columns[3].Visible = true; // 3 for qty
            }
            else
            {
                gvMultibid.Columns[3].Visible = false; // 3 for qty
            }

            // With no auctions, one blank row is bound so the grid still renders. Its cells are
            // then merged into a single cell spanning every column to carry the message; for
            // example, 13 cells become one cell with ColumnSpan 13.
            if (Dt.Rows.Count > 0)
            {
                gvMultibid.DataSource = Dt;
                gvMultibid.DataBind();
            }
            else
            {
                Dt.Rows.Add(Dt.NewRow());
                gvMultibid.DataSource = Dt;
                gvMultibid.DataBind();
                int columncount = gvMultibid.Rows[0].Cells.Count;
                gvMultibid.Rows[0].Cells.Clear();
                gvMultibid.Rows[0].Cells.Add(new TableCell());
                gvMultibid.Rows[0].Cells[0].ColumnSpan = columncount;
                gvMultibid.Rows[0].Cells[0].Text = "No Auctions currently online";
            }
        }
        // The EMD column, index 2, is hidden when there is no EMD status row or the status reads
        // Disable. This check runs after binding, on the empty-grid path too.
        if (dtEMDStatus.Rows.Count == 0 || dtEMDStatus.Rows[0]["emdstatus"].ToString() == "Disable")
        {
            gvMultibid.Columns[2].Visible = false;
        }
    }
    protected void btnsubmit_Click(object o, EventArgs e)
    {

        // The clicked button sits in a cell whose parent is the grid row, so Parent.Parent reaches
        // the row holding that auction's opinion drop-down.
        gvMultibid.SelectedIndex = (((GridViewRow)((Button)o).Parent.Parent).DataItemIndex);
        GridViewRow gvr = gvMultibid.SelectedRow;
        int Index = Convert.ToInt32(gvMultibid.SelectedRow.RowIndex.ToString());
        string auctionid = gvMultibid.DataKeys[Index].Value.ToString().Trim();
        DropDownList ddlopinion = (DropDownList)gvr.FindControl("ddlOpinion");
        getaucdet.AuctionId = auctionid.ToString();
        string opinion;
        // Accept maps to Y and Confirm Later to conf; any other selection is stored as rej. These
        // are the same codes AuctionOverPreview passes on as dec.
        if (ddlopinion.SelectedValue.ToString() == "Accept")
        {
            opinion = "Y";
        }
        else if (ddlopinion.SelectedValue.ToString() == "Confirm Later")
        {
            opinion = "conf";
        }

        else
        {
            opinion = "rej";
        }
        getaucdet.Opinion = opinion.ToString();
        getaucdet.InsertOpinion();


        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your decision submitted sucessfully');</script>", false);
        // Rebinding reloads the grid from the business layer after the opinion is inserted.
        BindRegisteredAuctions();




    }
    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataTable dt = new DataTable();
            // Each data row makes its own details lookup to put the auction description in the id
            // link's tooltip.
            LinkButton lb = (LinkButton)e.Row.Cells[1].FindControl("lnkAuctionId");

            dt = new DataTable();
            string auctionid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            viewRegisterAuctions.Auctionid = auctionid;
            dt = viewRegisterAuctions.getAuctionDetails();
            if (dt.Rows.Count > 0)
            {
                lb.ToolTip = dt.Rows[0]["description"].ToString();
            }
            // Empty BoundField cells render as &nbsp;, so both that and the empty string are
            // skipped. Other text in cells 6, 8, 10 and 12 must parse as a decimal and is
            // reformatted with the n format; for example, 1234567.5 becomes 1,234,567.50 under
            // en-US.
            if (e.Row.Cells[6].Text != "" && e.Row.Cells[6].Text != "&nbsp;")
            {
                decimal decimalValue = Convert.ToDecimal(e.Row.Cells[6].Text.ToString());
                string sqlformat = string.Format("{0:n}", decimalValue);
                e.Row.Cells[6].Text = sqlformat;
            }

            if (e.Row.Cells[8].Text.ToString() != "" && e.Row.Cells[8].Text != "&nbsp;")
            {
                decimal decimalValue = Convert.ToDecimal(e.Row.Cells[8].Text.ToString());
                string sqlformat = string.Format("{0:n}", decimalValue);
                e.Row.Cells[8].Text = sqlformat;
            }

            if (e.Row.Cells[10].Text != "" && e.Row.Cells[10].Text != "&nbsp;")
            {
                decimal decimalValue = Convert.ToDecimal(e.Row.Cells[10].Text.ToString());
                string sqlformat = string.Format("{0:n}", decimalValue);
                e.Row.Cells[10].Text = sqlformat;
            }



            if (e.Row.Cells[12].Text.ToString() != "" && e.Row.Cells[12].Text != "&nbsp;")
            {
                decimal decimalValue = Convert.ToDecimal(e.Row.Cells[12].Text.ToString());
                string sqlformat = string.Format("{0:n}", decimalValue);
                e.Row.Cells[12].Text = sqlformat;
            }

        }


    }
    protected void gvMultibid_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "Select")
        {
            int Index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvMultibid.Rows[Index];
            GridViewRow gvr = gvMultibid.Rows[Index];

            Button btnSubmit = (Button)gvr.FindControl("btnSubmit");

            DropDownList ddlopinion = (DropDownList)gvr.FindControl("ddlOpinion");


            string auctionid = gvMultibid.DataKeys[Index].Value.ToString().Trim();



            auctionMultiBidPreview.AuctionId = auctionid;
            string endtime = auctionMultiBidPreview.Validateendtime();
            // Only an end-time result of "1" enables the row's submit button and opinion
            // drop-down. Any other result leaves them as they were.
            if (endtime == "1")
            {
                btnSubmit.Enabled = true;
                ddlopinion.Enabled = true;
            }

        }

        if (e.CommandName == "AuctionID")
        {
            int Index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvMultibid.Rows[Index];

            string auctionid = gvMultibid.DataKeys[Index].Value.ToString().Trim();
            // The auction id is written into a startup script that opens AuctionDetails.aspx in a
            // new window once the response loads.
            StringBuilder builder = new StringBuilder();
            builder.Append("<script type=\"text/javascript\">");
            builder.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + auctionid.ToString() + "\");");
            builder.Append("</script>");

            ScriptManager.RegisterStartupScript(Page, GetType(), "temp", builder.ToString(), false);

        }

        if (e.CommandName == "hideCol")
        {
            int columnIndex = int.Parse(e.CommandArgument.ToString());
            // The index is the header cell position set on the hide link in RowCreated. It is
            // added to the view-state list, and the same column can be added more than once.
            hiddenColumnIndexes.Add(columnIndex);
        }
        // The show-column drop-down is rebuilt after every row command, whatever its name.
        SetupShowHideColumns();
    }

    /// <summary>
    /// Display names by column index, used only for the show-column drop-down. A hidden index must
    /// be below 13 to have a name here.
    /// </summary>
    private List<string> columnNames = new List<string>(new string[] { "AuctionId","Description", "Quantity", "UOM", "Location", "OpeningBid", "Endtime", "Amount1", "Bidder1", "Amount2", "Bidder2", "Amount3", "Bidder3" });

    protected void lblLogout_Click(object sender, EventArgs e)
    {
        Response.Redirect("..\\HomepageSupplier.aspx");
    }
    /// <summary>
    /// Each timer tick rebinds the grid, so its content is reloaded without a full page request.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        BindRegisteredAuctions();
    }
    protected void gvMultibid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // Each header cell gets a "-" link whose command argument is its own index. Clicking
            // it raises hideCol through RowCommand.
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                LinkButton linkHide = new LinkButton();
                linkHide.CommandName = "hideCol";
                linkHide.CommandArgument = i.ToString();
                linkHide.Text = "-";
                linkHide.CssClass = "gvHideColLink";
                linkHide.Attributes.Add("title", "Hide Column");
                e.Row.Cells[i].Controls.AddAt(0, linkHide);
                // Once a control is added, a cell renders its controls instead of its Text, so the
                // header text is copied into a label to stay visible.
                if (e.Row.Cells[i].Text.Length > 0)
                {
                    Label label = new Label();
                    label.Text = e.Row.Cells[i].Text;
                    e.Row.Cells[i].Controls.Add(label);
                }
            }
        }
        // This runs for every row type, header and data alike, so a hidden index hides the whole
        // column. Indexes past a row's cell count are ignored, as in the merged empty-grid row.
        foreach (int columnIndex in hiddenColumnIndexes)
        {
            if (columnIndex < e.Row.Cells.Count)
            {
                e.Row.Cells[columnIndex].Visible = false;
            }
        }
    }
    private void SetupShowHideColumns()
    {

        // Item 0 is a placeholder with value -1, followed by one entry per hidden index. The loop
        // removes an item whose text equals the next item's, so consecutive repeats of one column
        // show once.
        GridView1ShowHideColumns.Items.Clear();
        if (hiddenColumnIndexes.Count > 0)
        {
            GridView1ShowHideColumns.Visible = true;
            GridView1ShowHideColumns.Items.Add(new ListItem("-Show Column-", "-1"));
            foreach (int columnIndex in hiddenColumnIndexes)
            {
                GridView1ShowHideColumns.Items.Add(new ListItem(columnNames[columnIndex], columnIndex.ToString()));
            }
            for (int i = 0; i < GridView1ShowHideColumns.Items.Count; i++)
            {
                if (GridView1ShowHideColumns.Items.Count != 1 && i != GridView1ShowHideColumns.Items.Count - 1)
                {
                    if (GridView1ShowHideColumns.Items[i].ToString() == GridView1ShowHideColumns.Items[i + 1].ToString())
                        GridView1ShowHideColumns.Items.RemoveAt(i);
                }
            }


        }
        else
        {
            GridView1ShowHideColumns.Visible = false;
        }
    }

    protected void GridView1ShowHideColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // SelectedIndex 0 is the placeholder, so only real columns are restored. Remove drops just
        // the first matching index.
        if (GridView1ShowHideColumns.SelectedIndex > 0)
        {
            int columnIndex = int.Parse(GridView1ShowHideColumns.SelectedValue);
            hiddenColumnIndexes.Remove(columnIndex);
            SetupShowHideColumns();
        }
    }
    protected void gvMultibid_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // An empty handler is enough here, because a GridView bound through DataSource throws on
        // RowUpdating when nothing handles the event.
        return;
    }
    protected void OnTimeout(object source, EventArgs e)
    {
        Response.Redirect("~/IndexLogout.aspx");

    }
    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
        BindRegisteredAuctions();

    }
}
