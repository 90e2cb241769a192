/*
 * Lets a logged-in supplier see one auction's details and submit a single prebid amount. Page_Load
 * first answers a separate POST carrying "clientIp" by storing it in session and ending the
 * response. On a normal first load it checks the lock flags and prebid time, possibly redirecting
 * to AuctionMultibid2.aspx, then fills the labels with bindauctiondetails and the amount box with
 * getauctionSinglePrebid. btnsubmit_Click validates the amount against a lower bound and the
 * opening price label, records the request IP and inserts the prebid, treating a returned "1" as
 * success. Every query takes auctionid from the query string and the member from
 * Session["Supplierid"].
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Net.Mail;
using System.Web.Security;
using System.Net;


/// <summary>
/// Enter Single prebid amount
/// </summary>
public partial class Forward_Buyer_SubmitSinglePrebid : System.Web.UI.Page
{
    /// <summary>
    /// Shared business object; Auctionid and MemberId are set on it before each query method that
    /// depends on them.
    /// </summary>
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();

    protected void Page_Load(object sender, EventArgs e)
    {
        //Client posts its public IP.
        if (Request.HttpMethod == "POST" && !string.IsNullOrEmpty(Request.Form["clientIp"]))
        {
            Session["ClientReportedPublicIp"] = Request.Form["clientIp"];
            Response.Clear();
            Response.Write("OK");
            Response.End();
            return;
        }
        if (!IsPostBack)
        {
            //Sessionvariable chk set in the login page
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {

                    DataTable dt = new DataTable();
                    // Throws if the query string has no auctionid.
                    viewRegisterAuctions.Auctionid = Request.QueryString["auctionid"].ToString();
                    viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();                   
                    // Reads one row of flags: column 1 equal to "1" redirects at once; column 2
                    // equal to "1" redirects when CheckPrebidTime is negative; a column 0 other
                    // than "0" hides the buttons. Example: flags (0, 0, 1) with a time of -3
                    // redirect.
                    dt = viewRegisterAuctions.getauctionSinglePrebidlockflag();
                    if (dt.Rows[0][1].ToString() == "1")
                    { 
                        Response.Redirect("AuctionMultibid2.aspx?auctionid=" + Request.QueryString["auctionid"].ToString());
                    }
                    DataTable dt1 = new DataTable();
                    dt1 = viewRegisterAuctions.CheckPrebidTime();
                    if (dt.Rows[0][2].ToString() == "1" && Convert.ToInt32(dt1.Rows[0][0].ToString()) < 0)
                    {
                        Response.Redirect("AuctionMultibid2.aspx?auctionid=" + Request.QueryString["auctionid"].ToString());
                    }
                    if (dt.Rows[0][0].ToString() != "0")
                    {

                        btnsubmit.Visible = false;
                        btnclear.Visible = false;

                    }

                    bindauctiondetails();
                    // getauctionSinglePrebid repeats the lock query and the button hiding before
                    // loading the stored amount.
                    getauctionSinglePrebid();
                }
            }
            else
            {
                // Reached when the session is empty; both branches send the user to multibid.aspx.
                if (Session["Supplierid"] == "")
                {
                    Response.Redirect("multibid.aspx");

                }
                else
                {
                    Response.Redirect("multibid.aspx");

                }


            }
        }
    }
    /// <summary>
    /// Shows the supplier's stored prebid, or "0.00" when the stored value is below 1 (for example
    /// 0.5); with no rows the box is left unchanged. The value is parsed with Convert.ToDecimal,
    /// which throws on non-numeric text.
    /// </summary>
    private void getauctionSinglePrebid()
    {

        DataTable dt2 = new DataTable();
        viewRegisterAuctions.Auctionid = Request.QueryString["auctionid"].ToString();
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();

        DataTable dt = new DataTable();
        dt = viewRegisterAuctions.getauctionSinglePrebidlockflag();
        if (dt.Rows[0][0].ToString() != "0")
        {

            btnsubmit.Visible = false;
            btnclear.Visible = false;
        }
        //Get bids placed
        dt2 = viewRegisterAuctions.getauctionSinglePrebid();
                    if (dt2.Rows.Count > 0)
                    {
                        if (Convert.ToDecimal(dt2.Rows[0][0].ToString().Trim()) >= 1)
                        { 
                        txtprebid.Text = dt2.Rows[0][0].ToString();

                        }
                        else
                        {
                            txtprebid.Text = "0.00";
                        }

                    }
    
        }
    
 /// <summary>
 /// Copies the first detail row into the labels. lblopeningprice is later the upper limit in
 /// btnsubmit_Click, which reads it back after the postback from the label's view state.
 /// </summary>
 private void bindauctiondetails()
    {
        viewRegisterAuctions.Auctionid = Request.QueryString["auctionid"].ToString();
        DataTable dt = new DataTable();
        dt = viewRegisterAuctions.getauctiondetailsforprebid();

        if (dt.Rows.Count > 0)
        {

            lbleventID.Text = dt.Rows[0]["EventID"].ToString();
            lbleventDesc.Text = dt.Rows[0]["EventDescription"].ToString();
            lbllotid.Text = dt.Rows[0]["AuctionId"].ToString();
            lblLotdesc.Text = dt.Rows[0]["Description"].ToString();
            lblauctiontype.Text = dt.Rows[0]["Auctiontype"].ToString();
            lblBidDecrement.Text = dt.Rows[0]["BidIncrement"].ToString();
            lblauctiondate.Text = dt.Rows[0]["Auctiondate"].ToString();
            lblStarttime.Text = dt.Rows[0]["AuctionTime"].ToString();
            lblauctionduration.Text = dt.Rows[0]["AuctionDuration"].ToString();
            lblopeningprice.Text = dt.Rows[0]["OpeningPrice"].ToString();

        }



    }
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {

        Response.Redirect(@"..\homepage.aspx");

    }
   
    protected void btnsubmit_Click(object sender, EventArgs e)
    {

        decimal dummy;
        // TryParse rejects non-numeric text, such as "abc", before any query runs; both this parse
        // and the later Convert.ToDecimal use the current culture.
        if (!decimal.TryParse(txtprebid.Text, out dummy))
        {

            txtprebid.Text = "";
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PreBid Amount must be numeric value');</script>", false);
            return;
        }

        viewRegisterAuctions.Auctionid = Request.QueryString["auctionid"].ToString();
        viewRegisterAuctions.Prebidamount =Convert.ToDecimal(txtprebid.Text);
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        DataTable dt1 = new DataTable();
        // The first cell of CheckPrebidTime chooses the rules: at 5 or below, the amount must be
        // at least 1 and success moves the parent frame; above 5, any amount above zero is allowed
        // and the page stays. If the query returns no rows, nothing is saved and no message
        // appears.
        dt1 = viewRegisterAuctions.CheckPrebidTime();

        if (dt1.Rows.Count > 0)
        {

            if (Convert.ToInt32(dt1.Rows[0][0].ToString()) <= 5)
            {
                string auctionid = Request.QueryString["auctionid"].ToString();
                StringBuilder sb = new StringBuilder();
                string val=string.Empty;
                if (Convert.ToDecimal(txtprebid.Text) < 1)
                {


                    txtprebid.Text = "0.00";

                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PreBid Amount must be greater or equal to one');</script>", false);
                 return;
                }

                // Only amounts strictly above the opening price are refused, so an amount equal to
                // it passes. This throws if the label is empty because no detail row was found.
                if (Convert.ToDecimal(txtprebid.Text) > Convert.ToDecimal(lblopeningprice.Text))
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PreBid Amount must be less than opening price');</script>", false);
                    return;
                }

                //Use the IP address the request came from.
                {
                    // UserHostAddress is the address of the connection that sent the request;
                    // "(none yet)" is stored when it is empty.
                    string cltIp = Request.UserHostAddress;
                    viewRegisterAuctions.IPAddress = !string.IsNullOrEmpty(cltIp) ? cltIp : "(none yet)";
                }
                val = viewRegisterAuctions.InsertSinglePrebid();




                // Any result other than "1" is reported as a duplicate amount, and the stored
                // prebid is reloaded into the box.
                if (val == "1")
                {


                    sb.Append("<script type=\"text/javascript\">alert('PreBid Amount Inserted Successfully');");
                    // Sends the parent's "main" frame to the bidding page, with the auction id
                    // URL-encoded.
                    sb.Append("window.parent.frames['main'].location=\"AuctionMultibid2.aspx?auctionid=" + HttpUtility.UrlEncode(auctionid) + "\";");
                    sb.Append("</script>");

                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", sb.ToString(), false);
                }
                else
                {

                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same prebid Amount already Submitted,Please Revise your Prebid');</script>", false);
                    getauctionSinglePrebid();

                }

            }
            else
            {
                string val1 = string.Empty;
                if (Convert.ToDecimal(txtprebid.Text) <= 0)
                {



                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PreBid Amount must be greater than zero');</script>", false);
                    return;
                }
                if (Convert.ToDecimal(txtprebid.Text) > Convert.ToDecimal(lblopeningprice.Text))
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PreBid Amount must be less than opening price');</script>", false);
                    return;
                }
                //Use the IP address the request came from.
                {
                    string cltIp2 = Request.UserHostAddress;
                    viewRegisterAuctions.IPAddress = !string.IsNullOrEmpty(cltIp2) ? cltIp2 : "(none yet)";
                }
                val1 = viewRegisterAuctions.InsertSinglePrebid();
                if (val1 == "1")
                {


                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PreBid Amount Inserted Successfully');</script>", false);
                    getauctionSinglePrebid();
                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same prebid Amount already Submitted,Please Revise your Prebid');</script>", false);
                    getauctionSinglePrebid();

                }

            }



        }

    }
    /// <summary>
    /// Only clears the text box; nothing stored is changed.
    /// </summary>
    protected void btnclear_Click(object sender, EventArgs e)
    {
        txtprebid.Text = "";
    }

   

}
