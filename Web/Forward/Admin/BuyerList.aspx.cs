/*
 * Shows every buyer from BidderDetails.GetTotalBuyerDetails in the grid and lets an admin download
 * the same table as a tab-separated file with an .xls name. The table is fetched again on every
 * request, postbacks included, and kept in the dt field, which is what the export handler reads.
 * The grid's row-bound handler numbers tab indexes across its cells, and the other grid and button
 * handlers do nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Configuration;

using BusinessLayer;

using System.Management;

public class Forward_Admin_BuyerList : System.Web.UI.Page
{
    protected GridView grvmmlist;

    BusinessLayer.BidderDetails bidderDetails = new BusinessLayer.BidderDetails();
    DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // This runs on postbacks as well, so dt is filled before any click handler, such as the
        // export, reads it.
        GetBuyerDetails();
    }

    #region WhenPageLoading

    private void GetBuyerDetails()
    {
        dt = bidderDetails.GetTotalBuyerDetails();
        grvmmlist.DataSource = dt;
        grvmmlist.DataBind();

    }

    #endregion

    protected void GrvTotalBidders_SelectedIndexChanged(object sender, EventArgs e)
    {
        
    }

    protected void GrvTotalBidders_RowCreated(object sender, GridViewRowEventArgs e)
    {
       
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // The file gets one line of column names, then one line per row, with each value followed
        // by a tab except the last. For columns A and B and a row holding 1 and 2, that gives "A",
        // tab, "B", newline, then "1", tab, "2", newline.
        string attachment = "attachment; filename=TotalBidderDetails.xls";
        Response.ClearContent();
        Response.AddHeader("content-disposition", attachment);
        Response.ContentType = "application/vnd.ms-excel";
        string tab = "";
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
        // Response.End stops the page here, so the grid's HTML is not appended to the file.
        Response.End();
    }


    protected void ibtndelete_Click(object sender, ImageClickEventArgs e)
    {
        
    }
    protected void grvmmlist_DataBound(object sender, EventArgs e)
    {
       
    }
    protected void grvmmlist_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        
    }
    protected void grvmmlist_RowCreated(object sender, GridViewRowEventArgs e)
    {
        
    }
    protected void grvmmlist_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Tab indexes start at 63 and run across the header cells, then row by row over the same
        // number of cells, only when the grid holds rows. short.Parse throws once the count passes
        // 32767.
        int sno = 63;
        GridViewRow rowheader = this.grvmmlist.HeaderRow;

        if (grvmmlist.Rows.Count > 0)
        {
            for (int i = 0; i < rowheader.Cells.Count; i++)
            {
                rowheader.Cells[i].TabIndex = short.Parse((sno++).ToString());

            }
            for (int row = 0; row < grvmmlist.Rows.Count; row++)
            {
                for (int col = 0; col < rowheader.Cells.Count; col++)
                {
                    grvmmlist.Rows[row].Cells[col].TabIndex = short.Parse((sno++).ToString());

                }

            }


        }
    }

    protected void grvmmlist_RowDeleting1(object sender, GridViewDeleteEventArgs e)
    {
       
    }
    protected void grvmmlist_Sorting(object sender, GridViewSortEventArgs e)
    {
      
    }
}
