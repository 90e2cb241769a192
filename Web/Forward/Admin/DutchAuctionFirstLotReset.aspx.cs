/*
 * Lets an admin reset the start time of a Dutch auction's first lot. Submit takes an RFQ id and
 * looks up the matching auction, then that auction's time details. If both lookups succeed, the
 * details table goes into session and the form is filled from it. Reset builds a start-date string
 * from the form, writes an admin tracking record with the client IP and a server adapter MAC, and
 * then calls the update. A result of "true" clears the form. Every request needs
 * Session["adminid"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BusinessLayer;
using System.Management;


public partial class Forward_Admin_DutchAuctionFirstLotReset : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // This check runs on every request, postbacks included, so the reset handler can read
        // Session["adminid"] without checking it again.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!Page.IsPostBack)
        {
            // The details table stays hidden until a valid RFQ id has been looked up.
            tbdetails.Visible = false;
        }

    }

    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        string rfqid = string.Empty;
        string auctionid = string.Empty;
        rfqid = txtAuctionidFrom.Text.Trim();
        AdminMethods obj_Admin = new AdminMethods();
        obj_Admin.Rfqid = rfqid;

        // A row whose first cell is "NO" means the id is not a Dutch RFQ. An empty table is
        // handled the same way.
        DataTable dtrfqid = obj_Admin.GetDutchAuctionList();
        if (dtrfqid.Rows.Count > 0)
        {
            if (dtrfqid.Rows[0][0].ToString() == "NO")
            {
                tbdetails.Visible = false;
                ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('This is Not Dutch RFQ ID');</script>");
            }
            else
            {
                gvAucList.Visible = true;
                gvAucList.DataSource = dtrfqid;
                gvAucList.DataBind();
                // Otherwise the first cell of the first row is used as the auction id for the
                // time-details lookup.
                auctionid = dtrfqid.Rows[0][0].ToString();
                obj_Admin.AuctionId = auctionid;
                // This uses the same convention: a first cell of "NO", or no rows at all, means
                // this is not a Dutch auction.
                DataTable dtdetails = obj_Admin.GetDutchAuctionTimeDetails();
                if (dtdetails.Rows.Count > 0)
                {
                    if (dtdetails.Rows[0][0].ToString() == "NO")
                    {
                        tbdetails.Visible = false;
                        ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('This is Not Dutch Auction');</script>");
                    }
                    else
                    {
                        // LoadPageDetails reads the details from this session entry, which stays
                        // until the next successful lookup replaces it.
                        Session["dtaucdetails"] = dtdetails;

                        tbdetails.Visible = true;
                        LoadPageDetails();
                    }
                }
                else
                {
                    tbdetails.Visible = false;
                    ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('This is Not Dutch Auction');</script>");
                }
            }
        }
        else
        {
            tbdetails.Visible = false;
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('This is Not Dutch RFQ ID');</script>");
        }
    }

    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    /// <summary>
    /// Fills the form from the first row of the session table. If the session entry is missing,
    /// nothing happens.
    /// </summary>
    public void LoadPageDetails()
    {
        if (Session["dtaucdetails"] != null)
        {
            DataTable dt = (DataTable)Session["dtaucdetails"];
            string startdate = string.Empty;
            string to_sdate = string.Empty;
            if (dt.Rows.Count > 0)
            {
                tbdetails.Visible = true;
                lblauctionid.Text = dt.Rows[0]["AuctionId"].ToString().Trim();
                txtContatDate.Text = dt.Rows[0]["Date"].ToString().Trim();

                if (dt.Rows[0]["StartTime"].ToString().Trim().Length == 7)
                {
                    startdate = dt.Rows[0]["StartTime"].ToString().Trim().Substring(0, 5);
                    startdate = startdate + " " + dt.Rows[0]["StartTime"].ToString().Trim().Substring(5, 2);
                }
                else
                {
                    startdate = dt.Rows[0]["StartTime"].ToString().Trim().Substring(0, 4);
                    startdate = startdate + " " + dt.Rows[0]["StartTime"].ToString().Trim().Substring(4, 2);
                }

                // HRS is mapped to a two-digit 12-hour dropdown value. Values 13 to 23 have 12
                // taken off and are padded, so 15 becomes "03". Any other two-character value,
                // such as "11", is used as is. 0 becomes "12". 1 to 9 are padded, so 7 becomes
                // "07". AM/PM is set separately from STIME.
                if (int.Parse(dt.Rows[0]["HRS"].ToString()) > 12)
                {
                    int hrs = int.Parse(dt.Rows[0]["HRS"].ToString()) - 12;

                    if (int.Parse(hrs.ToString()) < 10)
                    {
                        ddlHourst.SelectedValue = "0".ToString() + hrs.ToString();
                        
                    }
                    else
                    {
                        ddlHourst.SelectedValue = hrs.ToString();
                    }
                }
                else if (dt.Rows[0]["HRS"].ToString().Length == 2)
                {
                    ddlHourst.SelectedValue = dt.Rows[0]["HRS"].ToString();
                }
                else if (int.Parse(dt.Rows[0]["HRS"].ToString()) < 1)
                {
                    ddlHourst.SelectedValue = "12";
                }
                else
                {
                    ddlHourst.SelectedValue = "0" + dt.Rows[0]["HRS"].ToString();
                }

                // Minutes are padded to two digits so they match the dropdown items. For example,
                // 5 becomes "05" and 45 stays "45".
                if (Convert.ToInt32(dt.Rows[0]["MINS"].ToString()) >= 10)
                {
                    ddlMinSt.SelectedValue = dt.Rows[0]["MINS"].ToString();
                }
                else
                {
                    ddlMinSt.SelectedValue = "0" + dt.Rows[0]["MINS"].ToString();
                }

                // Index 1 is taken as PM; any other STIME value selects index 0.
                string am_pmst = dt.Rows[0]["STIME"].ToString();
                if (am_pmst == "PM")
                {
                    ddlAmPmSt.SelectedIndex = 1;
                }
                else
                {
                    ddlAmPmSt.SelectedIndex = 0;
                }

                // The first-lot gap box and the general gap box both start from the same Dist
                // value.
                string firstdist = dt.Rows[0]["Dist"].ToString();
                if (firstdist != "0")
                {
                    txtfirstdist.Text = firstdist.ToString();
                    TxtDist.Text = firstdist.ToString();
                }
                else
                {
                    txtfirstdist.Text = "0";
                    TxtDist.Text = "0";
                }
            }
            else
            {
                tbdetails.Visible = false;
            }
        }
    }

    protected void ibtnreset_Click1(object sender, ImageClickEventArgs e)
    {
        try
        {
            AuctionUpdate auc_update = new AuctionUpdate();
            auc_update.AuctionIdFrom = txtAuctionidFrom.Text.Trim();
            // The uppercased status text feeds both the update and the Flag of the audit record.
            auc_update.Status = ddlStatus.SelectedItem.Text.ToUpper().Trim();

            MasterEntryClass objMasterEntryClass = new MasterEntryClass();
            // The start date is built from item Text, not Value. It takes the form "<date text>
            // 03:15:00 PM", with seconds always 00.
            string startdatest = txtContatDate.Text.ToString() + ' ' + ddlHourst.SelectedItem.Text + ':' + ddlMinSt.SelectedItem.Text + ":00 " + ddlAmPmSt.SelectedItem.Text;
            auc_update.StartDatestring = startdatest.ToString();
            // Convert.ToInt32 throws on non-numeric text. The catch below then reports failure
            // before any audit record is written or any update runs.
            auc_update.TimeDist = Convert.ToInt32(TxtDist.Text);
            auc_update.FirstLotTimeDist = Convert.ToInt32(txtfirstdist.Text);

            string changedate = startdatest.ToString();
            int TimeDiff1 = Convert.ToInt32(TxtDist.Text);
            string changetime = TimeDiff1.ToString();



            UserLoginn objauc = new UserLoginn
            {
                Pageflag = "ResetAuction",
                Flag = ddlStatus.SelectedItem.Text.ToUpper().Trim(),
                Pagefrom = "Rfqid " + txtAuctionidFrom.Text.Trim() + "ChangeStarttime" + changedate + "With time span" + changetime,
                AuctionidFrom = txtAuctionidFrom.Text.Trim(),
                AuctionidTo = txtAuctionidFrom.Text.Trim(),
                AdminId = Session["adminid"].ToString(),
                AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"],
                MacAddress = GetMACAddress()
            };
            // The audit record is written before the update runs, so it exists even when the
            // update does not return "true".
            objauc.insertadmintrackDutch();

            string result = auc_update.UpdateDutchAuctionTimeDetailsfirst();
            // Only the exact string "true" counts as success. Any other result leaves the form as
            // it is and shows no message.
            if (result == "true")
            {
                tbdetails.Visible = false;
                lblauctionid.Text = string.Empty;
                txtContatDate.Text = string.Empty;
                gvAucList.Visible = false;
                ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Auction Reset Success');</script>");
            }
        }
        catch (Exception ex)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Auction Reset Failed');</script>");
        }
    }
    /// <summary>
    /// Queries WMI for the network adapter configurations of the machine running this code and
    /// takes the MAC of the first IP-enabled one. Colons are stripped, so "AA:BB:CC:DD:EE:FF"
    /// becomes "AABBCCDDEEFF". Returns an empty string if no adapter qualifies.
    /// </summary>
    public string GetMACAddress()
    {
        ManagementClass objMC = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection objMOC = objMC.GetInstances();
        string MACAddress = String.Empty;
        foreach (ManagementObject objMO in objMOC)
        {
            // Once a MAC has been found, later adapters are skipped, but the loop keeps going so
            // each one is disposed.
            if (MACAddress == String.Empty)
            {
                if ((bool)objMO["IPEnabled"])
                {

                    MACAddress = objMO["MacAddress"].ToString();

                }
            }
            objMO.Dispose();
        }
        MACAddress = MACAddress.Replace(":", "");
        return MACAddress;



    }



    /// <summary>
    /// Numbers tab indexes from 67, first across the header cells and then row by row, left to
    /// right. With 3 columns, the header gets 67 to 69 and the first row 70 to 72. The row loop
    /// uses the header's cell count.
    /// </summary>
    protected void gvAucList_DataBound(object sender, EventArgs e)
    {
        int index = 67;
        GridViewRow HeaderRow1 = gvAucList.HeaderRow;
        if (gvAucList.Rows.Count > 0)
        {
            for (int j = 0; j < HeaderRow1.Cells.Count; j++)
            {
                TableCell cell = HeaderRow1.Cells[j];
                cell.TabIndex = short.Parse(index++.ToString());
            }
            for (int i = 0; i < gvAucList.Rows.Count; i++)
            {
                for (int j = 0; j < HeaderRow1.Cells.Count; j++)
                {
                    TableCell cell = gvAucList.Rows[i].Cells[j];
                    cell.TabIndex = short.Parse(index++.ToString());
                }
            }
        }
    }
}
