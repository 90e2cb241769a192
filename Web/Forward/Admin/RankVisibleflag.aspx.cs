/*
 * Sets or clears the rank-visible flag for one auction id. Each handler checks the current flag
 * with chkflagforRankvisibleflag and then calls the update or remove method. It passes the admin
 * id, the client IP and the server MAC address for each change. Blank input is handled with
 * if/else instead of an early return, and every outcome is shown as an alert under the key "temp".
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

public partial class Forward_Admin_RankVisibleflag : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirect ends the request, so Session["adminid"] is set whenever a click handler runs.
        if (Session["adminid"] == null)
            Response.Redirect("adminlogout.aspx");
    }

    /// <summary>
    /// Queries Win32_NetworkAdapterConfiguration on the web server and keeps the MAC address of the
    /// first IP-enabled adapter. Every adapter object is still disposed. When no adapter is
    /// IP-enabled, the result is an empty string.
    /// </summary>
    public string GetMACAddress()
    {
        ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection colMObj = oMClass.GetInstances();
        string MacAddress = string.Empty;
        foreach (ManagementObject objMO in colMObj)
        {
            if (MacAddress == string.Empty)
            {
                if ((bool)objMO["IPEnabled"] == true)
                    MacAddress = objMO["MacAddress"].ToString();
            }
            objMO.Dispose();
        }
        // Colons are stripped, so AA:BB:CC:DD:EE:FF is returned as AABBCCDDEEFF.
        MacAddress = MacAddress.Replace(":", "");
        return MacAddress;
    }

    protected void ibtnupdatesingle_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // On a blank id only the alert is registered. The text box is not cleared on this
            // path.
            if (txtauctionid.Text.Trim()==string.Empty)
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
            }
            else
            {
                BusinessLayer.AuctionupdateStatus objupdate = new AuctionupdateStatus();
                objupdate.AuctionId = txtauctionid.Text.Trim();
                // This empty table is replaced by the check result a few lines below.
                System.Data.DataTable chkresult = new System.Data.DataTable();
                objupdate.AdminId = Session["adminid"].ToString();
                objupdate.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                objupdate.MacAddress = GetMACAddress();
                chkresult = objupdate.chkflagforRankvisibleflag();
                // A first cell of "0" means the rank flag is not set yet, so the update runs. Any
                // other value skips it.
                if (chkresult.Rows[0][0].ToString() == "0")
                {
                    string result = objupdate.UpdateRankvisiibleAuctionstatus();
                    // Success is only the exact string "true". Any other return shows 'Error'.
                    if (result == "true")
                    {
                        ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);

                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);

                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Lot Flag Already set');</script>", false);

                }
                // The box is cleared after both the updated and the already-set outcomes.
                txtauctionid.Text = string.Empty;
               
            }
        }
        catch (Exception)
        {
            // Any exception lands here, including one from reading Rows[0] of an empty check
            // table. The text box then keeps its value.
            ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
           
        }
    }
    protected void ibtnremoveflag_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            if (txtauctionid.Text.Trim()==string.Empty)
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
            }
            else
            {
                BusinessLayer.AuctionupdateStatus objupdate = new AuctionupdateStatus();
                objupdate.AuctionId = txtauctionid.Text.Trim();
                objupdate.AdminId = Session["adminid"].ToString();
                objupdate.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                objupdate.MacAddress = GetMACAddress();
                System.Data.DataTable chkresult = new System.Data.DataTable();
                chkresult = objupdate.chkflagforRankvisibleflag();
                // This is the inverse of the update check. A flag is removed only when the first
                // cell is anything but "0".
                if (chkresult.Rows[0][0].ToString() != "0")
                {
                    string result = objupdate.RemoveRankvisibleAuctionstatus();
                    if (result == "true")
                    {
                        ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);

                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);

                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('No flag Set For Auction');</script>", false);

                }
                // The box is cleared whether or not a flag was removed.
                txtauctionid.Text = string.Empty;
                
            }
        }
        catch (Exception)
        {
            ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
           
        }

    }
}
