/*
 * Admin page that lists bidder OTP records for a date typed into a text box. The submit button and
 * the grid pager both call BindGridView, which queries the business layer again on each call
 * instead of keeping rows between requests. Visitors without an adminid in session are sent to the
 * logout page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BusinessLayer;

public partial class Forward_Admin_Bidder_OTP_Details : System.Web.UI.Page
{
    BusinessLayer.UserLoginn ulogin = new BusinessLayer.UserLoginn();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected void grdkyc_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grdkyc.PageIndex = e.NewPageIndex;
        BindGridView();
    }

    private void BindGridView()
    {
        DateTime selectedDate;

        // Blank text leaves the grid unbound, but text that does not parse as a date, such as
        // "abc", falls back to today's date.
        if (!DateTime.TryParse(txtdate.Text, out selectedDate))
        {                       
            if (string.IsNullOrEmpty(txtdate.Text))
                return;
            selectedDate = DateTime.Today;
        }

        ulogin.Date = selectedDate;
        dt = ulogin.BidderOTPDetails();

        grdkyc.DataSource = dt;
        grdkyc.DataBind();
    }

    private DataTable dt;
    protected void btnsubmit_Click(object sender, EventArgs e)
    {

        // Going back to the first page keeps a new search from opening on a page index that may
        // not exist for the new results.
        grdkyc.PageIndex = 0;
        BindGridView();
    }
}
