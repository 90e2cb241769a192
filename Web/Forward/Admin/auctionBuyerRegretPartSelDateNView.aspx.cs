/*
 * Shows regret participation records for a date range entered by an admin, in a paged grid.
 * btnSearch_Click saves the two date boxes in ViewState and binds. Because BindgrvRegretReports
 * clears the boxes after every bind, grvRegretList_PageIndexChanging puts the saved dates back
 * into the boxes before binding the next page.
 */
using System;
using System.Data;

public partial class Forward_Admin_auctionBuyerRegretPartSelDateNView : System.Web.UI.Page
{
    /// <summary>
    /// Created anew on each bind, so dates from an earlier search do not carry over.
    /// </summary>
    private BusinessLayer.RegretParticipationReport regretParticipationReport;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        ViewState["FromDate"] = DateTextBox.Text;
        ViewState["ToDate"] = txtToDate.Text;
        BindgrvRegretReports();
    }

    protected void grvRegretList_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        grvRegretList.PageIndex = e.NewPageIndex;
        DateTextBox.Text = Convert.ToString(ViewState["FromDate"]);
        txtToDate.Text = Convert.ToString(ViewState["ToDate"]);
        BindgrvRegretReports();
    }
    private void BindgrvRegretReports()
    {
        regretParticipationReport = new BusinessLayer.RegretParticipationReport();
        // An empty box leaves that bound unset on the report object.
        if (DateTextBox.Text != string.Empty)
        {
            // Input must match dd/MM/yyyy or ParseExact throws. It is passed on as MM/dd/yyyy, so
            // day 7 of month 3 goes out with 03 first and 07 second.
            DateTime fromDate = DateTime.ParseExact(DateTextBox.Text, "dd/MM/yyyy", null);
            regretParticipationReport.FromDate = fromDate.ToString("MM/dd/yyyy");
        }
        if (txtToDate.Text != string.Empty)
        {
            DateTime toDate = DateTime.ParseExact(txtToDate.Text, "dd/MM/yyyy", null);
            regretParticipationReport.ToDate = toDate.ToString("MM/dd/yyyy");
        }

        DataTable dt = regretParticipationReport.GetregretReportByDate();

        grvRegretList.DataSource = dt;
        grvRegretList.DataBind();

        // The date boxes are cleared after each bind; paging restores them from ViewState first.
        ClearFields();

    }

    private void ClearFields()
    {
        txtToDate.Text = string.Empty;
        DateTextBox.Text = string.Empty;
    }
}
