/*
 * Admin report page that fetches a final report for a from/to date range through a stored
 * procedure and shows it in a grid. The export button renders that grid as HTML and sends it with
 * an Excel content type, so the file holds whatever the grid currently contains.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Mail;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using DataLayer;
using BusinessLayer;

public partial class Forward_Admin_PelneLiaReport : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            // Response.Redirect ends the request with a ThreadAbortException; the empty catch
            // takes it, but the runtime rethrows it afterwards.
            if (Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
        }
        catch (Exception ex)
        {

        }
    }






    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        DataTable dt = new DataTable();
        string frmdate = txtfromdate.Text.Trim();
        string todate = txttodate.Text.Trim();
        DataLayer.Dataaccess conn1 = new DataLayer.Dataaccess();
        System.Collections.Hashtable param = new System.Collections.Hashtable();
        // The dates go to the procedure as trimmed text without any parsing here, and the
        // hashtable keys are used as the parameter names.
        param.Add("@frmodate", frmdate);
        param.Add("@todate", todate);
        dt = conn1.GetDatatableExecuteStoreProcedure("getfinalreport", param);
        gvBidderEdit.DataSource = dt;
        gvBidderEdit.DataBind();
    }
    protected void btnexort_Click(object sender, EventArgs e)
    {
        Response.Clear();
        Response.Buffer = true;

        Response.AddHeader("content-disposition",
         "attachment;filename=CompleteReport.xls");

        Response.Charset = "";

        Response.ContentType = "application/vnd.ms-excel";



        using (StringWriter sw = new StringWriter())
        {
            HtmlTextWriter hw = new HtmlTextWriter(sw);


            gvBidderEdit.AllowPaging = false;
            gvBidderEdit.GridLines = GridLines.Both;
            gvBidderEdit.BorderStyle = BorderStyle.Solid;
            gvBidderEdit.BorderWidth = Unit.Pixel(1);
            // These styles are set before RenderControl, so they apply only to the exported
            // markup.
            gvBidderEdit.HeaderStyle.BackColor = System.Drawing.Color.Green;
            gvBidderEdit.HeaderStyle.ForeColor = System.Drawing.Color.White;

           

            gvBidderEdit.RenderControl(hw);

            Response.Output.Write(sw.ToString());

            Response.Flush();

            Response.End();

        }
    }
    /// <summary>
    /// Left empty so that RenderControl on the grid outside the page's own render does not throw
    /// the "must be placed inside a form tag with runat=server" HttpException.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {

    }
}
