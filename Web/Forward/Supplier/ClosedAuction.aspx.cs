/*
 * Lists a supplier's closed auctions for one RFQ, lets the supplier record a decision on each lot,
 * and emails the bidder. Page_Load checks the Buyerid session, fills the header labels and calls
 * BindRegisteredAuctions. That bind also reruns after each decision, page change and timer tick.
 * Each grid row carries its auction id in DataKeys and the bidder's member id in cell 8.
 * gvMultibid_RowDataBound sets each row's counter offer, status text and locking from the bound
 * data. btnsubmit_Click reads the row back, stores the decision through GetAuctionDeatails and
 * sends the mail.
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
using System.Net;
using System.Data.SqlClient;
using System.Net.Mail;
using DataLayer;
using System.Collections;
using System.Text;

public partial class Forward_Supplier_ClosedAuction : System.Web.UI.Page
{
    AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    AuctionInProgressPreview auctionInProgressPreview = new AuctionInProgressPreview();
    AuctionBidPreview auctionBidPreview = new AuctionBidPreview();
    AuctionMultiBidPreview auctionMultiBidPreview = new AuctionMultiBidPreview();
    /// <summary>
    /// btnsubmit_Click declares its own local instance under this name, so decisions are stored
    /// through that local, not this field.
    /// </summary>
    GetAuctionDeatails getaucdet = new GetAuctionDeatails();
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["Buyerid"] != null)
            {
                // Session keys are case-insensitive, so this reads the same entry that
                // BindRegisteredAuctions reads as PurchasingGroupId.
                AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
                AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
                DataTable dt = AuctionAllOnlinePreview.GetSellerName();
                // Assumes the seller-name query returns a row; an empty result throws here.
                this.lblUserName.Text = dt.Rows[0][0].ToString();
                this.Lblofficer.Text = Session["BuyerUserName"].ToString();

                BindRegisteredAuctions();
            }
            else
            {
                // With no Buyerid in session on the first request, the user is sent to the logout
                // page.
                Response.Redirect("~/Indexlogout.aspx");
            }
        }
    }

    public void BindRegisteredAuctions()
    {
        // Re-checked here because the timer, paging and submit handlers call this method directly
        // on postbacks.
        if (Session["Buyerid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
            return;
        }
            auctionInProgressPreview.AccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
            auctionInProgressPreview.PurchasingGroupId = Convert.ToString(Session["PurchasingGroupId"].ToString());
            // The rfqid query value is required; without it ToString throws before any query runs.
            auctionInProgressPreview.rfqid = Convert.ToString(Request.QueryString["rfqid"].ToString().Trim());
            DataTable dt = new DataTable();
            dt=auctionInProgressPreview.GetClosedAuctionsDetailsSupplier();
            viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
        DataTable dt3 = viewRegisterAuctions.getqtyStatus();
            // Grid column index 2 is shown only when the status query's first cell is '0'.
            if (dt3.Rows[0][0].ToString() == "0")
            {
                gvMultibid.Columns[2].Visible = true;

            }
            else
            {
                gvMultibid.Columns[2].Visible = false;
            }

            if (dt.Rows.Count > 0)
            {
                this.gvMultibid.DataSource = dt;
                this.gvMultibid.DataBind();
            }
            else
            {
            // With no closed auctions, one blank row is bound so the grid renders at all. Its
            // cells are then collapsed into a single cell spanning every column to hold the
            // message. RowDataBound still runs for this blank row before its cells are replaced.
            dt.Rows.Add(dt.NewRow());
            this.gvMultibid.DataSource = dt;
            this.gvMultibid.DataBind();
            int columnCount = gvMultibid.Rows[0].Cells.Count;
            this.gvMultibid.Rows[0].Cells.Clear();
            this.gvMultibid.Rows[0].Cells.Add(new TableCell());
            this.gvMultibid.Rows[0].Cells[0].ColumnSpan = columnCount;
            gvMultibid.Rows[0].Cells[0].Text = "No Auctions currently closed";
            }
    }

    protected void ddlOpinion_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlOpinion = (DropDownList)sender;
        GridViewRow row = (GridViewRow)ddlOpinion.NamingContainer;
        TextBox txtCounterOffer = (TextBox)row.FindControl("txtCounterOfferAmount");
        TextBox txtRemark = (TextBox)row.FindControl("txtRemark");
        // Only the Counter Offer choice shows the amount and remark boxes; every other choice
        // hides them.
        if (ddlOpinion.SelectedValue == "Counter Offer")
        {
            txtCounterOffer.Visible = true;
            txtRemark.Visible = true;
        }
        else
        {
            txtCounterOffer.Visible = false;
            txtRemark.Visible = false;
        }
    }

    /// <summary>
    /// Returns an empty string when no row is selected, when cell 8 doesn't parse as an integer, or
    /// when the procedure returns no emailaddress row. The Cells.Count check keeps index 8 in
    /// range.
    /// </summary>
    public string GetBidderEmailByMemberId()
    {
        string email = "";
        DataTable dt = new DataTable();
        if (gvMultibid.SelectedRow != null)
        {
            GridViewRow selectedRow = gvMultibid.SelectedRow;
            int intMemberId;
            if (
                selectedRow.Cells.Count > 8 &&
                !String.IsNullOrEmpty(selectedRow.Cells[8].Text) &&
                Int32.TryParse(selectedRow.Cells[8].Text.Trim(), out intMemberId))
            {
                DataLayer.Dataaccess objDM = new DataLayer.Dataaccess();
                Hashtable paraMeters = new Hashtable();
                paraMeters.Add("@memberid", intMemberId);
                dt = objDM.GetDatatableExecuteStoreProcedure("getemailid", paraMeters);
                if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("emailaddress"))
                    email = dt.Rows[0]["emailaddress"].ToString();
            }
        }
        return email;
    }

    protected void btnsubmit_Click(object o, EventArgs e)
    {
        GetAuctionDeatails getaucdet = new GetAuctionDeatails();
        Button btnSubmit = (Button)o;
        GridViewRow gvarow = (GridViewRow)btnSubmit.NamingContainer;
        int rowindex = gvarow.RowIndex;
        // DataKeys is indexed by the row's position on the current page, which matches RowIndex.
        string auctionid = gvMultibid.DataKeys[rowindex].Value.ToString().Trim();
        DropDownList ddlOpinion = (DropDownList)gvarow.FindControl("ddlOpinion");
        // Unlike GetBidderEmailByMemberId, this uses Convert.ToInt32, so a non-numeric cell throws
        // FormatException.
        int memberid = Convert.ToInt32(gvarow.Cells[8].Text.Trim());
        // Decoding first keeps already-encoded text from being encoded twice. 'A &amp; B' decodes
        // to 'A & B' and re-encodes to 'A &amp; B', and raw 'A & B' ends the same way.
        string itemname = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(gvarow.Cells[1].Text.Trim()));
        TextBox txtCounterOfferAmount = (TextBox)gvarow.FindControl("txtCounterOfferAmount");
        TextBox txtRemark = (TextBox)gvarow.FindControl("txtRemark");
        HiddenField hfLowestBid = (HiddenField)gvarow.FindControl("hfLowestBid");
        getaucdet.Memberid = memberid;
        getaucdet.AuctionId = auctionid;
        string opinionstr = "";
        string Emailbody = "";
        // The bidder's address is fetched before the decision branch, using the member and auction
        // ids just set.
        string bidderamail = getaucdet.getemaild();
        // Each choice maps to a stored opinion code: Accept to 'Y', Confirm Later to 'conf',
        // Counter Offer to 'Counter Offer', and any other selected value to 'rej'.
        if (ddlOpinion.SelectedValue == "Accept")
        {
            opinionstr = "Y";
            getaucdet.Opinion = opinionstr;
            getaucdet.InsertOpinion();
            Emailbody = string.Format(
                "Dear Sir/Madam,<br><br>You had placed a bid on the {0} lot, and your lot has been accepted.<br><br>Thank you.", itemname);
        }
        else if (ddlOpinion.SelectedValue == "Confirm Later")
        {
            opinionstr = "conf";
            getaucdet.Opinion = opinionstr;
            getaucdet.InsertOpinion();
            Emailbody = string.Format(
                "Dear Sir/Madam,<br><br>You had placed a bid on the {0} lot, and your lot has been confirmed later.<br><br>Thank you.", itemname);
        }
        else if (ddlOpinion.SelectedValue == "Counter Offer")
        {
            try
            {
                decimal lowestBid, counterOffer;
                // The lowest bid comes from the row's hidden field. An unparseable value stops
                // here, before anything is stored or mailed.
                if (!decimal.TryParse(hfLowestBid.Value, out lowestBid))
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alertInvalid", "alert('Invalid lowest bid value.');", true);
                    return;
                }
                if (!decimal.TryParse(txtCounterOfferAmount.Text.Trim(), out counterOffer))
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alertNum", "alert('Please enter a valid numeric counter offer amount.');", true);
                    return;
                }
                // The counter offer must be strictly below the lowest bid. With a lowest bid of
                // 1000, 950 is stored, but 1000 or 1200 shows this alert and returns.
                if (counterOffer >= lowestBid)
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "alertInvalidAmt", "alert('Counter offer must be less than the lowest bid.');", true);
                    return;
                }
                getaucdet.CounterAmt = counterOffer;
                getaucdet.Remark = txtRemark.Text.Trim();
                opinionstr = "Counter Offer";
                getaucdet.Opinion = opinionstr;
                getaucdet.Insertcounteroffer();
                // The remark is HTML-encoded for the mail body, while the counter amount uses the
                // decimal's default formatting.
                Emailbody = string.Format(
                    "Dear Sir/Madam,<br><br>You had placed a bid on the {0} lot, and your lot has received a counter offer of {1}. Remark: {2}<br><br>Thank you.", itemname, getaucdet.CounterAmt, HttpUtility.HtmlEncode(getaucdet.Remark));
            }
            catch (Exception se)
            {
                throw se;
            }
        }
        else
        {
            opinionstr = "rej";
            getaucdet.Opinion = opinionstr;
            getaucdet.InsertOpinion();
            Emailbody = string.Format(
                "Dear Sir/Madam,<br><br>You had placed a bid on the {0} lot, and your lot has been rejected.<br><br>Thank you.<br/>", itemname);
        }

        // The request URL picks the mail helper: localhost requests and one portal address prefix
        // use Triggermailsynise, and all others use Triggermail.
        string currentUrl = Request.Url.AbsoluteUri;

        if (currentUrl.Contains("localhost") || currentUrl.Contains("https://portal.example/auction/"))
        {
            Triggermailsynise("Auction Decision Notification Portal", Emailbody, bidderamail);
        }
        else
        {
            Triggermail("Auction Decision Notification Portal", Emailbody, bidderamail);
        }



        // Both helpers catch send failures themselves, so this success alert appears and the
        // decision stays stored even when no mail was sent.
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", @"<script type='text/javascript'> alert('Your decision submitted successfully');</script>", false);
        try
        {
            // Rebinding reloads the stored decision so that RowDataBound can lock the row.
            BindRegisteredAuctions();
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void Triggermailsynise(string subject, string body, string useremail)
    {
        try
        {
            // Create the email message
            MailMessage mail = new MailMessage();
            // The parameterless SmtpClient takes host and port from the application's mail
            // settings configuration; SSL is forced off here.
            SmtpClient SmtpServer = new SmtpClient();

            mail.From = new MailAddress("noreply@mailer.example");
            mail.To.Add(useremail.ToString());
            mail.Subject = subject.ToString();
            mail.Body = body.ToString();

            mail.IsBodyHtml = true;
            SmtpServer.EnableSsl = false;

            SmtpServer.Send(mail);


        }
        catch (Exception ex)
        {

        }
    }

    private void Triggermail(string subject, string body, string useremail)
    {
        try
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            string url = string.Empty;


            // Uses the same configured SmtpClient settings, but SSL is left to configuration and
            // the message is disposed after sending.
            SmtpClient smtp = new SmtpClient();

            MailMessage mail = new MailMessage()
            {
                IsBodyHtml = true,
                From = new MailAddress("noreply@portal.example"),
                Subject = subject,
                Body = body
            };
            mail.To.Add(useremail);
            smtp.Send(mail);
            mail.Dispose();

        }
        catch (Exception ex)
        {


        }
    }

    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView rowView = (DataRowView)e.Row.DataItem;

            // Find controls in this row
            Button btnSubmit = (Button)e.Row.FindControl("btnSubmit");
            DropDownList ddl = (DropDownList)e.Row.FindControl("ddlOpinion");
            TextBox txtCounterOffer = (TextBox)e.Row.FindControl("txtCounterOfferAmount");
            TextBox txtRemark = (TextBox)e.Row.FindControl("txtRemark");

            // Defensive null checks for txtCounterOffer and txtRemark
            bool hasCounterOffer = false;
            bool hasRemark = false;
            // A stored counter offer or remark is shown only when the result has that column and
            // its value isn't DBNull.
            if (txtCounterOffer != null && rowView.DataView.Table.Columns.Contains("counteroffer") && rowView["counteroffer"] != DBNull.Value)
            {
                txtCounterOffer.Text = rowView["counteroffer"].ToString();
                txtCounterOffer.Visible = true;
                hasCounterOffer = !string.IsNullOrWhiteSpace(txtCounterOffer.Text);
            }
            if (txtRemark != null && rowView.DataView.Table.Columns.Contains("remark") && rowView["remark"] != DBNull.Value)
            {
                txtRemark.Text = rowView["remark"].ToString();
                txtRemark.Visible = true;
                hasRemark = !string.IsNullOrWhiteSpace(txtRemark.Text);
            }

            // Once either box holds non-blank stored text, both become read-only so an earlier
            // counter offer can't be edited.
            if ((txtCounterOffer != null && hasCounterOffer != false) || (txtRemark != null && hasRemark != false))
            {
                if (txtCounterOffer != null) txtCounterOffer.ReadOnly = true;
                if (txtRemark != null) txtRemark.ReadOnly = true;
            }

            // An empty bound cell renders as '&nbsp;' and is left alone; any other value gets an
            // 'L' prefix, so '2' becomes 'L2'.
            if (e.Row.Cells[9].Text != "&nbsp;")
            {
                e.Row.Cells[9].Text = "L" + e.Row.Cells[9].Text;
            }

            // Show the bid status
            if (rowView.DataView.Table.Columns.Contains("bidderdresponse"))
            {
                // Compared after trimming and lowercasing, so 'Y' and 'y' both show Accepted and
                // 'REJ' shows Rejected; other values keep the cell's bound text.
                string status = rowView["bidderdresponse"].ToString().Trim().ToLower();
                TableCell statusCell = e.Row.Cells[14];
                if (status == "y")
                {
                    statusCell.Text = "<b style='color:blue;'>Accepted</b>";
                }
                else if (status == "rej")
                {
                    statusCell.Text = "<b style='color:red;'>Rejected</b>";
                }
            }

            // Disable DropDown and Submit if already responded
            if (ddl != null && rowView.DataView.Table.Columns.Contains("bidderdresponse"))
            {
                string bstate = rowView["bidderdresponse"].ToString().Trim().ToLower();
                // Either this check or the opinion check below is enough to lock the dropdown and
                // submit button.
                if (bstate == "accept" || bstate == "reject")
                {
                    ddl.Enabled = false;
                    btnSubmit.Enabled = false;
                }
            }

            // Additionally, also disable if opinion column is Accept/Reject/Confirm Later/Counter Offer
            if (ddl != null && rowView.DataView.Table.Columns.Contains("opinion"))
            {
                string opinion = rowView["opinion"].ToString().Trim();
                // Matching is exact and case-sensitive, so a value such as 'accept' or 'Y' leaves
                // the row editable.
                if (opinion == "Accept" || opinion == "Reject" || opinion == "Confirm Later" || opinion == "Counter Offer")
                {
                    ddl.Enabled = false;
                    btnSubmit.Enabled = false;
                }
            }

            e.Row.Cells[7].BackColor = System.Drawing.Color.Yellow;
            

        }
    }

    protected void gvMultibid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // GridView paging doesn't reload data by itself, so the new page index must be set before
        // rebinding.
        gvMultibid.PageIndex = e.NewPageIndex;
        BindRegisteredAuctions();
    }

    protected void gvMultibid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            // CommandArgument holds the row index on the current page.
            int index = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvMultibid.Rows[index];
            Button submit = (Button)row.FindControl("btnSubmit");
            DropDownList ddl = (DropDownList)row.FindControl("ddlOpinion");
            string auctionid = gvMultibid.DataKeys[index].Value.ToString().Trim();
            auctionMultiBidPreview.AuctionId = auctionid;
            string tm = auctionMultiBidPreview.Validateendtime();
            string bstate = gvMultibid.Rows[index].Cells[13].Text;
            // The controls unlock only when Validateendtime returns '1' and cell 13 reads 'No
            // Result'. With '1' and any other text, the supplier is told a decision exists; with
            // any other return value nothing happens.
            if (tm == "1")
            {
                if (bstate == "No Result")
                {
                    submit.Enabled = true;
                    ddl.Enabled = true;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", @"<script type='text/javascript'> alert('You have already submitted decision for this lot');</script>", false);
                }
            }
        }

        if (e.CommandName == "AuctionID")
        {
            int index1 = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = gvMultibid.Rows[index1];
            string auctionid = gvMultibid.DataKeys[index1].Value.ToString().Trim();
            StringBuilder sb = new StringBuilder();
            sb.Append("<script type=\"text/javascript\">");
            // Opens AuctionDetails in a new window with the auction id in its query string, which
            // that page's modify and photo links read back.
            sb.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + auctionid.ToString() + "\");");
            sb.Append("</script>");
            // The script key 'temp' is shared with other alerts; with the same type and key, only
            // the first script registered in a request is emitted.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", sb.ToString(), false);
        }
    }

    protected void lblLogout_Click(object sender, EventArgs e)
    {
        // Only redirects; the session values are not cleared here.
        Response.Redirect("..\\HomepageSupplier.aspx");
    }

    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        // Each tick rebinds the grid, which rebuilds the row controls, so an unsubmitted dropdown
        // choice or typed counter offer is reset.
        BindRegisteredAuctions();
    }

    protected void gvMultibid_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    protected void gvMultibid_DataBound(object sender, EventArgs e)
    {
        // Tab indexes run on from 22, across the header cells and then each row's cells left to
        // right. With 10 columns, the header gets 22 to 31 and the first row 32 to 41. short.Parse
        // throws once the count passes 32767.
        int tabindex = 22;

        GridViewRow HeaderRow = this.gvMultibid.HeaderRow;
        // Looping through header cells.
        if (gvMultibid.Rows.Count > 0)
        {
            for (int columnIndex = 0; columnIndex < HeaderRow.Cells.Count; columnIndex++)
            {
                HeaderRow.Cells[columnIndex].TabIndex = short.Parse((tabindex++).ToString());
            }
            for (int rowIndex = 0; rowIndex < this.gvMultibid.Rows.Count; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < HeaderRow.Cells.Count; columnIndex++)
                {
                    this.gvMultibid.Rows[rowIndex].Cells[columnIndex].TabIndex = short.Parse((tabindex++).ToString());
                }
            }
        }
    }
}
