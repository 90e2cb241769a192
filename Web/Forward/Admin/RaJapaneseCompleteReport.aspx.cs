/*
 * An ASP.NET admin page that builds a completed-auction report. On first load it fills the seller
 * list. Choosing a seller and a day-first date loads that day's search keywords, and picking a
 * keyword and requesting the report fills the detail labels and the results grid. The export
 * button then sends a heading table and the rendered grid as HTML with an Excel content type. The
 * auctionInProgressPreview field carries the seller code, date and auction number from the
 * property setters into its queries, so those properties must be set before each query runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.IO;


public partial class Forward_Admin_RaJapaneseCompleteReport : System.Web.UI.Page
{
    private DataTable dtRegisterAuction = new DataTable();


    /// <summary>
    /// Shared by the keyword search and the report query; each handler sets AccountCd, Auctiondate1
    /// and AuctionNo on it before calling a query method.
    /// </summary>
    private BusinessLayer.AuctionInProgressPreview auctionInProgressPreview = new BusinessLayer.AuctionInProgressPreview();
    private BusinessLayer.AuctionBidPreview auctionBidPreview = new BusinessLayer.AuctionBidPreview();
    private BusinessLayer.AuctionMultiBidPreview auctionMultiBidPreview = new BusinessLayer.AuctionMultiBidPreview();
    private BusinessLayer.GetAuctionDeatails getaucdet = new BusinessLayer.GetAuctionDeatails();
    private BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    private BusinessLayer.AuctionViewOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();
    DataTable dtEMDStatus;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with only a URL ends the response, so nothing below runs for a request
        // without an admin id in session.
        if (Session["adminid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
        }
        if (!IsPostBack)
        {
            // Since adminid was found above, the session holds at least one item here and the
            // seller list is bound; the two other branches both go to the logout page.
            if (Session.Count > 0)
            {
                bindSellerName();
            }
            else if (Convert.ToString(Session["MemberId"]) == "")
            {
                Response.Redirect("~/Indexlogout.aspx");
            }
            else
            {
                Response.Redirect("~/Indexlogout.aspx");
            }
        }
    }
    protected void OnDataBound(object sender, EventArgs e)
    {
    }

    protected void gvMultibid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }

    public void bindSellerName()
    {
        DataTable dt = new DataTable();
        dt = viewRegisterAuctions.GetSellerName_admin();
        ddlSellerName.DataTextField = "icname";
        ddlSellerName.DataValueField = "memberid";
        ddlSellerName.DataSource = dt;
        ddlSellerName.DataBind();
        // The placeholder's value is the text "Select", which is not a number, so Convert.ToInt32
        // in the later handlers throws FormatException until a real seller is chosen.
        ddlSellerName.Items.Insert(0, "Select");
    }

    protected void lblLogout_Click(object sender, EventArgs e)
    {
        Response.Redirect("../admin/AdminLogin.aspx");
    }
    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
    }

    protected void lnkHome_Click(object sender, EventArgs e)
    {
        Response.Redirect("../admin/AdminPage.aspx");
    }



    /// <summary>
    /// Left empty so that GridView1.RenderControl can render the grid into a plain writer during
    /// export without the page requiring it to sit inside a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }
    protected void btnexport_Click(object sender, EventArgs e)
    {
        // Styles are set inline on the control so they are carried in the rendered markup that
        // Excel reads.
        GridView1.Attributes.Add("style", "font-size: 11; font-family: Calibri; color:black;");
        GridView1.RowStyle.BackColor = System.Drawing.Color.White;

        GridView1.BorderColor = System.Drawing.Color.Black;

        if (GridView1.HeaderRow != null)
        {
            GridView1.HeaderRow.Style.Add("background-color", "darkgreen");
            for (int j = 0; j < GridView1.HeaderRow.Cells.Count; j++)
            {
                GridView1.HeaderRow.Cells[j].Style.Add("background-color", "darkgreen");
                GridView1.HeaderRow.Cells[j].Style.Add("color", "white");
                GridView1.HeaderRow.Cells[j].Style.Add("height", "60px");
            }
        }

        // Drops the page output buffered so far and sends the body as a downloaded Report.xls; the
        // content is HTML that Excel opens as a sheet.
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=Report.xls");
        Response.Charset = "";
        Response.ContentEncoding = System.Text.Encoding.UTF8;
        Response.ContentType = "application/vnd.ms-excel";

        // Declares UTF-8 inside the content as well, so non-ASCII seller or material text is read
        // correctly.
        Response.Write("<meta http-equiv='Content-Type' content='text/html; charset=UTF-8'>");

        StringWriter sw = new StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(sw);

        string str;
        // The seller name, start time and material come from the dropdown and the labels filled by
        // BindRegisteredAuctions, so the report must be fetched before exporting or these cells
        // hold stale or empty text.
        str = "<table border='1' align='center' style='width: 100%; border: 1px solid #000000; background-color:white;'>" +
            "<tr> <td colspan='7' align='center'><b>Name of Seller : " + ddlSellerName.SelectedItem.Text.ToUpper() + "</b></td></tr>" +
            "<tr> <td colspan='7' align='center'><b>Auction conducted on: " + lblstartdatetime.Text + "</b></td></tr>" +
            "<tr> <td colspan='7' align='center'><b>" + "AUCTION REPORT" + "</b></td></tr>" +
            "<tr> <td colspan='7' align='center'><b>Material: " + Labelbldescriptionl1.Text + "</b></td></tr></table>" +
            "<br/>" +
            "";

        Response.Write(str);

        // Check if the GridView has rows
        if (GridView1.Rows.Count > 0)
        {
            // Export the GridView data to Excel
            GridView1.RenderControl(hw);
        }
        else
        {
            // Show a custom message
            string message = "<table border='1' align='center' style='width:100%; border: 1px solid black;'>"
                       + "<tr>"
                       + "<td style='color:red; font-weight:bold; text-align:center;'>"
                       + "No Records Found"
                       + "</td>"
                       + "</tr>"
                       + "</table>";

            Response.Write(message);
        }



        // Writes the grid markup after the heading; when the grid had no rows nothing was
        // rendered, so only the "No Records Found" table follows the heading.
        Response.Output.Write(sw.ToString());
        Response.Flush();
        // Ends the response so that the page's own markup is not appended to the file.
        Response.End();

    }
    protected void btnsubmit_Click(object sender, EventArgs e)
    {
        BindSearchKeyWord();
    }

    private void BindSearchKeyWord()
    {
        try
        {
            auctionInProgressPreview.AccountCd = Convert.ToInt32(ddlSellerName.SelectedValue);

            // The text must be exactly day/month/four-digit year or ParseExact throws; it is then
            // reformatted month-first for the query.
            DateTime dateTime = DateTime.ParseExact(txtPreferredDateTime.Text, "dd/MM/yyyy", null);
            auctionInProgressPreview.Auctiondate1 = dateTime.ToString("MM/dd/yyyy");


            DataTable dt = auctionInProgressPreview.GetSearchKeyWord();
            // With no rows, the keyword list is neither cleared nor rebound, so items from an
            // earlier search remain.
            if (dt.Rows.Count > 0)
            {
                ddlsearchkey.DataSource = dt;
                ddlsearchkey.DataTextField = "searchkeywords";
                ddlsearchkey.DataValueField = "searchkeywords";
                ddlsearchkey.DataBind();
                ddlsearchkey.Items.Insert(0,
                    new ListItem("Selected SearchKeyWord"));
            }
        }
        catch (Exception ex)
        {

            // Rethrows with the original stack, so any parse or query error reaches the page
            // unchanged.
            throw;
        }

    }

    public void BindRegisteredAuctions()
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("~/Indexlogout.aspx");
        }
        else
        {
            DataTable dt = new DataTable();

            auctionInProgressPreview.AccountCd = Convert.ToInt32(ddlSellerName.SelectedValue);

            DateTime dateTime = DateTime.ParseExact(txtPreferredDateTime.Text, "dd/MM/yyyy", null);
            auctionInProgressPreview.Auctiondate1 = dateTime.ToString("MM/dd/yyyy");
            // The keyword's display text is used as the auction number; the placeholder entry is
            // passed through as its literal text if left selected.
            auctionInProgressPreview.AuctionNo = ddlsearchkey.SelectedItem.Text.ToString();

            dt = auctionInProgressPreview.GeTAuctionsDetails_ADMIN_Detailwithauctiono();
            if (dt.Rows.Count > 0)
            {
                // Only the first returned row fills the labels, and the lot label shows the
                // timdiff column.
                lbllotno.Text = Convert.ToString(dt.Rows[0]["timdiff"]);
                Labelbldescriptionl1.Text = Convert.ToString(dt.Rows[0]["Description"]);
                lblquanity.Text = Convert.ToString(dt.Rows[0]["quantity"]);
                lbluom.Text = Convert.ToString(dt.Rows[0]["unitofmeasurement"]);
                lblLocation.Text = Convert.ToString(dt.Rows[0]["Location"]);
                lblbidincremantLabel1.Text = Convert.ToString(dt.Rows[0]["bidincrement"]);
                lblstartdatetime.Text = Convert.ToString(dt.Rows[0]["completestarttitime"]);

            }

            // Runs with the same property values set above, whether or not the detail query found
            // a row.
            DataTable dt1 = auctionInProgressPreview.select_active_users_detailssearch();
            GridView1.DataSource = dt1;
            GridView1.DataBind();
        }
    }

    protected void btngetreport_Click(object sender, EventArgs e)
    {
        BindRegisteredAuctions();
    }
}
