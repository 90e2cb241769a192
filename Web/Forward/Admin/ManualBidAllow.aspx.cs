/*
 * Lets a signed-in admin set or clear a manual-bid lock flag on one auction typed into a text box.
 * Both buttons build an AuctionupdateStatus with the auction id, the session admin id, the
 * request's REMOTE_ADDR and the web server's MAC. They check the current flag through
 * chkflagformanualbidlock and call the set or remove method only when the flag is in the opposite
 * state. Each outcome is reported by a browser alert registered as a startup script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;
using System.Management;

public partial class Forward_Admin_ManualBidAllow : System.Web.UI.Page
{
    /// <summary>
    /// Checked on every request, postbacks included, so the button handlers only run with an admin
    /// session.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }

    /// <summary>
    /// Same WMI lookup as on the login page: the colon-stripped MacAddress of the server's first
    /// IP-enabled adapter, or an empty string when there is none.
    /// </summary>
    public string GetMACAddress()
    {
        ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection moc = mc.GetInstances();
        string _macAddress = string.Empty;
        foreach (ManagementObject mo in moc)
        {
            if (_macAddress == string.Empty)
            {
                if ((bool)mo["IPEnabled"] == true) _macAddress = mo["MacAddress"].ToString();
            }
            mo.Dispose();
        }

        _macAddress = _macAddress.Replace(":", "");
        return _macAddress;
    }

    protected void ibtnupdatesingle_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // An empty or whitespace-only id stops here with an alert, before any business-layer
            // object is created.
            if (txtauctionid.Text.Trim() == string.Empty)
            {
                // Every alert uses the key "temp" and passes false for addScriptTags, because the
                // script text carries its own script tags.
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
            }
            else
            {

                AuctionupdateStatus objauctionupdatestatus = new AuctionupdateStatus();
                objauctionupdatestatus.AuctionId = txtauctionid.Text.Trim();
                objauctionupdatestatus.AdminId = Session["adminid"].ToString();
                objauctionupdatestatus.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                objauctionupdatestatus.MacAddress = GetMACAddress();

                DataTable dt = new DataTable();
                // The first cell of the first row is the current flag, and "0" means no lock is
                // set. An empty table makes Rows[0] throw, which the catch reports as Error.
                dt = objauctionupdatestatus.chkflagformanualbidlock();

                if (dt.Rows[0][0].ToString() == "0")
                {
                    
                    // Success is signalled only by the exact string "true"; anything else shows
                    // Error.
                    string tempStr = objauctionupdatestatus.UpdatemanualbidlockAuctionstatus();
                    if (tempStr == "true")
                    {

                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);
                    }
                    else
                    {

                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                    }
                }
                else
                {

                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Lot Flag Already set');</script>", false);
                }
                // Cleared after any handled outcome, but not when an exception jumps to the catch,
                // so the id stays in the box for a retry.
                txtauctionid.Text = string.Empty;
            }
        }
        catch
        {
            // Every exception on this path ends in the same generic alert, with no detail shown.
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
        } 
    }
    /// <summary>
    /// Mirrors the set handler: removal is attempted only when the flag is anything other than "0".
    /// </summary>
    protected void ibtnremoveflag_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            if (txtauctionid.Text.Trim() == string.Empty)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
            }
            else
            {
                AuctionupdateStatus objauctionupdatestatus = new AuctionupdateStatus();
                objauctionupdatestatus.AuctionId = txtauctionid.Text.Trim();
                objauctionupdatestatus.AdminId = Session["adminid"].ToString();
                objauctionupdatestatus.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                objauctionupdatestatus.MacAddress = GetMACAddress();

                DataTable dt = new DataTable();
                dt = objauctionupdatestatus.chkflagformanualbidlock();

                if (dt.Rows[0][0].ToString() != "0")
                {
                    string tempStr = objauctionupdatestatus.RemoveManualbidbidlockAuctionstatus();
                    if (tempStr == "true")
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);
                    }
                    else
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                    }
                }
                else
                {
                    // The flag is already "0", so there is nothing to remove and the business
                    // layer is not asked to change it.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('No flag Set For Auction');</script>", false);
                }



                txtauctionid.Text = string.Empty;
            }
        }
        catch
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
        }


    }
}
