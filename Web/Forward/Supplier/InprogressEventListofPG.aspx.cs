/*
 * Shows the in-progress events for the purchasing group held in the session, and can export them
 * as a tab-separated .xls download. Page_Load rebinds on every request, postbacks included,
 * through GetTotalInProgressEvntOfPGDetails, which keeps the result in the dt field;
 * ImageButton1_Click then writes out that same table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data.SqlClient;
public partial class Forward_Supplier_InprogressEventListofPG : System.Web.UI.Page
{
    /// <summary>
    /// The dt field holds the last loaded result for this request and is read by the export
    /// handler.
    /// </summary>
    BidderDetails bidderDetails = new BusinessLayer.BidderDetails();

    DataTable dt = new DataTable();
    DataTable dt1 = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["PurchasinggroupId"] != string.Empty)
        {
            string PurchasinggroupId = Convert.ToString(Session["PurchasinggroupId"]);
        }


        // Loading runs before any click handler on every request, so dt is already filled by the
        // time the export runs.
        GetTotalInProgressEvntOfPGDetails();

        DataTable dt = this.dt;


    }

    private void GetTotalInProgressEvntOfPGDetails()
    {
        bidderDetails.PurchasinggroupId = Convert.ToString(Session["PurchasinggroupId"]);


        this.dt = this.bidderDetails.GetTotalInProgressEvntOfPGDetails();
        // A null table shows a no-purchasing-group alert and leaves the grid unbound; any non-null
        // table, even an empty one, is bound.
        if (this.dt == null)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('There is No PG Available For This Buyer.');</script>", false);
        }
        else
        {
            // Writes the purchasing group back into the session as a string, turning a missing
            // value into an empty string.
            string str = Convert.ToString(Session["PurchasingGroupId"]);
            HttpContext.Current.Session["PurchasingGroupId"] = (object)str;

            this.grvmmlist.DataSource = (object)this.dt;
            this.grvmmlist.DataBind();
        }
    }

    protected void GrvTotalBidders_SelectedIndexChanged(object sender, EventArgs e)
    {

    }


    protected void GrvTotalBidders_RowCreated(object sender, GridViewRowEventArgs e)
    {

    }
  


    /// <summary>
    /// Writes dt as tab-separated text with Excel headers: one line of column names, then one line
    /// per row, such as "A1\t5\n". If dt is null, no file is sent.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        if (dt == null)
        {
            return;
        }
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
        foreach (DataRow dr in dt.Rows)
        {
            tab = "";
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                Response.Write(tab + dr[j].ToString());
                tab = "\t";
            }
            Response.Write("\n");
        }
        // Response.End stops the page here, so only the exported text reaches the browser and no
        // page markup follows it.
        Response.End();

    }

    protected void ibtndelete_Click(object sender, ImageClickEventArgs e)
    {
     
    }

    /// <summary>
    /// Gives every grid cell a sequential tab index starting at 18, header first; for example, 5
    /// header cells get 18–22 and the first row 23–27.
    /// </summary>
    protected void grvmmlist_DataBound(object sender, EventArgs e)
    {
        int num = 18;

        GridViewRow gvRow = grvmmlist.HeaderRow;

        if (grvmmlist.Rows.Count > 0)
        {
            for (int index = 0; index < gvRow.Cells.Count; ++index)
            {
                TableCell cell = gvRow.Cells[index];
                int num2 = num;
                num = num2 + 1;
                string str = num2.ToString();
                cell.TabIndex = short.Parse(str);
            }
        }
        for (int index1 = 0; index1 < grvmmlist.Rows.Count; ++index1)
        {
            for (int index2 = 0; index2 < gvRow.Cells.Count; ++index2)
            {
                TableCell cell = grvmmlist.Rows[index1].Cells[index2];
                int num2 = num;
                num = num2 + 1;
                string str = num2.ToString();
                cell.TabIndex = short.Parse(str);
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
