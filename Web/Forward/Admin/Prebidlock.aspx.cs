/*
 * Lets a signed-in admin set or clear the pre-bid lock flag for one auction id. Each button
 * handler reads the id, fills an AuctionupdateStatus with the admin id, the client IP and a MAC
 * address from GetMACAddress, and asks chkflagforprbidlock for the current flag before it calls
 * the update or remove method. Results reach the browser as alerts registered under the key
 * "temp".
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


public partial class Forward_Admin_Prebidlock : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Response.Redirect ends the request by throwing, so the click handlers below only run
        // when Session["adminid"] is set.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }

    /// <summary>
    /// Reads the web server's own network adapters through WMI, not the browser's machine. The
    /// first IP-enabled adapter wins. Later adapters are still visited so that each object is
    /// disposed. With no IP-enabled adapter the result is an empty string.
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
            objMO.Dispose();
        }
        // Colons are removed, so AA:BB:CC:DD:EE:FF becomes AABBCCDDEEFF.
        MacAdd = MacAdd.Replace(":", "");
        return MacAdd;

    }

    protected void ibtnupdatesingle_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // A blank or whitespace-only id stops here with an alert, before any business call is
            // made.
            if (txtauctionid.Text.Trim() == string.Empty)
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
                return;
        
            }
            AuctionupdateStatus objAuctionUpdateStts = new AuctionupdateStatus();
            objAuctionUpdateStts.AuctionId = txtauctionid.Text.Trim();
            objAuctionUpdateStts.AdminId = Session["adminid"].ToString();
            objAuctionUpdateStts.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
            objAuctionUpdateStts.MacAddress = GetMACAddress();

            DataTable dtflaglot = new DataTable();
            dtflaglot = objAuctionUpdateStts.chkflagforprbidlock();
            // The first cell of the check result decides. "0" means no flag is set yet, so the
            // lock is applied. An empty result table throws at Rows[0], and the catch below shows
            // 'Error'.
            if (dtflaglot.Rows[0][0].ToString() == "0")
            {
                string strstatus = objAuctionUpdateStts.UpdateprebidlockAuctionstatus();
                // Only the exact lowercase string "true" counts as success.
                if (strstatus == "true")
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);

                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Lot Flag Already set');</script>", false);
            }

            // This runs on every handled outcome, so the box is empty for the next id. An
            // exception skips it and keeps the text.
            txtauctionid.Text = string.Empty;
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);

        }

    }
    protected void ibtnremoveflag_Click(object sender, ImageClickEventArgs e)
    {
        try
        {

            if (txtauctionid.Text.Trim() == string.Empty)
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
                return;
            }
            AuctionupdateStatus objAuctionUpdateStts = new AuctionupdateStatus();
            objAuctionUpdateStts.AuctionId = txtauctionid.Text.Trim();
            objAuctionUpdateStts.AdminId = Session["adminid"].ToString();
            objAuctionUpdateStts.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
            objAuctionUpdateStts.MacAddress = GetMACAddress();


            DataTable dtflaglot = new DataTable();
            dtflaglot = objAuctionUpdateStts.chkflagforprbidlock();
            // This is the inverse test. Any first-cell value other than "0" means a flag exists
            // and can be removed.
            if (dtflaglot.Rows[0][0].ToString() != "0")
            {

                string strstatus = objAuctionUpdateStts.RemoveprebidlockAuctionstatus();
                if (strstatus == "true")
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);

                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('No flag Set For Auction');</script>", false);
            }
            txtauctionid.Text = string.Empty;
        }
        catch (Exception ex)
        {

            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);

        }
    }
}
