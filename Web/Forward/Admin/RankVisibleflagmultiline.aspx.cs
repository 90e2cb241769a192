/*
 * Makes ranks visible or hidden for the RFQ id typed in txtrfqid, in one business call per click.
 * Unlike the single-auction pages, neither handler reads the current flag first. Each one fills an
 * AuctionupdateStatus with rfqid, admin id, client IP and server MAC address and calls the multi
 * update or remove method directly. The outcome appears as an alert registered under the key
 * "temp".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLayer;
using System.Management;

public partial class Forward_Admin_RankVisibleflagmultiline : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // If Session is Expired
        if (Session["adminid"] == null)
        {
            // Redirect ends the request, so both handlers can read Session["adminid"] without a
            // null check.
            Response.Redirect("adminlogout.aspx");
        }

    }



    protected void btndisplay_Click(object sender, EventArgs e)
    {
        try
        {
            // if Text Box is Blank.
            if (txtrfqid.Text.Trim() == string.Empty)
            {
                // Nothing is sent to the business layer for a blank or whitespace-only RFQ id.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide RQF ID.');</script>", false);
            }
            else
            {
                AuctionupdateStatus auctionupdatestatus = new AuctionupdateStatus();
                auctionupdatestatus.rfqid = txtrfqid.Text.Trim();
                auctionupdatestatus.AdminId = Session["adminid"].ToString();
                auctionupdatestatus.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                // The MAC address comes from the web server's adapters, not from the admin's
                // machine.
                auctionupdatestatus.MacAddress = GetMACAddress();
                DataTable dt = new DataTable();

                // Only the exact string "true" counts as success. Any other value, including an
                // empty one, shows 'Error'.
                string strvaidate = auctionupdatestatus.UpdateRankvisiibleAuctionstatusmulti();
                if (strvaidate == "true")
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('RANK MADE VISIBLE FOR GIVEN RFQ');</script>", false);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                }

                //After Updation Make Text Box Blank.
                txtrfqid.Text = string.Empty;
            }
        }
        catch (System.Exception)
        {
            // On an exception the clearing step above is skipped, so the RFQ id stays in the box.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
        }
    }
    protected void btnhide_Click(object sender, EventArgs e)
    {
        try
        {
            // if Text Box is Blank.
            if (txtrfqid.Text.Trim() == string.Empty)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide RFQ ID.');</script>", false);
            }
            else
            {
                AuctionupdateStatus auctionupdatestatus = new AuctionupdateStatus();
                auctionupdatestatus.rfqid = txtrfqid.Text.Trim();
                auctionupdatestatus.AdminId = Session["adminid"].ToString();
                auctionupdatestatus.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                auctionupdatestatus.MacAddress = GetMACAddress();
                DataTable dt = new DataTable();

                // The same call shape is used as for display, but the remove method is called.
                // There is again no prior flag check.
                string strvaidate = auctionupdatestatus.RemoveRankvisibleAuctionstatusmulti();
                if (strvaidate == "true")
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('RANK HIDDEN FOR GIVEN RFQ');</script>", false);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                }

                //After Updation Make Text Box Blank.
                txtrfqid.Text = string.Empty;
            }
        }
        catch (System.Exception)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
        }
    }
    #region GetMacAddress
    /// <summary>
    /// Walks every adapter configuration returned by WMI and disposes each object. It keeps the MAC
    /// address of the first adapter whose IPEnabled is true. With none, it returns an empty string.
    /// </summary>
    public string GetMACAddress()
    {
        ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection moc = mc.GetInstances();
        string MACAddress = String.Empty;
        foreach (ManagementObject mo in moc)
        {
            if (MACAddress == String.Empty)  // only return MAC Address from first card  
            {
                if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
            }
            mo.Dispose();
        }

        // Colons are dropped, so AA:BB:CC:DD:EE:FF becomes AABBCCDDEEFF.
        MACAddress = MACAddress.Replace(":", "");
        return MACAddress;
    }
    #endregion
}
