/*
 * Lists counter-offer results for the auction named by the AuctionID query string in the
 * gvMultibid grid, and can send that grid as a downloadable spreadsheet. Page_Load checks the
 * admin session and copies AuctionID to the business-layer object. On the first request it calls
 * BindCounterOffer, which runs the counteroffereportwithmulti stored procedure and binds its rows.
 * gvMultibid_RowDataBound rewrites the rank, response and selection cells as each row binds, and
 * the export renders the grid as it then stands.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;
// "Reverseauction" is a MariaDB connection string: the SqlClient names stand for MySqlConnector's types.
using SqlConnection = MySqlConnector.MySqlConnection; using SqlCommand = MySqlConnector.MySqlCommand; using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
using System.Configuration;
using System.IO;
using System.Web.UI;
using System.Drawing;
public partial class Forward_Admin_Counter_Offer_Report_Multi : System.Web.UI.Page
{
    BusinessLayer.AuctionAllOnlinePreview AuctionAllOnlinePreview = new BusinessLayer.AuctionAllOnlinePreview();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            // Response.Redirect ends the response here, so the lines below do not run when the
            // session is missing.
            Response.Redirect("adminlogout.aspx");
        }
        // A request without AuctionID throws here on every load, postbacks included.
        AuctionAllOnlinePreview.Rfqid = Request.QueryString["AuctionID"].ToString();
        if (!IsPostBack)
        {
            if (!Page.IsPostBack)
            {

                BindCounterOffer();

            }

        }
    }

    public void BindCounterOffer()
    {
        DataTable dt = new DataTable();

        // The using blocks dispose the connection and command once the adapter has filled the
        // table; Fill opens and closes the connection itself.
        using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString))
        using (SqlCommand cmd = new SqlCommand("counteroffereportwithmulti", conn))
        {
            cmd.CommandType = CommandType.StoredProcedure;

            string rfqid = Request.QueryString["AuctionID"].ToString();

            // The procedure receives the auction id as its @rfqid parameter.
            cmd.Parameters.AddWithValue("@rfqid", rfqid);

            using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
            {
                sda.Fill(dt);
            }
        }

        gvMultibid.DataSource = dt;
        gvMultibid.DataBind();
    }

    protected void expbtn_Click(object sender, EventArgs e)
    {
        string Fdate = "Counter_Offer_Report.xls";
        Response.Clear();
        Response.Buffer = true;
        // The response is HTML sent with an Excel content type and an .xls attachment name, so the
        // browser downloads it and the spreadsheet program opens the HTML table.
        Response.AddHeader("Content-Disposition","attachment; filename=" + Fdate);
        Response.ContentType = "application/vnd.ms-excel";

        // Define CSS styles
        Response.Write("<style>");
        Response.Write("table { border-collapse: collapse; width: 80%; font-family: Arial, sans-serif; }");
        Response.Write("th, td { padding: 8px; text-align: center; }");
        Response.Write("th { background-color: #f2f2f2; font-weight: bold; }");
        Response.Write("h1 { color: #0080C7; font-size: 24px; text-align: center; }");
        Response.Write(".footer { padding-top: 5px; margin-top: 10px; font-style: italic; text-align: right; }");
        Response.Write("</style>");

        // Add a header
        Response.Write("<h1>Counter Offer Report </h1>");

        // Get GridView data
        StringWriter stringWrite = new StringWriter();
        System.Web.UI.HtmlTextWriter htmlWrite = new System.Web.UI.HtmlTextWriter(stringWrite);
        // Rendering the grid on its own, outside the page's form, depends on the empty
        // VerifyRenderingInServerForm override below.
        gvMultibid.RenderControl(htmlWrite);

        Response.Write(stringWrite.ToString());

        // Add a footer
        Response.Write("<div class='footer'>");
        Response.Write("Downloaded On: " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"));
        Response.Write("</div>");

        // Response.End stops the page so that no normal page markup is appended to the downloaded
        // file.
        Response.End();
     
    }
     /// <summary>
     /// Left empty so that RenderControl in expbtn_Click does not throw for a grid rendered outside
     /// a server form.
     /// </summary>
     public override void VerifyRenderingInServerForm(Control control)
    {
    }


    protected void btnback_Click(object sender, EventArgs e)
    {
        Response.Redirect("PostAuctionLinkMulti.aspx");
    }

    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The cell positions 7, 9, 12 and 13 used here must match the grid's column order.
            string isSelectedText = e.Row.Cells[13].Text.Trim();

            // Prefix the bid rank with L
            if (e.Row.Cells[9].Text != "&nbsp;")
            {
                // An empty bound cell renders as &nbsp;, so a missing rank stays blank, while a
                // rank of 1 becomes L1.
                e.Row.Cells[9].Text = "L" + e.Row.Cells[9].Text;
            }

            // Update bidder response text
            string responseText = e.Row.Cells[12].Text.Trim();
            // Blank responses become Pending, Reject and Accept become Rejected and Accepted, and
            // any other text is left unchanged.
            if (responseText == "&nbsp;")
            {
                e.Row.Cells[12].Text = "Pending";
            }
            else if (responseText == "Confirm Later")
            {
                e.Row.Cells[12].Text = "Confirm Later";
            }
            else if (responseText == "Reject")
            {
                e.Row.Cells[12].Text = "Rejected";
            }
            else if (responseText == "Accept")
            {
                e.Row.Cells[12].Text = "Accepted";
            }
            else if (responseText == "Counter Offer")
            {
                e.Row.Cells[12].Text = "Counter Offer";
            }

            // Update selected column
            if (isSelectedText == "Y")
            {
                // Y and rej become coloured bold labels; other values, blank included, stay as
                // they are.
                e.Row.Cells[13].Text = "<b style='color:blue;'>Accepted</b>";
            }
            else if (isSelectedText == "rej")
            {
                e.Row.Cells[13].Text = "<b style='color:red;'>Rejected</b>";
            }

                 // Column 7 is highlighted in every data row, whatever its value.
                 e.Row.Cells[7].BackColor = System.Drawing.Color.Yellow;
        }
    }


}
