/*
 * Admin page that shows a bidder report in a grid. Only a session with an admin id can use it. On
 * the first request the report is fetched as a multi-table DataSet and cached in session under
 * "bidrderrep". Paging, sorting and row highlighting all reuse that cached copy instead of
 * fetching again. Deleting a row removes the member through the business layer, then reloads the
 * report so the grid, the counts and the cache are refreshed together.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BusinessLayer;

public partial class Forward_Admin_BidderDetails : System.Web.UI.Page
{
    #region
    /// <summary>
    /// Shared by row deletion, which sets MemberId on it before each DeleteMember call.
    /// </summary>
    BLBidderDetails bidderDetails = new BLBidderDetails();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // A session without an admin id is redirected, and the return skips the rest of the load.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // Loading only on the first request keeps postbacks from resetting the grid; the paging,
        // sorting and delete handlers rebind it themselves.
        if (!IsPostBack)
        {
            LoadBidderDetails();
        }
    }

    public void LoadBidderDetails()
    {
        BLBidderList ubidderList = new BLBidderList();
        DataSet ds = new DataSet();
        ds = ubidderList.getBidderDetailsReport();
        // The report is stored before DataBind because RowDataBound reads it from session while
        // the grid binds.
        Session["bidrderrep"] = ds;
        grvmmlist.DataSource = ds.Tables[0];
        grvmmlist.DataBind();

        // The active count is the first cell of table 2 and the total is the first cell of table
        // 1, so the report must hold at least four tables, with table 3 read during row binding.
        lblactivebiddercount.Text = ds.Tables[2].Rows[0][0].ToString();
        lbltotalbiddercount.Text = ds.Tables[1].Rows[0][0].ToString();
    }
    protected void gvBidderDetails_RowEditing(object sender, GridViewEditEventArgs e)
    {

    }
    protected void grvmmlist_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        DataSet ds = Session["bidrderrep"] as DataSet;
        // If the session copy is missing, the grid is bound to null.
        DataTable table = (ds != null && ds.Tables.Count > 0) ? ds.Tables[0] : null;
        grvmmlist.PageIndex = e.NewPageIndex;
        grvmmlist.DataSource = table;
        grvmmlist.DataBind();
    }


    protected void grvmmlist_Sorting(object sender, GridViewSortEventArgs e)
    {
        DataSet ds = Session["bidrderrep"] as DataSet;
        DataTable dt = (ds != null && ds.Tables.Count > 0) ? ds.Tables[0] : null;
        if (dt != null)
        {

            //Sort the data.
            dt.DefaultView.Sort = e.SortExpression + " " + GetSortDirection(e.SortExpression);
            // Binding the table renders its DefaultView, so the sort set above takes effect.
            grvmmlist.DataSource = dt;
            grvmmlist.DataBind();
        }
    }
    /// <summary>
    /// Repeating the last column after an ascending sort gives DESC, and any other case gives ASC.
    /// For example, Name, Name, Name, City gives ASC, DESC, ASC, ASC.
    /// </summary>
    private string GetSortDirection(string column)
    {
        string sortDirection = "ASC";
        string sortExpression = ViewState["SortExpression"] as string;
        if (sortExpression != null)
        {
            //Check if the same column is being sorted.
            //Otherwise, the default value can be returned.
            if (sortExpression == column)
            {
                string lastDirection = ViewState["SortDirection"] as string;
                if ((lastDirection != null) && (lastDirection == "ASC"))
                {
                    sortDirection = "DESC";
                }
            }
        }
        // Both values are kept in ViewState so the next postback can compare against them.
        ViewState["SortDirection"] = sortDirection;
        ViewState["SortExpression"] = column;
        return sortDirection;
    }
    protected void grvmmlist_RowCreated(object sender, GridViewRowEventArgs e)
    {

    }
    protected void grvmmlist_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Rows whose first cell text equals any value in the first column of table 3 are coloured
        // pink, which assumes the report is still in session.
        DataSet ds = (DataSet)Session["bidrderrep"];
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            for (int i = 0; i < ds.Tables[3].Rows.Count; i++)
            {
                if (ds.Tables[3].Rows[i][0].ToString() == e.Row.Cells[0].Text)
                {
                    e.Row.BackColor = System.Drawing.Color.Pink;
                }
            }
        }
    }
    protected void grvmmlist_DataBound(object sender, EventArgs e)
    {

    }
    protected void hlinkexcel_Click(object sender, EventArgs e)
    {

        GridViewExportUtil.Export("BidderDetails.xls", this.grvmmlist);
    }

    protected void ibtndelete_Click(object sender, ImageClickEventArgs e)
    {

    }
    protected void grvmmlist_RowDeleting1(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            // The clicked row's data key is the member id and must convert to an int.
            bidderDetails.MemberId = Convert.ToInt32(grvmmlist.DataKeys[e.RowIndex].Value);
            string result = bidderDetails.DeleteMember();
            // Only the exact string "true" counts as success; any other returned text is shown as
            // the error message.
            if (result == "true")
            {
                Master.InlineError.SetSuccessMessage("Bidder deleted successfully.!");
                LoadBidderDetails();
            }
            else
            {
                Master.InlineError.SetErrorMessage(result);
            }
        }
        catch (Exception ex)
        {}
    }









}
