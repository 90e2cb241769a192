/*
 * Lets a signed-in buyer review closed lots in a grid and record one decision per row: accept,
 * confirm later, reject, or a counter offer below the lowest bid. Page_Load checks the session,
 * fills the header labels and calls BindCounterOfferDetails, which loads rows from the
 * counterofferbuyer stored procedure; the same binder runs again after each submission, page
 * change and timer tick. gvMultibid_RowDataBound shows saved counter offers and remarks and
 * disables controls for rows that already carry a response or opinion. btnsubmit_Click stores the
 * decision through GetAuctionDeatails and emails the bidder, picking one of two mail senders from
 * the request URL.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataLayer;
using BusinessLayer;
using System.Net.Mail;
using System.Net;
using AjaxControlToolkit;


public partial class Forward_Supplier_CounterOfferWithOpening : System.Web.UI.Page
{
    /// <summary>
    /// Business-layer helpers are created fresh for every request; AuctionAllOnlinePreview supplies
    /// the seller name shown in the header, and auctionMultiBidPreview checks a lot's end time in
    /// gvMultibid_RowCommand.
    /// </summary>
    AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    AuctionInProgressPreview auctionInProgressPreview = new AuctionInProgressPreview();
    AuctionBidPreview auctionBidPreview = new AuctionBidPreview();
    AuctionMultiBidPreview auctionMultiBidPreview = new AuctionMultiBidPreview();
    GetAuctionDeatails getaucdet = new GetAuctionDeatails();
    AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    protected void Page_Load(object sender, EventArgs e)
    {

        // Labels and the grid are bound only on the first request; on postbacks the grid comes
        // back from view state until a handler calls BindCounterOfferDetails again.
        if (!IsPostBack)
        {

            if (Session["Buyerid"] != null)
            {
                AuctionAllOnlinePreview.PurchasinggroupId = Session["PurchasinggroupId"].ToString();
                AuctionAllOnlinePreview.MemberId = Convert.ToInt32(Session["Buyerid"].ToString());
                // Only the first cell of the first row is shown, so an empty result table throws
                // at Rows[0] instead of leaving the label blank.
                DataTable dr1 = AuctionAllOnlinePreview.GetSellerName();
                lblUserName.Text = dr1.Rows[0][0].ToString();
                Lblofficer.Text = Session["BuyerUserName"].ToString();
                BindCounterOfferDetails();
            }
            else
            {
                Response.Redirect("~/Indexlogout.aspx");
            }

        }
    }

   
    /// <summary>
    /// Binds gvMultibid from the counterofferbuyer procedure, using the buyer id and purchasing
    /// group from the session and rfqid from the query string. It also shows or hides grid column 2
    /// from the quantity status, and when no rows come back it shows a single message row. Callers
    /// run it after every change that should be reflected in the grid.
    /// </summary>
    public void BindCounterOfferDetails()
    {
        // The method is also reached from timer ticks and postbacks, so the session is checked
        // again here; an expired session sends the user to the logout page instead of failing on
        // Session["Buyerid"].
        if (Session["Buyerid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
            return; 
        }

        auctionInProgressPreview.AccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
        auctionInProgressPreview.PurchasingGroupId = Convert.ToString(Session["PurchasingGroupId"].ToString());
        // The page needs an rfqid query parameter; without it, the ToString call on the missing
        // value throws.
        auctionInProgressPreview.rfqid = Convert.ToString(Request.QueryString["rfqid"].ToString().Trim());

        DataLayer.Dataaccess dl = new DataLayer.Dataaccess();
        System.Collections.Hashtable ht = new System.Collections.Hashtable();
        ht.Add("@accountcd", auctionInProgressPreview.AccountCd);
        ht.Add("@PurchasingGroupId", auctionInProgressPreview.PurchasingGroupId);
        ht.Add("@rfqid", auctionInProgressPreview.rfqid);

        DataTable dt = dl.GetDatatableExecuteStoreProcedure("counterofferbuyer", ht);

        // Qty Status check
        BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
        viewRegisterAuctions.SellerId = Session["Buyerid"].ToString();
        DataTable dtqtyst = viewRegisterAuctions.getqtyStatus();

        // Column 2 is shown only when the first cell of the quantity status is "0"; an empty
        // status table or any other value hides it.
        if (dtqtyst.Rows.Count > 0 && dtqtyst.Rows[0][0].ToString() == "0")
        {
            gvMultibid.Columns[2].Visible = true;
        }
        else
        {
            gvMultibid.Columns[2].Visible = false;
        }

        if (dt.Rows.Count > 0)
        {
            gvMultibid.DataSource = dt;
            gvMultibid.DataBind();
        }
        else
        {
            // A blank row is added so the grid still renders its columns, then that row's cells
            // are merged into one spanning cell with the message; for example, 14 cells become one
            // cell with ColumnSpan 14.
            dt.Rows.Add(dt.NewRow());
            gvMultibid.DataSource = dt;
            gvMultibid.DataBind();

            int count = gvMultibid.Rows[0].Cells.Count;
            gvMultibid.Rows[0].Cells.Clear();
            gvMultibid.Rows[0].Cells.Add(new TableCell());
            gvMultibid.Rows[0].Cells[0].ColumnSpan = count;
            gvMultibid.Rows[0].Cells[0].Text = "No Auctions currently closed";
        }
    }


    /// <summary>
    /// Runs when a row's opinion dropdown changes; the inputs found in the same row are shown only
    /// for "Counter Offer", so the buyer sees the amount and remark boxes just when they apply.
    /// </summary>
    protected void ddlOpinion_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlOpinion = (DropDownList)sender;
        GridViewRow row = (GridViewRow)ddlOpinion.NamingContainer;

        TextBox txtCounterOfferAmount = (TextBox)row.FindControl("txtCounterOfferAmount");
        TextBox txtRemark = (TextBox)row.FindControl("txtRemark");

        if (ddlOpinion.SelectedValue == "Counter Offer")
        {
            // Show the inputs for counter‐offer and remark
            txtCounterOfferAmount.Visible = true;
            txtRemark.Visible = true;
        }
        else
        {
            // Hide them
            txtCounterOfferAmount.Visible = false;
            txtRemark.Visible = false;
        }
    }

    /// <summary>
    /// Returns the email address stored for the member id held in cell 8 of the grid's selected
    /// row, through the getemailid procedure. It returns an empty string when no row is selected,
    /// the cell is missing or not an integer, no row comes back, or the result has no emailaddress
    /// column.
    /// </summary>
    public string GetBidderEmailByMemberId()
    {
        string email = "";
        DataTable dtEmail = new DataTable();

        if (gvMultibid.SelectedRow != null)
        {
            GridViewRow row = gvMultibid.SelectedRow;
            int memberId;

            if (row.Cells.Count > 8 &&
                !string.IsNullOrEmpty(row.Cells[8].Text) &&
                int.TryParse(row.Cells[8].Text.Trim(), out memberId))
            {
                Dataaccess dataAccess = new Dataaccess();
                Hashtable ht = new Hashtable();
                ht.Add("@memberid", memberId);

                dtEmail = dataAccess.GetDatatableExecuteStoreProcedure("getemailid", ht);

                if (dtEmail != null && dtEmail.Rows.Count > 0 &&
                    dtEmail.Columns.Contains("emailaddress"))
                {
                    email = dtEmail.Rows[0]["emailaddress"].ToString();
                }
            }
        }

        return email;
    }


    /// <summary>
    /// Records the buyer's decision for the row whose button was clicked, emails the bidder, shows
    /// a confirmation alert and rebinds the grid. For a counter offer, any failed check shows an
    /// alert and returns before anything is saved or sent.
    /// </summary>
    protected void btnsubmit_Click(object o, EventArgs e)
    {
        BusinessLayer.GetAuctionDeatails getaucdet = new BusinessLayer.GetAuctionDeatails();
        Button btn = (Button)o;
        GridViewRow gvrow = (GridViewRow)btn.NamingContainer;
        int currentrow = gvrow.RowIndex;

        // The row's data key is used as the auction id for every insert made below.
        string actionid = gvMultibid.DataKeys[currentrow].Value.ToString().Trim();
        DropDownList ddlOpinion = (DropDownList)gvrow.FindControl("ddlOpinion");
        // Cell 8 holds the bidder's member id; Convert.ToInt32 throws if that cell is not numeric
        // text.
        int memberId = Convert.ToInt32(gvrow.Cells[8].Text.Trim());
        string auctionname = gvrow.Cells[1].Text.Trim();

        TextBox txtCounterOfferAmount = (TextBox)gvrow.FindControl("txtCounterOfferAmount");
        TextBox txtRemark = (TextBox)gvrow.FindControl("txtRemark");

        HiddenField hfLowestBid = (HiddenField)gvrow.FindControl("hfLowestBid");

        getaucdet.Memberid = memberId;
        getaucdet.AuctionId = actionid;

        string opinion = "";
        string body = "";
        // The bidder's address is looked up once, before branching, so every decision path mails
        // the same recipient.
        string bidderemail = getaucdet.getemaild();

        // Dropdown values map to stored codes: "Accept" becomes "Y", "Confirm Later" becomes
        // "conf", "Counter Offer" is stored as is, and any other value becomes "rej".
        if (ddlOpinion.SelectedValue == "Accept")
        {
            opinion = "Y";
            getaucdet.Opinion = opinion;
            getaucdet.InsertOpinion();
            body = string.Format("Dear Sir/Madam,<br><br>You had placed a bid on the {0} lot, and your lot has been accepted.<br><br>Thank you.", auctionname);
        }
        else if (ddlOpinion.SelectedValue == "Confirm Later")
        {
            opinion = "conf";
            getaucdet.Opinion = opinion;
            getaucdet.InsertOpinion();
            body = string.Format("Dear Sir/Madam,<br><br>You had placed a bid on the {0} lot, and your lot has been confirmed later.<br><br>Thank you.", auctionname);
        }
        else if (ddlOpinion.SelectedValue == "Counter Offer")
        {
            try
            {
                decimal dbLowest;
                // The lowest bid comes from the row's hidden field; if it cannot be parsed,
                // nothing is saved.
                if (!decimal.TryParse(hfLowestBid.Value, out dbLowest))
                {
                    ScriptManager.RegisterStartupScript(
                        this.Page, this.GetType(),
                        "alertInvalid",
                        "alert('Invalid lowest bid value.');",
                        true
                    );
                    return;
                }

                decimal enteredCounter;
                if (!decimal.TryParse(txtCounterOfferAmount.Text.Trim(), out enteredCounter))
                {
                    ScriptManager.RegisterStartupScript(
                        this.Page, this.GetType(),
                        "alertNum",
                        "alert('Please enter a valid numeric counter offer amount.');",
                        true
                    );
                    return;
                }

                // The counter offer has to be strictly below the lowest bid: with a lowest bid of
                // 1000, an entry of 1000 is refused and 950 is accepted.
                if (enteredCounter >= dbLowest)
                {
                    ScriptManager.RegisterStartupScript(
                        this.Page, this.GetType(),
                        "alertInvalidAmt",
                        "alert('Counter offer must be less than the lowest bid.');",
                        true
                    );
                    return;
                }

                // ───────────────────────────────────────────────────────────────
                // Otherwise, proceed with inserting counter offer
                getaucdet.CounterAmt = enteredCounter;
                getaucdet.Remark = txtRemark.Text.Trim();
                opinion = "Counter Offer";
                getaucdet.Opinion = opinion;
                // Counter offers go through Insertcounteroffer, which receives the amount and
                // remark as well as the opinion, while the other branches call InsertOpinion.
                getaucdet.Insertcounteroffer();

                // The remark is HTML-encoded before it goes into the body, because the body is
                // sent as HTML.
                body = string.Format(
                    "Dear Sir/Madam,<br><br>You had placed a bid on the {0} lot, " +
                    "and your lot has received a counter offer of {1}. Remark: {2}<br><br>Thank you.",
                    auctionname, getaucdet.CounterAmt, HttpUtility.HtmlEncode(getaucdet.Remark)
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        else
        {
            opinion = "rej";
            getaucdet.Opinion = opinion;
            getaucdet.InsertOpinion();
            body = string.Format("Dear Sir/Madam,<br><br>You had placed a bid on the {0} lot, and your lot has been rejected.<br><br>Thank you.<br/>", auctionname);
        }

        // The mail route depends on the request URL: local runs and one specific site prefix use
        // Triggermailsynise, and all other hosts use Triggermail.
        string currentUrl = Request.Url.AbsoluteUri;
        if (currentUrl.Contains("localhost") || currentUrl.Contains("https://vendor.example/auction/"))
        {
            Triggermailsynise("Auction Decision Notification EVROTIX", body, bidderemail);
        }
        else
        {
            Triggermail("Auction Decision Notification EVROTIX", body, bidderemail);
        }

        // Both mail senders swallow their own exceptions, so this success alert appears even if
        // the email was not delivered.
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Your decision submitted successfully');</script>", false);
        try
        {
            // Rebinding shows the newly saved decision, and gvMultibid_RowDataBound then disables
            // that row's dropdown and button once the stored opinion or response is returned.
            this.BindCounterOfferDetails();
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Sends the decision email with an SmtpClient built from the application's mail configuration,
    /// with SSL switched off and a fixed archive copy in BCC. Any exception, including an invalid
    /// recipient address, is caught and ignored, so the caller cannot tell whether sending failed.
    /// </summary>
    private void Triggermailsynise(string subject, string body, string useremail)
    {
        try
        {
            MailMessage mailMessage = new MailMessage();
            SmtpClient smtp = new SmtpClient();

            mailMessage.From = new MailAddress("noreply@vendor.example"); // Your SendGrid verified sender email
            mailMessage.To.Add(useremail.ToString());
            mailMessage.Bcc.Add("archive@vendor.example");

            mailMessage.Subject = subject.ToString();
            mailMessage.Body = body.ToString();
            mailMessage.IsBodyHtml = true;
            smtp.EnableSsl = false;
            smtp.Send(mailMessage);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Sends the decision email with an SmtpClient that keeps the configured SSL setting, using a
    /// different sender address and the same archive BCC. The message is disposed only after a
    /// successful send, and any exception is caught and ignored.
    /// </summary>
    private void Triggermail(string subject, string body, string useremail)
    {
        try
        {
            var currentContext = HttpContext.Current;
            string host = string.Empty;
            SmtpClient smtp = new SmtpClient();
            MailMessage mailMessage = new MailMessage()
            {
                IsBodyHtml = true,
                From = new MailAddress("noreply@client.example"),
                Subject = subject,
                Body = body
            };
            // Adding to address dynamically here
            mailMessage.To.Add(useremail);

            mailMessage.Bcc.Add("archive@vendor.example");

            smtp.Send(mailMessage);
            mailMessage.Dispose();
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// For each data row, fills and shows the saved counter offer and remark, and makes both boxes
    /// read-only once either one exists. It shows the bidder's acceptance or rejection in cell 11,
    /// disables the decision controls when a response or opinion is already recorded, and
    /// highlights cell 7.
    /// </summary>
    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;

            Button btnSubmit = (Button)e.Row.FindControl("btnSubmit");
            DropDownList ddlOpinion = (DropDownList)e.Row.FindControl("ddlOpinion");

            // Get TextBoxes instead of labels
            TextBox txtCounterOfferAmount = (TextBox)e.Row.FindControl("txtCounterOfferAmount");
            TextBox txtRemark = (TextBox)e.Row.FindControl("txtRemark");

            bool isCounterOfferPresent = false;
            bool isRemarkPresent = false;

            // === Handle Counter Offer TextBox ===
            if (txtCounterOfferAmount != null &&
                drv.DataView.Table.Columns.Contains("counteroffer") &&
                drv["counteroffer"] != DBNull.Value)
            {
                string counterOfferValue = drv["counteroffer"].ToString().Trim();

                // A counter offer of "0" or "0.00" counts as no offer, so the box stays hidden and
                // editable.
                if (!string.IsNullOrEmpty(counterOfferValue) && counterOfferValue != "0" && counterOfferValue != "0.00")
                {
                    txtCounterOfferAmount.Text = counterOfferValue;
                    txtCounterOfferAmount.Visible = true;
                    isCounterOfferPresent = true;
                }
                else
                {
                    txtCounterOfferAmount.Visible = false;
                    isCounterOfferPresent = false;
                }
            }

            // === Handle Remark TextBox ===
            if (txtRemark != null &&
                drv.DataView.Table.Columns.Contains("remark") &&
                drv["remark"] != DBNull.Value)
            {
                string remarkValue = drv["remark"].ToString().Trim();
                txtRemark.Text = remarkValue;

                if (!string.IsNullOrEmpty(remarkValue))
                {
                    txtRemark.Visible = true;
                    isRemarkPresent = true;
                }
                else
                {
                    txtRemark.Visible = false;
                    isRemarkPresent = false;
                }
            }
            else
            {
                // When the remark column is missing or null, the remark box is hidden.
                txtRemark.Visible = false;
                isRemarkPresent = false;
            }



            // === Make TextBoxes read-only if Counter Offer or Remark present ===
            if ((txtCounterOfferAmount != null && isCounterOfferPresent != false) ||
                (txtRemark != null && isRemarkPresent != false))
            {
                // Once either saved value exists, both boxes are locked, so an earlier counter
                // offer and its remark cannot be changed from this row.
                if (txtCounterOfferAmount != null)
                    txtCounterOfferAmount.ReadOnly = true;
                if (txtRemark != null)
                    txtRemark.ReadOnly = true;
            }

            // === Show response text if bidder has accepted ===
            if (drv.DataView.Table.Columns.Contains("bidderdresponse"))
            {
                // Cell 11 is overwritten only for "y" or "rej", compared case-insensitively after
                // trimming; any other response leaves the bound text as it is.
                string bidderResponse = drv["bidderdresponse"].ToString().Trim().ToLower();
                TableCell destTime = e.Row.Cells[11];

                if (bidderResponse == "y")
                {
                    destTime.Text = "<b style='color:blue;'>Accepted</b>";
                }
                else if (bidderResponse == "rej")
                {
                    destTime.Text = "<b style='color:red;'>Rejected</b>";
                }
            }

            // === Disable dropdown and button if response already recorded ===
            if (ddlOpinion != null && drv.DataView.Table.Columns.Contains("bidderdresponse"))
            {
                string bidderResponse = drv["bidderdresponse"].ToString().Trim().ToLower();

                // A bidder response of "y" or "rej" locks the row against further decisions.
                if (bidderResponse == "y" || bidderResponse == "rej")
                {
                    ddlOpinion.Enabled = false;
                    btnSubmit.Enabled = false;
                }
            }


            // === Disable dropdown and button if response already recorded ===
            if (ddlOpinion != null && drv.DataView.Table.Columns.Contains("opinion"))
            {
                // The opinion check compares exact, case-sensitive text, so only these four
                // spellings lock the row.
                string opinionResponse = drv["opinion"].ToString().Trim();

                if (opinionResponse == "Accept" ||
                    opinionResponse == "Reject" ||
                    opinionResponse == "Confirm Later" ||
                    opinionResponse == "Counter Offer")
                {
                    ddlOpinion.Enabled = false;
                    btnSubmit.Enabled = false;
                }
            }

            // === Style cell 7 ===
            e.Row.Cells[7].BackColor = Color.Yellow;
        }
    }

    /// <summary>
    /// Rebinding is needed after setting PageIndex, because the grid keeps no data of its own
    /// between requests.
    /// </summary>
    protected void gvMultibid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvMultibid.PageIndex = e.NewPageIndex;
        BindCounterOfferDetails();
    }

    /// <summary>
    /// For "Select", the row's controls are re-enabled only when Validateendtime returns "1" and
    /// cell 13 reads "No Result"; if the end time passed but cell 13 has other text, the buyer is
    /// told a decision already exists. For "AuctionID", a script opens AuctionDetails.aspx for that
    /// auction in a new window.
    /// </summary>
    protected void gvMultibid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            int index = Convert.ToInt32(e.CommandArgument);

            GridViewRow row = gvMultibid.Rows[index];
            Button btn = (Button)row.FindControl("btnSubmit");
            DropDownList ddlOpinion = (DropDownList)row.FindControl("ddlOpinion");


            string actionid = gvMultibid.DataKeys[index].Value.ToString().Trim();
            auctionMultiBidPreview.AuctionId = actionid;
            string ac = auctionMultiBidPreview.Validateendtime();
            string val = gvMultibid.Rows[index].Cells[13].Text;
            if (ac == "1")
            {

                if (val == "No Result")
                {
                    btn.Enabled = true;
                    ddlOpinion.Enabled = true;
                }

                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('You have already submitted decision for this lot');</script>", false);
                }
            }
        }

        if (e.CommandName == "AuctionID")
        {
            int index = Convert.ToInt32(e.CommandArgument);

            GridViewRow row = gvMultibid.Rows[index];
            string actionid = gvMultibid.DataKeys[index].Value.ToString().Trim();

            StringBuilder sb = new StringBuilder();

            sb.Append(@"<script type=""text/javascript"">");
            sb.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + actionid.ToString() + "\");");
            sb.Append(@"</script>");
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", sb.ToString(), false);
        }

    }

    /// <summary>
    /// Sends the user to the supplier home page one folder up.
    /// </summary>
    protected void lblLogout_Click(object sender, EventArgs e)
    {
        Response.Redirect("..\\HomepageSupplier.aspx");

    }

    /// <summary>
    /// Each timer tick rebinds the grid, so newly closed lots and recorded responses show up
    /// without a manual reload.
    /// </summary>
    protected void UpdateTimer_Tick(object sender, EventArgs e)
    {
        BindCounterOfferDetails();
    }

    protected void gvMultibid_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Numbers the tab order of every cell, starting at 22 with the header and then each row from
    /// left to right. For example, with 14 header cells the header gets 22–35 and the first row
    /// 36–49. Header cells are numbered only when there are data rows, every row uses the header's
    /// cell count, and short.Parse throws once the counter passes 32767.
    /// </summary>
    protected void gvMultibid_DataBound(object sender, EventArgs e)
    {
        int num = 22;

        GridViewRow gvRow = gvMultibid.HeaderRow;

        if (gvMultibid.Rows.Count > 0)
        {
            for (int index = 0; index < gvRow.Cells.Count; ++index)
            {
                TableCell cell = gvRow.Cells[index];
                int num2 = num;
                num = num2 + 1;
                string str = num2.ToString();
                cell.TabIndex = short.Parse(str);
            }
        }
        for (int index1 = 0; index1 < gvMultibid.Rows.Count; ++index1)
        {
            for (int index2 = 0; index2 < gvRow.Cells.Count; ++index2)
            {
                TableCell cell = gvMultibid.Rows[index1].Cells[index2];
                int num2 = num;
                num = num2 + 1;
                string str = num2.ToString();
                cell.TabIndex = short.Parse(str);




            }
        }
    }
}
