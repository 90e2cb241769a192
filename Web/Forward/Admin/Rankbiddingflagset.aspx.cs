/*
 * Admin page that sets or removes the rank bidding flag of a single auction typed into
 * txtauctionid. Each button first reads the current flag with chkflagforrankbidding and calls the
 * update or remove method only when the flag is in the opposite state. Along with the auction id
 * it passes the admin id, the request's remote address and a MAC address taken from the server's
 * own network adapters. Outcomes are reported with alerts, and the text box is cleared after every
 * attempt with a non-blank id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Management;
using BusinessLayer;
using System.Data;
public partial class Forward_Admin_Rankbiddingflagset : System.Web.UI.Page
{
    #region[method]
        /// <summary>
        /// Queries the WMI class Win32_NetworkAdapterConfiguration and keeps the MAC of the first
        /// adapter reported with IP enabled, without colons; for example "0A:1B:2C:3D:4E:5F"
        /// becomes "0A1B2C3D4E5F". The address belongs to the machine running this code, not to the
        /// browser's machine, and the result is an empty string when no adapter qualifies.
        /// </summary>
        public string GetMACAddress()
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string MACAddress = String.Empty;
            foreach (ManagementObject mo in moc)
            {
                // Once an address is found, later adapters are only disposed, not read.
                if (MACAddress == String.Empty)
                {
                    if ((bool)mo["IPEnabled"])
                        MACAddress = mo["MacAddress"].ToString();
                }
                // Each WMI object is disposed as the loop passes it.
                mo.Dispose();
            }
            MACAddress = MACAddress.Replace(":", "");
            return MACAddress;
        }

    #endregion

    #region [Event]
            protected void Page_Load(object sender, EventArgs e)
            {
                // Redirect ends the response, so a visitor without an admin session never reaches
                // the button handlers in this request.
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                }
            }

        protected void ibtnupdatesingle_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                #region[Update Single auction]
                    // Blank or whitespace-only ids are rejected before any database call.
                    if (txtauctionid.Text.Trim() == string.Empty)
                    {
                        ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
                    }
                    else
                    {
                        AuctionupdateStatus auctionupdatestatus = new AuctionupdateStatus();
                        auctionupdatestatus.AuctionId = txtauctionid.Text.Trim();
                        auctionupdatestatus.AdminId = Session["adminid"].ToString();
                        // REMOTE_ADDR is the address the request arrived from, which may be a
                        // proxy rather than the admin's machine.
                        auctionupdatestatus.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                        auctionupdatestatus.MacAddress = GetMACAddress();
                        DataTable dtr=new DataTable();
                        dtr = auctionupdatestatus.chkflagforrankbidding();
                        // A first cell of "0" means no flag is set, so only then is the flag
                        // written; any other value is reported as already set.
                        if (dtr.Rows[0][0].ToString() == "0")
                        {
                            string result = auctionupdatestatus.UpdaterankbiddingAuctionstatus();
                            // The business method reports success as the string "true"; any other
                            // string is shown as an error.
                            if (result == "true")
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
                        // Cleared whether or not the update happened, so the next action needs the
                        // id typed again.
                        txtauctionid.Text = string.Empty;
                    }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including an empty result table from the flag check, shows the
                // same generic alert.
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
            }
        }

        /// <summary>
        /// Mirror of the update handler, clearing the flag instead of setting it.
        /// </summary>
        protected void ibtnremoveflag_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                #region [RemoveFlag single auction]
                    if (txtauctionid.Text.Trim() == string.Empty)
                    {
                        ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
                    }
                    else
                    {
                        AuctionupdateStatus auctionupdatestatus = new AuctionupdateStatus();
                        auctionupdatestatus.AuctionId = txtauctionid.Text.Trim();
                        auctionupdatestatus.AdminId = Session["adminid"].ToString();
                        auctionupdatestatus.AdminIPAddress = Request.ServerVariables["REMOTE_ADDR"];
                        auctionupdatestatus.MacAddress = GetMACAddress();
                        DataTable dtr = new DataTable();
                        dtr = auctionupdatestatus.chkflagforrankbidding();
                        // Inverse of the update test: "0" here means there is no flag to remove,
                        // so the remove call is skipped.
                        if (dtr.Rows[0][0].ToString() != "0")
                        {
                            string result = auctionupdatestatus.RemoverankbiddingAuctionstatus();
                            if (result == "true")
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
                        // Cleared whether or not a flag was removed.
                        txtauctionid.Text = string.Empty;
                    }
                #endregion
                
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
            }
        }
    #endregion

}
