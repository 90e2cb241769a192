/*
 * Admin page that lists the bidders for a range of auction ids, lets an administrator enable or
 * disable the ticked bidders, and emails every bidder shown as enabled. Submit stores the trimmed
 * range in ViewState. BindBidderDetails reads that range to fill the grid, and the enable and
 * disable handlers call it again after saving, so it needs that stored range. RowDataBound turns
 * each stored Y/N flag into the label text "Enable" or "Disable". Every handler reads that label
 * text to decide what to do with a row. The mail path fetches the auction details for each enabled
 * row, builds an HTML body with accept and decline links, and sends it through one of two mail
 * routes chosen by request host.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Net.Mail;
using System.Text;
using System.Net.Mime;

public partial class Forward_Admin_EnableDisableBidderRange : System.Web.UI.Page
{
    /// <summary>
    /// One business object is reused for every row, so its buyerregId, AuctionId and Enabled
    /// properties must all be set before each updateMessageDetails call. It lasts only as long as
    /// this page instance, which is a single request.
    /// </summary>
    BusinessLayer.BLEnabledisableBidder bgetbidderdetails = new BusinessLayer.BLEnabledisableBidder();
    BusinessLayer.AdminMethods admethod = new BusinessLayer.AdminMethods();
    BusinessLayer.PasswordManager passwordmanager = new BusinessLayer.PasswordManager();
    BusinessLayer.BLAuctionAddBidders bAddBidders = new BusinessLayer.BLAuctionAddBidders();
    /// <summary>
    /// Casts the base master page to its concrete type; the cast throws InvalidCastException if the
    /// page is given a different master.
    /// </summary>
    public MasterPage_Auction Master
    {
        get { return (MasterPage_Auction)base.Master; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Any request without an admin id in session is sent to the logout page before any handler
        // runs.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
    }
    /// <summary>
    /// Disables the ticked bidders. Each row's registration id comes from cell 1 and its auction id
    /// from cell 2, and both are written to the shared business object. Any exception, such as
    /// non-numeric text in cell 1 or a missing control, is reported as an invalid auction id.
    /// </summary>
    protected void ibtnReject_click(object sender, ImageClickEventArgs e)
    {

        try
        {
            for (int i = 0; i < gvBidderEdit.Rows.Count; i++)
            {

                CheckBox chkitem = (CheckBox)gvBidderEdit.Rows[i].Cells[0].FindControl("chkitem");
                CheckBox chkheader;
                Label status = (Label)gvBidderEdit.Rows[i].Cells[0].FindControl("lblEnabled");
                chkheader = (CheckBox)gvBidderEdit.HeaderRow.Cells[0].FindControl("chkAllBidder");
                bgetbidderdetails.buyerregId = Convert.ToInt32(gvBidderEdit.Rows[i].Cells[1].Text);
                bgetbidderdetails.AuctionId = gvBidderEdit.Rows[i].Cells[2].Text;
                // The label holds the text set in RowDataBound, so "Enable" here is display text,
                // not the stored Y flag.
                if (status.Text == "Enable")
                {
                    bgetbidderdetails.Enabled = "Y";
                }
                else
                {
                    bgetbidderdetails.Enabled = "N";
                }
                // Both branches act alike: only rows whose own checkbox is ticked are saved, with
                // Enabled forced to "N", whatever the header checkbox says.
                if (chkheader.Checked == true)
                {
                    if (chkitem.Checked == true)
                    {
                        bgetbidderdetails.Enabled = "N";
                        bgetbidderdetails.updateMessageDetails();
                    }
                }
                else
                {
                    if (chkitem.Checked == true)
                    {
                        bgetbidderdetails.Enabled = "N";
                        bgetbidderdetails.updateMessageDetails();
                    }
                }
            }
            gvBidderEdit.EditIndex = -1;

            // Rebinding reloads the range from the data source, so the labels show the saved
            // state; it relies on the range stored in ViewState by Submit.
            BindBidderDetails();
             ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Bidders Disabled sucessfully');</script>", false);

        }
        catch (Exception)
        {
             ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Auction Id ise invalid');</script>", false);
        }
        
    }


    /// <summary>
    /// Enables the ticked bidders. It mirrors the disable handler, except that the ids are read
    /// only for ticked rows and Enabled is forced to "Y" before each save.
    /// </summary>
    protected void ibtnUpdate_Click(object sender, ImageClickEventArgs e)
    {

        try
        {
            for (int i = 0; i < gvBidderEdit.Rows.Count; i++)
            {
                CheckBox chkitem = (CheckBox)gvBidderEdit.Rows[i].Cells[0].FindControl("chkitem");
                CheckBox chkheader;
                Label status = (Label)gvBidderEdit.Rows[i].Cells[0].FindControl("lblEnabled");
                chkheader = (CheckBox)gvBidderEdit.HeaderRow.Cells[0].FindControl("chkAllBidder");
                if (status.Text == "Enable")
                {
                    bgetbidderdetails.Enabled = "Y";
                }
                else
                {
                    bgetbidderdetails.Enabled = "N";
                }
                if (chkheader.Checked == true)
                {
                    if (chkitem.Checked == true)
                    {
                        bgetbidderdetails.Enabled = "Y";
                        bgetbidderdetails.buyerregId = Convert.ToInt32(gvBidderEdit.Rows[i].Cells[1].Text);
                        bgetbidderdetails.AuctionId = gvBidderEdit.Rows[i].Cells[2].Text;
                        bgetbidderdetails.updateMessageDetails();
                    }
                }
                else
                {
                    if (chkitem.Checked == true)
                    {
                        bgetbidderdetails.Enabled = "Y";
                        bgetbidderdetails.buyerregId = Convert.ToInt32(gvBidderEdit.Rows[i].Cells[1].Text);
                        bgetbidderdetails.AuctionId = gvBidderEdit.Rows[i].Cells[2].Text;
                        bgetbidderdetails.updateMessageDetails();
                    }
                }
            }
            gvBidderEdit.EditIndex = -1;

            BindBidderDetails();
            ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Bidders enabled sucessfully');</script>", false);

        }
        catch (Exception)
        {
             ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Auction Id ise invalid');</script>", false);
        }
      
    }
    protected void ibtnAddMore_Click(object sender, ImageClickEventArgs e)
    {
        // Clears the session lists used by the add-bidder flow before redirecting, so the target
        // page starts fresh. The range is passed as raw text-box values in the query string.
        Session["ConfirmAuctionList"] = null;
        Session["AuctionList"] = null;
        Session["dtBidders"] = null;
        Session["dtSelectbidders"] = null;
        Response.Redirect("AddBidderAuctionRange.aspx?auctionidFrom=" + txtAuctionIdFrom.Text + "&auctionidTo=" + txtAuctionIdTo.Text);

    }

    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        // Emptiness is tested before trimming, so a whitespace-only box passes the check and
        // stores an empty string.
        if (!string.IsNullOrEmpty(txtAuctionIdFrom.Text) && !string.IsNullOrEmpty(txtAuctionIdTo.Text))
        {
            // The range is kept in ViewState, so later enable, disable and refresh postbacks use
            // the range that was submitted, even if the text boxes are edited afterwards.
            ViewState["AuctionIdFrom"] = txtAuctionIdFrom.Text.Trim();
            ViewState["AuctionIdTo"] = txtAuctionIdTo.Text.Trim();
            BindBidderDetails();
        }
        else
        {
            
            ScriptManager.RegisterStartupScript(this, GetType(), "msg", "alert('Please enter Auction Id range');", true);

        }

    }

    /// <summary>
    /// Fills the grid with the bidders in the stored range. ToString on the ViewState entries
    /// throws if Submit has not stored a range yet.
    /// </summary>
    private void BindBidderDetails()
    {


        gvBidderEdit.DataSource = bgetbidderdetails.getBidderDetailsAuctionRange(ViewState["AuctionIdFrom"].ToString(), ViewState["AuctionIdTo"].ToString());
      DataTable dt=new DataTable();
 // The table fetched here replaces the data source assigned above, and this is the one that is
 // bound.
 dt=bgetbidderdetails.getBidderDetailsAuctionRange(ViewState["AuctionIdFrom"].ToString(), ViewState["AuctionIdTo"].ToString());
 // An empty result hides the add-more and update buttons and shows an alert, but the empty table
 // is still bound below, which clears the grid.
 if(dt.Rows.Count==0)
 {
       ibtnAddMore.Visible = false;
            ibtnUpdate.Visible = false;
             ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('No Record Present');</script>", false);
 }
 else
 {
        ibtnAddMore.Visible = true;
        ibtnUpdate.Visible = true;
 }
        gvBidderEdit.DataSource = dt;
        // The bound table is also kept in session under "dtSelected" for use beyond this postback.
        Session["dtSelected"] = dt;
        gvBidderEdit.DataBind();
        System.Data.DataTable dtexport = new DataTable();
        dtexport.Columns.Add("Enabled");
       
    }




    protected void gvBidderEdit_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

    }
    protected void gvBidderEdit_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {

    }
    protected void gvBidderEdit_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

    }
    protected void gvBidderEdit_RowEditing(object sender, GridViewEditEventArgs e)
    {

    }
    protected void gvBidderEdit_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {

    }
    protected void gvBidderEdit_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Replaces each data row's stored flag with display text: "Y" becomes "Enable", and any other
    /// value, including an empty one, becomes "Disable".
    /// </summary>
    protected void gvBidderEdit_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            CheckBox chkitem = (CheckBox)e.Row.Cells[6].FindControl("chkitem");
            Label status = (Label)e.Row.Cells[6].FindControl("lblEnabled");
            if (status.Text == "Y")
            {
                status.Text = "Enable";
            }
            else
            {
                status.Text = "Disable";
            }
        }

    }
    /// <summary>
    /// Gives every header cell and then every data cell an ascending tab index starting at 68. For
    /// example, with 7 header cells the header gets 68 to 74 and the first data row gets 75 to 81.
    /// </summary>
    protected void gvBidderEdit_DataBound(object sender, EventArgs e)
    {
        int index = 68;
        GridViewRow HeaderRow = gvBidderEdit.HeaderRow;
        // With no data rows, no tab indexes are assigned at all.
        if (gvBidderEdit.Rows.Count > 0)
        {
            for (int i = 0; i < HeaderRow.Cells.Count; i++)
            {
                TableCell cell = HeaderRow.Cells[i];
                // short.Parse throws OverflowException once the running index passes 32767.
                cell.TabIndex = short.Parse((index++).ToString());
            }
            for (int j = 0; j < gvBidderEdit.Rows.Count; j++)
            {
                // Data rows are walked using the header's cell count, so every row is assumed to
                // have at least as many cells as the header.
                for (int k = 0; k < HeaderRow.Cells.Count; k++)
                {
                    TableCell cell = gvBidderEdit.Rows[j].Cells[k];
                    cell.TabIndex = short.Parse((index++).ToString());
                }
            }
        }
    }

    /// <summary>
    /// Emails every data row whose status label reads "Enable", compared trimmed and ignoring case,
    /// and that has a non-empty EmailAddress data key. Exceptions are rethrown, so mails already
    /// sent stay sent and no alert is shown.
    /// </summary>
    protected void ibtnUpdate0_Click(object sender, ImageClickEventArgs e)
    {
        int mailCount = 0;

        try
        {
            foreach (GridViewRow row in gvBidderEdit.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    // Get status label
                    Label lblStatus = (Label)row.FindControl("lblEnabled");
                    // A row with no status label is skipped rather than failing.
                    if (lblStatus != null && lblStatus.Text.Trim().Equals("Enable", StringComparison.OrdinalIgnoreCase))
                    {
                        // Get email from DataKey (Email column must be in DataKeyNames)
                        string emailAddress = gvBidderEdit.DataKeys[row.RowIndex]["EmailAddress"].ToString();

                        if (!string.IsNullOrEmpty(emailAddress))
                        {
                            // Fetch auction/RFQ details
                            string auctionId = row.Cells[2].Text;
                            DataTable dt = new DataTable();
                            // Auction details are looked up for each row, and only the first
                            // returned row is read; an empty result throws and ends the whole
                            // loop.
                            dt = bAddBidders.getAuctionDetailsrfq(auctionId);

                            string rfqId = dt.Rows[0]["rfqid"].ToString();
                            string rfqDescription = dt.Rows[0]["rfqdescription"].ToString();

                            DateTime starttime = Convert.ToDateTime(dt.Rows[0]["starttime"]);
                            // Rebuilds the value from its own date part and the time of day read
                            // from the same column.
                            if (dt.Columns.Contains("starttime") && dt.Rows[0]["starttime"] != DBNull.Value)
                            {
                                DateTime tempDate = Convert.ToDateTime(dt.Rows[0]["starttime"]);
                                starttime = starttime.Date + tempDate.TimeOfDay;
                            }
                            // The pattern gives day/month/year with a 12-hour clock, so a value at
                            // 14:05 prints its time as "02:05 PM".
                            string StartTime = starttime.ToString("dd/MM/yyyy hh:mm tt");

                            DateTime endtime = Convert.ToDateTime(dt.Rows[0]["endtime"]);
                            if (dt.Columns.Contains("endtime") && dt.Rows[0]["endtime"] != DBNull.Value)
                            {
                                DateTime tempEnd = Convert.ToDateTime(dt.Rows[0]["endtime"]);
                                endtime = endtime.Date + tempEnd.TimeOfDay;
                            }
                            string EndTime = endtime.ToString("dd/MM/yyyy hh:mm tt");
                            // Bidder details from grid
                            string companyName = row.Cells[3].Text;
                            int AuctionBidderId = Convert.ToInt32(row.Cells[1].Text);
                            // The bidder id from cell 1 is Base64-encoded for the mail links; for
                            // example "123" becomes "MTIz".
                            string id = Encode(row.Cells[1].Text);

                            // Prepare email body
                            string body = BuildEnabledBidderMailBody(companyName, rfqId.Trim().Replace(" ", ""), rfqDescription, StartTime, EndTime, id);

                            // Send mail
                            string host = Request.Url.Host.ToLower();
                            // The request host picks both the subject prefix and the mail route:
                            // matching hosts send through the password manager, and all others go
                            // through the configured SMTP client.
                            if (host.Contains("localhost") || host.Contains("vendorhost.example/ra") || host.Contains("vendorhost.example"))
                            {
                                string subject = "ZENLENO RA (EVROTIX) Auction Notification for :-" + rfqDescription;
                                Triggermailsynise(subject, body, emailAddress);
                            }
                            else
                            {
                                string subject = "SELLANEX STEEL LIMITED (EVROTIX) Auction Notification for :-" + rfqDescription;
                                 Triggermail(subject, body, emailAddress);
                            }

                            // The count rises only after the send call returns, so it counts mails
                            // handed off without error.
                            mailCount++;
                        }
                    }
                }
            }

            if (mailCount > 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "msg", "alert('Emails sent successfully to enabled bidders');", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "msg", "alert('No enabled bidders found');", true);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// Builds the HTML mail body with string.Format. {0} is the company name, {1} the RFQ id, {2}
    /// the description, {3} and {4} the start and end text, {5} the encoded bidder id, {6} the
    /// login link and {7} the response page. Any literal brace added to the template must be
    /// doubled.
    /// </summary>
    private string BuildEnabledBidderMailBody(string companyName, string RFQID, string Auctiondesp, string starttime, string endtime, string MemberId)
    {
        // 1) Default base URL (production)
        string baseUrl = "https://auction.example/";

        // 2) Use the vendor base URL on localhost or the vendor host
        if (HttpContext.Current != null && HttpContext.Current.Request != null)
        {
            string host = HttpContext.Current.Request.Url.Host.ToLower();

            // The login link switches to the vendor base URL when the host contains either marker;
            // otherwise it keeps the default.
            if (host.Contains("localhost") || host.Contains("vendorhost"))
            {
                baseUrl = "https://vendorhost.example/ra/";
            }
        }

        // Current host web API / website link
        string scheme = Request.Url.Scheme;        // http or https
        // The Host header includes any non-default port, so the response link points back at the
        // same site and port that served this request.
        string host1 = Request.Headers["Host"];     // domain from request
        string currentBaseUrl = scheme + "://" + host1 + ResolveUrl("~/approverfq.aspx");

        // The two response buttons differ only in action=Y or action=N, and each carries the RFQ
        // id and the encoded bidder id as query parameters.
        return string.Format(
        "<div style='font-family: Arial, Helvetica, sans-serif; font-size: 14px; color: #000000;'>" +

        "<p>Dear {0},</p>" +

        "<table width='50%' cellpadding='8' cellspacing='0' " +
               "style='border-collapse: collapse; border: 1px solid #000000;'>" +
        "<tr style='background-color:#f2f2f2;'>" +
        "<td colspan='2' style='border:1px solid #000000; font-weight:bold; text-align:center;'>RFQ Details</td>" +
        "</tr>" +

        "<tr><td style='border:1px solid #000000;'><b>RFQ ID</b></td>" +
        "<td style='border:1px solid #000000;'>{1}</td></tr>" +

        "<tr><td style='border:1px solid #000000;'><b>Description</b></td>" +
        "<td style='border:1px solid #000000;'>{2}</td></tr>" +

        "<tr><td style='border:1px solid #000000;'><b>Start Date &amp; Time</b></td>" +
        "<td style='border:1px solid #000000;'>{3}</td></tr>" +

        "<tr><td style='border:1px solid #000000;'><b>End Date &amp; Time</b></td>" +
        "<td style='border:1px solid #000000;'>{4}</td></tr>" +

        "</table>" +

        "<br/>" +

        "<p style='font-size:14px; color:#000000;'>Please login using the link to place your bid: " +
        "<a href='{6}' target='_blank' style='color:#0056b3; text-decoration:none;'>{6}</a></p>" +

        "<p style='font-size:14px; color:#000000; font-weight:500;'>Please click a button below as per your preference.</p>" +

        "<table cellpadding='0' cellspacing='0' style='margin:0 auto;'>" +
            "<tr>" +
                "<td style='padding: 10px;'>" +

                    "<a href='{7}?rfqId={1}&amp;action=Y&amp;id={5}' " +
                       "style='display: inline-block; padding: 12px 32px; " +
                       "font-family: -apple-system, BlinkMacSystemFont, \"Segoe UI\", Roboto, Helvetica, Arial, sans-serif; " +
                       "font-size: 15px; font-weight: 600; line-height: 1; " +
                       "color: #155724; text-decoration: none; " +
                       "background-color: #d4edda; border: 1px solid #c3e6cb; " +
                       "border-radius: 50px; transition: all 0.2s ease;'>Interested</a>" +

                "</td>" +

                "<td>" +
                    "<a href='{7}?rfqId={1}&amp;action=N&amp;id={5}' " +
                       "style='display: inline-block; padding: 12px 32px; " +
                       "font-family: -apple-system, BlinkMacSystemFont, \"Segoe UI\", Roboto, Helvetica, Arial, sans-serif; " +
                       "font-size: 15px; font-weight: 600; line-height: 1; " +
                       "color: #721c24; text-decoration: none; " +
                       "background-color: #f8d7da; border: 1px solid #f5c6cb; " +
                       "border-radius: 50px;'>Not Interested</a>" +
                "</td>" +
            "</tr>" +
        "</table>" +

        "<br/>" +

        "<p>" +
        "<b style='color:red;'>Note:</b><br/>" +
        "1) Vendor participation is mandatory.<br/>"+
        "2) Please confirm your acceptance through email.<br/>"+
        "</p>"+

        "<br/>" +

        "<p>Regards,<br/>Zenleno Technologies</p>" +
        "<p>Please contact below numbers for any assistance or further queries.</p>" +

        "<table border='1' cellpadding='3' cellspacing='0' " +
                        "style='border-collapse:collapse;width:30%;font-family:Arial;font-size:14px;'>" +
            "<tr style='background-color:#f2f2f2;height:22px;'>" +
                "<th align='left' style='text-align:left;width:50%;'>Name</th>" +
                "<th align='left' style='text-align:left;width:50%;'>Contact Number</th>" +
            "</tr>" +

            "<tr style='height:22px;'>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>Arun Mehra</td>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>9000000001</td>" +
            "</tr>" +

            "<tr style='height:22px;'>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>Kiran Patel</td>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>9000000002</td>" +
            "</tr>" +

            "<tr style='height:22px;'>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>Sneha Rao</td>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>9000000003</td>" +
            "</tr>" +

            "<tr style='height:22px;'>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>Rahul Desai</td>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>9000000004</td>" +
            "</tr>" +

            "<tr style='height:22px;'>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>Pooja Iyer</td>" +
                "<td align='left' style='text-align:left;vertical-align:middle;'>9000000005</td>" +
            "</tr>" +
        "</table>" +

        "</div>",
        companyName, RFQID, Auctiondesp, starttime, endtime, MemberId, baseUrl, currentBaseUrl
    );
    }

    /// <summary>
    /// Sends through the password manager, and silently does nothing when the address is null or
    /// empty.
    /// </summary>
    private void Triggermailsynise(string subject, string body, string useremail)
    {
        if (string.IsNullOrEmpty(useremail)) return;

        passwordmanager.SendMail(useremail,subject,body);
    }

    /// <summary>
    /// Sends an HTML mail from a fixed sender to one recipient. Any failure, including a malformed
    /// address rejected by MailAddressCollection.Add, is rethrown to the caller.
    /// </summary>
    private void Triggermail(string subject, string body, string useremail)
    {
        try
        {
            HttpContext publicrequest = HttpContext.Current;


            string path = string.Empty;

           // Host and port come from Web.config's mail settings.
           SmtpClient client = new SmtpClient();


            MailMessage message = new MailMessage();
            message.IsBodyHtml = true;
            message.From = new MailAddress("noreply@auction.example");
            message.Subject = subject;
            message.Body = body;
            message.To.Add(useremail);
            client.Send(message);
        }
        catch(Exception e)
        {
            throw;
        }
        
         

    }
    /// <summary>
    /// Reversible encoding, not encryption: the result decodes back to the original text with
    /// Base64 followed by UTF-8.
    /// </summary>
    public static string Encode(string plainText)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(plainText);
        return Convert.ToBase64String(bytes);
    }
}
