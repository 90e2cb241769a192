/*
 * Admin page that shows the total bidder count and a grid of all bidder details, and can download
 * those details as tab-separated text with an .xls name. Page_Load reloads the data on every
 * request, postbacks included, so the export handler can read the dt field filled earlier in that
 * same request. The grid's DataBound handler assigns a tab order to its cells.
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


public partial class Forward_Admin_TotalBidders : System.Web.UI.Page
{
    BidderDetails bidderDetails = new BidderDetails();
    DataTable dt = new DataTable();
    DataTable dt1 = new DataTable();
    DataTable dt2 = new DataTable();
    DataTable dt3 = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        GetBidderDetails();
    }

    private void GetBidderDetails()
    {
        dt1 = bidderDetails.GetNumberOfBidders();
        dt2 = bidderDetails.GetActiveBidders();
        dt3 = bidderDetails.GetPaidBidders();
        // The count query must return at least one row; the first cell of its first row becomes
        // the label text.
        lblTotBuyers.Text = dt1.Rows[0][0].ToString();         
        dt = bidderDetails.GetTotalBidderDetails();
        grvmmlist.DataSource = dt;
        grvmmlist.DataBind();
    }
    protected void GrvTotalBidders_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void GrvTotalBidders_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }


    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        String fileName = "attachment; filename=TotalBidderDetails.xls";
        Response.ClearContent();
        Response.AddHeader("content-disposition", fileName);
        Response.ContentType = "application/vnd.ms-excel";
        


        string tab = "";
        // Writes a header line of column names, then one line per data row, with a tab between
        // values and a newline after each line. For columns A and B and one row, the output is A,
        // a tab, B and a newline, followed by the row's two values laid out the same way.
        foreach (DataColumn dc in dt.Columns)
        {
            Response.Write(tab + dc.ColumnName);
            tab = "\t";
        }
        Response.Write("\n");
        int i;
        foreach (DataRow dr in dt.Rows)
        {
            tab = "";
            for (i = 0; i < dt.Columns.Count; i++)
            {
                Response.Write(tab + dr[i].ToString());
                tab = "\t";
            }
            Response.Write("\n");
        }
        // Response.End ends the request here so the page markup is not appended after the exported
        // text.
        Response.End();

    }
    protected void ibtndelete_Click(object sender, ImageClickEventArgs e)
    {
    }
    protected void grvmmlist_DataBound(object sender, EventArgs e)
    {
        // Tab indexes start at 63 and rise by one per cell: header cells first, then each data row
        // left to right. With three columns and two rows, the header gets 63 to 65, the first row
        // 66 to 68 and the second 69 to 71. Nothing is assigned when the grid has no rows.
        Int32 iIndex = 63;
        GridViewRow HeaderRow = grvmmlist.HeaderRow;
        if (grvmmlist.Rows.Count > 0)
        {
            for (int i = 0; i < HeaderRow.Cells.Count; i++)
            {
                TableCell cell = HeaderRow.Cells[i];
                cell.TabIndex = Int16.Parse((iIndex++).ToString());
            }

            for (int iRowIndex = 0; iRowIndex < grvmmlist.Rows.Count; iRowIndex++)
            {
                for (int iHeaderIndex = 0; iHeaderIndex < HeaderRow.Cells.Count; iHeaderIndex++)
                {
                    TableCell cell = grvmmlist.Rows[iRowIndex].Cells[iHeaderIndex];
                    cell.TabIndex = Int16.Parse((iIndex++).ToString());
                }
            }
        }
}
    protected void grvmmlist_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

    }
    protected void grvmmlist_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }
    protected void grvmmlist_RowDataBound(object sender, GridViewRowEventArgs e)
    {

    }
    protected void grvmmlist_RowDeleting1(object sender, GridViewDeleteEventArgs e)
    {
    }
    protected void grvmmlist_Sorting(object sender, GridViewSortEventArgs e)
    {
    }
}
