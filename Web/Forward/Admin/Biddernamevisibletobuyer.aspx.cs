/*
 * Admin page that sets or clears a bidder-name-visible-to-buyer flag for one auction id. Both
 * buttons fill an AuctionupdateStatus with the trimmed id, the session admin id, the client's
 * REMOTE_ADDR and a MAC string, then read the current flag through
 * chkflagforbiddernametobuyerflag. Setting goes ahead only when that reads "0", and removing only
 * when it does not. Every outcome is shown as a JavaScript alert registered under the one key
 * "temp".
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Management;

public partial class Forward_Admin_Biddernamevisibletobuyer : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }

    protected void ibtnupdatesingle_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // An empty id stops before any business-layer call, and the box keeps its text.
            if (txtauctionid.Text.Trim() == string.Empty)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
                return;
            }
            else
            {
                BusinessLayer.AuctionupdateStatus bsupdatestatus = new BusinessLayer.AuctionupdateStatus();
                bsupdatestatus.rfqid = txtauctionid.Text.Trim();
                // This is non-null only because Page_Load redirected otherwise; if the session is
                // lost, ToString throws and the catch shows 'Error'.
                bsupdatestatus.AdminId = Session["adminid"].ToString();
                bsupdatestatus.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                // The MAC is read from the web server's own adapters through GetMACAddress, not
                // from the client.
                bsupdatestatus.MacAddress = GetMACAddress();
                DataTable dtflagexist = new DataTable();
                dtflagexist = bsupdatestatus.chkflagforbiddernametobuyerflag();
                // The first cell as text decides the path: "0" means no flag, so the update runs,
                // and any other value is reported as already set. An empty result table throws and
                // ends in the generic alert.
                if (dtflagexist.Rows[0][0].ToString() == "0")
                {
                    string result;
                    // Only the exact string "true" counts as success.
                    result = bsupdatestatus.UpdatebiddervisibletobuyerAuctionstatus();

                    if (result == "true")
                    {

                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Lot Flag Already set');</script>", false);
                }

                // The box is cleared after every normal outcome, success or not, but not when an
                // exception is caught.
                txtauctionid.Text = string.Empty;
            }
        }
        catch (Exception ex)
        {
            // Any exception, including one from the WMI query, ends in the same generic alert.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
        }
    }
    /// <summary>
    /// Queries WMI Win32_NetworkAdapterConfiguration and returns the first IP-enabled adapter's MAC
    /// with its colons removed, so 00:1A:2B:3C:4D:5E becomes 001A2B3C4D5E; the result is an empty
    /// string if no adapter qualifies.
    /// </summary>
    public string GetMACAddress()
    {
        //++ Returns MAC Address

        ManagementClass objMC = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection objMOC = objMC.GetInstances();
        string MACAddress = String.Empty;
        foreach (ManagementObject objMO in objMOC)
        {
            if (MACAddress == String.Empty)  // only return MAC Address from first card
            {
                if ((bool)objMO["IPEnabled"]) MACAddress = objMO["MacAddress"].ToString();
            }
            // The loop runs over all instances after a match is found, so each object is still
            // disposed.
            objMO.Dispose();
        }
        MACAddress = MACAddress.Replace(":", "");
        return MACAddress;
    }
    protected void ibtnremoveflag_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            if (txtauctionid.Text.Trim() == string.Empty)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
                return;
            }
            else
            {
                BusinessLayer.AuctionupdateStatus bsupdatestatus = new BusinessLayer.AuctionupdateStatus();
                bsupdatestatus.rfqid = txtauctionid.Text.Trim();
                bsupdatestatus.AdminId = Session["adminid"].ToString();
                bsupdatestatus.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                bsupdatestatus.MacAddress = GetMACAddress();
                DataTable dtflagexist = new DataTable();
                dtflagexist = bsupdatestatus.chkflagforbiddernametobuyerflag();
                // This is the reverse of the set path: removal runs only when the check returns
                // something other than "0".
                if (dtflagexist.Rows[0][0].ToString() != "0")
                {
                    string result;
                    result = bsupdatestatus.RemovebiddervisibletobuyerAuctionstatus();

                    if (result == "true")
                    {

                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('No flag Set For Auction');</script>", false);
                }

                txtauctionid.Text = string.Empty;
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
        }

    }
}
