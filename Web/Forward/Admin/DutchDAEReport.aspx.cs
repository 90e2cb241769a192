/*
 * Builds an admin report of auction items for a range of auction IDs taken from the query string,
 * and can send it to the browser as an Excel download. On the first request Page_Load checks the
 * admin session. GetDAEreport then loads a header-detail table and binds the report rows to the
 * repeater. ItemDataBound fills the header labels and hides the header, row and footer cells of
 * every column whose session flag holds that column's caption, and the repeater's Load handler
 * hides the matching value labels in each row. The public total methods each run the report query
 * again and sum one column, and the export paths render only the repeater's HTML under an Excel
 * MIME type and end the request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using BusinessLayer;

public partial class Forward_Admin_DutchDAEReport : System.Web.UI.Page
{
    /// <summary>
    /// Both ID bounds are copied raw from the query string, and GetDAEreport and every total method
    /// overwrite them each time they run.
    /// </summary>
    string auctionIdFrom = string.Empty;
    string auctionIdTo = string.Empty;
    /// <summary>
    /// Holds the 'yes' query value; only the exact string "0" makes Page_Load send the Excel
    /// download instead of the normal page.
    /// </summary>
    string strexcel = string.Empty;
    /// <summary>
    /// The header-detail table is filled in GetDAEreport before the repeater binds. Its first row
    /// supplies the header's category (column 0) and start date (column 1), so it must be loaded
    /// before DataBind raises ItemDataBound for the header.
    /// </summary>
    System.Data.DataTable dtDAEstarticname = new System.Data.DataTable();
    /// <summary>
    /// GetDAEreport and each total method replace this with a new instance, so no filter values
    /// carry over from one call to the next.
    /// </summary>
    private BLDisposalEventCatalogue objdisposaleventcatalogue;
    /// <summary>
    /// Runs the whole first-request flow: session check, query and bind, then the optional export.
    /// Postbacks skip all of it, so on a postback the repeater keeps whatever it rebuilt from view
    /// state.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Any exception other than a thread abort stops Page_Load where it is raised and is
        // discarded here, so the page then renders whatever state the controls had reached.
        try
        {
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    // Response.Redirect with one argument ends the response, so without an admin
                    // ID in session neither the query nor the export runs.
                    Response.Redirect("adminlogout.aspx");
                }
                // Binding comes before the export check so the repeater already holds its rows,
                // header values and hidden cells when it is rendered below.
                GetDAEreport();
                // If the 'yes' parameter is absent, ToString is called on null and throws. The
                // catch then ends Page_Load, and the page renders as normal HTML with the data
                // already bound.
                strexcel = Request.QueryString["yes"].ToString();
                if (strexcel == "0")
                {
                    string filename = "report.xls";
                    // Clear drops anything already buffered, and Buffer keeps output in memory
                    // until Response.End, so the download holds only the report markup.
                    Response.Clear();
                    Response.Buffer = true;
                    // The quoted filename in an attachment disposition makes the browser offer the
                    // content as a saved file named report.xls rather than showing it.
                    Response.AddHeader("Content-Disposition", "attachment; filename=" + "\"" + filename + "\"");
                    // An empty Charset leaves the charset parameter off the Content-Type header.
                    Response.Charset = "";
                    //set the response mime type for excel
                    Response.ContentType = "application/vnd.ms-excel";

                    //create a string writer
                    StringWriter stringWrite = new StringWriter();

                    //create an htmltextwriter which uses the stringwriter
                    System.Web.UI.HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
                    // Only the repeater is rendered, so its header, rows and footer become an HTML
                    // table that Excel opens. The cells hidden in ItemDataBound are already left
                    // out here. The repeater's own Load handler has not run yet, because child
                    // controls load after the page, so its label hiding does not apply to this
                    // export.
                    reptDisposalEventCatalogue.RenderControl(htmlWrite);
                    Response.Write(stringWrite.ToString());
                    // Response.End finishes the request by aborting the thread. The catch below
                    // cannot swallow that abort, since it is raised again at the end of the catch,
                    // so none of the page's own markup follows the report.
                    Response.End();
                }
            }
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Reads both auction ID bounds and loads the detail table for the header. It then loads the
    /// report rows and binds them to the repeater, which raises ItemDataBound once for the header,
    /// once per row and once for the footer.
    /// </summary>
    private void GetDAEreport()
    {

        // A missing auctionIdFrom or auctionIdTo parameter makes ToString throw here. The
        // exception travels up to Page_Load's catch, and the repeater stays unbound.
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();

        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BusinessLayer.BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            // This load must come before DataBind a few lines down, because binding the header
            // template reads the first row of this table.
            dtDAEstarticname = objdisposaleventcatalogue.GetDAEAuctionDetail();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dt = new DataTable();
            // The report rows use the same two bounds; each total method below runs this same
            // query again to get its sum.
            dt = objdisposaleventcatalogue.GetDAEreport();
            reptDisposalEventCatalogue.DataSource = dt;
            reptDisposalEventCatalogue.DataBind();
        }
    }
    /// <summary>
    /// Runs once each for the header, each item, each alternating item and the footer while the
    /// repeater binds. For every report column it reads a session flag, and when the flag equals
    /// that column's caption text it hides the header cell, the row cell and the footer cell. For
    /// example, "UOM" in Session["uom"] removes the whole UOM column.
    /// </summary>
    protected void reptDisposalEventCatalogue_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
    {
        try
        {
            // The header labels are filled only on the header pass. The ID bounds are HTML-encoded
            // because they come straight from the query string.
            if (e.Item.ItemType == ListItemType.Header)
            {
                Label lblAuctionIdFrom = (Label)e.Item.FindControl("lblAuctionIdFrom");
                lblAuctionIdFrom.Text = HttpUtility.HtmlEncode(Request.QueryString["AuctionIdFrom"]);

                Label lblAuctionIdTo = (Label)e.Item.FindControl("lblAuctionIdTo");
                lblAuctionIdTo.Text = HttpUtility.HtmlEncode(Request.QueryString["AuctionIdTo"]);

                Label lblstartDate = (Label)e.Item.FindControl("lblstartDate");
                // Column 1 of the first detail row is parsed with the current culture and
                // reformatted as full weekday name, full month name, two-digit day and four-digit
                // year. If the detail table has no rows or the value does not parse, the catch is
                // reached and every column-hiding step below is skipped for the header only.
                lblstartDate.Text =Convert.ToDateTime(dtDAEstarticname.Rows[0][1].ToString()).ToString("dddd, MMMM dd, yyyy");


                Label lblcategory = (Label)e.Item.FindControl("lblcategory");
                // Column 0 of the same first row is shown as the category.
                lblcategory.Text = dtDAEstarticname.Rows[0][0].ToString();
            }

            // Each flag is compared with one exact, case-sensitive caption; any other value, or no
            // value at all, leaves the column shown.
            if (Session["auctionId"] != null)
            {
                String strAuctionId = Session["auctionId"].ToString();
                if (strAuctionId == "AuctionID")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        // The cell IDs must match the templates: h1 in the header, i1 in each row
                        // and Auci in the footer. If an ID is not found, FindControl returns null,
                        // the Visible assignment throws, and the remaining columns for that item
                        // are not processed.
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h1");
                        head.Visible = false;
                    }
                    // Both Item and AlternatingItem need the check, since alternate rows come from
                    // their own template.
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i1");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("Auci");
                        foot.Visible = false;
                    }
                }
            }

            if (Session["description"] != null)
            {
                // Session["description"] holding "Description" hides h2, i2 and the footer cell
                // with the ID description.
                String strDescription = Session["description"].ToString();
                if (strDescription == "Description")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h2");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i2");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("description");
                        foot.Visible = false;
                    }
                }
            }
            if (Session["qty"] != null)
            {
                String strqty = Session["qty"].ToString();
                // The caption includes the slash, so the flag must hold "ApproxQty/Month" exactly
                // for the quantity column to be hidden.
                if (strqty == "ApproxQty/Month")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h3");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i3");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("quantity");
                        foot.Visible = false;
                    }
                }

            }
            if (Session["uom"] != null)
            {
                String struom = Session["uom"].ToString();
                // Session["uom"] holding "UOM" hides h4, i4 and the footer cell UOm12. The footer
                // IDs follow no shared pattern, so each one must be checked against the markup
                // when editing.
                if (struom == "UOM")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h4");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i4");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("UOm12");
                        foot.Visible = false;
                    }
                }

            }
            if (Session["openingprice"] != null)
            {
                String stropenpr = Session["openingprice"].ToString();
                // The caption contains a space, "Opening Price"; a flag of "OpeningPrice" would
                // leave the column visible.
                if (stropenpr == "Opening Price")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h5");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i5");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("Openingpr");
                        foot.Visible = false;
                    }
                }

            }
            if (Session["reserveprice"] != null)
            {
                String strrepr = Session["reserveprice"].ToString();
                if (strrepr == "Reserve Price")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h6");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i6");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("Reservevepr");
                        foot.Visible = false;
                    }
                }

            }
            if (Session["totalrprice"] != null)
            {
                String strtotrepr = Session["totalrprice"].ToString();
                if (strtotrepr == "Total Reserve Price")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h7");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i7");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("totalres");
                        foot.Visible = false;
                    }
                }

            }

            if (Session["maxbidamount"] != null)
            {
                String strbid = Session["maxbidamount"].ToString();
                // This caption keeps the period after "Max", while the totals column below uses
                // "Total Max Bid Amount" without it.
                if (strbid == "Max. Bid Amount")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h8");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i8");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("bidamt123");
                        foot.Visible = false;
                    }
                }

            }

            if (Session["totalmaxbidamount"] != null)
            {
                String strtotbid = Session["totalmaxbidamount"].ToString();
                if (strtotbid == "Total Max Bid Amount")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h9");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i9");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("Tot1");
                        foot.Visible = false;
                    }
                }

            }

            if (Session["hbidvsrprice"] != null)
            {
                String strhigvsreprice = Session["hbidvsrprice"].ToString();
                // The caption must include "v/s" and the "(%)" suffix exactly as written here.
                if (strhigvsreprice == "Highest Bid v/s Reserve Price (%)")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h10");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i10");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("RP12");
                        foot.Visible = false;
                    }
                }

            }

            if (Session["biddername1"] != null)
            {
                String strbidder1 = Session["biddername1"].ToString();
                // The bidder column is hidden only when the flag equals "Bidder Name(1)", with no
                // space before the bracket.
                if (strbidder1 == "Bidder Name(1)")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h11");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i11");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("bidder123");
                        foot.Visible = false;
                    }
                }
            }

            if (Session["secondhbid"] != null)
            {
                String strshbid = Session["secondhbid"].ToString();
                // Second Highest Bid hides h12, i12 and the footer cell amt13.
                if (strshbid == "Second Highest Bid")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h12");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i12");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("amt13");
                        foot.Visible = false;
                    }
                }
            }

            if (Session["emd"] != null)
            {
                String stremd = Session["emd"].ToString();
                // EMD uses the cell IDs h14 and i14, while Bidder Name(2) below uses h13 and i13,
                // so the cell numbering does not follow the order of these checks.
                if (stremd == "EMD")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h14");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i14");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("emd12");
                        foot.Visible = false;
                    }
                }
            }

            if (Session["biddername2"] != null)
            {
                String strbidder2 = Session["biddername2"].ToString();
                if (strbidder2 == "Bidder Name(2)")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h13");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i13");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {

                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("bid22");
                        foot.Visible = false;
                    }
                }
            }

            if (Session["endtime"] != null)
            {
                String strendtime = Session["endtime"].ToString();
                // End Time is the last flag checked. A new hideable column needs a block here and
                // a matching block in the repeater's Load handler.
                if (strendtime == "End Time")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        HtmlTableCell head = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("h15");
                        head.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    {
                        HtmlTableCell ele = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("i15");
                        ele.Visible = false;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        HtmlTableCell foot = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("endt1");
                        foot.Visible = false;
                    }
                }
            }
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Has no body, so commands raised from the repeater's items are received and nothing happens.
    /// </summary>
    protected void reptDisposalEventCatalogue_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
    {

    }
    /// <summary>
    /// Runs when the repeater loads, which is after Page_Load because child controls load after the
    /// page. For each session flag that holds its caption, it walks every repeater row and hides
    /// the label showing that column's value. This also runs on postbacks, where ItemDataBound does
    /// not fire because nothing is bound again.
    /// </summary>
    protected void reptDisposalEventCatalogue_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["auctionId"] != null)
            {
                String strAuctionId = Session["auctionId"].ToString();
                // The caption test sits inside the loop but does not change between iterations;
                // with zero rows the loop body never runs.
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strAuctionId == "AuctionID")
                    {
                        // Items holds only Item and AlternatingItem entries, so the header and
                        // footer are untouched here. A row missing lblAuctionId gives null and
                        // throws, and the catch then skips every later flag.
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblAuctionId");
                        ele.Visible = false;
                    }
                }
            }
            if (Session["description"] != null)
            {
                String strDescription = Session["description"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strDescription == "Description")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lbldesc");
                        ele.Visible = false;
                    }
                }
            }

            if (Session["qty"] != null)
            {
                String strqty = Session["qty"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    // The same exact "ApproxQty/Month" caption as in ItemDataBound is needed here,
                    // or the quantity cell hides while its label stays visible on postbacks.
                    if (strqty == "ApproxQty/Month")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblQty");
                        ele.Visible = false;
                    }
                }

            }
            if (Session["uom"] != null)
            {
                String struom = Session["uom"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (struom == "UOM")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblUOM");
                        ele.Visible = false;
                    }
                }

            }

            if (Session["openingprice"] != null)
            {
                String stropenpr = Session["openingprice"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (stropenpr == "Opening Price")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblOprice");
                        ele.Visible = false;
                    }
                }

            }
            if (Session["reserveprice"] != null)
            {
                String strrepr = Session["reserveprice"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strrepr == "Reserve Price")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblRprice");
                        ele.Visible = false;
                    }
                }

            }
            if (Session["totalrprice"] != null)
            {
                String strtotrepr = Session["totalrprice"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strtotrepr == "Total Reserve Price")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblTotalRprice");
                        ele.Visible = false;
                    }
                }
            }

            if (Session["maxbidamount"] != null)
            {
                String strbid = Session["maxbidamount"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strbid == "Max. Bid Amount")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblBidamt");
                        ele.Visible = false;
                    }
                }
            }

            if (Session["totalmaxbidamount"] != null)
            {
                String strtotbid = Session["totalmaxbidamount"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strtotbid == "Total Max Bid Amount")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblTotalmaxbamt");
                        ele.Visible = false;
                    }
                }
            }

            if (Session["hbidvsrprice"] != null)
            {
                String strhigvsreprice = Session["hbidvsrprice"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strhigvsreprice == "Highest Bid v/s Reserve Price (%)")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblHbidVsRprice");
                        ele.Visible = false;
                    }
                }
            }

            if (Session["biddername1"] != null)
            {
                String strbidder1 = Session["biddername1"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strbidder1 == "Bidder Name(1)")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblBidder1");
                        ele.Visible = false;
                    }
                }
            }

            if (Session["secondhbid"] != null)
            {
                String strshbid = Session["secondhbid"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strshbid == "Second Highest Bid")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblShighestbid");
                        ele.Visible = false;
                    }
                }
            }

            if (Session["biddername2"] != null)
            {
                String strbidder2 = Session["biddername2"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strbidder2 == "Bidder Name(2)")
                    {
                        // The Bidder Name(2) label is found by the ID bidder2, without the lbl
                        // prefix the other labels use.
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("bidder2");
                        ele.Visible = false;
                    }
                }
            }
            if (Session["endtime"] != null)
            {
                String strendtime = Session["endtime"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (strendtime == "End Time")
                    {
                        Label ele = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblendtime");
                        ele.Visible = false;
                    }
                }
            }

        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Returns the quantity total by running the report query again with the query-string bounds
    /// and adding each row's quantity as an integer. With no rows it returns 0; rows with
    /// quantities 10 and 25 give 35.
    /// </summary>
    public int Getqtytot()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        int sum = 0;

        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BusinessLayer.BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dt = new DataTable();
            dt = objdisposaleventcatalogue.GetDAEreport();
            decimal decsum = 0;


            for (int i = 0; i < dt.Rows.Count; i++)
            {

                // Convert.ToInt32 rounds a fractional numeric value to the nearest integer with
                // ties to even, so 2.5 adds 2. A DBNull value throws InvalidCastException, which
                // this method does not catch.
                sum = sum + Convert.ToInt32(dt.Rows[i]["quantity"]);
                decsum = decsum + Convert.ToDecimal(dt.Rows[i]["openingprice"]);
            }
        }
        return sum;
    }
    /// <summary>
    /// Sums the openingprice column over a fresh copy of the report rows. Opening prices 100.50 and
    /// 200 give 300.50, and no rows give 0.
    /// </summary>
    public decimal Getopeningpricetot()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        decimal sum = 0;

        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BusinessLayer.BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dt = new DataTable();
            dt = objdisposaleventcatalogue.GetDAEreport();

            for (int i = 0; i < dt.Rows.Count; i++)
            {

                // Convert.ToDecimal throws on DBNull, so every row must carry an opening price for
                // a total to be returned.
                sum = sum + Convert.ToDecimal(dt.Rows[i]["openingprice"]);
            }
        }
        return sum;
    }

    /// <summary>
    /// Same pattern as the opening-price total but over reserveprice; each call costs one more
    /// report query.
    /// </summary>
    public decimal GetReservePrice()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        decimal sum = 0;

        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BusinessLayer.BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = objdisposaleventcatalogue.GetDAEreport();

            for (int i = 0; i < dt.Rows.Count; i++)
            {

               
                sum = sum + Convert.ToDecimal(dt.Rows[i]["reserveprice"]);
            }
        }
        return sum;
    }
    /// <summary>
    /// Adds up the totalreserveprice values as they come from the data, without computing anything
    /// per row; rows with 1000 and 2500 give 3500.
    /// </summary>
    public decimal GetTotalReservePrice()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        decimal sum = 0;

        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BusinessLayer.BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dt = new DataTable();
            dt = objdisposaleventcatalogue.GetDAEreport();

            for (int i = 0; i < dt.Rows.Count; i++)
            {


                sum = sum + Convert.ToDecimal(dt.Rows[i]["totalreserveprice"]);
            }
        }
        return sum;
    }
    /// <summary>
    /// Sums totalMaxbidAmount but skips rows whose value reads "-". Values "1500", "-" and "250.50"
    /// give 1750.50.
    /// </summary>
    public decimal GetTotalMaxbidAmount()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        decimal sum = 0;

        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BusinessLayer.BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dt = new DataTable();
            dt = objdisposaleventcatalogue.GetDAEreport();

            for (int i = 0; i < dt.Rows.Count; i++)
            {

                string totalmax = dt.Rows[i]["totalMaxbidAmount"].ToString();
                // The text is checked first because "-" cannot be converted to a decimal. Any
                // other non-numeric text, or DBNull, still throws in the conversion, and strings
                // are parsed with the current culture.
                if (totalmax != "-")
                {
                    sum = sum + Convert.ToDecimal(dt.Rows[i]["totalMaxbidAmount"]);
                }

            }
        }
        return sum;
    }
    protected void reptDisposalEventCatalogue_DataBinding(object sender, System.EventArgs e)
    {

    }
    /// <summary>
    /// Sends the repeater's current markup as an Excel download on a postback. It neither queries
    /// nor binds again, so the output is what the repeater rebuilt from view state, with the label
    /// hiding from its Load handler already applied.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        try
        {
            string filename = "../DAEreport.aspx";
            Response.Clear();
            Response.Buffer = true;
            // Unlike the Page_Load export, the attachment name here is inserted without quotes.
            Response.AddHeader("content-disposition", string.Format("attachment; filename={0}", filename));
            Response.Charset = "";
            //set the response mime type for excel
            Response.ContentType = "application/vnd.ms-excel";

            //create a string writer
            StringWriter stringWrite = new StringWriter();

            //create an htmltextwriter which uses the stringwriter
            System.Web.UI.HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
            reptDisposalEventCatalogue.RenderControl(htmlWrite);
            Response.Write(stringWrite.ToString());
            // As in Page_Load, Response.End aborts the thread to finish the request, so nothing of
            // the page follows the report markup.
            Response.End();
        }
        catch (Exception ex)
        {
        }
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        // The one-argument Redirect ends the current response, so no page output follows the back
        // click.
        Response.Redirect("DAEReportDutch.aspx");
    }
}
