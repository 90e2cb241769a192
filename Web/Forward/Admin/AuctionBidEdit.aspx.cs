/*
 * Admin page that lists the bids for the auction id typed into the text box and lets an admin edit
 * or delete a single bid. BindBidAmount fills the grid and also stores the bid table in
 * Session["auctiondata"]; the delete handler later indexes into that table. The edit handler keeps
 * the old amount in ViewState so the update handler can read it on a later postback. After each
 * change, the page writes an auction track entry and an admin track entry with the session admin
 * id, the client IP and a MAC address read through WMI.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Management;
using BusinessLayer;


public partial class Forward_Admin_AuctionBidEdit : System.Web.UI.Page
{
    /// <summary>
    /// Business object shared by all handlers in one request; its properties are set before each
    /// call that uses them.
    /// </summary>
    BLBidAmount bgetbiddetails = new BLBidAmount();
    /// <summary>
    /// Holds the old bid amount only within one request, so RowEditing saves it to ViewState for
    /// RowUpdating.
    /// </summary>
    private decimal value;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin session, the page redirects before any data is bound.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            SetupPage();
        }
    }

    protected void gvBidEdit_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvBidEdit.PageIndex = e.NewPageIndex;
        BindBidAmount();
    }

    protected void gvBidEdit_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvBidEdit.EditIndex = -1;
        BindBidAmount();
    }

    protected void gvBidEdit_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            BindBidAmount();
            bgetbiddetails.bidId = Convert.ToInt32(gvBidEdit.DataKeys[e.RowIndex].Value);
            DataTable dt = new DataTable();
            dt = (DataTable)Session["auctiondata"];
            // DataKeys and e.RowIndex count from the current page, but the session table holds
            // every row: PageIndex 2, PageSize 10 and RowIndex 3 give table row 23.
            int dataRowIndex = gvBidEdit.AllowPaging ? gvBidEdit.PageIndex * gvBidEdit.PageSize + e.RowIndex : e.RowIndex;
            bgetbiddetails.bidAmount = Convert.ToDecimal(dt.Rows[dataRowIndex]["BidAmount"]);
            bgetbiddetails.IP = Request.ServerVariables["REMOTE_ADDR"];
            bgetbiddetails.New = "Delete";
            // Only the exact string "true" counts as success; any other result is
            // JavaScript-encoded and shown as the alert text.
            string result = bgetbiddetails.DelBidAmount(bgetbiddetails.bidId);
            bgetbiddetails.AuctionID = txtAuctionId.Text;
            gvBidEdit.DataSource = bgetbiddetails.getBidDetails(txtAuctionId.Text);
            gvBidEdit.DataBind();

            if (result == "true")
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Confirmation", "<script>alert('Bid deleted successfully.!')</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "<script>alert('" + HttpUtility.JavaScriptStringEncode(result) + "')</script>", false);
            }

            bgetbiddetails.AuctionTrack();

            //admintrack
            BusinessLayer.UserLoginn objAdmintackTrack = new BusinessLayer.UserLoginn();
            objAdmintackTrack.Pageflag = "BidDelete";
            // For a delete, both the before and after fields record the deleted amount.
            objAdmintackTrack.Flag = dt.Rows[dataRowIndex]["BidAmount"].ToString();
            objAdmintackTrack.Pagefrom = dt.Rows[dataRowIndex]["BidAmount"].ToString();
            objAdmintackTrack.AuctionidFrom = txtAuctionId.Text;
            objAdmintackTrack.AuctionidTo = txtAuctionId.Text;
            objAdmintackTrack.AdminId = Session["adminid"].ToString();
            objAdmintackTrack.AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"];
            objAdmintackTrack.MacAddress = GetMACAddress();
            objAdmintackTrack.insertadmintrackcommon();

        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "<script>alert('An error occurred while deleting the bid.')</script>", false);
        }
    }

    protected void gvBidEdit_RowEditing(object sender, GridViewEditEventArgs e)
    {
        gvBidEdit.EditIndex = e.NewEditIndex;
        BindBidAmount();
        // Setting EditIndex and rebinding must come first so the edit template's txtBidAmount
        // exists; its text is the amount before editing. Non-numeric text throws here, and this
        // handler has no catch.
        value = Convert.ToDecimal(((TextBox)gvBidEdit.Rows[e.NewEditIndex].Cells[2].FindControl("txtBidAmount")).Text);
        ViewState["OldBidAmount"] = value;
    }

    protected void gvBidEdit_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            // The value field starts empty on every request, so the old amount comes back from
            // ViewState.
            value = Convert.ToDecimal(ViewState["OldBidAmount"]);
            // Values are read by cell position: cell 0 holds the bid id and cell 1 the auction id,
            // so changing the grid's column order changes what is saved.
            bgetbiddetails.bidId = Convert.ToInt32(gvBidEdit.Rows[e.RowIndex].Cells[0].Text);
            bgetbiddetails.AuctionID = gvBidEdit.Rows[e.RowIndex].Cells[1].Text;
            bgetbiddetails.ICName = gvBidEdit.Rows[e.RowIndex].Cells[2].Text;
            bgetbiddetails.ieloginname = gvBidEdit.Rows[e.RowIndex].Cells[3].Text;
            bgetbiddetails.bidAmount = Convert.ToDecimal(((TextBox)gvBidEdit.Rows[e.RowIndex].Cells[2].FindControl("txtBidAmount")).Text);
            bgetbiddetails.updateMessageDetails();
            //admintrack
            bgetbiddetails.Old = value;
            bgetbiddetails.IP = Request.ServerVariables["REMOTE_ADDR"];
            bgetbiddetails.New = "Update";
            bgetbiddetails.AuctionTrack();

            BusinessLayer.UserLoginn objAdmintackTrack = new BusinessLayer.UserLoginn();
            objAdmintackTrack.Pageflag = "BidEdit";
            objAdmintackTrack.Flag = ((TextBox)gvBidEdit.Rows[e.RowIndex].Cells[2].FindControl("txtBidAmount")).Text;
            objAdmintackTrack.Pagefrom = value.ToString();
            objAdmintackTrack.AuctionidFrom = gvBidEdit.Rows[e.RowIndex].Cells[1].Text;
            objAdmintackTrack.AuctionidTo = gvBidEdit.Rows[e.RowIndex].Cells[1].Text;
            objAdmintackTrack.AdminId = Session["adminid"].ToString();
            objAdmintackTrack.AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"];
            objAdmintackTrack.MacAddress = GetMACAddress();
            objAdmintackTrack.insertadmintrackcommon();

            // Leaves edit mode after the update and tracking are done.
            gvBidEdit.EditIndex = -1;
            BindBidAmount();
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "<script>alert('The bid could not be updated. Please check the amount and try again.')</script>", false);
        }
    }

    /// <summary>
    /// Reads the network adapters of the machine running this code, not the client's. It takes the
    /// MacAddress of the first IP-enabled adapter and strips the colons, so AA:BB:CC:DD:EE:FF
    /// becomes AABBCCDDEEFF. It returns an empty string if no adapter is IP-enabled.
    /// </summary>
    public string GetMACAddress()
    {
        ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection colMObj = oMClass.GetInstances();
        string MacAdd = string.Empty;
        foreach (ManagementObject objMO in colMObj)
        {

            if (MacAdd == string.Empty)
            {
                if ((bool)objMO["IPEnabled"] == true)
                    MacAdd = objMO["MacAddress"].ToString();
            }
            // Every enumerated object is disposed, including those after the match.
            objMO.Dispose();
        }
        MacAdd = MacAdd.Replace(":", "");
        return MacAdd;

    }

    private void SetupPage()
    {
        // The grid is bound on first load only if the text box already holds an id.
        if (txtAuctionId.Text != "")
        {
            BindBidAmount();
        }
        else
        {
            txtAuctionId.Text = "";
        }
    }

    private void BindBidAmount()
    {
        gvBidEdit.DataSource = bgetbiddetails.getBidDetails(txtAuctionId.Text);
        // The session copy is what RowDeleting indexes into, so it must be refreshed whenever the
        // grid is rebound.
        Session["auctiondata"] = bgetbiddetails.getBidDetails(txtAuctionId.Text);
        if (bgetbiddetails.getBidDetails(txtAuctionId.Text).Rows.Count == 0)
        {
            // An empty result still binds the grid, which then shows no rows.
            ScriptManager.RegisterStartupScript(this, GetType(), "Confirmation", "<script>alert('No Record Present')</script>", false);
        }
        gvBidEdit.DataBind();
    }

    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        BindBidAmount();
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
