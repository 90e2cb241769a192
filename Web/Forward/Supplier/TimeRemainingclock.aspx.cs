/*
 * Countdown page for an auction identified by the query-string "Rfqid". For a buyer in session, it
 * reads the start and end times with starttimeforDutch and passes them to CalculateTimeDifference.
 * That method either fills four textboxes with the day, hour, minute and second parts of the
 * difference or redirects to the Dutch multi-bid screen. A session without Buyerid goes to the
 * logout page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;


public class Forward_Supplier_TimeRemainingclock : System.Web.UI.Page
{
    protected Label Days;
    protected Label Label1;
    protected Label Label2;
    protected Label Label3;
    protected TextBox remainingtimedays;
    protected TextBox remainingtimehr;
    protected TextBox remainingtimemin;
    protected TextBox remainingtimesec;
    protected Timer timer;

    #region Class level declaration

    AuctionAllOnlinePreview auctionViewOnlinePreview = new AuctionAllOnlinePreview();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    #endregion

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // An empty session cannot hold Buyerid, so the else branch always ends in a redirect to
        // logout.
        if (Session.Count > 0)
        {
            if (Session["Buyerid"] != null)
            {
                DataTable dt = new DataTable();
                auctionViewOnlinePreview.Rfqid = Request.QueryString["Rfqid"].ToString().Trim();
                dt = auctionViewOnlinePreview.starttimeforDutch();
                // Only row 0 is read; an empty table makes Rows[0] throw. Convert.ToDateTime
                // parses the text using the current culture.
                DateTime end = Convert.ToDateTime(dt.Rows[0]["endTime"].ToString().Trim());
                DateTime start = Convert.ToDateTime(dt.Rows[0]["Starttime"].ToString().Trim());
                CalculateTimeDifference(end, start);
            }
            else
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
        }
        else
        {
            if (Session["Buyerid"] == null)
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
            else if (Session["Buyerid"].ToString().Trim() == "")
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
        }

    }

    /// <summary>
    /// The returned string stays empty; the result reaches the page only through the textboxes.
    /// </summary>
    public string CalculateTimeDifference(DateTime startDate, DateTime endDate)
    {

        string TimeDiff = string.Empty;
        // Equal times do not count as later, so they take the redirect branch.
        if (endDate > startDate)
        {

            TimeSpan daysDiff = endDate - startDate;
            Int64 days = daysDiff.Days;
            TimeSpan hoursDiff = endDate - startDate;

            Int64 hours = hoursDiff.Hours;
            TimeSpan minutesDiff = endDate - startDate;
            Int64 minutes = minutesDiff.Minutes;
            TimeSpan secondsDiff = endDate - startDate;
            Int64 seconds = secondsDiff.Seconds;

            // These are TimeSpan components, not totals: 26 hours 3 minutes 4 seconds shows as 1
            // day, 2 hours, 3 minutes and 4 seconds.
            remainingtimedays.Text = (endDate - startDate).Days.ToString().Trim();
            remainingtimehr.Text = (endDate - startDate).Hours.ToString().Trim();
            remainingtimemin.Text = (endDate - startDate).Minutes.ToString().Trim();
            remainingtimesec.Text = (endDate - startDate).Seconds.ToString().Trim();
        }
        else
        {
            // Forwards the same trimmed Rfqid to the bidding screen.
            Response.Redirect("DutchAuctionMultibidscreen.aspx?Rfqid=" + Request.QueryString["Rfqid"].ToString().Trim());
        }
        return TimeDiff;
    }

    #endregion
}
