/*
 * Shows a logged-in supplier the closed auctions, filtered by a seller drop-down, and lets them
 * accept or reject counter offers. Page_Load calls binddata, which fills the seller list, restores
 * the last chosen seller from session and calls bindDetails to fill the grid. RowDataBound then
 * rewrites the status cells and enables the decision controls only for counter offers that are
 * still undecided. btnSubmit_Click stores the decision, emails the bidder whose member id is in
 * the clicked row, and rebinds so the row shows as decided. The page-level viewRegisterAuctions
 * object carries member, seller and rfq ids into each query, and the Refresh header makes the
 * browser reload the page every 20 seconds.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Net.Mail;
using System.Collections;
using System.Net;

public partial class Forward_Buyer_ClosedAuction : System.Web.UI.Page
{
    /// <summary>
    /// Shared business object for this request; bindDetails sets MemberId, SellerId, accundCd and
    /// rfqid on it just before calling its query methods, which depend on those values.
    /// </summary>
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Holds whichever table was fetched last; page fields do not survive postbacks, so it is
    /// refilled on each bind.
    /// </summary>
    DataTable dtRegisterAuction;

    protected void Page_Load(object sender, EventArgs e)
    {  //refresh every 20 seconds
        // The browser reloads the page every 20 seconds, so the grid is rebuilt and any choice
        // made in a drop-down but not yet submitted is lost.
        HttpContext.Current.Response.AppendHeader("Refresh", "20");

        if (!IsPostBack)
        {
            dtRegisterAuction = new DataTable();
            //Sessionvariable chk set in the login page
            if (Session["Supplierid"] == null)
            {
                // Response.Redirect(string) ends the response, so the session read below is not
                // reached when no supplier is logged in.
                Response.Redirect("~/IndexLogout.aspx");
            }
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();

            binddata();
        }
    }

    /// <summary>
    /// Runs once per grid row as it binds. The raw "opinion" value and the status in cell 12 are
    /// read before any cell text is replaced, because cell 12 is later overwritten with HTML.
    /// </summary>
    protected void GvClosedaAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Get opinion category
            object opinionObj = DataBinder.Eval(e.Row.DataItem, "opinion");
            // A null opinion becomes "", which never matches "Counter Offer", so such rows keep
            // their controls disabled.
            string opinion = (opinionObj != null) ? opinionObj.ToString().Trim() : "";

            // Get status from grid
            string status = e.Row.Cells[12].Text.Trim();

            // Find controls
            DropDownList ddlOpinion = (DropDownList)e.Row.FindControl("ddlOpinion");
            Button btnSubmit = (Button)e.Row.FindControl("btnSubmit");

            // Determine whether we are allowed to enable them
            bool isCounterOffer = (opinion == "Counter Offer");
            // "Y" and "rej" are exactly the values btnSubmit_Click stores, so a row locks as soon
            // as a decision has been saved.
            bool isFinalStatus = (status == "Y" || status == "rej");

            // Example: opinion "Counter Offer" with status "&nbsp;" gives true; the same opinion
            // with status "rej" gives false.
            bool enableControls = isCounterOffer && !isFinalStatus;

            // Apply enable/disable rule
            if (ddlOpinion != null)
                ddlOpinion.Enabled = enableControls;  // <--- this makes it read-only

            if (btnSubmit != null)
                btnSubmit.Enabled = enableControls;
            // Get auction ID from data
            string auctionId = DataBinder.Eval(e.Row.DataItem, "AuctionID").ToString().Trim();

            // Display logic for Last Lowest Bid column (Cells[8])
            // For Japanese auctions (Type 7) a dash is shown.
            if (IsJapaneseAuction(auctionId))
            {
                // IsJapaneseAuction runs one auction-type query per row, so a page of 10 rows
                // makes 10 extra lookups.
                e.Row.Cells[8].Text = "-";
            }
            else if (e.Row.Cells[8].Text != "&nbsp;")
            {
                // Empty cells render as "&nbsp;" and are left as they are; a value such as "1200"
                // becomes "L1200".
                e.Row.Cells[8].Text = 'L' + e.Row.Cells[8].Text;
            }

            // Display logic for Status (Cells[9])
            string rowStatus = e.Row.Cells[9].Text.Trim();


            // GridView renders an empty bound value as "&nbsp;", so this test detects a missing
            // status. Values that match none of the branches keep their original text.
            if (rowStatus == "&nbsp;")
            {
                e.Row.Cells[9].Text = "<b>Pending</b>";
            }
            else if (rowStatus == "conf")
            {
                e.Row.Cells[9].Text = "<b>confirm later</b>";
            }
            else if (rowStatus == "rej")
            {
                e.Row.Cells[9].Text = "<b>Rejected</b>";
            }
            else if (rowStatus == "Y")
            {
                e.Row.Cells[9].Text = "<b>Accepted</b>";
            }
            else if (rowStatus == "Counter Offer")
            {
                e.Row.Cells[9].Text = "<b>Counter Offer</b>";
            }

            // Display logic for Choice (Cells[12])
            if (status == "Y")
            {
                // Cell 12 is replaced only here, after its raw value was read at the top of the
                // handler; other values are left unchanged.
                e.Row.Cells[12].Text = "<b style='color:blue;'>Accept</b>";
            }
            else if (status == "rej")
            {
                e.Row.Cells[12].Text = "<b style='color:red;'>Reject</b>";
            }
        }
    }

    /// <summary>
    /// The new page appears only once the grid is rebound, and bindDetails reuses the seller still
    /// selected in the drop-down.
    /// </summary>
    protected void GvClosedaAuction_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GvClosedaAuction.PageIndex = e.NewPageIndex;
        bindDetails();
    }

    //Logoff.aspx(button)-logoff
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        // Passes the supplier id wrapped in single quotes, together with closeevent=1. This throws
        // if the session no longer holds Supplierid.
        Response.Redirect("LogoffMultibid.aspx?buyerregid='" + Session["Supplierid"].ToString() + "'&closeevent=1");
    }

    //bind drop down seller
    public void binddata()
    {
        // Uses the MemberId set in Page_Load. The same table feeds the seller drop-down; when it
        // has no rows, neither the drop-down nor the grid is bound.
        dtRegisterAuction = viewRegisterAuctions.getClosedAuctionsDetails();

        if (dtRegisterAuction.Rows.Count > 0)
        {
            ddlSellerName.DataSource = dtRegisterAuction;
            ddlSellerName.DataBind();

            // Both branches call bindDetails. The only difference is whether the seller saved in
            // session by an earlier bindDetails call is selected first.
            if (Session.Count > 0)
            {
                if (Session["SellerIndex"] != null)
                {
                    ddlSellerName.SelectedValue = Session["SellerIndex"].ToString();
                    bindDetails();
                }
                else
                {
                    bindDetails();
                }
            }
        }
    }

    /// <summary>
    /// Reads the bidder's member id from cell 15 of SelectedRow, so the caller must set
    /// SelectedIndex first, as btnSubmit_Click does. It then looks up the address through the
    /// "getemailid" stored procedure and returns "" when no row or no "emailaddress" column comes
    /// back.
    /// </summary>
    public string GetBidderEmailByMemberId()
    {
        ViewRegisterAuctions viewRegister = new ViewRegisterAuctions();   // BusinessLayer class

        GridViewRow gvRow = GvClosedaAuction.SelectedRow;
    
        string bidderemail = "";
        DataTable dt = new DataTable();
        // Convert.ToInt32 throws FormatException if the cell is empty ("&nbsp;") or not a number.
        int memberId = Convert.ToInt32(gvRow.Cells[15].Text.Trim());

            DataLayer.Dataaccess objdata = new DataLayer.Dataaccess();
            Hashtable htpushparameter = new Hashtable();
            htpushparameter.Add("@memberid", memberId);
            dt = objdata.GetDatatableExecuteStoreProcedure("getemailid", htpushparameter);
        
        // Check if we got the email address
        if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("emailaddress"))
        {
            bidderemail = dt.Rows[0]["emailaddress"].ToString();
        }

        return bidderemail;
    }


    //Save the decision on the counter offer and notify by mail
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        BusinessLayer.ViewRegisterAuctions viewRegisterAuction = new ViewRegisterAuctions();
        // Get the Button that was clicked and find its row
        Button btn = (Button)sender;
        GridViewRow clickedRow = btn.NamingContainer as GridViewRow;

        // Ensure SelectedRow is set correctly
        GvClosedaAuction.SelectedIndex = clickedRow.RowIndex;
        GridViewRow row = GvClosedaAuction.SelectedRow;
        int index1 = Convert.ToInt32(GvClosedaAuction.SelectedRow.RowIndex.ToString());

        string lotno = clickedRow.Cells[1].Text.Trim();
        string closingPrice = clickedRow.Cells[5].Text.Trim();
        string conno = clickedRow.Cells[7].Text.Trim();
        // The auction id comes from the grid's DataKeys, not from a visible cell, so it is present
        // even when no column shows it.
        string auctionId = GvClosedaAuction.DataKeys[index1].Value.ToString().Trim();

        DropDownList ddlOpinion = (DropDownList)clickedRow.FindControl("ddlOpinion");

        // Get member login credentials from session
        viewRegisterAuction.MemberId = Session["Supplierid"].ToString();

        string accapt = "";
        string bodycontent = "";

        // The address is looked up before the decision is saved. An empty result leads to a failed
        // send that the mail helpers catch silently.
        string bidderemail = GetBidderEmailByMemberId();

        viewRegisterAuction.Auctionid = auctionId;

        // Based on selection, update the opinion in database
        if (ddlOpinion.SelectedValue == "Accept")
        {
            accapt = "Y";
            viewRegisterAuction.Opinion = accapt;
            viewRegisterAuction.InsertBidderOpinion();
            
            // The body uses HTML line breaks because both mail helpers set IsBodyHtml.
            bodycontent = $"Dear Sir/Madam,<br><br>" +
                $"You had given a counter offer to lot {lotno},amount {closingPrice} and the supplier {Session["SupplierUserName"].ToString()} has accepted it.<br><br>" +
                      $"Thank you.<br/>";
        }
        else
        {
            accapt = "rej";
            viewRegisterAuction.Opinion = accapt;
            viewRegisterAuction.InsertBidderOpinion();
            
            bodycontent = $"Dear Sir/Madam,<br><br>" +
            $"You had given a counter offer to lot {lotno}, amount {closingPrice} and the supplier {Session["SupplierUserName"].ToString()} has rejected it.<br><br>" +
            $"Thank you.<br/>";            
        } 

      
        // Choose the mail route by the host the page runs on
        {
            // The mail route depends on the absolute URL of the current request: the listed hosts
            // use Triggermailsynise, and every other host uses Triggermail.
            string currentUrl = Request.Url.AbsoluteUri;

            if (currentUrl.Contains("localhost") || currentUrl.Contains("https://portal.example/auction/"))
                Triggermailsynise("Auction Decision Notification", bodycontent, bidderemail);
            else
                Triggermail("Auction Decision Notification", bodycontent, bidderemail);
        }

        // The success alert is shown even if the email failed, because both senders catch their
        // own exceptions.
        ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp",
            "<script type='text/javascript'> alert('Your decision submitted successfully');</script>", false);

        // Rebinding reruns RowDataBound, so the row now shows Accepted or Rejected and its
        // controls become disabled.
        bindDetails();
    }

    /// <summary>
    /// Builds an HTML message from a fixed sender and sends it with a SmtpClient created without
    /// arguments, so host and credentials come from the application's mail settings. Any exception
    /// is caught and dropped; for example, an empty recipient makes To.Add throw and no mail is
    /// sent.
    /// </summary>
    private void Triggermail(string subject, string body, string useremail)
    {
        try
        {
            HttpContext context = HttpContext.Current;
            string context1 = string.Empty;

            System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();

            System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage();

            msg.IsBodyHtml = true;
            System.Net.Mail.MailAddress fromAddress = new System.Net.Mail.MailAddress("noreply@bidding.example");
            msg.From = fromAddress;
            msg.Subject = subject;
            msg.Body = body;

            msg.To.Add(useremail);


            client.Send(msg);
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Same flow as Triggermail, but with a different sender address and SSL explicitly turned off;
    /// failures are likewise caught and dropped.
    /// </summary>
    private void Triggermailsynise(string subject, string body, string useremail)
    {
        try
        {
            System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage();
            System.Net.Mail.SmtpClient SmtpServer = new System.Net.Mail.SmtpClient();

            msg.From = new System.Net.Mail.MailAddress("noreply@portal.example");
            msg.To.Add(useremail.ToString());
            msg.Subject = subject.ToString();
            msg.Body = body.ToString();


            msg.IsBodyHtml = true;
            SmtpServer.EnableSsl = false;
            SmtpServer.Send(msg);
        }
        catch (Exception ex)
        {
        }
    }

    //getdetails of closed auctions
    public void bindDetails()
    {
        if (ddlSellerName.SelectedValue.ToString() != "Select")
        {
            Session["SellerIndex"] = ddlSellerName.SelectedValue.ToString();
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
            viewRegisterAuctions.accundCd = ddlSellerName.SelectedValue.ToString();
            viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue.ToString();
              viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString().Trim();
            dtRegisterAuction = viewRegisterAuctions.getClosedAuctionsDetailsSeller();

            GvClosedaAuction.DataSource = dtRegisterAuction;
            GvClosedaAuction.DataBind();

            DataTable dt = new DataTable();
            
            dt = viewRegisterAuctions.getqtyStatus();
            
            // Rows[0] requires getqtyStatus to return at least one row; with "0" the column is
            // shown, and with any other value, such as "1", it is hidden.
            if (dt.Rows[0][0].ToString() == "0")
            {
                GvClosedaAuction.Columns[2].Visible = true;
            }
            else
            {
                GvClosedaAuction.Columns[2].Visible = false;
            }
        }
        else
        {
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString().Trim();
            dtRegisterAuction = viewRegisterAuctions.getClosedAuctionsDetailsSeller();
            GvClosedaAuction.DataSource = dtRegisterAuction;
            GvClosedaAuction.DataBind();
            
            DataTable dt = new DataTable();
            dt = viewRegisterAuctions.getqtyStatus();
            
            
            if (dt.Rows[0][0].ToString() == "0")
            {
                GvClosedaAuction.Columns[2].Visible = true;
            }
            else
            {
                GvClosedaAuction.Columns[2].Visible = false;
            }
        }
    }

    /// <summary>
    /// Handles only the "AuctionID" command, whose argument is the row index on the current page.
    /// It keeps the auction id in ViewState, looks up the auction type, and for types 1, 2, 3, 4
    /// and 6 sends the parent window to the bid history page. Other types, such as 7, do nothing,
    /// and any exception is caught and dropped.
    /// </summary>
    protected void GvClosedaAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "AuctionID")
            {
                int index = Convert.ToInt32(e.CommandArgument);

                GridViewRow row = GvClosedaAuction.Rows[index];
                string auctionid = GvClosedaAuction.DataKeys[index].Value.ToString().Trim();

                DataTable dt = new DataTable();
                //Store original auctionid to a viewstate
                this.ViewState["AuctionIdOrig"] = auctionid;

                viewRegisterAuctions.Auctionid = auctionid;
                dt = viewRegisterAuctions.getauctiontype();

                int type = Convert.ToInt32(dt.Rows[0][0].ToString());

                if (type == 1 || type == 2 || type == 3 || type == 4 || type == 6)
                {
                    //Buyer is directed to BidderCloseBidHistory.aspx for auction types 1, 2, 3, 4 and 6.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<script type=\"text/javascript\">");
                    sb.Append("window.parent.location=\"BidderCloseBidHistory.aspx?auctionid=" + auctionid.ToString() + "\";");
                    sb.Append("</script>");

                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", sb.ToString(), false);
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Numbers the header cells first and then each data row, left to right, starting at 19.
    /// Example: with 14 columns and 2 rows, the header gets 19–32, the first row 33–46 and the
    /// second row 47–60. Nothing is numbered when the grid has no rows.
    /// </summary>
    protected void GvClosedaAuction_DataBound(object sender, EventArgs e)
    {
        // Assign sequential tab indexes to the header cells and then to the data cells.
        int tabCounter = 19;
        GridViewRow headergridrow = GvClosedaAuction.HeaderRow;
        if (GvClosedaAuction.Rows.Count > 0)
        {
            for (int gHeaderColumnCounter = 0; gHeaderColumnCounter < headergridrow.Cells.Count; gHeaderColumnCounter++)
            {
                TableCell gridcell = headergridrow.Cells[gHeaderColumnCounter];
                gridcell.TabIndex = short.Parse(tabCounter++.ToString());
            }

            for (int gRowCounter = 0; gRowCounter < GvClosedaAuction.Rows.Count; gRowCounter++)
            {
                for (int gColumnCounter = 0; gColumnCounter < headergridrow.Cells.Count; gColumnCounter++)
                {
                    TableCell gridcell = GvClosedaAuction.Rows[gRowCounter].Cells[gColumnCounter];
                    gridcell.TabIndex = short.Parse(tabCounter++.ToString());
                }
            }
        }
    }

    // Check whether the given auction is Japanese (Type 7)
    private bool IsJapaneseAuction(string auctionId)
    {
        try
        {
            ViewRegisterAuctions vra = new ViewRegisterAuctions();
            vra.Auctionid = auctionId;
            DataTable dt = vra.getauctiontype();
            if (dt != null && dt.Rows.Count > 0)
            {
                int auctionType = Convert.ToInt32(dt.Rows[0][0].ToString());
                return auctionType == 7;
            }
        }
        catch (Exception)
        {
        }
        return false;
    }
}
