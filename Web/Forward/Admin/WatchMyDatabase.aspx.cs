/*
 * Admin page that shows the records returned by GetAddedRecords in a paged grid and gives each
 * cell a tab index. The data is fetched fresh on first load and whenever the page index changes.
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

public partial class Forward_Admin_WatchMyDatabase : System.Web.UI.Page
{

    DataTable dtAuctiondetails;
    GetAddedRecords getAddedRecords;


    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            bindData();
        }
    }

    protected void gvAuctionDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Sets the new page on gvWatchDatabase, then fetches and binds the data again, since no
        // data is kept between requests.
        gvWatchDatabase.PageIndex = e.NewPageIndex;
        bindData();
    }

    private void bindData()
    {
        getAddedRecords = new GetAddedRecords();
        dtAuctiondetails = new DataTable();
        dtAuctiondetails = getAddedRecords.getAddedRecords();
        // An empty result skips binding, so the grid keeps what it showed before and its DataBound
        // numbering does not run.
        if (dtAuctiondetails.Rows.Count > 0)
        {
            gvWatchDatabase.DataSource = dtAuctiondetails;
            gvWatchDatabase.DataBind();
        }

    }

    /// <summary>
    /// To Add tabbing feature
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvWatchDatabase_DataBound(object sender, EventArgs e)
    {
        // Numbering starts at 63 and covers the header cells, then each row's cells left to right.
        // For four columns and one row, the header gets 63 to 66 and the row 67 to 70.
        Int32 iIndex = 63;
        GridViewRow HeaderRow = gvWatchDatabase.HeaderRow;
        if (gvWatchDatabase.Rows.Count > 0)
        {
            for (int i = 0; i < HeaderRow.Cells.Count; i++)
            {
                TableCell cell = HeaderRow.Cells[i];
                cell.TabIndex = Int16.Parse((iIndex++).ToString());
            }

            for (int iRowIndex = 0; iRowIndex < gvWatchDatabase.Rows.Count; iRowIndex++)
            {
                for (int iHeaderIndex = 0; iHeaderIndex < HeaderRow.Cells.Count; iHeaderIndex++)
                {
                    TableCell cell = gvWatchDatabase.Rows[iRowIndex].Cells[iHeaderIndex];
                    cell.TabIndex = Int16.Parse((iIndex++).ToString());
                }
            }
        }
    }
}
