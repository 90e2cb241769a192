/*
 * Lets a signed-in admin look up a Dutch auction by RFQ id, see its current best-time value, and
 * extend it by a number of minutes. Button1 reads the value and locks the id box. Button2 writes
 * an admin audit record with the admin id, client IP and a MAC address, then asks
 * BLAuctionAddBidders to apply the extension and reports the result from the first result cell.
 * BtnReset starts over with a fresh page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BusinessLayer;
using System.Management;
public class Forward_Admin_DutchAuctionBestTime : System.Web.UI.Page
{
    protected TextBox TxtRfqID;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender12;
    protected Button Button1;
    protected Label LblTimeDist;
    protected TextBox TxtUpdateDistance;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
    protected Button Button2;
    protected Button BtnReset;

    /// <summary>
    /// One business object serves each request, and both buttons set its RFQID before calling it.
    /// </summary>
    BLAuctionAddBidders bAddBidders = new BLAuctionAddBidders();



    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("~/Admin.aspx");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TxtRfqID.Text == "")
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Please Enter RFQID');</script>");
        }
        else
        {
            DataTable dt = new DataTable();

            bAddBidders.RFQID = TxtRfqID.Text.Trim();
            // The first cell of the first row is shown as the time value; an empty table means the
            // RFQ id was not found.
            dt = bAddBidders.GetvalidTimeDifference();
            if (dt.Rows.Count > 0)
            {
                LblTimeDist.Text = dt.Rows[0][0].ToString();
                TxtRfqID.Enabled = false;
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('No RFQID Found , Please Enter Valid RFQID');</script>");
            }
        }
    }

    protected void BtnReset_Click(object sender, EventArgs e)
    {
        // A redirect makes a fresh non-postback request, which drops the disabled id box and the
        // values set on earlier postbacks.
        Response.Redirect("DutchAuctionBestTime.aspx");
    }

    /// <summary>
    /// Queries WMI for network adapter configurations on the machine running this code, which is
    /// the web server, not the browser's machine. The first IP-enabled adapter wins and its colons
    /// are removed, so "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E". With no IP-enabled adapter, the
    /// result is an empty string.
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
        MACAddress = MACAddress.Replace(":", "");
        return MACAddress;
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        if (TxtRfqID.Text == "")
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Please Enter RFQID');</script>");
        }
        else if (TxtUpdateDistance.Text == "")
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Please Enter Best Time Extention in Minute');</script>");
        }
        else
        {

            DataTable dt = new DataTable();
            bAddBidders.RFQID = TxtRfqID.Text.Trim();
            bAddBidders.Dist = TxtUpdateDistance.Text.Trim();

            // For RFQ id 123 and 5 minutes, Pagefrom reads "Time Extended For Best Bid Dutch
            // Auction 123 By 5 min".
            BusinessLayer.UserLoginn logintablepagevlaues = new BusinessLayer.UserLoginn()
            {
                Pageflag = "Best Bid Time extended",
                Flag = "Dutch Auction Time Extend ",
                Pagefrom = "Time Extended For Best Bid Dutch Auction " + TxtRfqID.Text.ToString() + " By " + TxtUpdateDistance.Text.ToString() + " min",
                AuctionidFrom = TxtRfqID.Text.Trim(),
                AuctionidTo = "-",
                AdminId = Session["adminid"].ToString(),
                AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"],
                MacAddress = GetMACAddress()

            };

            // The audit row is written before the update runs, so it is recorded even when the
            // extension then reports failure.
            logintablepagevlaues.insertadmintrackbestbidtimeext();

            dt = bAddBidders.UpdateTimeDifference();
            if (dt.Rows.Count > 0)
            {
                // Only the exact text "Success" in the first cell counts; any other text, or an
                // empty table, shows "Failed".
                if (dt.Rows[0][0].ToString() == "Success")
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Success');</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Failed');</script>");
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Failed');</script>");
            }
        }
    }
    /// <summary>
    /// Re-exposes the context's profile typed as DefaultProfile; the cast fails if the profile is
    /// of another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(base.Context.ApplicationInstance));
        }
    }
}
