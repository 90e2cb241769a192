/*
 * Lets an admin look up a Dutch auction and reset its status and start and end times for a range
 * of auction ids. The submit button fetches time details for the 'from' id. An empty result is
 * reported as not being a Dutch auction; otherwise the table is cached in Session and
 * LoadPageDetails fills the date, hour, minute and AM/PM controls from its first row. The reset
 * button builds start and end strings from those controls, writes an admin tracking record and
 * then applies the update to the id range. Every request needs Session "adminid".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Configuration;
using BusinessLayer;
using System.Management;
using DataAccess;

public class Forward_Admin_DutchAuctionreminigLotReset : System.Web.UI.Page
{
    protected TextBox txtAuctionidFrom;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender12;
    protected RequiredFieldValidator rfvauctionid;
    protected TextBox txtAuctionidTo;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
    protected RequiredFieldValidator rfvauctionidTo;
    protected ImageButton ibtnsubmit;
    protected ImageButton ImgBack0;
    protected Label lblauctionid;
    protected DropDownList ddlStatus;
    protected TextBox txtContatDate;
    protected HtmlImage Image1;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected DropDownList ddlHourst;
    protected DropDownList ddlMinSt;
    protected DropDownList ddlAmPmSt;
    protected TextBox txtEndDate;
    protected AjaxControlToolkit.CalendarExtender txtEndDate_CalendarExtender;
    protected HtmlImage Image2;
    protected DropDownList ddlHourEt;
    protected DropDownList ddlMinEt;
    protected DropDownList ddlAmPmEt;
    protected ImageButton ibtnreset;
    protected HtmlTable tbdetails;

    #region ClassObjects
    /// <summary>
    /// Casts base.Master, so the page must run under a MasterPage_Auction master or this getter
    /// throws InvalidCastException.
    /// </summary>
    public MasterPage_Auction Master
    {
        get { return (MasterPage_Auction)base.Master; }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Checked on every request, postbacks included, so no button handler runs without an admin
        // session; Response.Redirect ends the request here.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }

        if (!IsPostBack)
        {
          

            if (Session["adminid"] == null)
            {               
                  Response.Redirect("adminlogout.aspx");              
            }

            // The details table stays hidden until a lookup returns a row.
            tbdetails.Visible = false;
        }
    }
    /// <summary>
    /// Only the 'from' id is looked up here; the 'to' id is read later by the reset handler.
    /// </summary>
    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        string Auctionid = string.Empty;       
        Auctionid = txtAuctionidFrom.Text.Trim();
        BusinessLayer.AdminMethods admObj = new AdminMethods();
        admObj.AuctionId = Auctionid;
        DataTable dt = new DataTable();
        dt = admObj.GetAuctionTimeDetailsDutchDetails();
        // Any row means the id can be reset. Zero rows hides the details and shows the Dutch-only
        // alert.
        if (dt.Rows.Count > 0)
        {
            // LoadPageDetails reads the table only from this Session entry, so it must be stored
            // before that call.
            Session["dtaucdetails"] = dt;
            tbdetails.Visible = true;
            LoadPageDetails();
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Message", "alert('Only Dutch Auction Id Can be reset here');", true);
            tbdetails.Visible = false;
        }
    }

    protected void ibtnreset_Click(object sender, ImageClickEventArgs e)
    {
      
            try
            {
            BusinessLayer.AuctionUpdate objau = new AuctionUpdate();
                objau.AuctionIdFrom = txtAuctionidFrom.Text.Trim();
                objau.AuctionIdTo = txtAuctionidTo.Text.Trim();
                // Only the end date is checked for blank. A blank end date registers an alert,
                // moves focus to the box and returns before tracking or updating.
                if (txtEndDate.Text.Length == 0)
                {

                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('End date should not be blank');</script>", false);
                    txtEndDate.Focus();
                    return;
                }

                // Status is the upper-cased, trimmed display text of the selected item, not its
                // value; the same text goes to the tracking flag.
                objau.Status = ddlStatus.SelectedItem.Text.ToUpper().Trim();
                BusinessLayer.MasterEntryClass ObjEntry = new BusinessLayer.MasterEntryClass();
                string[] startdate = txtContatDate.Text.Split('/');
                // Date text plus hour, minute and AM/PM, with seconds always ':00'; hour 09,
                // minute 30 and PM give '<date> 09:30:00 PM'.
                string todatest = txtContatDate.Text.ToString() + " " + ddlHourst.SelectedItem.Text + ":" + ddlMinSt.SelectedItem.Text + ":00 " + ddlAmPmSt.SelectedItem.Text;
                objau.StartDatestring = todatest;
                string istTimeormatstS = todatest.ToString();
                todatest = txtEndDate.Text.ToString() + " " + ddlHourEt.SelectedItem.Text + ":" + ddlMinEt.SelectedItem.Text + ":00 " + ddlAmPmEt.SelectedItem.Text;
                objau.EndDatestring = todatest;
                string istTimeormatstE = todatest.ToString();
                todatest = txtEndDate.Text.ToString() + " " + ddlHourEt.SelectedItem.Text + ":" + ddlMinEt.SelectedItem.Text + ":00 " + ddlAmPmEt.SelectedItem.Text;
                objau.EndDatestring = todatest;
            //saving to track
                BusinessLayer.UserLoginn objtrack = new BusinessLayer.UserLoginn();
            // The tracking text joins both strings, as '<start> and <end>'.
            string Pagefrom=  istTimeormatstS.ToString() + " and " + istTimeormatstE.ToString() ;
                objtrack.Pageflag = "ResetAuction";
                objtrack.Flag = ddlStatus.SelectedItem.Text.ToUpper().Trim();
                objtrack.Pagefrom = Pagefrom;
                objtrack.AuctionidFrom = txtAuctionidFrom.Text.Trim();
                objtrack.AuctionidTo = txtAuctionidTo.Text.Trim();
                // Admin id comes from Session and the IP from REMOTE_ADDR. The MAC address is read
                // from the server's own adapters.
                objtrack.AdminId = Session["adminid"].ToString();
                objtrack.AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"];
                objtrack.MacAddress = GetMACAddress();
                // Tracking is written before the update, so a record exists even when the update
                // then fails or returns anything but "true".
                objtrack.insertadmintrackcommon();
                string value = objau.UpdateAuctionTimeDetailsDutchAuctionID();
                // Only the literal string "true" counts as success; it hides the details and
                // clears the id label and start date. Any other value leaves the form unchanged
                // with no message.
                if (value == "true")
                {
                    tbdetails.Visible = false;
                    lblauctionid.Text = string.Empty;
                    txtContatDate.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Any exception above, such as a null SelectedItem or a failed update call, ends
                // in this one generic alert.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ResetError", "alert('Auction reset could not be completed. Please check the details and try again.');", true);

            }
            finally
            {

            }
    }

    /// <summary>
    /// Fills the details table from the first row of the cached table. It does nothing when the
    /// Session entry is missing and hides the details when the table is empty. HRS, MINS and STIME
    /// feed the start controls; HRS1, MINS1 and ETIME feed the end controls.
    /// </summary>
    public void LoadPageDetails()
    {
        if (Session["dtaucdetails"] != null)
        {

            DataTable dt = (DataTable)Session["dtaucdetails"];
            string open = string.Empty;
            string end = string.Empty;
            if (dt.Rows.Count > 0)
            {
                tbdetails.Visible = true;
                lblauctionid.Text = dt.Rows[0]["AuctionId"].ToString().Trim();
                txtContatDate.Text = dt.Rows[0]["Date"].ToString().Trim();
                // A 7-character time such as '10:30AM' becomes '10:30 AM'. Any other length is
                // split 4 + 2, so '9:30PM' becomes '9:30 PM'; anything shorter than 6 characters
                // throws.
                if (dt.Rows[0]["StartTime"].ToString().Trim().Length == 7)
                {
                    open = dt.Rows[0]["StartTime"].ToString().Trim().Substring(0, 5);
                    open = open + " " + dt.Rows[0]["StartTime"].ToString().Trim().Substring(5, 2);
                }
                else
                {
                    open = dt.Rows[0]["StartTime"].ToString().Trim().Substring(0, 4);
                    open = open + " " + dt.Rows[0]["StartTime"].ToString().Trim().Substring(4, 2);
                }
                // Hours 13 to 23 become two-digit 12-hour values: 15 gives 3, padded to '03', and
                // 22 gives '10'.
                if (int.Parse(dt.Rows[0]["HRS"].ToString()) > 12)
                {
                    int j = int.Parse(dt.Rows[0]["HRS"].ToString()) - 12;
                    if (int.Parse(j.ToString()) < 10)
                    {
                        ddlHourst.SelectedValue = "0".ToString() + j.ToString();
                    }
                    else
                    {
                        ddlHourst.SelectedValue = j.ToString();
                    }
                }
                else if(dt.Rows[0]["HRS"].ToString().Length==2)
                {
                    ddlHourst.SelectedValue = dt.Rows[0]["HRS"].ToString();
                }
                else if(int.Parse(dt.Rows[0]["HRS"].ToString()) < 1)
                {
                    ddlHourst.SelectedValue =  "12";
                }
                else
                {
                    // Remaining single digits are zero-padded, so '7' selects '07'.
                    ddlHourst.SelectedValue = "0" + dt.Rows[0]["HRS"].ToString();
                }
                // Minutes below 10 are padded, so '5' selects '05'. Setting SelectedValue to a
                // value missing from the list throws ArgumentOutOfRangeException.
                if (Convert.ToInt32(dt.Rows[0]["MINS"].ToString()) >= 10)
                {
                    ddlMinSt.SelectedValue = dt.Rows[0]["MINS"].ToString();
                }
                else
                {
                    ddlMinSt.SelectedValue = "0" + dt.Rows[0]["MINS"].ToString();
                }
                string stime = dt.Rows[0]["STIME"].ToString();
                // 'PM' selects index 1 and anything else index 0, so the list must hold AM first
                // and PM second.
                if (stime == "PM")
                {
                    ddlAmPmSt.SelectedIndex = 1;
                }
                else
                {
                    ddlAmPmSt.SelectedIndex = 0;
                }

                // Same hour conversion as the start time, applied to HRS1 for the end hour list.
                if (int.Parse(dt.Rows[0]["HRS1"].ToString()) > 12)
                {
                    int j = int.Parse(dt.Rows[0]["HRS1"].ToString()) - 12;
                    if (int.Parse(j.ToString()) < 10)
                    {
                        ddlHourEt.SelectedValue = "0".ToString() + j.ToString();
                    }
                    else
                    {
                        ddlHourEt.SelectedValue = j.ToString();
                    }
                }
                else if (dt.Rows[0]["HRS1"].ToString().Length == 2)
                {
                    ddlHourEt.SelectedValue = dt.Rows[0]["HRS1"].ToString();
                }
                else if(int.Parse(dt.Rows[0]["HRS1"].ToString()) < 1)
                {
                    ddlHourEt.SelectedValue = "12";
                }
                else
                {
                    ddlHourEt.SelectedValue = "0" + dt.Rows[0]["HRS1"].ToString();
                }
                // Same minute padding as the start minutes, applied to MINS1.
                if (Convert.ToInt32(dt.Rows[0]["MINS1"].ToString()) >= 10)
                {
                    ddlMinEt.SelectedValue = dt.Rows[0]["MINS1"].ToString();
                }
                else
                {
                    ddlMinEt.SelectedValue = "0" + dt.Rows[0]["MINS1"].ToString();
                }
                stime = dt.Rows[0]["ETIME"].ToString();
                // ETIME follows the same AM/PM rule as STIME, against the end list.
                if (stime == "PM")
                {
                    ddlAmPmEt.SelectedIndex = 1;
                }
                else
                {
                    ddlAmPmEt.SelectedIndex = 0;
                }

                // Same split as the start time: '11:45PM' becomes '11:45 PM' and '8:05AM' becomes
                // '8:05 AM'.
                if (dt.Rows[0]["EndTime"].ToString().Trim().Length == 7)
                {
                    end = dt.Rows[0]["EndTime"].ToString().Trim().Substring(0, 5);
                    end = end + " " + dt.Rows[0]["EndTime"].ToString().Trim().Substring(5, 2);
                }
                else
                {
                    end = dt.Rows[0]["EndTime"].ToString().Trim().Substring(0, 4);
                    end = end + " " + dt.Rows[0]["EndTime"].ToString().Trim().Substring(4, 2);
                }

            }
            else
            {
                tbdetails.Visible = false;
            }
        }
    }

    /// <summary>
    /// Queries WMI for network adapter configurations on the machine running this code, which is
    /// the web server, not the browser.
    /// </summary>
    public string GetMACAddress()
    {
        ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection moc = mc.GetInstances();
        string MACAddress = string.Empty;
        foreach (ManagementObject mo in moc)
        {
            // Once a MAC address is found, later adapters are skipped, but each ManagementObject
            // is still disposed in the loop.
            if (MACAddress == string.Empty)  // only return MAC Address from first card  
            {
                if ((bool)mo["IPEnabled"] == true)
                    MACAddress = mo["MacAddress"].ToString();
            }
            mo.Dispose();
        }
        // Colons are stripped, so six colon-separated pairs become twelve hex characters; the
        // result is empty when no adapter is IP-enabled.
        MACAddress = MACAddress.Replace(":", "");
        return MACAddress;
    }

    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
