/*
 * Lets an admin record a decision on each closed auction within an ID range typed into two text
 * boxes. The Get Auction click checks both boxes and calls BindRegisteredAuctions, which loads the
 * closed auctions for that range into gvMultibid. The grid's Select command enables the Submit
 * button and opinion dropdown in the chosen row. Submit maps the dropdown choice to a short code,
 * saves it against the row's auction key, and rebinds the grid from the same text boxes. Every
 * handler that loads data relies on Session["adminid"] being set.
 */
using BusinessLayer;

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Admin_AuctionOpinion : System.Web.UI.Page
{
    AuctionInProgressPreview auctionInProgressPreview = new AuctionInProgressPreview();
    AuctionBidPreview auctionBidPreview = new AuctionBidPreview();
    AuctionMultiBidPreview auctionMultiBidPreview = new AuctionMultiBidPreview();
    GetAuctionDeatails getaucdet = new GetAuctionDeatails();
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no admin session the request is redirected to the logout page and the rest of the
        // page does not run.
        if (Session["adminid"] == null)//For Authentication
        {
            Response.Redirect("adminlogout.aspx");
        }
    }
    public void BindRegisteredAuctions()
    {
        if (Session["adminid"] == null)//For Authentication
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // The range comes straight from the text boxes, so a rebind after submit reuses whatever
        // range is still typed there.
        auctionInProgressPreview.FromAucID = txtFrom.Text;
        auctionInProgressPreview.ToAucID = txtTo.Text;
        DataTable items = new DataTable();
        items = auctionInProgressPreview.GetClosedAuctionsDetailsAdmin();
        if (items.Rows.Count > 0)
        {
            gvMultibid.DataSource = items;
            gvMultibid.DataBind();
        }
        else
        {
            // A GridView renders nothing for an empty source, so one blank row is bound and its
            // cells are merged into a single cell spanning every column to hold the message.
            items.Rows.Add(items.NewRow());
            gvMultibid.DataSource = items;
            gvMultibid.DataBind();
            int TotalColumns = gvMultibid.Rows[0].Cells.Count;
            gvMultibid.Rows[0].Cells.Clear();
            gvMultibid.Rows[0].Cells.Add(new TableCell());
            gvMultibid.Rows[0].Cells[0].ColumnSpan = TotalColumns;
            gvMultibid.Rows[0].Cells[0].Text = "No Auctions currently closed";

        }
    }
    protected void gvMultibid_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "Select")
        {
            // CommandArgument carries the row index, which picks both the grid row and its
            // DataKeys entry.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvMultibid.Rows[index];
            Button bt1;
            DropDownList ddl;
            bt1 = (Button)row.FindControl("btnSubmit");
            ddl = (DropDownList)row.FindControl("ddlOpinion");
            string icid = gvMultibid.DataKeys[index].Value.ToString().Trim();
            auctionMultiBidPreview.AuctionId = icid;
            auctionMultiBidPreview.Validateendtime();
            string b = gvMultibid.Rows[index].Cells[9].Text;

            // Only the selected row's button and dropdown are enabled, so a decision can be
            // submitted just for a row selected first.
            bt1.Enabled = true;
            ddl.Enabled = true;
        }
    }


    protected void btnsubmit_Click(object o, EventArgs e)
    {
        // The button sits in a cell that sits in the row, so two Parent steps reach the
        // GridViewRow.
        gvMultibid.SelectedIndex = ((GridViewRow)((Button)o).Parent.Parent).DataItemIndex;
        GridViewRow row;
        row = gvMultibid.SelectedRow;
        int index = Convert.ToInt32(gvMultibid.SelectedRow.RowIndex.ToString());
        string icid = gvMultibid.DataKeys[index].Value.ToString().Trim();
        DropDownList ddl2;
        ddl2 = (DropDownList)row.FindControl("ddlOpinion");
        getaucdet.AuctionId = icid.ToString();
        string p;
        // The dropdown text becomes a stored code: "Accept" gives "Y", "Confirm Later" gives
        // "conf", "No bid" gives "nb", and any other value gives "rej".
        if (ddl2.SelectedValue.ToString() == "Accept")
        { p = "Y"; }
        else if (ddl2.SelectedValue.ToString() == "Confirm Later")
        { p = "conf"; }
        else if (ddl2.SelectedValue.ToString() == "No bid")
        { p = "nb"; }
        else
        { p = "rej"; }
        getaucdet.Opinion = p.ToString();
        getaucdet.InsertOpinionAdmin();
        ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Your decision submitted sucessfully');</script>", false);
        BindRegisteredAuctions();

    }



    protected void btnGetAuction_Click(object sender, EventArgs e)
    {
        // Only emptiness is checked; the first empty box gets an alert and focus, and no query
        // runs.
        if (txtFrom.Text == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Enter starting Auction ID');</script>", false);
            txtFrom.Focus();
            return;
        }

        if (txtTo.Text == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Enter last Auction ID');</script>", false);
            txtTo.Focus();
            return;
        }

        BindRegisteredAuctions();
    }

    protected void lblLogout_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Forward/Admin/AdminLogin.aspx");
    }



    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {

    }
    protected void gvMultibid_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
