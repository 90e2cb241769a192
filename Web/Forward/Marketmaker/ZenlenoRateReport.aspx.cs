/*
 * Searches a rate report for a date range and lets the user export it. The search button calls
 * BindData, which passes the two date text boxes to GetAllRateReports, binds the result to the
 * grid and shows the export button only when rows exist. The export handlers pass the bound grid
 * to GridViewExportUtil as an .xls or .doc download.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataLayer;
using BusinessLayer;
using System.Net.Mail;

public partial class Forward_Marketmaker_ZenlenoRateReport : System.Web.UI.Page
{
    #region Class Memebers

    /// <summary>
    /// Recreated on each search, so it holds only the latest query result.
    /// </summary>
    DataSet dsReports;

    #endregion
    #region Methods

    /// <summary>
    /// Method to get the data from db
    /// </summary>
    private void BindData()
    {
        dsReports = new DataSet();
        GetAllRateReports objReport = new GetAllRateReports();
        // Dates are passed on as raw text, with no parsing or checking here.
        objReport.Fromdate = txtfromdate.Text.ToString();
        objReport.Todate = txtTodate.Text.ToString();
        dsReports = objReport.GetZenlenoRateReport();
        // Only the first table's row count decides whether the grid is rebound.
        if (dsReports.Tables[0].Rows.Count > 0)
        {
            gvReport.DataSource = dsReports;
            gvReport.DataBind();
            lbtnExport.Visible = true;
        }
        else
        {
            // The grid is not rebound here, so it keeps any earlier results while the export
            // button is hidden.
            lbtnExport.Visible = false;
            ClientScript.RegisterStartupScript(this.GetType(), "Error",
                                                   "<SCRIPT LANGUAGE='javascript'>window.alert('Sorry, No record found.');</script>");
        } 
 
    }    


    #endregion
    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void lbtnExportExcel_Click(object sender, ImageClickEventArgs e)
    {
        GridViewExportUtil.Export("ZenlenoRateReport.xls", gvReport);
    }
    /// <summary>
    /// Event to export GridView data into MS word
    /// </summary>
    /// <param name="sender">Object of Image Button</param>
    /// <param name="e">ImageClickEventArgs Event</param>
    protected void lbtnExportWord_Click(object sender, ImageClickEventArgs e)
    {
        GridViewExportUtil.ExportToWord("ZenlenoRateReport.doc", gvReport);
    }
    protected void lbtnSearch_Click(object sender, ImageClickEventArgs e)
    {
        BindData();
    }
    #endregion



}
