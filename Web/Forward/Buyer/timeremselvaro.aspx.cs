/*
 * Shows the remaining time for the auction named by the Rfqid query value. For a logged-in
 * supplier, Page_Load loads the auction's Starttime and endTime through starttimeforDutch and
 * passes them to CalculateTimeDifference. That method fills the day, hour, minute and second
 * labels when its second argument is later than its first. Otherwise it looks up the auction type
 * and redirects to selvaroauction.aspx when that type is "8".
 */
using System;


using System.Data;


using BusinessLayer;


public partial class Forward_Buyer_timeremselvaro : System.Web.UI.Page
{
   
    AuctionAllOnlinePreview auctionViewOnlinePreview = new AuctionAllOnlinePreview();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    private DataTable dtauctiontype;
    protected void Page_Load(object sender, EventArgs e)
    {

        // With an empty session this branch is skipped, and the Supplierid checks below redirect
        // to the logout page.
        if (Session.Count > 0)
        {

            if (Session["Supplierid"] != null)
            {
                DataTable dt = new DataTable();

                // A missing Rfqid makes ToString throw here, and an empty result table makes
                // Rows[0] throw below.
                auctionViewOnlinePreview.Rfqid = Request.QueryString["Rfqid"].ToString().Trim();
                dt = auctionViewOnlinePreview.starttimeforDutch();
                
                DateTime StartTimeforDutch = Convert.ToDateTime(dt.Rows[0]["endTime"].ToString().Trim());
                
                DateTime StartTimeforDutch1 = Convert.ToDateTime(dt.Rows[0]["Starttime"].ToString().Trim());
                // endTime is passed as startDate and Starttime as endDate, so the labels show the
                // span from endTime to Starttime; the returned string is discarded.
                CalculateTimeDifference(StartTimeforDutch, StartTimeforDutch1);
            }

            else
            {
                Response.Redirect("~/IndexLogout.aspx");
            }

            return;
        }
        else if (Session["Supplierid"] == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        else if (Session["Supplierid"].ToString().Trim() == "")
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
    }

    public string CalculateTimeDifference(DateTime startDate, DateTime endDate)
    {
        string retval = string.Empty;
        int days = 0, hours = 0, minutes = 0, seconds = 0;

        // Equal or earlier times fall to the else branch and leave the countdown labels untouched.
        if (endDate > startDate)
        {

            // Each part comes from the same TimeSpan: a gap of 1 day 2 h 3 min 4 s gives 1, 2, 3
            // and 4, and hours stay below 24 because Days holds the whole days.
            days = (endDate - startDate).Days;
			hours = (endDate - startDate).Hours;
            minutes = (endDate - startDate).Minutes;
            seconds = (endDate - startDate).Seconds;
            remainingtimedays.Text = days.ToString().Trim();

			remainingtimehr.Text = hours.ToString().Trim();
            remainingtimemin.Text = minutes.ToString().Trim();
            remainingtimesec.Text = seconds.ToString().Trim();
        }
        else
        {

            dtauctiontype = new DataTable();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
            dtauctiontype = viewRegisterAuctions.GetAuctiontypebyrfq();

            if (dtauctiontype.Rows.Count > 0)
            {
                string atype = dtauctiontype.Rows[0][0].ToString();
                // Only type "8" redirects; other types, or no rows, leave the page to render as
                // is, and retval stays empty in every case.
                if (atype == "8")
                {
                    Response.Redirect("selvaroauction.aspx?Rfqid=" + (Request.QueryString["Rfqid"].ToString().Trim())); 
                }
            }
        }

        return retval;
    }
}
