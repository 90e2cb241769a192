/*
 * Lets a logged-in admin set, per seller, how many minutes an auction is extended when a bid
 * arrives within a chosen number of final minutes. On the first request Bind fills two 0–20 minute
 * lists, the seller list and a grid of existing extensions. On submit the page refuses one fixed
 * seller value, checks all three selections, writes an audit record (admin id, client IP, a server
 * MAC address), saves the extension and rebinds the grid from the returned rows. A grid row's View
 * command copies that row back into the lists, and grid events hide a link for the fixed seller
 * and number tab stops across cells.
 */
using BusinessLayer;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_AddTimeExtensionForSeller : System.Web.UI.Page
{
    BLAuctionAddBidders bAddBidders = new BLAuctionAddBidders();
    /// <summary>
    /// Holds the Seller, LastMin and Extension values read by InsertSellerTimeExtension; a new page
    /// instance is made per request, so they must be set in the same request as the insert.
    /// </summary>
    ManageMsg manageMsg = new ManageMsg();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are bound only on the first request. Postbacks keep selections and grid rows
        // through view state.
        // Without an admin session the page leaves before anything is bound.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        else if (!IsPostBack)
        {
            Bind();
        }
    }
    private void Bind()
    {
        System.Data.DataTable dt = new System.Data.DataTable();
        dt.Columns.Add("Time");
        System.Data.DataTable dt1 = new System.Data.DataTable();
        dt1.Columns.Add("Time");
        try
        {
            // Adds 21 rows, 0 through 20. The first pass seeds the table, and later passes reload
            // it from view state and append, so dt ends holding all 21 values.
            for (int i = 0; i < 21; i++)
            {
                if (ViewState["Time"] == null)
                {
                    System.Data.DataRow dr1 = dt.NewRow();
                    dr1[0] = i;
                    dt.Rows.Add(dr1);
                    ViewState["Time"] = dt;
                }
                else
                {
                    dt = (System.Data.DataTable)ViewState["Time"];
                    System.Data.DataRow dr1 = dt.NewRow();
                    dr1[0] = i;
                    dt.Rows.Add(dr1);
                    ViewState["Time"] = dt;
                }

            }
            ddlLastMinute.DataSource = dt;
            ddlLastMinute.DataTextField = "Time";
            ddlLastMinute.DataValueField = "Time";
            ddlLastMinute.DataBind();
            // The prompt is inserted after DataBind, so index 0 means nothing chosen, which
            // SubmitExtension tests.
            ddlLastMinute.Items.Insert(0, "Select Last Minute");

            // Fills dt1 with the same 0 to 20 range for the extension list.
            for (int i = 0; i < 21; i++)
            {
                if (ViewState["Time1"] == null)
                {
                    System.Data.DataRow dr1 = dt1.NewRow();
                    dr1[0] = i;
                    dt1.Rows.Add(dr1);
                    ViewState["Time"] = dt1;
                }
                else
                {
                    dt1 = (System.Data.DataTable)ViewState["Time1"];
                    System.Data.DataRow dr1 = dt1.NewRow();
                    dr1[0] = i;
                    dt1.Rows.Add(dr1);
                    ViewState["Time1"] = dt1;
                }

            }
            ddlExtension.DataSource = dt1;
            ddlExtension.DataTextField = "Time";
            ddlExtension.DataValueField = "Time";
            ddlExtension.DataBind();
            ddlExtension.Items.Insert(0, "Select Extension");
            // The seller value comes from accountcd, which SubmitExtension converts to an int and
            // btnSubmit_Click compares with "4973".
            ddlSeller.DataSource = manageMsg.GetSellerAdmincommon();
            ddlSeller.DataTextField = "icname";
            ddlSeller.DataValueField = "accountcd";
            ddlSeller.DataBind();
            ddlSeller.Items.Insert(0, "Select Seller");
            gvTimeExtension.DataSource = manageMsg.SelectTimeExtensionList();
            gvTimeExtension.DataBind();
        }
        catch (Exception)
        {
            throw;
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            // A seller value of "4973" gets an alert and nothing is saved. Any other value,
            // including the prompt item, goes to SubmitExtension, which rejects the prompt.
            if (ddlSeller.SelectedItem.Value.ToString() != "4973")
            {
                SubmitExtension();
            }
            else
            {
                
                ScriptManager.RegisterStartupScript(btnSubmit, btnSubmit.GetType(), "Message", "<script>alert('You are not Allow to change please contact to admin')</script>", false);
            }
        }
        catch (Exception)
        {            
            throw;
        }
    }

    private void SubmitExtension()
    {
        try
        {
            // The checks run in list order, so only the first missing selection is reported.
            if (ddlSeller.SelectedIndex == 0)
            {
                ScriptManager.RegisterStartupScript(btnSubmit, btnSubmit.GetType(), "Message", "<script>alert('Select Seller...!')</script>", false);
            }
            else if (ddlLastMinute.SelectedIndex == 0)
            {
                ScriptManager.RegisterStartupScript(btnSubmit, btnSubmit.GetType(), "Message", "<script>alert('Select Last Minute...!')</script>", false);
            }
            else if (ddlExtension.SelectedIndex == 0)
            {
                ScriptManager.RegisterStartupScript(btnSubmit, btnSubmit.GetType(), "Message", "<script>alert('Select Extension...!')</script>", false);
            }
            else
            {
                // The prompts are excluded above, so the minute values parse from 0 to 20. Convert
                // throws if a seller's accountcd is not numeric.
                manageMsg.Seller = Convert.ToInt32(ddlSeller.SelectedValue);
                manageMsg.LastMin = Convert.ToInt32(ddlLastMinute.SelectedValue);
                manageMsg.Extension = Convert.ToInt32(ddlExtension.SelectedValue);

                BusinessLayer.UserLoginn ObjBlUser = new BusinessLayer.UserLoginn();
                ObjBlUser.Pageflag = "Extention For Seller";
                ObjBlUser.Flag = "Seller wise last min Extention";
                // With extension 5, seller text S and last minute 3, this gives "Time Extended For
                // 5 S When bid in last 3 min", with two spaces after "For".
                ObjBlUser.Pagefrom = "Time Extended For  "+ Convert.ToInt32(ddlExtension.SelectedValue).ToString() + " "+ ddlSeller.SelectedItem.ToString() + " When bid in last " + Convert.ToInt32(ddlLastMinute.SelectedValue).ToString() + " min";
                ObjBlUser.AuctionidFrom = ddlSeller.SelectedValue.ToString();
                ObjBlUser.AuctionidTo = "-";
                ObjBlUser.AdminId = Session["adminid"].ToString();
                ObjBlUser.AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"];
                ObjBlUser.MacAddress = GetMACAddress();
                // The audit row is written before the extension insert, so it stays even if the
                // insert throws.
                ObjBlUser.insertadmintracksellerextention();
                // The grid shows whatever rows InsertSellerTimeExtension returns.
                gvTimeExtension.DataSource = manageMsg.InsertSellerTimeExtension();
                gvTimeExtension.DataBind();
                ScriptManager.RegisterStartupScript(btnSubmit, btnSubmit.GetType(), "Message", "<script>alert('Extension submitted successfully...!')</script>", false);
            }
        }
        catch (Exception)
        {            
            throw;
        }
    }
    /// <summary>
    /// Queries Win32_NetworkAdapterConfiguration through WMI on the machine running this code. It
    /// keeps MacAddress from the first IP-enabled adapter and removes the colons, so
    /// "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E". It returns an empty string when no adapter
    /// qualifies.
    /// </summary>
    public string GetMACAddress()
    {
        System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
        System.Management.ManagementObjectCollection moc = mc.GetInstances();
        String MACAdress = String.Empty;
        foreach (System.Management.ManagementObject mo in moc)
        {
            if (MACAdress == String.Empty)  // only return MAC Address from first card

            {

                if ((bool)mo["IPEnabled"] == true) MACAdress = mo["MacAddress"].ToString();

            }
            mo.Dispose();

        }
        MACAdress = MACAdress.Replace(":", "");


        return MACAdress;
    }
    protected void gvTimeExtension_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "View")
        {
            // CommandArgument is used as the index into the grid's current rows and DataKeys.
            int RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow selectedRow = gvTimeExtension.Rows[RowIndex];
             // The seller comes from the row's data key. If that key is not in the seller list, no
             // selection changes.
             ListItem itemToSelect = ddlSeller.Items.FindByValue(gvTimeExtension.DataKeys[RowIndex].Value.ToString().Trim());
            if (itemToSelect != null)
            {
                ddlSeller.SelectedValue = gvTimeExtension.DataKeys[RowIndex].Value.ToString().Trim();
                // Cells 1 and 2 must hold text that matches a list value from 0 to 20, or setting
                // SelectedValue throws.
                ddlLastMinute.SelectedValue = selectedRow.Cells[1].Text;
                ddlExtension.SelectedValue = selectedRow.Cells[2].Text;
            }
        }

      
    }

    protected void gvTimeExtension_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Hides the row's lnkStatus link for the same "4973" seller that btnSubmit_Click
            // refuses.
            if (gvTimeExtension.DataKeys[e.Row.RowIndex].Values[0].ToString() == "4973")
            {
                LinkButton lnkStatus = e.Row.FindControl("lnkStatus") as LinkButton;
                if (lnkStatus != null)
                {
                    lnkStatus.Visible = false;
                }
            }
        }      
    }

    protected void gvTimeExtension_DataBound(object sender, EventArgs e)
    {
        // Numbers header cells first, then each row left to right, starting at 69. With 3 columns
        // and 2 rows, the header gets 69–71, row 0 gets 72–74 and row 1 gets 75–77.
        int tabIndex = 69;
        GridViewRow header = this.gvTimeExtension.HeaderRow;
        // With no data rows, nothing is numbered, the header included.
        if (this.gvTimeExtension.Rows.Count > 0)
        {
            for (int cell = 0; cell < header.Cells.Count; cell++)
            {
                header.Cells[cell].TabIndex = short.Parse((tabIndex++).ToString());
            }
            for (int row = 0; row < this.gvTimeExtension.Rows.Count; row++)
            {
                for (int cell = 0; cell < header.Cells.Count; cell++)
                {
                    this.gvTimeExtension.Rows[row].Cells[cell].TabIndex = short.Parse((tabIndex++).ToString());
                }
            }
        }
    }   
}
