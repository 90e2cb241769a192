/*
 * Shows the time left on an auction and the rules panel for its type. Page_Load sends users with
 * no Supplierid to the logout page. Otherwise it reads the Rfqid query value, gets end and start
 * times through starttimeforDutch, and passes them to CalculateTimeDifference. That method either
 * fills the day, hour, minute and second labels and picks a rules panel, or sends the user to a
 * bid page for the auction's type.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;

public partial class Forward_Buyer_TimeRemainingClock : System.Web.UI.Page
{
    BusinessLayer.AuctionAllOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    DataTable dtauctiontype;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session.Count > 0)
        {
            if (Session["Supplierid"] != null)
            {
                {
                    DataTable dt = new DataTable();
                    auctionViewOnlinePreview.Rfqid = Request.QueryString["Rfqid"].ToString().Trim();
                    dt = auctionViewOnlinePreview.starttimeforDutch();
                    // Rows[0] is read without a count check, so an Rfqid with no row throws;
                    // endTime is passed as the first argument.
                    DateTime enddate = Convert.ToDateTime(dt.Rows[0]["endTime"].ToString().Trim());
                    DateTime startdate = Convert.ToDateTime(dt.Rows[0]["Starttime"].ToString().Trim());
                    CalculateTimeDifference(enddate, startdate);
                }
            }
            else
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
        }
        else
        {
            // Reached only when the session is empty, so Supplierid is null here and the user is
            // redirected.
            if (Session["Supplierid"] == null)
            {
                Response.Redirect("~/IndexLogout.aspx");
                return;
            }
            if ((Session["Supplierid"].ToString().Trim() == ""))
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
        }
    }


    /// <summary>
    /// The caller passes endTime first, so here startDate holds the end time and endDate the start
    /// time. The labels are filled only when endDate is later than startDate. Each label takes one
    /// TimeSpan component rather than a total: 1 day 2:03:04 shows 1, 2, 3 and 4. The returned
    /// string stays empty.
    /// </summary>
    public string CalculateTimeDifference(DateTime startDate, DateTime endDate)
    {
        string timeDifference = string.Empty;


        if (endDate > startDate)
        {
            int days = (endDate - startDate).Days;
            int hours = (endDate - startDate).Hours;
            int minutes = (endDate - startDate).Minutes;
            int seconds = (endDate - startDate).Seconds;

            remainingtimedays.Text = (endDate - startDate).Days.ToString().Trim();
            remainingtimehr.Text = (endDate - startDate).Hours.ToString().Trim();
            remainingtimemin.Text = (endDate - startDate).Minutes.ToString().Trim();
            remainingtimesec.Text = (endDate - startDate).Seconds.ToString().Trim();

            dtauctiontype = new DataTable();

            {
                viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
                dtauctiontype = viewRegisterAuctions.GetAuctiontypebyrfq();
                // Code "5" shows pnlDutchRules and code "7" shows pnlJapaneseRules; any other code
                // leaves both panels as the markup set them.
                if (dtauctiontype.Rows.Count > 0)
                {


                    var firstCol1 = dtauctiontype.Rows[0][0].ToString();
                    if (firstCol1 == "5")
                    {
                        pnlDutchRules.Visible = true;
                        pnlJapaneseRules.Visible = false;
                    }
                    else if (firstCol1 == "7")
                    {
                        pnlJapaneseRules.Visible = true;
                        pnlDutchRules.Visible = false;
                    }
                }

            }
        }
        else
        {
            // In the other branch, codes 5, 7 and 4 redirect to their own bid pages with the same
            // Rfqid; any other code stays on this page with the labels unset.
            dtauctiontype = new DataTable();
            viewRegisterAuctions.rfqid = Request.QueryString["Rfqid"].ToString();
            dtauctiontype = viewRegisterAuctions.GetAuctiontypebyrfq();
            if (dtauctiontype.Rows.Count > 0)
            {
                var firstCol = dtauctiontype.Rows[0][0].ToString();
                if (firstCol == "5")
                {
                    pnlDutchRules.Visible = true;
                    pnlJapaneseRules.Visible = false;
                    Response.Redirect("DutchbidAuctionList.aspx?Rfqid=" + Request.QueryString["Rfqid"].ToString().Trim());
                }
                else if (firstCol == "7")
                {
                    pnlJapaneseRules.Visible = true;
                    pnlDutchRules.Visible = false;
                    Response.Redirect("RaJapaneseBidScreen.aspx?Rfqid=" + Request.QueryString["Rfqid"].ToString().Trim());
                }
                else if (firstCol == "4")
                {
                    pnlJapaneseRules.Visible = false;
                    pnlDutchRules.Visible = false;
                    Response.Redirect("withoutprebidmultiline.aspx?Rfqid=" + Request.QueryString["Rfqid"].ToString().Trim());
                }
            }
        }

        return timeDifference;
    }
}
