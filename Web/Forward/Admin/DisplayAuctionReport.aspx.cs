/*
 * Shows an admin report for a range of auctions named by the auctionIdFrom and auctionIdTo
 * query-string values. On the first request, Page_Load requires an admin session, then binds the
 * lot list to the repeater and fills the header labels from the first row of the catalogue lookup,
 * plus a list of taxes. Each method builds its own BLDisposalEventCatalogue and reads the range
 * from the query string again. The repeater's Load handler queries the same list a second time and
 * switches rows that have a photo to a link. Any exception ends up as a browser alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using BusinessLayer;


/// <summary>
/// Code-behind page whose label and repeater fields match the controls the markup declares by the
/// same IDs.
/// </summary>
public class Forward_Admin_DisplayAuctionReport : System.Web.UI.Page
{
    #region Pulic Properties
    private BLDisposalEventCatalogue objdisposaleventcatalogue;

    private string auctionIdFrom = string.Empty;
    private string auctionIdTo = string.Empty;
    #endregion

    protected Label lblFrom;
    protected Label lblTo;
    protected Label lblaucName;
    protected Label lbladd1;
    protected Label lbladd2;
    protected Label lbladd3;
    protected Label lblAucDate;
    protected Label lblAucCategory;
    protected Repeater reptDisposalEventCatalogue;
    protected Label lbltax;
    protected Label lblTaxAmount;
    protected Label lblAddress1;
    protected Label lblAddress2;
    protected Label lblAddress3;
    protected Label lblState;
    protected Label lblCountry;
    protected Label lblContPerson;
    protected Label lblTelNo;
    protected Label lblfax;
    protected Label lblEmail;
    protected Label lblOnsiteInspectionDetails;
    protected Label lblTermscondition;
    protected Label lblIcName;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin session the page redirects to logout and renders nothing else.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        try
        {
            // Data is loaded only on the first request; on postbacks the controls keep their
            // values through view state.
            if (!IsPostBack)
            {
                if (Request.QueryString["auctionIdFrom"].ToString() != null && Request.QueryString["auctionIdTo"].ToString() != null)
                {
                    // The lot list is bound before the header, so if the header fails on missing
                    // data, the repeater still holds its rows when the alert is shown.
                    GetDisposalCataloge();
                    GetAuctionCatalouge();
                }
            }
        }
        catch (Exception exc)
        {
            // JavaScriptStringEncode escapes quotes and line breaks, so the message can't end the
            // script's string literal early.
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + HttpUtility.JavaScriptStringEncode(exc.Message.ToString()) + "');</script>");
        }

    }
    #region UserDefind Functions
    /// <summary>
    /// Fills the header labels from row 0 of the catalogue lookup; an empty result makes Rows[0]
    /// throw, and Page_Load turns that into an alert.
    /// </summary>
    private void GetAuctionCatalouge()
    {
        objdisposaleventcatalogue = new BLDisposalEventCatalogue();
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        DataTable dt = new DataTable();
        DataTable dtTax = new DataTable();
        // AuctionId is set to the From id before both the tax and catalogue calls, so the header
        // shows only the first auction of the range.
        objdisposaleventcatalogue.AuctionId = auctionIdFrom;
        dtTax = objdisposaleventcatalogue.GetTaxamount();

        dt = objdisposaleventcatalogue.GetAuctionCatalouge();
        if (auctionIdFrom != null && auctionIdTo != null)
        {
            // Query-string ids are HTML-encoded because they come straight from the request URL.
            lblFrom.Text = HttpUtility.HtmlEncode(auctionIdFrom.ToString());
            lblTo.Text = HttpUtility.HtmlEncode(auctionIdTo.ToString());

            // The comma is appended as text, so an ItemName of "Lathe" shows as "Lathe,".
            lblaucName.Text = dt.Rows[0]["ItemName"] + ",".ToString();
            lbladd1.Text = dt.Rows[0]["address1"] + ",".ToString();
            lbladd2.Text = dt.Rows[0]["address2"] + ",".ToString();
            lbladd3.Text = dt.Rows[0]["city"] + ",".ToString();
            lblAucDate.Text = dt.Rows[0]["StartTime"].ToString();
            lblAucCategory.Text = dt.Rows[0]["subcatdesc"].ToString();
            lblAddress1.Text = dt.Rows[0]["address1"].ToString();
            lblAddress2.Text = dt.Rows[0]["address2"].ToString();
            lblAddress3.Text = dt.Rows[0]["city"].ToString();
            lblState.Text = dt.Rows[0]["StateName"].ToString();
            lblCountry.Text = dt.Rows[0]["CountryName"].ToString();
            lblContPerson.Text = dt.Rows[0]["UserName"].ToString();
            lblIcName.Text = dt.Rows[0]["ICName"].ToString();
            lblTermscondition.Text = dt.Rows[0]["TermsConditions"].ToString();
            // DBNull.ToString() returns an empty string, so a NULL phone also shows "Not
            // Applicable".
            if (dt.Rows[0]["Phone"].ToString() != "")
            {
                lblTelNo.Text = dt.Rows[0]["Phone"].ToString();
            }
            else
            {
                lblTelNo.Text = "Not Applicable";
            }
            if (dt.Rows[0]["fax"].ToString() != "")
            {
                lblfax.Text = dt.Rows[0]["fax"].ToString();
            }
            else
            {
                lblfax.Text = "Not Applicable";
            }
            if (dt.Rows[0]["OnsiteInspectionDetails"].ToString() != "")
            {
                lblOnsiteInspectionDetails.Text = dt.Rows[0]["OnsiteInspectionDetails"].ToString();
            }
            else
            {
                lblOnsiteInspectionDetails.Text = "Onsite Inspection Details  Not specified";
            }
            lblEmail.Text = dt.Rows[0]["EmailAddress"].ToString();
            // Cleared first because the loop below builds the text by appending.
            lbltax.Text = string.Empty;
            if (dtTax.Rows.Count > 0)
            {
                for (int j = 0; j < dtTax.Rows.Count; j++)
                {
                    // Each tax row adds "Description : TaxAmount" followed by a <br/>, so two rows
                    // produce two lines, and the last one also ends in a break.
                    lbltax.Text = lbltax.Text + dtTax.Rows[j]["Description"].ToString() + " : " + dtTax.Rows[j]["TaxAmount"].ToString() + "<br/>";
                }
            }

        }
    }
    /// <summary>
    /// Binds every lot in the From–To range to the repeater; the list then persists in view state
    /// across postbacks.
    /// </summary>
    private void GetDisposalCataloge()
    {
        objdisposaleventcatalogue = new BLDisposalEventCatalogue();
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom;
        objdisposaleventcatalogue.AuctionIdTo = auctionIdTo;

        DataTable dt = new DataTable();
        dt = objdisposaleventcatalogue.GetDisposalEventCatalouge();

        reptDisposalEventCatalogue.DataSource = dt;
        reptDisposalEventCatalogue.DataBind();


    }
    #endregion

    #region ExtraQuery

    #endregion
    /// <summary>
    /// Runs on every request, postbacks included; Page Load fires before a child control's Load, so
    /// on the first request the items are already bound here.
    /// </summary>
    protected void reptDisposalEventCatalogue_Load(object sender, EventArgs e)
    {
        try
        {
            objdisposaleventcatalogue = new BLDisposalEventCatalogue();
            DataTable dt = new DataTable();
            auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
            auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom;
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo;

            dt = objdisposaleventcatalogue.GetDisposalEventCatalouge();
            // Walks the rows and the repeater items by the same index, which assumes the second
            // query returns the rows in the same order and number as the bound list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var reptDisposalEventCatalogueLabel = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblPhoto");
                var reptDisposalEventCatalogueLink = (HyperLink)reptDisposalEventCatalogue.Items[i].FindControl("lnkbtnviewphoto");
                var reptDisposalEventCataloguehidUploadfileid = (HiddenField)reptDisposalEventCatalogue.Items[i].FindControl("hiduploadfileId");
                objdisposaleventcatalogue = new BLDisposalEventCatalogue();
                // Only rows whose Photo is "Yes" and whose UploadfileId equals 3 hide the photo
                // label and show the view-photo link. The casts throw if those columns are NULL or
                // of another type.
                if ((string)dt.Rows[i]["Photo"] == "Yes" && (int)dt.Rows[i]["UploadfileId"] == 3)
                {
                    reptDisposalEventCatalogueLabel.Visible = false;
                    reptDisposalEventCatalogueLink.Visible = true;

                }
            }
        }
        catch (Exception exc)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('" + HttpUtility.JavaScriptStringEncode(exc.Message.ToString()) + "');</script>");

        }
    }


    protected void reptDisposalEventCatalogue_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
    }
}
