/*
 * Admin page that shows a catalogue acceptance report in a grid, with a supplier filter and an
 * Excel download. On the first request it checks the admin session, fills the supplier dropdown
 * and binds the unfiltered report. Postbacks do not rebind. The filter button sets buyerid from
 * the chosen supplier and rebinds the grid. The export button sends the grid's current rows as
 * HTML in an .xls attachment.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Forward_Admin_CatalogueAcceptanceReport : System.Web.UI.Page
{
    protected Label Label5;
    protected DropDownList ddlAllSupplier;
    protected GridView gvcatalogue;
    protected Button ImgbtnSelectAll;
    protected Button btnExport;
    public SqlConnection sqlConn;
    public SqlCommand comd;
    private bool column;
    private BusinessLayer.BLDisposalEventCatalogue objdisposaleventcatalogue;
    private string auctionIdFrom = string.Empty;
    private string auctionIdTo = string.Empty;
    BusinessLayer.AuctionViewOnlinePreview auctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();
    private string strexcel = string.Empty;
    DataTable dtDAEstarticname = new DataTable();
    public SqlCommand cmd1;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Without an admin id in session, the user is sent to the logout page before any data
            // is bound.
            if(Session["adminid"] == null)
            {
                Response.Redirect("adminlogout.aspx");
            }
            // Binding happens only on the first request, so a postback from the filter or export
            // button does not reset the chosen supplier or the grid rows.
            if(!IsPostBack)
            {
                BindALLSeller();
                BindGrid();
            }
        }
        catch(Exception)
        {

        }

    }

    private void BindALLSeller()
    {
        BusinessLayer.AuctionViewOnlinePreview objAuctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();
        try
        {
            DataTable dt = objAuctionViewOnlinePreview.GetALLSellers();
            // When no sellers come back, the dropdown stays empty and gets no placeholder item.
            if(dt.Rows.Count > 0)
            {
                ddlAllSupplier.DataSource = dt;
                ddlAllSupplier.DataTextField = "icname";
                ddlAllSupplier.DataValueField = "MemberId";
                ddlAllSupplier.DataBind();
                // A ListItem built from text alone uses that text as its value too, so selecting
                // the placeholder makes the dropdown's Text "Select Supplier", which the filter
                // handler checks for.
                ddlAllSupplier.Items.Insert(0, new ListItem("Select Supplier"));
            }
        }
        catch(Exception)
        {
            throw;
        }
        finally
        {
            GC.Collect();
            Server.ClearError();
        }
    }

    private void BindGrid()
    {
        BusinessLayer.AuctionViewOnlinePreview objAuctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();
        DataTable dt = objAuctionViewOnlinePreview.GetCatalogueAcceptanceReport();
        gvcatalogue.DataSource = dt;
        gvcatalogue.DataBind();
    }

    /// <summary>
    /// The empty override stops the page from throwing when the grid is rendered outside the form
    /// during the export.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }
    protected void btnExport_Click(object sender, EventArgs e)
    {
        try
        {
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Buffer = true;
            HttpContext.Current.Response.AddHeader("content-disposition", "attachment; filename=CatalogueAcceptanceReport.xls");
            HttpContext.Current.Response.ContentType = "application/vnd.ms-excel";
            HttpContext.Current.Response.Charset = "";
            StringWriter stringWrite = new StringWriter();
            System.Web.UI.HtmlTextWriter htmlWrite = new System.Web.UI.HtmlTextWriter(stringWrite);
            // This renders the grid as it stands on this postback, so the file holds whatever
            // filter was last applied.
            gvcatalogue.RenderControl(htmlWrite);
            HttpContext.Current.Response.Output.Write(stringWrite.ToString());
            HttpContext.Current.Response.Flush();
            // Suppressing content and completing the request keep the page's own markup from being
            // appended after the spreadsheet HTML.
            HttpContext.Current.Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
        catch (Exception)
        {
            throw;
        }
    }

    protected void ImgbtnSelectAll_Click(object sender, EventArgs e)
    {
        BusinessLayer.AuctionViewOnlinePreview objAuctionViewOnlinePreview = new BusinessLayer.AuctionViewOnlinePreview();
        // Any other selection's value is a MemberId, which must convert to an integer.
        if(ddlAllSupplier.Text != "Select Supplier")
        {
            objAuctionViewOnlinePreview.buyerid = Convert.ToInt32(ddlAllSupplier.SelectedValue);
            DataTable dt = objAuctionViewOnlinePreview.GetCatalogueAcceptanceReport();
            gvcatalogue.DataSource = dt;
            gvcatalogue.DataBind();
        }
        else
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please Select Supplier');</script>", false);
        }

    }
}
