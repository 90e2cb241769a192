/*
 * Shows an RFQ's catalogue file in an embedded viewer and records the buyer's acceptance before
 * bidding. On first load it needs a "uid" session value. It reads RFQId from the query string,
 * gets the catalogue filename through GetAuctionDetails and writes an embed tag. The agree button
 * repeats the lookup, inserts a catalogue status carrying that filename and redirects to
 * multibid.aspx.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;

public partial class Forward_Buyer_Catalogue_View : System.Web.UI.Page
{
    GetAuctionDetails getauctiondetails;
    protected void Page_Load(object sender, EventArgs e)
    {

        // Button postbacks skip this, so the lookup and embed markup are built only on the first
        // request.
        if (!IsPostBack)
        {
            if (Session["uid"] == null)
            {
                Response.Redirect("~/admin.aspx");
                return;
            }
            display();
        }
    }
    protected void display()
    {
        try
        {
            // Without RFQId nothing is rendered and no message is shown.
            if (Request.QueryString["RFQId"] != null)
            {
                string rfqid = Request.QueryString["RFQId"].ToString();
                lblrfqid.Text = HttpUtility.HtmlEncode(rfqid);
                string filename = GetFilenameFromDatabase(rfqid);
                if (!string.IsNullOrEmpty(filename))
                {
                    string filepath = ResolveUrl("~/Forward/Catalogue_Files/" + filename);
                    // The URL fragment asks the browser's PDF viewer to hide its toolbar,
                    // navigation panes, scrollbar and status bar, and the path is
                    // attribute-encoded before it goes into the markup.
                    embedLiteral.Text = "<embed src='" + HttpUtility.HtmlAttributeEncode(filepath) + "#toolbar=0&navpanes=0&scrollbar=0&statusbar=0' width='70%' height='900px' style='border:none;'>";
                }
                else
                {
                    ShowMessage("No Catalogue Available.");
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Returns the first row's non-empty cataloguename, or null when there are no rows or every
    /// value is empty. The lookup uses RFQId from the query string, while the parameter only sets
    /// the label. It throws when Memberid is missing from the session.
    /// </summary>
    private string GetFilenameFromDatabase(string rfqid)
    {
        GetAuctionDetails obj = new GetAuctionDetails();
        obj.Memberid = Session["Memberid"].ToString();
        obj.Rfqid = Request.QueryString["RFQId"].ToString();
        lblrfqid.Text = HttpUtility.HtmlEncode(rfqid);
        DataTable dt = obj.DisplayCatalogue();
        string catalogueData = null;
        foreach (DataRow row in dt.Rows)
        {
            catalogueData = row["cataloguename"].ToString();
            if (!string.IsNullOrEmpty(catalogueData))
            {
                return catalogueData; // Return as soon as we get a valid catalogue
            }
        }
        return null;
    }
    [WebMethod(EnableSession = true)]
    protected void btnaggre_Click(object sender, EventArgs e)
    {
        var getauctiondetails = new GetAuctionDetails();

        // An unchecked agreement leaves the user on the page with a script alert instead of
        // recording anything.
        if (chkAggreement.Checked)
        {
            if (Session["MemberId"] != null)
            {
                // Populate business object
                getauctiondetails.Memberid = Session["Memberid"].ToString();
                getauctiondetails.Rfqid = Request.QueryString["RFQId"].ToString();
                lblrfqid.Text = HttpUtility.HtmlEncode(getauctiondetails.Rfqid);
                string rfqid = getauctiondetails.Rfqid;

                // Retrieve the filename (catalogue) from the database
                getauctiondetails.filename = GetFilenameFromDatabase(rfqid);

                // Insert status and catalogue info
                getauctiondetails.InsertCatalogueStatus();
                // The RFQ id is URL-encoded so it stays a single query value on the bidding page.
                Response.Redirect("multibid.aspx?RFQId=" + HttpUtility.UrlEncode(rfqid));
            }
            else
            {
                Response.Redirect("../../Index.aspx");
            }
        }
        else
        {
            // Prompt user to agree to the terms if they didn't check the agreement checkbox
            ScriptManager.RegisterStartupScript(this.Page, GetType(), "temp", "<script type='text/javascript'> alert('You must have to accept agreement...!');</script>", false);
        }
    }


    protected void btndisagree_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Homepage.aspx");
    }
    private void ShowMessage(string message)
    {
        lblmsg.Text = message;
        lblmsg.Visible = true;
    }
}
