/*
 * Shows a landed-price cost breakup for an auction id typed into a text box and exports it as a
 * styled Excel download. Search checks the input and calls BindGrid, which runs a stored procedure
 * and either binds the rows or clears the grid with an alert. Export rebinds the whole result
 * without paging, adds a title row and inline cell styles, then renders the grid into the
 * response. A RowCreated handler uppercases and centres the header cells each time the grid is
 * built.
 */
using System;
using System.Data;
using System.Data.SqlClient;
// The connection string "Reverseauction" names the site's MariaDB database: its client stands in for SqlClient here.
using SqlConnection = MySqlConnector.MySqlConnection;
using SqlCommand = MySqlConnector.MySqlCommand;
using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using BusinessLayer;

public partial class Forward_Admin_FinaleCostbreakupRpt : System.Web.UI.Page
{
    AuctionAllOnlinePreview AuctionAllOnlinePreview = new AuctionAllOnlinePreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // Fixed table layout with full width is set once; style entries on the grid persist across
        // postbacks.
        if (!Page.IsPostBack)
        {
            gvData.Style.Add("width", "100%");
            gvData.Style.Add("table-layout", "fixed");
        }
    }

    protected void btnExportExcel_Click(object sender, EventArgs e)
    {
        // This count reflects the rows currently shown from view state, so nothing is exported
        // before a search.
        if (gvData.Rows.Count > 0)
        {
            Response.Clear();
            Response.Buffer = true;

            string currentDate = DateTime.Now.ToString("yyyyMMdd");
            Response.AddHeader("content-disposition", string.Format("attachment;filename=Costbreakup_Report_{0}.xls", currentDate));

            // An empty Charset stops a charset parameter from being added to the Content-Type
            // header.
            Response.Charset = "";
            Response.ContentType = "application/vnd.ms-excel";

            using (StringWriter sw = new StringWriter())
            {
                HtmlTextWriter hw = new HtmlTextWriter(sw);

                // Paging is turned off and the grid rebound, so every row is exported; the rebind
                // uses the text box's current value, not the value of the last search.
                gvData.AllowPaging = false;
                BindGrid();

                // Prepare header title
                int colCount = gvData.HeaderRow != null ? gvData.HeaderRow.Cells.Count : 1;
                string auctionId = txtaucid.Text.Trim();

                // Add centered title row at the top
                string headerTitle = "<table border='0' cellspacing='0' cellpadding='0' width='100%'>";
                // The id is HTML-encoded because it comes from user input and is written as raw
                // markup.
                headerTitle += "<tr><td colspan='" + colCount + "' style='font-weight:bold; font-size:16px; text-align:center; background-color:#1b5e20; color:#ffffff; padding:10px;'>Cost Breakup Report - AuctionID: " + HttpUtility.HtmlEncode(auctionId) + "</td></tr></table><br/>";
                Response.Write(headerTitle);

                // Apply light borders and alternate row colors for data rows
                foreach (GridViewRow row in gvData.Rows)
                {
                    foreach (TableCell cell in row.Cells)
                    {
                        string styles = "border:1px solid #ddd; padding:5px;";
                        // RowIndex starts at 0, so rows 0, 2 and 4 get the light shading, and 1, 3
                        // and 5 stay plain.
                        if (row.RowIndex % 2 == 0)
                        {
                            styles += "background-color:#f9f9f9;";
                        }
                        // Styles are set inline because only the title and grid markup go into the
                        // file, without the page's stylesheet.
                        cell.Attributes["style"] = styles;
                    }
                }

                // Style header cells (uppercase, dark green background, white bold text)
                if (gvData.HeaderRow != null)
                {
                    foreach (TableCell cell in gvData.HeaderRow.Cells)
                    {
                        cell.Text = cell.Text.ToUpper();
                        cell.Attributes["style"] = "background-color:#1b5e20; color:#ffffff; font-weight:bold; border:1px solid #ddd; padding:5px; text-align:center; vertical-align:middle;";
                    }
                }

                // Render GridView
                gvData.RenderControl(hw);

                Response.Write(sw.ToString());
                Response.Flush();
                // Stops the page's own markup from being appended to the downloaded file.
                Response.End();
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "alert", "alert('No Data to Export');", true);
        }
    }

    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    public void BindGrid()
    {
        DataTable dt = new DataTable();

        using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
        {
            using (SqlCommand cmd = new SqlCommand("landedpricebreakup", conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The untrimmed text is sent as @auctionid, while the export title uses the
                // trimmed value.
                string auctionid = txtaucid.Text.ToString();
                cmd.Parameters.AddWithValue("@auctionid", auctionid);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
        }

        // Bind data if available, otherwise show no data message
        if (dt != null && dt.Rows.Count > 0)
        {
            gvData.DataSource = dt;
            gvData.DataBind();
        }
        else
        {
            gvData.DataSource = null;
            gvData.DataBind();
            ScriptManager.RegisterStartupScript(this, this.GetType(), "nodata", "alert('No data found for this Auction ID');", true);
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Blank or whitespace-only input never reaches the database.
        if (!string.IsNullOrWhiteSpace(txtaucid.Text))
        {
            BindGrid();
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "alert", "alert('Please enter a valid Auction ID');", true);
        }
    }

    protected void gvData_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // Apply vertical center middle to headers and uppercase text
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // RowCreated also fires when the grid is rebuilt from view state on postback, so the
            // uppercase, centred headers persist without a rebind.
            foreach (TableCell cell in e.Row.Cells)
            {
                cell.Text = cell.Text.ToUpper();
                cell.HorizontalAlign = HorizontalAlign.Center;
                cell.VerticalAlign = VerticalAlign.Middle;
            }
        }
    }
}
