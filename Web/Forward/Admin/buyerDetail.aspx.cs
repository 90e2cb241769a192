/*
 * An admin page that lists the PG records of one buyer, chosen by "memid", in grvmmlist. The same
 * rows can be downloaded as a tab-separated file labelled as an Excel sheet. Page_Load checks for
 * an admin session and then reloads the list on every request. That fills the dt field, which the
 * export handler reads afterwards during the same postback. The "add more" button passes the
 * member id on to NewPGCreation.aspx.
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

public partial class Forward_Admin_buyerDetail : System.Web.UI.Page
{
    BidderDetails bidderDetails = new BidderDetails();
    /// <summary>
    /// This field is filled by GetTotalPGDetails on each request and read by the export handler
    /// later in the same request.
    /// </summary>
    DataTable dt = new DataTable();
    DataTable dt1 = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (Request.QueryString["memid"] != string.Empty)
        {
            Int32 userid = Int32.Parse(Request.QueryString["memid"]);
        }
        // The list is bound on postbacks as well, because the grid's source and the dt field are
        // not kept between requests.
        GetTotalPGDetails();

    }

    private void GetTotalPGDetails()
    {
         // Convert.ToInt32 throws when memid is missing or not numeric.
         bidderDetails.PGid = Convert.ToInt32(Request.QueryString["memid"].ToString());
         dt = bidderDetails.GetTotalPGDetails();
         // A null table is treated as "no PG records": the user gets an alert and the grid is left
         // unbound.
         if (dt == null)
         {
             ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                         "<script type='text/javascript'> alert('There is No PG Available For This Buyer.');</script>", false);
             return;
         }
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
        // The tab is empty before the first name, so columns A, B and C produce "A\tB\tC" with no
        // leading tab.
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
        // Response.End stops the page, so no page HTML is appended after the file content.
        Response.End();
    }
    protected void ibtnAddMore_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["memid"] != string.Empty)
        {
            Int32 userid = Int32.Parse(Request.QueryString["memid"]);
        }
        // Flag=1 and the buyer's id are passed on unchanged to the creation page.
        Response.Redirect("NewPGCreation.aspx?Flag=1&memberid="+Request.QueryString["memid"]);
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
    }
    protected void grvmmlist_RowDeleting1(object sender, GridViewDeleteEventArgs e)
    {
    }
    protected void grvmmlist_Sorting(object sender, GridViewSortEventArgs e)
    {
    }
}
