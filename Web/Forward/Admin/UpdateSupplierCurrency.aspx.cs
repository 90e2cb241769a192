/*
 * Lets an admin load the bids of one auction, change a bid amount inline, and have each change
 * logged twice. The edit handler saves the pre-edit amount in ViewState. The update handler reads
 * it back, saves the new amount through BLBidAmount, and records the old value with the client IP
 * through AuctionTrack. It then writes an admin track entry that includes a MAC address from
 * GetMACAddress. Every refresh goes through BindSupplierCurrency, using the auction id box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataLayer;
using BusinessLayer;
using System.Management;


public partial class Forward_Admin_UpdateSupplierCurrency : System.Web.UI.Page
{
    /// <summary>
    /// Set per request only, so the pre-edit amount travels from the edit postback to the update
    /// postback through ViewState.
    /// </summary>
    private decimal value;

    BLBidAmount bgetbiddetails = new BLBidAmount();

    protected void Page_Load(object sender, EventArgs e)
    {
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
        BindSupplierCurrency();
    }
    protected void gvBidEdit_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvBidEdit.EditIndex = -1;

        BindSupplierCurrency();
    }
    protected void gvBidEdit_RowEditing(object sender, GridViewEditEventArgs e)
    {
        gvBidEdit.EditIndex = e.NewEditIndex;
        // The grid must be rebound with the new EditIndex first, because only then does the row
        // contain the txtBidAmount box to read.
        BindSupplierCurrency();
        // Non-numeric text in the box makes Convert.ToDecimal throw here, outside any try block.
        value = Convert.ToDecimal(((TextBox)gvBidEdit.Rows[e.NewEditIndex].Cells[2].FindControl("txtBidAmount")).Text);
        ViewState["OldBidAmount"] = value;
    }
    protected void gvBidEdit_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            value = Convert.ToDecimal(ViewState["OldBidAmount"]);
            // Bid id, auction id, name and login come from the text of the first four cells, and
            // the new amount from the row's txtBidAmount box.
            bgetbiddetails.bidId = Convert.ToInt32(gvBidEdit.Rows[e.RowIndex].Cells[0].Text);
            bgetbiddetails.AuctionID = gvBidEdit.Rows[e.RowIndex].Cells[1].Text;
            bgetbiddetails.ICName = gvBidEdit.Rows[e.RowIndex].Cells[2].Text;
            bgetbiddetails.ieloginname = gvBidEdit.Rows[e.RowIndex].Cells[3].Text;
            bgetbiddetails.bidAmount = Convert.ToDecimal(((TextBox)gvBidEdit.Rows[e.RowIndex].Cells[2].FindControl("txtBidAmount")).Text);

            // The amount is saved first, and both tracking calls run after it inside the same try.
            // A tracking failure therefore still shows the update error alert, even though the new
            // amount was already saved.
            bgetbiddetails.updateMessageDetails();
            // **** TRACKING ********

            bgetbiddetails.Old = value;
            bgetbiddetails.IP = Request.ServerVariables["REMOTE_ADDR"];
            bgetbiddetails.New = "Update";

            bgetbiddetails.AuctionTrack();

            //***********************

            // Track

            BusinessLayer.UserLoginn UserLoginn = new BusinessLayer.UserLoginn();
            UserLoginn.Pageflag = "BidEdit";
            // The admin track entry stores the new amount as Flag and the old one as Pagefrom,
            // with the single auction id as both ends of the range.
            UserLoginn.Flag = ((TextBox)gvBidEdit.Rows[e.RowIndex].Cells[2].FindControl("txtBidAmount")).Text;
            UserLoginn.Pagefrom = value.ToString();
            UserLoginn.AuctionidFrom = gvBidEdit.Rows[e.RowIndex].Cells[1].Text;
            UserLoginn.AuctionidTo = gvBidEdit.Rows[e.RowIndex].Cells[1].Text;
            UserLoginn.AdminId = Session["adminid"].ToString();
            UserLoginn.AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"];
            UserLoginn.MacAddress = GetMACAddress();

            UserLoginn.insertadmintrackcommon();

            //End Track

            gvBidEdit.EditIndex = -1;
            BindSupplierCurrency();
        }
        catch (Exception)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "UpdateError", "<script>alert('Bid amount could not be updated')</script>", false);
        }
    }


    #region GetMacAddress
    public string GetMACAddress()
    {
        // Queries WMI on the machine running this code, so the address belongs to one of its local
        // adapters.
        ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection moc = mc.GetInstances();
        string MACAddress = String.Empty;
        foreach (ManagementObject mo in moc)
        {
            // Only the first adapter reporting IPEnabled is used, and each adapter object is
            // disposed as the loop goes on.
            if (MACAddress == String.Empty)  // only return MAC Address from first card  
            {
                if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
            }
            mo.Dispose();
        }

        // Colons are dropped, so 00:1A:2B:3C:4D:5E becomes 001A2B3C4D5E. With no IP-enabled
        // adapter the result is empty.
        MACAddress = MACAddress.Replace(":", "");
        return MACAddress;
    }
    #endregion

    private void SetupPage()
    {
        // Binds only when an auction id is already present.
        if (txtAuctionId.Text != "")
        {
            BindSupplierCurrency();
        }
        else
        {
            txtAuctionId.Text = "";
        }
    }

    private void BindSupplierCurrency()
    {
        // getBidDetails is called three times: for the grid, for the copy kept in Session under
        // auctiondata, and for the empty check.
        gvBidEdit.DataSource = bgetbiddetails.getBidDetails(txtAuctionId.Text);
        Session["auctiondata"] = bgetbiddetails.getBidDetails(txtAuctionId.Text);
        if (bgetbiddetails.getBidDetails(txtAuctionId.Text).Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "Confirmation", "<script>alert('No Record Present')</script>", false);
        }
        gvBidEdit.DataBind();
    }

    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {

        BindSupplierCurrency();
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
