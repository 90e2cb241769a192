/*
 * Shows the signed-in supplier the closed Dutch auctions for their account and purchasing group,
 * and records one decision per lot. Page_Load requires Buyerid in session, shows the seller and
 * officer names, then BindRegisteredAuctions fills gvMultibid. The same method runs again after a
 * decision and on each timer tick. A row's Select command enables its submit button and dropdown
 * only when the end-time check returns "1" and the decision cell still reads "No Result".
 * btnsubmit_Click then maps the dropdown to a short code and saves it through GetAuctionDeatails.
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
using BusinessLayer;

public partial class Forward_Supplier_DutchClosedAuction : System.Web.UI.Page
{
    AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    AuctionInProgressPreview auctionInProgressPreview = new AuctionInProgressPreview();
    AuctionBidPreview auctionBidPreview = new AuctionBidPreview();
    AuctionMultiBidPreview auctionMultiBidPreview = new AuctionMultiBidPreview();
    GetAuctionDeatails getaucdet = new GetAuctionDeatails();
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
           


            if (Session["Buyerid"] != null)
            {


                // PurchasinggroupId and BuyerUserName must both be in session, since ToString on a
                // missing value throws.
                AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
                AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
                DataTable suppliername = AuctionAllOnlinePreview.GetSellerName();

                // Reads the first cell of the first row, so the seller lookup must return at least
                // one row.
                lblUserName.Text = suppliername.Rows[0][0].ToString();
                Lblofficer.Text = Session["BuyerUserName"].ToString();
                BindRegisteredAuctions();
            }
            else
            {
                Response.Redirect("~/Indexlogout.aspx");
            }
        }
    }


    public void BindRegisteredAuctions()
    {
        // This check also covers postback callers such as the timer tick and submit, where
        // Page_Load's session check does not run.
        if (Session["Buyerid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
        }
        else
        {

            auctionInProgressPreview.AccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
            auctionInProgressPreview.PurchasingGroupId = Convert.ToString(Session["PurchasingGroupId"].ToString());
            DataTable dtabAllInProgressAuctions = new DataTable();
            dtabAllInProgressAuctions = auctionInProgressPreview.DutchGetClosedAuctionsDetailsSupplier();

            viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
            DataTable qtystatus = viewRegisterAuctions.getqtyStatus();
            // Grid column 2 is shown only when the first status cell is exactly "0"; any other
            // value hides it.
            if (qtystatus.Rows[0][0].ToString() == "0")
            {
                gvMultibid.Columns[2].Visible = true;
            }
            else
            {
                gvMultibid.Columns[2].Visible = false;
            }

            if (dtabAllInProgressAuctions.Rows.Count > 0)
            {

                gvMultibid.DataSource = dtabAllInProgressAuctions;
                gvMultibid.DataBind();

            }

            else
            {
                // With no auctions, a blank row is added so the grid renders one row, whose cells
                // are then replaced by a single message cell spanning every column (for example,
                // 10 columns give one cell with ColumnSpan 10).
                dtabAllInProgressAuctions.Rows.Add(dtabAllInProgressAuctions.NewRow());
                gvMultibid.DataSource = dtabAllInProgressAuctions;


                gvMultibid.DataBind();
                int TotalColumns = gvMultibid.Rows[0].Cells.Count;
                gvMultibid.Rows[0].Cells.Clear();
                gvMultibid.Rows[0].Cells.Add(new TableCell());
                gvMultibid.Rows[0].Cells[0].ColumnSpan = TotalColumns;
                gvMultibid.Rows[0].Cells[0].Text = "No Auctions currently closed";
            }

        }
    }

    protected void btnsubmit_Click(Object o, EventArgs e)
    {
        // The button sits inside a cell of the row, so Parent.Parent is the GridViewRow; its
        // DataItemIndex selects the row whose DataKeys value gives the auction id.
        gvMultibid.SelectedIndex = ((GridViewRow)((Button)o).Parent.Parent).DataItemIndex;
        GridViewRow gv = gvMultibid.SelectedRow;

        int RowIndex = Convert.ToInt32(gvMultibid.SelectedRow.RowIndex.ToString());
        string _auctionId = gvMultibid.DataKeys[RowIndex].Value.ToString().Trim();
        DropDownList ddlOpinion = (DropDownList)gv.FindControl("ddlOpinion");
        getaucdet.AuctionId = _auctionId.ToString();
        string option;
        // Accept becomes "Y", Confirm Later becomes "conf" and No bid becomes "nb"; any other
        // selection is stored as "rej".
        if (ddlOpinion.SelectedValue.ToString() == "Accept")
        {
            option = "Y";
        }
        else if (ddlOpinion.SelectedValue.ToString() == "Confirm Later")
        {
            option = "conf";
        }
        else if (ddlOpinion.SelectedValue.ToString() == "No bid")
        {
            option = "nb";
        }
        else
        {
            option = "rej";
        }
        getaucdet.Opinion = option.ToString();
        getaucdet.InsertOpinion();
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your decision submitted sucessfully');</script>", false);
        // The grid is fetched and bound again after the insert, so the new row state comes from
        // the data source.
        BindRegisteredAuctions();
    }
    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }

    protected void gvMultibid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {

            // CommandArgument carries the row index, which indexes both Rows and DataKeys.
            Int32 RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gv = gvMultibid.Rows[RowIndex];
            GridViewRow row = gvMultibid.Rows[RowIndex];
            Button btnBid = (Button)row.FindControl("btnSubmit");
            DropDownList ddlOpinion = (DropDownList)row.FindControl("ddlOpinion");
            string _auctionId = gvMultibid.DataKeys[RowIndex].Value.ToString().Trim();
            auctionMultiBidPreview.AuctionId = _auctionId;
            string chk = auctionMultiBidPreview.Validateendtime();
            // Cell 9 holds the decision text; only the exact text "No Result" counts as undecided
            // and lets the row's controls be enabled.
            string decision = gvMultibid.Rows[RowIndex].Cells[9].Text;
            if (chk == "1")
            {
                if (decision == "No Result")
                {
                    btnBid.Enabled = true;
                    ddlOpinion.Enabled = true;

                }
                else 
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You have already submitted decision for this lot');</script>", false);
                }
                
            }
        }
        if (e.CommandName == "AuctionID")
        {
            Int32 RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow gv = gvMultibid.Rows[RowIndex];
            string _auctionId = gvMultibid.DataKeys[RowIndex].Value.ToString().Trim();
            StringBuilder stb = new StringBuilder();
            stb.Append("<script type=\"text/javascript\">");
            // The auction id from the row's data key is put into the query string of
            // AuctionDetails.aspx, which the startup script opens in a new window.
            stb.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + _auctionId.ToString() + "\");");
            stb.Append("</script>");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", stb.ToString(), false);

        }
    }
    protected void lblLogout_Click(object sender, EventArgs e)
    {
        // The path is relative to the current folder, leading to the supplier home page one level
        // up.
        Response.Redirect(@"..\HomepageSupplier.aspx");
    }
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        // Each tick fetches the closed auctions again and rebinds the grid.
        BindRegisteredAuctions();
    }
    protected void gvMultibid_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
