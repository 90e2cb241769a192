/*
 * Admin page that looks up an auction's stored start and end times, shows them in the form's date
 * box and hour, minute and AM/PM lists, and on reset sends a new time range and status for an
 * auction id range. Access needs an "adminid" session value. The submit handler stores the
 * looked-up table in session, and LoadPageDetails then reads it from there to fill the controls.
 * The reset handler reads those controls back, builds date-time strings, writes an admin tracking
 * record, and only then calls the update.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Management;
using BusinessLayer;


public partial class Forward_Admin_AuctionTimeReset : System.Web.UI.Page
{
    /// <summary>
    /// Without an admin id in session the request is sent to the logout page. The details table is
    /// hidden only on first load, so postbacks keep whatever visibility the handlers set.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
            Response.Redirect("adminlogout.aspx");
        if (!IsPostBack)
        {
            tbdetails.Visible = false;
        }
    }

    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        string strAuctionId = string.Empty;
        // Only the "From" auction id is used for the lookup; the "To" box matters only on reset.
        strAuctionId = txtAuctionidFrom.Text.Trim();
        BusinessLayer.AdminMethods obj = new BusinessLayer.AdminMethods();
        obj.AuctionId = strAuctionId;
        DataTable dt = obj.GetAuctionTimeDetails();
        // An empty result shows an alert and hides the details table instead of loading controls.
        if (dt.Rows.Count > 0)
        {
            // LoadPageDetails reads the table from this session key, so it must be stored before
            // that call.
            Session["dtaucdetails"] = dt;
            tbdetails.Visible = true;
            LoadPageDetails();
        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Dutch Auction Can Not Reset.');</script>");
            tbdetails.Visible = false;
        }
    }
    protected void ibtnreset_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            BusinessLayer.AuctionUpdate objAuctionService = new BusinessLayer.AuctionUpdate();
            objAuctionService.AuctionIdFrom = txtAuctionidFrom.Text.Trim();
            objAuctionService.AuctionIdTo = txtAuctionidTo.Text.Trim();
            // A blank end date stops the reset before anything is logged or updated; the start
            // date text is not checked here.
            if (txtEndDate.Text.Length == 0)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('End date should not be blank');</script>", false);
                txtEndDate.Focus();
                return;
            }
            else
                objAuctionService.Status = ddlStatus.SelectedItem.Text.ToUpper().Trim();



            MasterEntryClass getdt = new MasterEntryClass();
            string[] dt = txtContatDate.Text.Split('/');
            string accdate;
            // The time part comes from the three lists, for example hour "09", minute "05" and
            // "PM" give "<date text> 09:05:00 PM".
            accdate = txtContatDate.Text.ToString() + " " + ddlHourst.SelectedItem.Text + ":" + ddlMinSt.SelectedItem.Text + ":00 " + ddlAmPmSt.SelectedItem.Text;
            objAuctionService.StartDatestring = accdate;
            string startdate = accdate.ToString();

            accdate = txtEndDate.Text.ToString() + " " + ddlHourEt.SelectedItem.Text + ":" + ddlMinEt.SelectedItem.Text + ":00 " + ddlAmPmEt.SelectedItem.Text;
            objAuctionService.EndDatestring = accdate;
            string enddate = accdate.ToString();

            accdate = txtEndDate.Text.ToString() + " " + ddlHourEt.SelectedItem.Text + ":" + ddlMinEt.SelectedItem.Text + ":00 " + ddlAmPmEt.SelectedItem.Text;
            objAuctionService.EndDatestring = accdate;
            // The tracking record is written before the update runs, so it is logged even when the
            // update then fails or returns something other than "true".
            UserLoginn objuserlog = new UserLoginn();
            objuserlog.Pageflag = "ResetAuction";
            objuserlog.Flag = ddlStatus.SelectedItem.Text.ToUpper().Trim();
            objuserlog.Pagefrom = startdate + " and " + enddate;
            objuserlog.AuctionidFrom = txtAuctionidFrom.Text.Trim();
            objuserlog.AuctionidTo = txtAuctionidTo.Text.Trim();
            // If the session has lost "adminid", this throws and the catch below shows the generic
            // alert.
            objuserlog.AdminId = Session["adminid"].ToString();
            objuserlog.AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"];
            objuserlog.MacAddress = GetMACAddress();
            objuserlog.insertadmintrackcommon();
            string strup = objAuctionService.UpdateAuctionTimeDetails();
            // Only the exact string "true" clears the form; any other result leaves it as is with
            // no message.
            if (strup == "true")
            {
                tbdetails.Visible = false;
                lblauctionid.Text = string.Empty;
                txtContatDate.Text = string.Empty;
            }
        }
        catch (Exception)
        {
            // Any exception from building the strings, logging or updating ends here with a
            // generic alert.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction time could not be reset.');</script>", false);
            
        }
    }
    /// <summary>
    /// Fills the form from the first row of the session table only; a missing session value leaves
    /// the controls unchanged.
    /// </summary>
    public void LoadPageDetails()
    {
        if (Session["dtaucdetails"] != null)
        {
            DataTable dtdetails = (DataTable)Session["dtaucdetails"];
            string strstcd = string.Empty;
            string streedt = string.Empty;
            if (dtdetails.Rows.Count > 0)
            {

                tbdetails.Visible = true;
                lblauctionid.Text = dtdetails.Rows[0]["AuctionId"].ToString().Trim();
                txtContatDate.Text = dtdetails.Rows[0]["Date"].ToString().Trim();

                // A 7-character StartTime is split after 5 characters, otherwise after 4, so
                // "10:30PM" becomes "10:30 PM" and "9:30PM" becomes "9:30 PM"; a value shorter
                // than 6 characters makes Substring throw.
                if (dtdetails.Rows[0]["StartTime"].ToString().Trim().Length == 7)
                {
                    strstcd = dtdetails.Rows[0]["StartTime"].ToString().Trim().Substring(0, 5);
                    strstcd = strstcd + " " + dtdetails.Rows[0]["StartTime"].ToString().Trim().Substring(5, 2);
                }
                else
                {
                    strstcd = dtdetails.Rows[0]["StartTime"].ToString().Trim().Substring(0, 4);
                    strstcd = strstcd + " " + dtdetails.Rows[0]["StartTime"].ToString().Trim().Substring(4, 2);
                }

                // Converts the HRS value to a two-digit 12-hour list value: 15 gives "03", a
                // two-character value such as "11" is kept, 0 gives "12", and "7" gives "07".
                if (int.Parse(dtdetails.Rows[0]["HRS"].ToString()) > 12)
                {
                    int hr = int.Parse(dtdetails.Rows[0]["HRS"].ToString()) - 12;
                    if (int.Parse(hr.ToString()) < 10)
                        ddlHourst.SelectedValue = "0" + hr.ToString();
                    else
                        ddlHourst.SelectedValue = hr.ToString();
                }
                else if (dtdetails.Rows[0]["HRS"].ToString().Length == 2)
                {
                    ddlHourst.SelectedValue = dtdetails.Rows[0]["HRS"].ToString();
                }
                else if (int.Parse(dtdetails.Rows[0]["HRS"].ToString()) < 1)
                {
                    ddlHourst.SelectedValue = "12";
                }
                else
                {
                    ddlHourst.SelectedValue = "0" + dtdetails.Rows[0]["HRS"].ToString();
                }

                // Minutes below 10 get a leading zero, so 5 selects "05".
                if (Convert.ToInt32(dtdetails.Rows[0]["MINS"].ToString()) >= 10)
                {
                    ddlMinSt.SelectedValue = dtdetails.Rows[0]["MINS"].ToString();
                }
                else
                {
                    ddlMinSt.SelectedValue = "0" + dtdetails.Rows[0]["MINS"].ToString();
                }
                string strAMPM = dtdetails.Rows[0]["STIME"].ToString();
                // Only the exact text "PM" selects index 1; any other value selects index 0, so
                // the list must hold AM first and PM second.
                if (strAMPM == "PM")
                {
                    ddlAmPmSt.SelectedIndex = 1;
                }
                else
                {
                    ddlAmPmSt.SelectedIndex = 0;
                }


                // The end hour follows the same rules as the start hour, using the HRS1 column.
                if (int.Parse(dtdetails.Rows[0]["HRS1"].ToString()) > 12)
                {
                    int hr = int.Parse(dtdetails.Rows[0]["HRS1"].ToString()) - 12;
                    if (int.Parse(hr.ToString()) < 10)
                        ddlHourEt.SelectedValue = "0" + hr.ToString();
                    else
                        ddlHourEt.SelectedValue = hr.ToString();
                }
                else if (dtdetails.Rows[0]["HRS1"].ToString().Length == 2)
                {
                    ddlHourEt.SelectedValue = dtdetails.Rows[0]["HRS1"].ToString();
                }
                else if (int.Parse(dtdetails.Rows[0]["HRS1"].ToString()) < 1)
                {
                    ddlHourEt.SelectedValue = "12";
                }
                else
                {
                    ddlHourEt.SelectedValue = "0" + dtdetails.Rows[0]["HRS1"].ToString();
                }

                // End minutes are padded the same way as start minutes.
                if (Convert.ToInt32(dtdetails.Rows[0]["MINS1"].ToString()) >= 10)
                {
                    ddlMinEt.SelectedValue = dtdetails.Rows[0]["MINS1"].ToString();
                }
                else
                {
                    ddlMinEt.SelectedValue = "0" + dtdetails.Rows[0]["MINS1"].ToString();
                }
                strAMPM = dtdetails.Rows[0]["ETIME"].ToString();
                if (strAMPM == "PM")
                {
                    ddlAmPmEt.SelectedIndex = 1;
                }
                else
                {
                    ddlAmPmEt.SelectedIndex = 0;
                }
                // EndTime is split by the same 7-character rule as StartTime.
                if (dtdetails.Rows[0]["EndTime"].ToString().Trim().Length == 7)
                {
                    streedt = dtdetails.Rows[0]["EndTime"].ToString().Trim().Substring(0, 5);
                    streedt = streedt + " " + dtdetails.Rows[0]["EndTime"].ToString().Trim().Substring(5, 2);
                }
                else
                {
                    streedt = dtdetails.Rows[0]["EndTime"].ToString().Trim().Substring(0, 4);
                    streedt = streedt + " " + dtdetails.Rows[0]["EndTime"].ToString().Trim().Substring(4, 2);
                }
            }
            else
            {
                tbdetails.Visible = false;
            }
        }
    }
    /// <summary>
    /// Returns the MacAddress of the first IP-enabled adapter that WMI reports on the machine
    /// running this code, with colons removed, so "AA:BB" becomes "AABB"; if no adapter qualifies,
    /// the result is empty.
    /// </summary>
    public string GetMACAddress()
    {
        ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection colMObj = oMClass.GetInstances();
        string MacAddress = string.Empty;
        foreach (ManagementObject objMO in colMObj)
        {
            // Once an address is found, later adapters are skipped but still disposed.
            if (MacAddress == string.Empty)
            {
                if ((bool)objMO["IPEnabled"] == true)
                    MacAddress = objMO["MacAddress"].ToString();
            }
            objMO.Dispose();
        }
        MacAddress = MacAddress.Replace(":", "");
        return MacAddress;
    }
    /// <summary>
    /// Returns to the admin menu page without saving anything.
    /// </summary>
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
