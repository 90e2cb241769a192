/*
 * Shows the counter offer report for the auction named in the AuctionId query string, read through
 * the "counteroffereport" stored procedure. The report can be exported as an HTML table with an
 * .xls name. Row binding rewrites several cells by position, so the grid's column order must match
 * the indexes used there. The export writes styles, a heading, the rendered grid and a download
 * timestamp, then ends the response.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
// "Reverseauction" is a MariaDB connection string: the SqlClient names stand for MySqlConnector's types.
using SqlConnection = MySqlConnector.MySqlConnection; using SqlCommand = MySqlConnector.MySqlCommand; using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;

public partial class Forward_Admin_Counter_Offer_Report : System.Web.UI.Page
{
    private BusinessLayer.AuctionAllOnlinePreview AuctionAllOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // A request without AuctionId throws here, because ToString is called on null.
        AuctionAllOnlinePreview.AuctionId = Request.QueryString["AuctionId"].ToString();
        if (!IsPostBack)
        {
            if (!IsPostBack)
            {
                BindCounterOffer();
            }
        }
    }
    public void BindCounterOffer()
    {
        DataTable dt = new DataTable();
        using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
        {
            using (SqlCommand cmd = new SqlCommand("counteroffereport", conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The id is read from the query string again and passed as the procedure's only
                // parameter.
                string auctionid = Request.QueryString["AuctionId"].ToString();
                cmd.Parameters.AddWithValue("@auctionid", auctionid);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
        }


        // Bind to GridView
        gvMultibid.DataSource = dt;
        gvMultibid.DataBind();
    }

    protected void expbtn_Click(object sender, EventArgs e)
    {
        string fileName = "Counter_Offer_Report.xls";
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
        Response.ContentType = "application/vnd.ms-excel";

        // Add custom CSS styles to the exported file
        Response.Write("<style>");
        Response.Write("table { border-collapse: collapse; width: 80%; font-family: Arial, sans-serif; }");
        Response.Write("th, td { padding: 8px; text-align: center; }");
        Response.Write("th { background-color: #f2f2f2; font-weight: bold; }");
        Response.Write("h1 { color: #0080C7; font-size: 24px; text-align: center; }");
        Response.Write(".footer { padding-top: 5px; margin-top: 10px; font-style: italic; text-align: right; }");
        Response.Write("</style>");

        // Add the heading to the exported file
        Response.Write("<h1>Counter Offer Report </h1>");

        StringWriter stringWriter = new StringWriter();
        HtmlTextWriter htmlTextWriter = new HtmlTextWriter(stringWriter);
        // RenderControl works outside a server form because VerifyRenderingInServerForm is
        // overridden to do nothing.
        gvMultibid.RenderControl(htmlTextWriter);

        Response.Write(stringWriter.ToString());

        // Add the downloaded date and time
        Response.Write("<div class='footer'>");
        // The timestamp uses the server's local time in 24-hour day-month-year form, with seconds.
        Response.Write("Downloaded On: " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"));
        Response.Write("</div>");

        // Response.End stops the page, so the normal page markup is not added after the file.
        Response.End();
    }
    public override void VerifyRenderingInServerForm(Control control)
    {
        //do nothing
    }

    protected void btnback_Click(object sender, EventArgs e)
    {
        Response.Redirect("PostAuctionLinks.aspx");
    }
    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string status = DataBinder.Eval(e.Row.DataItem, "bidderdresponse")?.ToString().Trim();


            // This is read before cell 13 is rewritten below, so the checks compare against the
            // original value.
            string postAgain = e.Row.Cells[13].Text.Trim();

           
                // An empty bound cell renders as &nbsp;, so only non-empty values get the prefix:
                // "2" becomes "L2".
                if (e.Row.Cells[9].Text != "&nbsp;")
                {
                    e.Row.Cells[9].Text = "L" + e.Row.Cells[9].Text;
                }

            // Modify Counter Status column
            string counterStatus = e.Row.Cells[12].Text.Trim();
            // An empty status becomes "Pending", and Reject and Accept become Rejected and
            // Accepted. Any value not listed stays as it is.
            if (counterStatus == "&nbsp;")
            {
                e.Row.Cells[12].Text = "Pending";
            }
            else if (counterStatus == "Confirm Later")
            {
                e.Row.Cells[12].Text = "Confirm Later";
            }
            else if (counterStatus == "Reject")
            {
                e.Row.Cells[12].Text = "Rejected"; 
            }
            else if (counterStatus == "Accept")
            {
                e.Row.Cells[12].Text = "Accepted"; 
            }
            else if (counterStatus == "Counter Offer")
            {
                e.Row.Cells[12].Text = "Counter Offer"; 
            }

            // Modify Post Again column
            if (postAgain == "Y")
            {
                // "Y" becomes blue bold Accepted markup and "rej" becomes red Rejected; any other
                // value is left as it is.
                e.Row.Cells[13].Text = "<b style='color:blue;'>Accepted</b>";
            }
            else if (postAgain == "rej")
            {
                e.Row.Cells[13].Text = "<b style='color:red;'>Rejected</b>";

            }


              // Every data row gets a yellow background in the eighth column.
              e.Row.Cells[7].BackColor = System.Drawing.Color.Yellow;

        }
    }
}
