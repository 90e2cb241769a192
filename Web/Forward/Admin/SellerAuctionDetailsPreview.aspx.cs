/*
 * Loads one auction's details, picked by query string, into an editable form and saves the edited
 * schedule back. GetAuctionDetails reads the hide setting, the EMD row and the item details
 * (variant chosen by FLAG=ON or OFF). It maps the 24-hour HRS/HRS1 and MINS/MINS1 columns to
 * two-digit 12-hour dropdown values and keeps the item table in ViewState. UpdateAuctionDetails
 * finds the type id from the selected type text and rebuilds start and end times from the date
 * boxes and dropdowns. It also sets the prebid cutoff one hour before start, writes the hide
 * setting and calls Updateaucitemdet.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;
using System.Net.Mail;
using System.Drawing.Imaging;
using BussinessLayer;
public partial class Forward_Admin_SellerAuctionDetailsPreview : System.Web.UI.Page
{
    /// <summary>
    /// A new instance is created in each load or update method, so no values carry over between
    /// requests.
    /// </summary>
    BusinessLayer.GetAuctionDetails getAuctionDetails;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Exceptions during load, such as a missing AuctionID or an empty item table, are
        // swallowed, and the form keeps whatever was filled before the failure.
        try
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            else if (!IsPostBack)
            {

                GetAuctionDetails();
            }
        }
        catch (Exception ex)
        {
        }

    }

    private void GetAuctionDetails()
    {
        getAuctionDetails = new BusinessLayer.GetAuctionDetails();
        // If the AuctionID query value is missing, ToString throws here, and Page_Load catches it.
        getAuctionDetails.AuctionId = Request.QueryString["AuctionID"].ToString();


        DataTable dhideonline;
        dhideonline = getAuctionDetails.getHideDetails();
        DataTable dt;
        dt = getAuctionDetails.getAuctionEmd();
        // Column 0 of the EMD row is converted to int; 1 or more turns the label black and fills
        // the amount from column 1. Zero, or no row at all, turns the label red and leaves the box
        // unchanged.
        if (dt.Rows.Count > 0)
        {
            if (Convert.ToInt32(dt.Rows[0][0].ToString()) >= 1)
            {
                lblEmd.Attributes.Add("style", "color:black");
                this.txtemd.Text = dt.Rows[0][1].ToString();
            }
            else
            {
                lblEmd.Attributes.Add("style", "color:red");
            }

        }
        else
        {
            lblEmd.Attributes.Add("style", "color:red");
        }
        DataTable dtaucitemdet = new DataTable();
        // FLAG chooses the query variant (ON gives 1, OFF gives 2); any other or missing value
        // leaves an empty table, so the Rows[0] reads below throw.
        if (Request.QueryString["FLAG"] == "ON")
        {
            dtaucitemdet = getAuctionDetails.Getaucitemdet(1);
        }
        else if (Request.QueryString["FLAG"] == "OFF")
        {
            dtaucitemdet = getAuctionDetails.Getaucitemdet(2);
        }
        this.lblAuctionId.Text = dtaucitemdet.Rows[0]["AuctionId"].ToString();
        // Sets the display text of the currently selected item; UpdateAuctionDetails later reads
        // this same text to look up the type id.
        this.ddlAuctionType.SelectedItem.Text = dtaucitemdet.Rows[0]["Name"].ToString();


        this.lblSellerName.Text = dtaucitemdet.Rows[0]["IELoginName"].ToString();

        this.lblContactPerson.Text = dtaucitemdet.Rows[0]["UserName"].ToString();

        this.lblDesignation.Text = dtaucitemdet.Rows[0]["Desigdesc"].ToString();


        this.txtAddress.Text = dtaucitemdet.Rows[0]["Address1"].ToString();

        this.lblCity.Text = dtaucitemdet.Rows[0]["City"].ToString();
        this.lblPin.Text = dtaucitemdet.Rows[0]["PinZipCode"].ToString();

        this.lblState.Text = dtaucitemdet.Rows[0]["StateName"].ToString();
        this.lblPhone.Text = dtaucitemdet.Rows[0]["Phone"].ToString();


        this.lblEmailAddress.Text = dtaucitemdet.Rows[0]["EmailAddress"].ToString();

        this.txtAucdate.Text = dtaucitemdet.Rows[0]["StartTime"].ToString();
        int hr;
        // HRS is in 24-hour form and becomes a two-digit 12-hour value. For example, 15 gives 3
        // and then "03", 23 gives "11", "09" and "12" are used as they are, 0 gives "12" and 7
        // gives "07".
        if (int.Parse(dtaucitemdet.Rows[0]["HRS"].ToString()) > 12)
        {
            hr = (int.Parse(dtaucitemdet.Rows[0]["HRS"].ToString()) - 12);
            if (int.Parse(hr.ToString()) < 10)
            {
                this.ddlHours.SelectedValue = "0" + hr.ToString();
            }
            else
            {
                this.ddlHours.SelectedValue = hr.ToString();
            }
        }
        else if (dtaucitemdet.Rows[0]["HRS"].ToString().Length == 2)
        {
            this.ddlHours.SelectedValue = dtaucitemdet.Rows[0]["HRS"].ToString();
        }
        else if (int.Parse(dtaucitemdet.Rows[0]["HRS"].ToString()) < 1)
        {
            this.ddlHours.SelectedValue = "12";
        }
        else
        {
            this.ddlHours.SelectedValue = "0" + dtaucitemdet.Rows[0]["HRS"].ToString();
        }

        // Minutes under 10 get a leading zero, so 5 becomes "05".
        if (Convert.ToInt32(dtaucitemdet.Rows[0]["MINS"].ToString()) >= 10)
        {
            this.ddlMin.SelectedValue = dtaucitemdet.Rows[0]["MINS"].ToString();
        }
        else
        {
            this.ddlMin.SelectedValue = "0" + dtaucitemdet.Rows[0]["MINS"].ToString();
        }

        string s = dtaucitemdet.Rows[0]["STIME"].ToString();

        // Only the exact text "PM" selects index 1; anything else selects index 0.
        if (s == "PM")
        {
            this.ddlAmPm.SelectedIndex = 1;
        }
        else
        {
            this.ddlAmPm.SelectedIndex = 0;
        }


        this.txtaucEndDate.Text = dtaucitemdet.Rows[0]["EndTime"].ToString();

        int endhrs;
        // Uses the same 24-to-12-hour mapping as the start time but tests the string length
        // instead of < 10: 18 gives 6 and then "06".
        if (int.Parse(dtaucitemdet.Rows[0]["HRS1"].ToString()) > 12)
        {
            endhrs = int.Parse(dtaucitemdet.Rows[0]["HRS1"].ToString()) - 12;
            if (endhrs.ToString().Length == 2)
            {
                this.ddlendhrs.SelectedValue = endhrs.ToString();
            }
            else
            {
                this.ddlendhrs.SelectedValue = "0" + endhrs.ToString();
            }
        }
        else if (dtaucitemdet.Rows[0]["HRS1"].ToString().Length == 2)
        {
            this.ddlendhrs.SelectedValue = dtaucitemdet.Rows[0]["HRS1"].ToString();
        }
        else if (int.Parse(dtaucitemdet.Rows[0]["HRS1"].ToString()) < 1)
        {
            this.ddlendhrs.SelectedValue = "12";
        }
        else
        {
            this.ddlendhrs.SelectedValue = "0" + dtaucitemdet.Rows[0]["HRS1"].ToString();
        }

        if (Convert.ToInt32(dtaucitemdet.Rows[0]["MINS1"].ToString()) >= 10)
        {
            this.ddlendmin.SelectedValue = dtaucitemdet.Rows[0]["MINS1"].ToString();
        }
        else
        {
            this.ddlendmin.SelectedValue = "0" + dtaucitemdet.Rows[0]["MINS1"].ToString();
        }

        string t = dtaucitemdet.Rows[0]["ETIME"].ToString();

        if (t == "PM")
        {
            this.ddlendAP.SelectedIndex = 1;

        }
        else
        {
            this.ddlendAP.SelectedIndex = 0;

        }
        this.lblAuctionItemDesc.Text = dtaucitemdet.Rows[0]["Description"].ToString();

        DateTime Prebitutotime;
        Prebitutotime = new DateTime();

        DateTime Startdatetime;
        Startdatetime = new DateTime();
        Prebitutotime = Convert.ToDateTime(dtaucitemdet.Rows[0]["PreBidCutOffTime1"]);
        Startdatetime = Convert.ToDateTime(dtaucitemdet.Rows[0]["StartTime1"]);
        // Whole hours between prebid cutoff and start, truncated toward zero, so 1.5 hours gives
        // 1.
        TimeSpan si = Startdatetime.Subtract(Prebitutotime);
        int hhh = (int)si.TotalHours;

        // The prebid box is fixed at 1 and read-only, matching the one-hour offset
        // UpdateAuctionDetails applies when saving.
        this.txtPrebidUpto.Text = "1";
        this.txtPrebidUpto.ReadOnly = true;
        if ((hhh >= 0) && (hhh <= 10))
        {
            lbldisplay1.Visible = true;
        }
        else
        {
            lbldisplay1.Visible = true;
        }
        this.lblblb.Text = "";
        if (dtaucitemdet.Rows[0]["OverrideBid"].ToString() == "Y")
        {
            this.rbtnotbidYes.Checked = true;
        }
        else
        {
            this.rbtnotbidYes.Checked = true;
        }
        // A first hide cell of "0" checks No and any other value checks Yes; on save, Yes calls
        // insertHideDetails and No calls DeleteHideDetails.
        if (dhideonline.Rows[0][0].ToString() == "0")
        {
            this.rbthsNo.Checked = true;
        }
        else
        {
            this.rbthsYes.Checked = true;
        }
        // The whole item table is serialized into the page's view state, so it is still there on
        // postback.
        this.ViewState["dtaucitemdet1"] = dtaucitemdet;
    }

    private void UpdateAuctionDetails()
    {
        try
        {
            getAuctionDetails = new BusinessLayer.GetAuctionDetails();
            DataTable dt = new DataTable();
            // The id comes from the label filled at load time, not from the query string.
            getAuctionDetails.AuctionId = this.lblAuctionId.Text.Trim();
            getAuctionDetails.AuctionTypename = this.ddlAuctionType.SelectedItem.Text;
            DataTable dtaucc = new DataTable();
            dtaucc = getAuctionDetails.getauctiontype();
            // The type id is looked up by the selected item's text; an empty lookup throws and
            // ends in 'Invalid Input' with the main update not run.
            int typeid = Convert.ToInt32(dtaucc.Rows[0]["auctiontypeid"].ToString());
            getAuctionDetails.AuctionType = typeid;
            string aucdat = this.txtAucdate.Text.ToString();
            // Appends e.g. " 03:05:00 PM" from the dropdowns to the date box text, and the result
            // must match the exact pattern parsed below.
            string aucdt = aucdat.Trim() + " " + ddlHours.SelectedItem.Text + ":" + ddlMin.SelectedItem.Text + ":" + "00" + " " + ddlAmPm.SelectedItem.Text;
            DateTime dtst;
            dtst = new DateTime();
            BusinessLayer.MasterEntryClass mcl = new BusinessLayer.MasterEntryClass();
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            // A badly formed date throws here, so the catch shows "Invalid Input" and nothing is saved.
            if (!DateTime.TryParseExact(aucdt, "dd/MM/yyyy hh:mm:ss tt", culture, System.Globalization.DateTimeStyles.None, out dtst))
                throw new FormatException();
            string aucenddat = this.txtaucEndDate.Text.ToString();
            string aucenddt = aucenddat.Trim() + " " + ddlendhrs.SelectedItem.Text + ":" + ddlendmin.SelectedItem.Text + ":" + "00" + " " + ddlendAP.SelectedItem.Text;
            DateTime dtend;
            dtend = new DateTime();
            if (!DateTime.TryParseExact(aucenddt, "dd/MM/yyyy hh:mm:ss tt", culture, System.Globalization.DateTimeStyles.None, out dtend))
                throw new FormatException();
            getAuctionDetails.StartTime = Convert.ToDateTime(dtst);
            // The prebid cutoff is start minus one hour, so a 03:05 PM start gives 02:05 PM.
            getAuctionDetails.PrebidCutofftime = Convert.ToDateTime(dtst).AddHours(-(1));


            getAuctionDetails.EndTime = Convert.ToDateTime(dtend);


            // Registration cutoff, forum cutoff and SD payment last date all take the current
            // server time. SD payable and transaction fee are set to 0, hot deal to "N" and
            // inspection details to empty.
            getAuctionDetails.BuyerRegCutOffDate = DateTime.Now;


            DateTime forumcutoff;
            forumcutoff = new DateTime();
            forumcutoff = DateTime.Now;
            getAuctionDetails.ForumCutOffDate = Convert.ToDateTime(forumcutoff);


            getAuctionDetails.TotalSDPayable = Convert.ToInt32(0);

            DateTime dtlastdate;
            dtlastdate = new DateTime();
            dtlastdate = DateTime.Now;

            getAuctionDetails.SDPaymentLastDate = Convert.ToDateTime(dtlastdate);



            getAuctionDetails.TransactionFee = Convert.ToInt32(0);


            getAuctionDetails.HotDeal = "N";


            getAuctionDetails.OnSiteInspectionDetails = "";


            if (this.rbtnotbidYes.Checked)
            {
                getAuctionDetails.OverRideBid = "Y";
            }
            else
            {

                getAuctionDetails.OverRideBid = "Y";
            }


            // The hide setting is saved by its own call before Updateaucitemdet runs.
            if (this.rbthsYes.Checked)
            {
                getAuctionDetails.insertHideDetails();
            }

            else
            {

                getAuctionDetails.DeleteHideDetails();
            }
            getAuctionDetails.Updateaucitemdet();

            DataTable dtaucitemdet = new DataTable();
            dtaucitemdet = (DataTable)this.ViewState["dtaucitemdet1"];
            int rowc = dtaucitemdet.Rows.Count;

            // The success alert is registered only if every step above completed without throwing.
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Records updated successfully');</script>");
        }



        catch (Exception ex)
        {
            // Any exception, not only a date format error, shows the same 'Invalid Input' text.
            lblErrorMsg.Visible = true;
            lblErrorMsg.Text = "Invalid Input";
        }
        finally
        {
            // Focus moves to the error label on success as well.
            lblErrorMsg.Focus();
        }
    }

    protected void ImgbtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        UpdateAuctionDetails();
    }
    /// <summary>
    /// Builds the body with GetBodyOfUpdateAucData from the given values and sends it to
    /// EMailAddress with a fixed sender address and subject and an empty third argument.
    /// </summary>
    public void SendMails(string ContactPerson, string Name, string auctionid, string ItemName, string StartTime, string EndTime, string tmpstartdatetime, string tmpenddatetime, string EMailAddress)
    {
        SmtpClient objSMTP = new SmtpClient();
        MailMessage objmail = new MailMessage();
        BussinessLayer.SendMail objsendmail = new BussinessLayer.SendMail();
        string strbody = objsendmail.GetBodyOfUpdateAucData(ContactPerson, Name, auctionid, ItemName, StartTime, EndTime, tmpstartdatetime, tmpenddatetime).ToString();
        objsendmail.sendNoImgEmail(EMailAddress, "admin@auction-portal.example", "", strbody, "Reauction Shedule");

    }
    protected void ImgbtnAucItemDet_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("auctionItemDetailsPreview.aspx?AuctionId=" + this.lblAuctionId.Text);
    }
    /// <summary>
    /// Each time dropdown clears the error label when its change event runs, so an earlier 'Invalid
    /// Input' goes away once the time is edited.
    /// </summary>
    protected void ddlendhrs_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.lblErrorMsg.Text = "";
    }
    protected void ddlendmin_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.lblErrorMsg.Text = "";
    }
    protected void ddlendAP_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.lblErrorMsg.Text = "";
    }
    protected void ddlHours_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.lblErrorMsg.Text = "";
    }
    protected void ddlMin_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.lblErrorMsg.Text = "";
    }
    protected void ddlAmPm_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.lblErrorMsg.Text = "";
    }
    protected void ImgbtnExit_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("SellerItemsPreview.aspx");
    }
}
