/*
 * Shows a bidder the counter offers for one Rfqid, taken from the query string, and lets them
 * accept or reject each one. Page_Load checks the Supplierid session value. binddata then fills
 * the seller dropdown, and bindDetails loads the grid from the counterofferopening procedure.
 * RowDataBound and DataBound style each row and number its tab stops. Submitting a row stores the
 * opinion, emails the member whose id sits in that row, and rebinds so the row locks. The chosen
 * seller is kept in Session["SellerIndex"] between loads, and the viewRegisterAuctions field
 * carries member, seller and Rfqid values into the business-layer calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Net.Mail;
public partial class Forward_Buyer_CounterOfferWithOpeningPreview : System.Web.UI.Page
{
    /// <summary>
    /// Holds the closed-auction table that binddata loads into the seller dropdown; it is rebuilt
    /// on each first load and not kept across postbacks.
    /// </summary>
    DataTable dtRegisterAuction;
    /// <summary>
    /// A new instance is made for each page object, so the MemberId set in Page_Load does not
    /// survive a postback; bindDetails sets MemberId and rfqid again before every query.
    /// </summary>
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Adds a Refresh header to every response, so the browser reloads the page after 20
        // seconds and the grid picks up new data.
        this.Response.AppendHeader("Refresh", "20");
        if (!IsPostBack)
        {
            dtRegisterAuction = new DataTable();
            // Without a Supplierid in session the user goes to the logout page before any data is
            // read.
            if (Session["Supplierid"] == null)
            {
                Response.Redirect("~/IndexLogout.aspx");
                return;
            }
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();

            binddata();

        }

    }
    /// <summary>
    /// Column 7 holds the stored opinion, trimmed and lower-cased so that "Y " matches "y". Rows
    /// with "y" or "rej" get a coloured Accept or Reject label, and their dropdown and submit
    /// button are disabled, which allows one decision per row. Any other value keeps its raw text
    /// and leaves both controls enabled.
    /// </summary>
    protected void GvClosedaAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string opinion = e.Row.Cells[7].Text.Trim().ToLower(); // "Opinion" cell

            DropDownList ddlOpinion = (DropDownList)e.Row.FindControl("ddlOpinion");
            Button btnSubmit = (Button)e.Row.FindControl("btnSubmit");

            if (opinion == "y")
            {
                e.Row.Cells[7].Text = "<b style='color:blue;'>Accept</b>";
            }
            else if (opinion == "rej")
            {
                e.Row.Cells[7].Text = "<b style='color:red;'>Reject</b>";
            }

            // Disable controls if opinion is already given
            if (opinion == "y" || opinion == "rej")
            {
                if (ddlOpinion != null) ddlOpinion.Enabled = false;
                if (btnSubmit != null) btnSubmit.Enabled = false;
            }
            else
            {
                if (ddlOpinion != null) ddlOpinion.Enabled = true;
                if (btnSubmit != null) btnSubmit.Enabled = true;
            }
        }
    }

    /// <summary>
    /// The grid keeps no data source across postbacks, so it has to be rebound after PageIndex
    /// changes.
    /// </summary>
    protected void GvClosedaAuction_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GvClosedaAuction.PageIndex = e.NewPageIndex;
        bindDetails();
    }
    protected void lnkLogoff_Click(object sender, EventArgs e)
    {
        // Passes the session's Supplierid to the logoff page inside single quotes, together with
        // closeevent=1; a missing Supplierid throws here.
        Response.Redirect("LogoffMultibid.aspx?buyerregid='" + Session["Supplierid"].ToString() + "'&closeevent=1");
    }
    /// <summary>
    /// bindDetails runs once before the seller list is filled and again after it is bound, so the
    /// grid shows even when getClosedAuctionsDetails returns no rows.
    /// </summary>
    public void binddata()
    {
        bindDetails();
        dtRegisterAuction = viewRegisterAuctions.getClosedAuctionsDetails();
        if (dtRegisterAuction.Rows.Count > 0)
        {
            ddlSellerName.DataSource = dtRegisterAuction;
            ddlSellerName.DataBind();

            // Restores the seller saved by an earlier bindDetails call before binding again, so
            // the 20-second reload keeps the same seller selected.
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
    /// Reads the member id from column 10 of GvClosedaAuction.SelectedRow, so the caller must set
    /// SelectedIndex first; a non-numeric cell throws FormatException. It asks the getemailid
    /// procedure for that member and returns an empty string when there is no row or no
    /// emailaddress column.
    /// </summary>
    public string GetBidderEmailByMemberId()
    {
        BusinessLayer.ViewRegisterAuctions viewRegisterAuctions1 = new BusinessLayer.ViewRegisterAuctions();

        string EmailId = "";
        DataTable dtemail = new DataTable();
        GridViewRow row = GvClosedaAuction.SelectedRow;
        int memberidvalue = Convert.ToInt32(row.Cells[10].Text.Trim());
        DataLayer.Dataaccess objdata = new DataLayer.Dataaccess();

        System.Collections.Hashtable htValue = new System.Collections.Hashtable();
        htValue.Add("@memberid", memberidvalue);
        dtemail = objdata.GetDatatableExecuteStoreProcedure("getemailid", htValue);
        if (dtemail != null && dtemail.Rows.Count > 0 && dtemail.Columns.Contains("emailaddress"))
        {
            EmailId = dtemail.Rows[0]["emailaddress"].ToString();
        }

        return EmailId;
    }




    /// <summary>
    /// Finds the row from the clicked button's naming container and makes it the selected row,
    /// which GetBidderEmailByMemberId depends on. The lot number comes from column 1 and the
    /// auction id from the grid's data keys.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        BusinessLayer.ViewRegisterAuctions bidderOpinion = new BusinessLayer.ViewRegisterAuctions();

        // Get the button clicked
        Button btn = (Button)sender;

        // Get the GridViewRow that contains the button
        GridViewRow row = sender is Button ? btn.NamingContainer as GridViewRow : null;

        // Ensure the row index is correctly set
        GvClosedaAuction.SelectedIndex = row.RowIndex;

        GridViewRow gvRow = GvClosedaAuction.SelectedRow;

        int index = Convert.ToInt32(GvClosedaAuction.SelectedRow.RowIndex.ToString());

        string lotno = row.Cells[1].Text.Trim();

        string Auctionid = GvClosedaAuction.DataKeys[index].Value.ToString().Trim();

        DropDownList ddlOpinion = (DropDownList)row.FindControl("ddlOpinion");

        bidderOpinion.MemberId = Session["Supplierid"].ToString();
        string Opinion = "";
        string body = "";
        // The recipient is the member in the row's column 10, not the session user, and the lookup
        // happens before the opinion is stored.
        string Emailid = GetBidderEmailByMemberId();



        bidderOpinion.Auctionid = Auctionid;
        // Only "Accept" stores "Y"; every other choice stores "rej". These are the two values
        // RowDataBound later uses to lock the row.
        if (ddlOpinion.SelectedValue == "Accept")
        {
            Opinion = "Y";
            bidderOpinion.Opinion = Opinion;
            bidderOpinion.InsertBidderOpinion();

            body = string.Format(@"Dear Sir/Madam,<br><br>You had given a counter offer to lot {0}, and the bidder has accepted it.<br><br>Thank you.<br/>", lotno);
            // Requests whose URL contains "localhost" or the staging address send mail through
            // Triggermailsynise; all others use Triggermail.
            string server = Request.Url.AbsoluteUri;
            if (server.Contains("localhost") || server.Contains("https://staging.example/auction/"))
            {
                Triggermailsynise("Auction Decision Notification", body, Emailid);
            }
            else
            {
                Triggermail("Auction Decision Notification", body, Emailid);
            }
            // Both mail methods swallow their exceptions, so the success alert shows even when the
            // mail failed. bindDetails then rebinds, and the row shows the decision with its
            // controls disabled.
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Your decision submitted successfully');</script>", false);
            bindDetails();
        }
        else
        {
            Opinion = "rej";
            bidderOpinion.Opinion = Opinion;
            bidderOpinion.InsertBidderOpinion();


            body = string.Format(@"Dear Sir/Madam,<br><br>You had given a counter offer to lot {0}, and the bidder has rejected it.<br><br>Thank you.<br/>", lotno);
            string server = Request.Url.AbsoluteUri;
            if (server.Contains("localhost") || server.Contains("https://staging.example/auction/"))
            {
                Triggermailsynise("Auction Decision Notification", body, Emailid);
            }
            else
            {
                Triggermail("Auction Decision Notification", body, Emailid);
            }
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('Your decision submitted successfully');</script>", false);
            bindDetails();
        }





    }



    /// <summary>
    /// Builds an HTML message from the fixed no-reply sender to useremail, with a fixed Bcc copy.
    /// It sends through an SmtpClient that takes its host and port from configuration. Any
    /// exception, including one from an empty or malformed address, is caught and dropped, so the
    /// caller cannot detect a failed send.
    /// </summary>
    private void Triggermail(string subject, string body, string useremail)

    {

        try

        {

            string path = string.Empty;





            SmtpClient SmtpClient = new SmtpClient();







            MailMessage mail = new MailMessage();

            mail.IsBodyHtml = true;

            mail.From = new MailAddress("noreply@portal.example");

            mail.Subject = subject;

            mail.To.Add(useremail);

            mail.Bcc.Add("archive@mail.example");





            mail.Body = body;

            SmtpClient.Send(mail);


        }

        catch (Exception ex)
        {


        }
        

    }
    /// <summary>
    /// Works like Triggermail except for a different sender address and SSL turned off explicitly.
    /// It is used for localhost and staging URLs and also drops every exception.
    /// </summary>
    private void Triggermailsynise(string subject, string body, string useremail)

    {

        try

        {

            MailMessage mailMessage = new MailMessage();
            SmtpClient smtpClient = new SmtpClient();
            mailMessage.From = new MailAddress("noreply@mail.example");
            mailMessage.To.Add(useremail.ToString());
            mailMessage.Bcc.Add("archive@mail.example");
            mailMessage.Subject = subject.ToString();
            mailMessage.Body = body.ToString();





            mailMessage.IsBodyHtml = true;



            smtpClient.EnableSsl = false;

            smtpClient.Send(mailMessage);

        }

        catch (Exception ex)

        {

        }

    }
    /// <summary>
    /// Loads the grid from counterofferopening using the session member id and the Rfqid query
    /// value; a missing Rfqid throws NullReferenceException. When a seller is chosen, its value is
    /// saved to Session["SellerIndex"] and set as accundCd and SellerId before getqtyStatus runs.
    /// The grid query itself takes only the member id and Rfqid.
    /// </summary>
    public void bindDetails()
    {
        if ((ddlSellerName.SelectedValue.ToString() != "Select"))
        {
            Session["SellerIndex"] = ddlSellerName.SelectedValue.ToString();
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
            viewRegisterAuctions.accundCd = ddlSellerName.SelectedValue.ToString();
            viewRegisterAuctions.SellerId = ddlSellerName.SelectedValue.ToString();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString().Trim();

            DataLayer.Dataaccess objdata = new DataLayer.Dataaccess();
            Hashtable htValue = new Hashtable();
            htValue.Add("@memberid", viewRegisterAuctions.MemberId);
            htValue.Add("@rfqid", viewRegisterAuctions.rfqid);
            DataTable dtclosedauction = objdata.GetDatatableExecuteStoreProcedure("counterofferopening", htValue);
            GvClosedaAuction.DataSource = dtclosedauction;
            GvClosedaAuction.DataBind();



            // Column 2 is shown only when the first cell from getqtyStatus is "0"; an empty result
            // throws IndexOutOfRangeException.
            DataTable dt = viewRegisterAuctions.getqtyStatus();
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
            // With "Select" chosen, Session["SellerIndex"] is left unchanged and no seller fields
            // are set.
            viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString().Trim();
            DataLayer.Dataaccess objdata = new DataLayer.Dataaccess();
            Hashtable htValue = new Hashtable();
            htValue.Add("@memberid", viewRegisterAuctions.MemberId);
            htValue.Add("@rfqid", viewRegisterAuctions.rfqid);
            DataTable dtclosedauction = objdata.GetDatatableExecuteStoreProcedure("counterofferopening", htValue);
            GvClosedaAuction.DataSource = dtclosedauction;
            GvClosedaAuction.DataBind();
            GvClosedaAuction.DataSource = dtclosedauction;
            GvClosedaAuction.DataBind();

            DataTable dt = viewRegisterAuctions.getqtyStatus();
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
    /// Handles the "AuctionID" command, whose argument is the row index on the current grid page.
    /// The auction id from the data keys is stored in ViewState["AuctionIdOrig"]. For auction types
    /// 1, 2, 3, 4 and 6, a startup script moves the parent window to BidderCloseBidHistory.aspx for
    /// that auction; other types do nothing.
    /// </summary>
    protected void GvClosedaAuction_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Any exception, such as a bad index or an empty getauctiontype result, is swallowed, so
        // the click simply has no effect.
        try
        {
            if (e.CommandName == "AuctionID")
            {
                int index = Convert.ToInt32(e.CommandArgument);
                GridViewRow row = GvClosedaAuction.Rows[index];
                string Auctionid = GvClosedaAuction.DataKeys[index].Value.ToString().Trim();
                DataTable dt = new DataTable();
                ViewState["AuctionIdOrig"] = Auctionid;

                {

                    viewRegisterAuctions.Auctionid = Auctionid;
                    dt = viewRegisterAuctions.getauctiontype();
                    int auctiontype = Convert.ToInt32(dt.Rows[0][0].ToString());
                    if (auctiontype == 1 || auctiontype == 2 || auctiontype == 3 || auctiontype == 4 || auctiontype == 6)
                    {
                        StringBuilder stb = new StringBuilder();
                        stb.Append("<script type=\"text/javascript\">");
                        stb.Append("window.parent.location=\"BidderCloseBidHistory.aspx?auctionid=" + Auctionid.ToString() + "\";");
                        stb.Append("</script>");
                        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", stb.ToString(), false);
                    }
                }
            }

        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    /// Numbers tab stops from 19 upward, first across the header cells and then row by row, using
    /// the header's cell count for every row. With 5 columns and 2 rows, the header gets 19–23, row
    /// 0 gets 24–28 and row 1 gets 29–33. Nothing is numbered when the grid page has no rows, and a
    /// number past 32767 makes short.Parse throw OverflowException.
    /// </summary>
    protected void GvClosedaAuction_DataBound(object sender, EventArgs e)
    {
        int tabindex = 19;
        GridViewRow headerRow = GvClosedaAuction.HeaderRow;
        if (GvClosedaAuction.Rows.Count > 0)
        {
            int cellsCount;
            for (cellsCount = 0; cellsCount < headerRow.Cells.Count;
              cellsCount++)
            {
                TableCell headerCell = headerRow.Cells[cellsCount];
                headerCell.TabIndex = short.Parse(tabindex++.ToString());

            }
            int rowIndex;
            for (rowIndex = 0; rowIndex < GvClosedaAuction.Rows.Count; rowIndex++)
            {
                int count;
                for (count = 0; count < headerRow.Cells.Count;
                  count++)
                {
                    TableCell headerCell = GvClosedaAuction.Rows[rowIndex].Cells[count];
                    headerCell.TabIndex = short.Parse(tabindex++.ToString());

                }
            }
        }
    }
}
