/*
 * Admin page that looks up supplier mail responses for one RFQ ID and can download the grid as a
 * file Excel can open. A search binds the grid from the business layer. Export then renders
 * whatever rows the grid holds on that postback, so a search has to run first. Export restyles the
 * rows, writes the table HTML as an .xls attachment and ends the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class Forward_Admin_Supplierresponseshistory : System.Web.UI.Page
{
    BusinessLayer.UserLoginn Userlog = new BusinessLayer.UserLoginn();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }

    protected void submit_Click(object sender, EventArgs e)
    {
        // All spaces are removed, not just those at the ends, so " RFQ 12 " becomes "RFQ12" before
        // the lookup.
        string rfqId = txtrfq.Text.Trim().Replace(" ", "");

        if (rfqId == string.Empty)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "rfqAlert",
                "alert('Please enter RFQ ID');", true);
            return;
        }
        Userlog.rfqid = rfqId;

        DataTable dt = Userlog.GetEmailbidderresponse();

        // A null or empty result binds an empty table, so rows from an earlier search do not stay
        // on screen.
        if (dt != null && dt.Rows.Count > 0)
        {
            gvrmailresponse.DataSource = dt;
            gvrmailresponse.DataBind();
        }
        else
        {
            gvrmailresponse.DataSource = new DataTable(); // empty grid
            gvrmailresponse.DataBind();
        }
    }

    protected void Export_Click(object sender, EventArgs e)
    {
        if (gvrmailresponse.Rows.Count == 0)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "noData",
                "alert('No data to export');", true);
            return;
        }

        // Clearing and buffering first keeps page markup out of the download, and Response.End
        // afterwards stops the rest of the page, so the table HTML is the whole body.
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=Supplier_Mail_Response_Report.xls");
        Response.Charset = "";
        Response.ContentType = "application/vnd.ms-excel";

        PrepareGridViewForExport(gvrmailresponse);

        System.IO.StringWriter sw = new System.IO.StringWriter();
        System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(sw);

        gvrmailresponse.RenderControl(hw);

        Response.Output.Write(sw.ToString());
        Response.Flush();
        Response.End();

    }

    /// <summary>
    /// Left empty so RenderControl can render the grid outside a server form without ASP.NET
    /// throwing.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
        // Required for exporting HTML to Excel
    }

    /// <summary>
    /// Recurses through every child control because GridView rows sit inside a nested child table
    /// rather than directly under the grid. Header cells get a dark green fill with bold, white,
    /// centered text, and data cells get a black border.
    /// </summary>
    private void PrepareGridViewForExport(Control gv)
    {
        for (int i = 0; i < gv.Controls.Count; i++)
        {
            Control current = gv.Controls[i];

            if (current is GridViewRow)
            {
                GridViewRow row = (GridViewRow)current;

                // Header row
                if (row.RowType == DataControlRowType.Header)
                {
                    foreach (TableCell cell in row.Cells)
                    {
                        cell.BackColor = System.Drawing.ColorTranslator.FromHtml("#004101");
                        cell.ForeColor = System.Drawing.Color.White;
                        cell.HorizontalAlign = HorizontalAlign.Center;
                        cell.Font.Bold = true;
                    }
                }

                // Data rows
                if (row.RowType == DataControlRowType.DataRow)
                {
                    foreach (TableCell cell in row.Cells)
                    {
                        cell.Style["border"] = "1px solid #000";
                    }
                }
            }

            if (current.HasControls())
            {
                PrepareGridViewForExport(current);
            }
        }
    }
}
