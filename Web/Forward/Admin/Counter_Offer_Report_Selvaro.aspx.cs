/*
 * Builds an admin counter-offer report for one auction id taken from the query string, using a
 * stored procedure. The first load fills the grid, and a row handler rewrites status cells into
 * readable labels. The export handler writes a styled title, the grid as currently shown and a
 * timestamp footer as an HTML file with an Excel content type. On postback the grid is not
 * rebound, so the export uses the rows restored from view state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
// "Reverseauction" is a MariaDB connection string: the SqlClient names stand for MySqlConnector's types.
using SqlConnection = MySqlConnector.MySqlConnection; using SqlCommand = MySqlConnector.MySqlCommand; using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
using System.Configuration;
using System.IO;
using System.Drawing;
using BusinessLayer;

public partial class Forward_Admin_Counter_Offer_Report_Selvaro : System.Web.UI.Page
{
    AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // Runs on every request, including postbacks, so a missing AuctionID query value throws
        // here.
        AuctionAllOnlinePreview.Rfqid = Request.QueryString["AuctionID"].ToString();
        if (!Page.IsPostBack)
        {
            if (!IsPostBack)
            {
                BindCounterOffer();

            }
        }
    }



    public void BindCounterOffer()
    {
        DataTable dataTable = new DataTable();
        using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
        {
            using (SqlCommand command = new SqlCommand("counteroffereportwithmulti", connection))
            {
                // The procedure receives the raw AuctionID query value as @rfqid; the result is
                // filled straight into a DataTable.
                command.CommandType = CommandType.StoredProcedure;
                string rfqid = Request.QueryString["AuctionID"].ToString();
                command.Parameters.AddWithValue("@rfqid", rfqid);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
            }
        }

        // Bind data to GridView
        gvMultibid.DataSource = dataTable;
        gvMultibid.DataBind();
    }
    protected void expbtn_Click(object sender, EventArgs e)
    {
        string filename = "Counter_Offer_Report.xls";

        // Clear the response stream
        Response.Clear();
        // Buffering keeps the headers and body unsent until Response.End, so the attachment
        // headers still apply.
        Response.Buffer = true;

        // Set the content type and content-disposition for Excel file
        Response.AddHeader("Content-Disposition", "attachment; filename=" + filename);
        Response.ContentType = "application/vnd.ms-excel";

        // Styling for the contents outside the GridView
        Response.Write("<style>");
        Response.Write("table { border-collapse: collapse; width: 80%; font-family: Arial, sans-serif; }");
        Response.Write("th, td { padding: 8px; text-align: center; }");
        Response.Write("th { background-color: #f2f2f2; font-weight: bold; }");
        Response.Write("h1 { color: #0080C7; font-size: 24px; text-align: center; }");
        Response.Write(".footer { padding-top: 5px; margin-top: 10px; font-style: italic; text-align: right; }");
        Response.Write("</style>");

        // Add the report title
        Response.Write("<h1>Counter Offer Report </h1>");


        // Write the GridView contents to Excel
        StringWriter sw = new StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(sw);
        // Rendering a server control outside the form normally fails; the empty
        // VerifyRenderingInServerForm override below makes this call allowed.
        gvMultibid.RenderControl(hw);
        Response.Write(sw.ToString());

        // Add footer
        Response.Write("<div class='footer'>");
        // The timestamp uses day-month-year with a 24-hour clock and seconds, taken from the
        // server's local time.
        Response.Write("Downloaded On: " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"));
        Response.Write("</div>");

        // End the response
        Response.End();
    }



    public override void VerifyRenderingInServerForm(Control control)
    {
    }


    protected void btnback_Click(object sender, EventArgs e)
    {
        Response.Redirect("PostAuctionLinkMulti.aspx");
    }

    /// <summary>
    /// Cells are addressed by fixed position, so reordering the grid's columns would move these
    /// rewrites onto other data.
    /// </summary>
    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Safely retrieve bidderdresponse
            object responseObj = DataBinder.Eval(e.Row.DataItem, "bidderdresponse");
            string biddersResponse = responseObj != null ? responseObj.ToString().Trim() : "";
            // Read before cell 12 or cell 13 is changed, so the original raw status code is
            // compared below.
            string acceptStatus = e.Row.Cells[13].Text.Trim();


            // Prefix "L" for L1 Price if not empty
            if (e.Row.Cells[9].Text != "&nbsp;")
            {
                e.Row.Cells[9].Text = "L" + e.Row.Cells[9].Text;
            }

            // Empty becomes "Pending", Reject becomes "Rejected" and Accept becomes "Accepted";
            // other listed values keep their text, and unknown values pass through unchanged.
            string currentValue = e.Row.Cells[12].Text.Trim();
            if (currentValue == "&nbsp;")
            {
                e.Row.Cells[12].Text = "Pending";
            }
            else if (currentValue == "Confirm Later")
            {
                e.Row.Cells[12].Text = "Confirm Later";
            }
            else if (currentValue == "Reject")
            {
                e.Row.Cells[12].Text = "Rejected";
            }
            else if (currentValue == "Accept")
            {
                e.Row.Cells[12].Text = "Accepted";
            }
            else if (currentValue == "Counter Offer")
            {
                e.Row.Cells[12].Text = "Counter Offer";
            }

            // Set Accept Bid status in Column 13
            if (acceptStatus == "Y")
            {
                // Only the codes "Y" and "rej" are replaced with coloured labels; any other value
                // is left as it is.
                e.Row.Cells[13].Text = "<b style='color:blue;'>Accepted</b>";
            }
            else if (acceptStatus == "rej")
            {
                e.Row.Cells[13].Text = "<b style='color:red;'>Rejected</b>";
            }

            // Column 7 is highlighted on every data row, whatever its status.
            e.Row.Cells[7].BackColor = Color.Yellow;
        }
    }
}
