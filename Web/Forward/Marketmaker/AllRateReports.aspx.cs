/*
 * Runs a date-range rate report: the search button passes the two date box texts to the business
 * layer, binds the returned first table to the grid and reveals the export link. That link hands
 * the grid to GridViewExportUtil for a spreadsheet or document download.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Forward_Marketmaker_AllRateReports : System.Web.UI.Page
{
    DataSet dsReports;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnExcelExport_Click(object sender, EventArgs e)
    {

    }
    protected void btnWordExport_Click(object sender, EventArgs e)
    {

    }
    protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
    {
        BindData();
    }
    protected void lbtnExportExcel_Click(object sender, ImageClickEventArgs e)
    {
        GridViewExportUtil.Export("ZenlenoRateReport.xls", this.gvReport);
    }
    protected void lbtnExportWord_Click(object sender, ImageClickEventArgs e)
    {
        GridViewExportUtil.ExportToWord("ZenlenoRateReport.doc", this.gvReport);
    }
    # region User Defined Functions

    private void BindData()
    {
        dsReports = new DataSet();
        BusinessLayer.GetAllRateReports aa = new BusinessLayer.GetAllRateReports();

        aa.Fromdate = txtfromdate.Text.ToString();
        aa.Todate = txtTodate.Text.ToString();

        dsReports = aa.GetRateReport();

        // Only the first table is checked. An empty result clears both dates, refocuses the from
        // box and hides the export link, so nothing can be exported until a search returns rows.
        if (dsReports.Tables[0].Rows.Count > 0)
        {
            gvReport.DataSource = dsReports;
            gvReport.DataBind();
            lbtnExport.Visible = true;

        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'>window.alert('No Record Found for the Selected Dates.');</script>");
            txtfromdate.Text = "";
            txtTodate.Text = "";
            txtfromdate.Focus();
            lbtnExport.Visible = false;
        }


    }
    #endregion
}
