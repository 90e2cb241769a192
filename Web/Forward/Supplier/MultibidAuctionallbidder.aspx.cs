/*
 * Shows one auction's item details and tax rows, the bids each bidder placed, and a line chart
 * with one series per bidder. On first load with a Buyerid, BindauctionItemDetails fills the
 * labels and tax grid from the AuctionId query string. BindRegisteredAuctions then binds
 * gvMultibid, stores the auction id in ViewState and calls Compare to build the chart. The timer,
 * the refresh link and decision submits all rerun BindRegisteredAuctions. Each header cell gets a
 * "-" link that raises a hideCol command.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using BusinessLayer;


public partial class Forward_Supplier_MultibidAuctionallbidder : System.Web.UI.Page
{   
    AuctionInProgressPreview auctionInProgressPreview = new AuctionInProgressPreview();
    AuctionItemDetailsPreview auctionItemDetailsPreview = new AuctionItemDetailsPreview();
    AuctionBidPreview auctionBidPreview = new AuctionBidPreview();
    AuctionMultiBidPreview auctionMultiBidPreview = new AuctionMultiBidPreview();
    GetAuctionDeatails getaucdet = new GetAuctionDeatails();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    System.Data.DataTable dtEMDStatus;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
         {

           
             // If the session has values but no Buyerid, neither branch runs, and the page renders
             // with no data bound.
             if (Session.Count > 0)
                {
                    if (Session["Buyerid"] != null)
                    {
                    
                        BindauctionItemDetails();
                        BindRegisteredAuctions();
                    }
                }
                else
                {
                    // With an empty session, both inner branches send the user to the logout page.
                    if ((Session["Buyerid"] as string) == "")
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
    public void  BindRegisteredAuctions()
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
            // The AuctionId query value must be present, since ToString on a missing value throws.
            auctionInProgressPreview.Auctionid = Request.QueryString["AuctionId"].ToString();
            DataTable dtabAllInProgressAuctions = new DataTable();

            dtabAllInProgressAuctions = auctionInProgressPreview.Getdetailofbidderbid();
            DataTable qtystatus = viewRegisterAuctions.getqtyStatus();

            if (dtabAllInProgressAuctions.Rows.Count > 0)
            {

                gvMultibid.DataSource = dtabAllInProgressAuctions;
                gvMultibid.DataBind();

            }
            else
            {
                // With no bids, a blank row is bound and its cells are collapsed into one message
                // cell spanning every column.
                dtabAllInProgressAuctions.Rows.Add(dtabAllInProgressAuctions.NewRow());
                gvMultibid.DataSource = dtabAllInProgressAuctions;

                gvMultibid.DataBind();
                int TotalColumns = gvMultibid.Rows[0].Cells.Count;
                gvMultibid.Rows[0].Cells.Clear();
                gvMultibid.Rows[0].Cells.Add(new TableCell());
                gvMultibid.Rows[0].Cells[0].ColumnSpan = TotalColumns;
                gvMultibid.Rows[0].Cells[0].Text = "No Auctions currently online";
            }


            // Query string lookup is case-insensitive, so this reads the same value as AuctionId.
            // Storing it in ViewState makes Compare's ViewState.Count check pass and gives it the
            // id.
            this.ViewState["Auctionid"] = Request.QueryString["Auctionid"].ToString(); 

            Compare();
        }
    }
     public void Compare()
     {
         // ViewState also holds the item values saved by BindauctionItemDetails, so the count can
         // be nonzero even before Auctionid is set.
         if (ViewState.Count > 0)
         {
        AuctionInProgressPreview auctionInProgressPreview = new AuctionInProgressPreview();
         DataTable dtGraphmultibid = new DataTable();
         DataTable dtbidders = new DataTable();
         string auctionidgraph = ViewState["Auctionid"].ToString();
         auctionInProgressPreview.AuctionforsinglegraphId = ViewState["Auctionid"].ToString();
         dtbidders = auctionInProgressPreview.getbidderlist();
         for (int a = 0; a < dtbidders.Rows.Count; a++)
         {

             // Column 1 of each bidder row is both the filter for that bidder's bid rows and the
             // series name.
             auctionInProgressPreview.BuyerRegforsinglegraphId = dtbidders.Rows[a][1].ToString();
             dtGraphmultibid = auctionInProgressPreview.getSinglelinesuppliergraph();

             // The arrays are sized to this bidder's rows. Column 3 becomes the category label and
             // column 2 the plotted value.
             string[] categoryNames = new string[dtGraphmultibid.Rows.Count];
             decimal[] productsSold = new decimal[dtGraphmultibid.Rows.Count];
             string[] authorsName = new string[dtGraphmultibid.Rows.Count];

             for (int i = 0; i < dtGraphmultibid.Rows.Count; i++)
             {
                 categoryNames[i] = dtGraphmultibid.Rows[i][3].ToString();
                 // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                 // number, before the cast back to decimal: 12.7 plots as 13 and 12.5 as 12.
                 productsSold[i] = (decimal)Convert.ToInt32(dtGraphmultibid.Rows[i][2]);
                 authorsName[i] = dtGraphmultibid.Rows[i][1].ToString();
             }


             // One series per bidder is appended to LineChart1's series collection.
             LineChartSeriesCollection lines = LineChart1.Series;
             LineChartSeries line1 = new LineChartSeries();
             line1.Name = dtbidders.Rows[a][1].ToString();
             line1.Data = productsSold;
             lines.Add(line1);



             // The category axis is reassigned on each pass, so the labels come from the last
             // bidder's rows. For example, with bidder A having 3 bids and bidder B having 2, the
             // axis shows B's 2 labels.
             LineChart1.CategoriesAxis = String.Join(",", categoryNames);

             LineChart1.Visible = true;
         }
         }
     }
     /// <summary>
     /// Fills the item labels and tax grid for the auction in the query string, and shows the
     /// quantity labels only when the hide-quantity status allows it.
     /// </summary>
     public void BindauctionItemDetails()
     {
         auctionItemDetailsPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
         DataTable dtbAllInProgressAuctions = new DataTable();
         BLAuctionItemUpdate bl = new BLAuctionItemUpdate();
         bl.AuctionId = Request.QueryString["AuctionId"].ToString();
         DataTable tablePercent = new DataTable();
         tablePercent = bl.GetPercentVal();

         DataTable hideqty = bl.gethideqtystatus();

         // A first status cell of "0" shows the quantity labels; any other value hides them. The
         // lookup must return at least one row.
         if (hideqty.Rows[0][0].ToString() == "0")
         {
             lblQuantity.Visible = true;
             lblqt.Visible = true;
         }
         else
         {
             lblQuantity.Visible = false;
             lblqt.Visible = false;
         }


         dtbAllInProgressAuctions = auctionItemDetailsPreview.BindAAuctionItemDetails();
         lblAuctionId.Text = Request.QueryString["AuctionId"].ToString();
         // The labels and the ItemName, Description and StartTime ViewState entries are filled
         // only when the item lookup returns a row; the tax grid is bound either way.
         if (dtbAllInProgressAuctions.Rows.Count > 0)
         {

             lblSellerName.Text = dtbAllInProgressAuctions.Rows[0]["icname"].ToString();
             lblDescription.Text = dtbAllInProgressAuctions.Rows[0]["Description"].ToString();
             ViewState["ItemName"] = dtbAllInProgressAuctions.Rows[0]["ItemName"].ToString();
             ViewState["Description"] = dtbAllInProgressAuctions.Rows[0]["Description"].ToString();
             ViewState["StartTime"] = dtbAllInProgressAuctions.Rows[0]["StartTime"].ToString();
             lblItemCategory.Text = dtbAllInProgressAuctions.Rows[0]["SubCatDesc"].ToString();

             // Only "Y" after trimming gives YES; any other value, including empty, shows NO.
             if (dtbAllInProgressAuctions.Rows[0]["ItemUse"].ToString().Trim() =="Y" )
             {
                 lblUseOfItem.Text = "YES";
             }
             else
             {
                 lblUseOfItem.Text = "NO";
             }
             lblLocation.Text = dtbAllInProgressAuctions.Rows[0]["Location"].ToString();
             lblSize.Text = dtbAllInProgressAuctions.Rows[0]["Size"].ToString();
             lblWeight.Text = dtbAllInProgressAuctions.Rows[0]["Weight"].ToString();
             lblQuantity.Text = dtbAllInProgressAuctions.Rows[0]["Quantity"].ToString();
             lblUnitOfMeasurement.Text = dtbAllInProgressAuctions.Rows[0]["UnitOfMeasurement"].ToString();
             
             lblReservePrice.Text = dtbAllInProgressAuctions.Rows[0]["ReservePrice"].ToString();
             lblOpeningBid.Text = dtbAllInProgressAuctions.Rows[0]["OpeningPrice"].ToString();
             lblBidIncrement.Text = dtbAllInProgressAuctions.Rows[0]["BidIncrement"].ToString();
         }
         DataTable dtbAllAuctionTaxDeatils = new DataTable();
         dtbAllAuctionTaxDeatils = auctionItemDetailsPreview.BindAAuctionTaxDetails();
         grvAucTaxDetails.DataSource = dtbAllAuctionTaxDeatils;
         grvAucTaxDetails.DataBind();
     }
     protected void btnsubmit_Click(Object o, EventArgs e)
     {
         // The button's Parent.Parent is its GridViewRow, whose DataItemIndex selects the row.
         // Accept is stored as "Y", Confirm Later as "conf", and any other choice as "rej".
         gvMultibid.SelectedIndex = ((GridViewRow)((Button)o).Parent.Parent).DataItemIndex;
         GridViewRow gv = gvMultibid.SelectedRow;

         int RowIndex = Convert.ToInt32(gvMultibid.SelectedRow.RowIndex.ToString());
         string _auctionId = gvMultibid.DataKeys[RowIndex].Value.ToString().Trim();
         DropDownList ddlOpinion = (DropDownList)gv.FindControl("ddlOpinion");
         getaucdet.AuctionId = _auctionId.ToString();
         string option;
         if (ddlOpinion.SelectedValue.ToString() == "Accept")
         {
             option = "Y";
         }
         else if (ddlOpinion.SelectedValue.ToString() == "Confirm Later")
         {
             option = "conf";
         }
         else
         {
             option = "rej";
         }
         getaucdet.Opinion = option.ToString();
         getaucdet.InsertOpinion();
         ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your decision submitted sucessfully');</script>", false);
         BindRegisteredAuctions();
     }
    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataTable dtlAuctionDetails = new DataTable();
            // Each data row runs its own details lookup to put the auction description on the
            // auction-id link's tooltip.
            LinkButton lbl = (LinkButton)e.Row.Cells[1].FindControl("lnkAuctionId");

            dtlAuctionDetails = new DataTable();
            string _auctionId = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "auctionid"));
            viewRegisterAuctions.Auctionid = _auctionId;
            dtlAuctionDetails = viewRegisterAuctions.getAuctionDetails();
            if (dtlAuctionDetails.Rows.Count > 0)
            {
                lbl.ToolTip = dtlAuctionDetails.Rows[0]["description"].ToString();

            }

            // Cells 6, 8, 10 and 12 are reformatted with "{0:n}" in the current culture, for
            // example "1234.5" becomes "1,234.50" under en-US. Empty cells and "&nbsp;", which
            // GridView writes for null values, are left as they are. Any other non-numeric text
            // makes Convert.ToDecimal throw.
            if (e.Row.Cells[6].Text != "" && e.Row.Cells[6].Text != "&nbsp;")
            {
                decimal value = Convert.ToDecimal(e.Row.Cells[6].Text.ToString());
                string result = string.Format("{0:n}", value);
                e.Row.Cells[6].Text = result;
            }
            if (e.Row.Cells[8].Text.ToString() != "" && e.Row.Cells[8].Text != "&nbsp;")
            {
                decimal value = Convert.ToDecimal(e.Row.Cells[8].Text.ToString());
                string result = string.Format("{0:n}", value);
                e.Row.Cells[8].Text = result;
            }
            if (e.Row.Cells[10].Text != "" && e.Row.Cells[10].Text != "&nbsp;")
            {
                decimal value = Convert.ToDecimal(e.Row.Cells[10].Text.ToString());
                string result = string.Format("{0:n}", value);
                e.Row.Cells[10].Text = result;
            }
            if (e.Row.Cells[12].Text.ToString() != "" && e.Row.Cells[12].Text != "&nbsp;")
            {
                decimal value = Convert.ToDecimal(e.Row.Cells[12].Text.ToString());
                string result = string.Format("{0:n}", value);
                e.Row.Cells[12].Text = result;
            }


        }
    }
    
    protected void gvMultibid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {

            Int32 RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gv = gvMultibid.Rows[RowIndex];
            GridViewRow row = gvMultibid.Rows[RowIndex];
            Button btnBid = (Button)row.FindControl("btnSubmit");
            DropDownList ddlOpinion = (DropDownList)row.FindControl("ddlOpinion");
            string _auctionId = gvMultibid.DataKeys[RowIndex].Value.ToString().Trim();
            auctionMultiBidPreview.AuctionId = _auctionId;
            string chk = auctionMultiBidPreview.Validateendtime();
            // Only the end-time check decides whether the row's button and dropdown are enabled;
            // no decision text is checked here.
            if (chk == "1")
            {
                btnBid.Enabled = true;
                ddlOpinion.Enabled = true;
                
            }
        }
        if (e.CommandName == "AuctionID")
        {
            Int32 RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gv = gvMultibid.Rows[RowIndex];
            string _auctionId = gvMultibid.DataKeys[RowIndex].Value.ToString().Trim();
            StringBuilder stb = new StringBuilder();
            stb.Append("<script type=\"text/javascript\">");
            stb.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + _auctionId.ToString() + "\");");
            stb.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", stb.ToString(), false);

        }

        if (e.CommandName == "hideCol")
        {
            int columnId = int.Parse(e.CommandArgument.ToString());
        }
    }
    protected void lblLogout_Click(object sender, EventArgs e)
    {
        Response.Redirect(@"..\HomepageSupplier.aspx");
    }
    /// <summary>
    /// Each tick rebinds the grid and rebuilds the chart through BindRegisteredAuctions.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        BindRegisteredAuctions();
    }
    protected void gvMultibid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // For each header cell, a "-" LinkButton is inserted first, with the cell index as its
        // argument (the third header gets "2"). Because a cell with child controls no longer
        // renders its Text, any existing header text is copied into a Label placed after the
        // button.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                LinkButton lnkBtn = new LinkButton();
                lnkBtn.CommandName = "hideCol";
                lnkBtn.CommandArgument = i.ToString();
                lnkBtn.Text = "-";
                lnkBtn.CssClass = "gvHideColLink";
                lnkBtn.Attributes.Add("title", "Hide Column");
                e.Row.Cells[i].Controls.AddAt(0, lnkBtn);
                if (e.Row.Cells[i].Text.Length > 0)
                {
                    Label lbl = new Label();
                    lbl.Text = e.Row.Cells[i].Text;
                    e.Row.Cells[i].Controls.Add(lbl);
                }
            }
        }
    }
    protected void gvMultibid_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {

    }
    /// <summary>
    /// A timeout sends the user to the logout page.
    /// </summary>
    protected void OnTimeout(object source, EventArgs e)
    {
        Response.Redirect("~/IndexLogout.aspx");
    }
    /// <summary>
    /// The refresh link fetches the bids again and rebuilds the chart.
    /// </summary>
    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
        BindRegisteredAuctions();
    }
}
