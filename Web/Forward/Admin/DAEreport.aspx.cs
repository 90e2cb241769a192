/*
 * Builds an admin report of disposal-event auctions between two auction ids taken from the query
 * string, and can send the same repeater output as an Excel download. Page_Load checks the admin
 * session, then GetDAEreport fills dtDAEstarticname and binds the repeater. ItemDataBound fills
 * the header from that table and hides header and footer labels, while
 * reptDisposalEventCatalogue_Load hides the matching labels in each data row. A column is hidden
 * when its Session key holds exactly that column's header text. The public Get... total methods
 * each query the report again and sum one column of it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.IO;
using BusinessLayer;
public class Forward_Admin_DAEreport : System.Web.UI.Page
{
    /// <summary>
    /// Its header, item and footer templates hold the labels that the handlers below look up by id;
    /// the per-row labels use different ids from the header and footer labels of the same column.
    /// </summary>
    protected Repeater reptDisposalEventCatalogue;
    protected ImageButton ImgFooter;
    protected ImageButton ImgBack;
    /// <summary>
    /// Rebuilt by GetDAEreport and by each total method, so it holds whichever of those calls ran
    /// last in the request.
    /// </summary>
    private BLDisposalEventCatalogue objdisposaleventcatalogue;
    /// <summary>
    /// These two fields are overwritten from the query string by GetDAEreport and again by every
    /// total method, before each query.
    /// </summary>
    string auctionIdFrom = string.Empty;
    string auctionIdTo = string.Empty;
    /// <summary>
    /// Holds the yes query value; only the exact string 0 starts the Excel download in Page_Load,
    /// and any other value leaves the normal page rendering.
    /// </summary>
    string strexcel = string.Empty;
    /// <summary>
    /// Filled by GetDAEreport before DataBind so that the header item can read row 0: column 0 is
    /// shown as the category and column 1 is parsed as the start date.
    /// </summary>
    DataTable dtDAEstarticname = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        // A request without an admin id in the session is sent to the logout page before any
        // query-string value is read or any report data is fetched.
        if (Session["adminid"] == null)
        {
            // Redirect with no second argument ends the response; the return stops the rest of
            // Page_Load from running as well.
            Response.Redirect("adminlogout.aspx");
            return;
        }
        try
        {
            // Only the first request builds and binds the report; on postbacks nothing in
            // Page_Load rebinds the repeater.
            if (!IsPostBack)
            {
                GetDAEreport();
                // Read after binding, so if the yes parameter is absent the ToString call throws
                // into the empty catch only after the repeater is already bound, and the page
                // still renders as HTML.
                strexcel = Request.QueryString["yes"].ToString();
                if (strexcel == "0")
                {
                    // Used only as the file name in the content-disposition header; the body is
                    // HTML markup sent with an Excel content type.
                    string attachment = "../DAEreport.aspx";
                    Response.Clear();
                    Response.Buffer = true;
                    Response.AddHeader("content-disposition", string.Format("attachment; filename={0}", attachment));
                    // An empty Charset keeps a charset parameter off the Content-Type header.
                    Response.Charset = "";
                    Response.ContentType = "application/vnd.ms-excel";
                    StringWriter stringWrite = new StringWriter();
                    HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
                    // Called by hand so the per-row labels of hidden columns are switched off
                    // before rendering; the header and footer labels were already hidden by
                    // ItemDataBound during DataBind.
                    reptDisposalEventCatalogue_Load(reptDisposalEventCatalogue, EventArgs.Empty);
                    // Renders only the repeater, not the whole page, into the string buffer.
                    reptDisposalEventCatalogue.RenderControl(htmlWrite);
                  
                    Response.Write(stringWrite.ToString());
                    // Response.End stops the request with a ThreadAbortException; the empty catch
                    // cannot swallow it, because that exception is raised again at the end of the
                    // catch block, so no page markup is appended to the file.
                    Response.End();
                    
                }
            }
          
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Reads both ids from the query string, fetches the summary table, then fetches the report
    /// rows and binds them to the repeater. A missing id parameter makes ToString throw here, which
    /// Page_Load's catch swallows, leaving the repeater unbound.
    /// </summary>
    private void GetDAEreport()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();

        if (auctionIdFrom != null && auctionIdTo != null)
        {

            objdisposaleventcatalogue = new BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            // Must come before DataBind below: binding raises ItemDataBound for the header at
            // once, and that handler reads row 0 of this table.
            dtDAEstarticname = objdisposaleventcatalogue.GetDAEAuctionDetail();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dtfinaltable = new DataTable();
            dtfinaltable = objdisposaleventcatalogue.GetDAEreport();

            reptDisposalEventCatalogue.DataSource = dtfinaltable;
            reptDisposalEventCatalogue.DataBind();
        }
    }
 
    /// <summary>
    /// Runs once for each item created during DataBind. Header items receive the auction range and
    /// the summary values; then, for each column whose Session key holds that column's header text,
    /// the header and footer labels are hidden and given zero width. All steps sit in one try, so
    /// an exception in any step, such as a missing label or an empty summary table, skips every
    /// later step for that item only.
    /// </summary>
    protected void reptDisposalEventCatalogue_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        try
        {
            // The range comes straight from the query string and is HTML-encoded because it is
            // echoed into markup; the lookup is case-insensitive, so AuctionIdFrom reads the same
            // value Page_Load reads as auctionIdFrom. The date is shown as full weekday name, full
            // month name, two-digit day and four-digit year.
            if (e.Item.ItemType == ListItemType.Header)
            {
            ((Label)e.Item.FindControl("lblAuctionIdFrom")).Text = HttpUtility.HtmlEncode(Request.QueryString["AuctionIdFrom"]);
            ((Label)e.Item.FindControl("lblAuctionIdTo")).Text = HttpUtility.HtmlEncode(Request.QueryString["AuctionIdTo"]);
            ((Label)e.Item.FindControl("lblstartDate")).Text = Convert.ToDateTime(dtDAEstarticname.Rows[0][1].ToString()).ToString("dddd, MMMM dd, yyyy");
            ((Label)e.Item.FindControl("lblcategory")).Text = dtDAEstarticname.Rows[0][0].ToString();
            }

            // Each block below follows one rule: the column is hidden only when the Session value
            // equals its header text exactly, for example Session["openingprice"] equal to Opening
            // Price; any other value or a missing key leaves the column shown.
            if (Session["auctionId"] != null)
            {
                string auctionid = Session["auctionId"].ToString();
                if (auctionid == "AuctionID")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblhdaucid")).Visible = false;
                        ((Label)e.Item.FindControl("lblhdaucid")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblTotal")).Visible = false;
                        ((Label)e.Item.FindControl("lblTotal")).Width = 0;
                    }
                }
            }
            if (Session["description"] != null)
            {
                string description = Session["description"].ToString();
                if (description == "Description")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblhddescription")).Visible = false;
                        ((Label)e.Item.FindControl("lblhddescription")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblDescr")).Visible = false;
                        ((Label)e.Item.FindControl("lblDescr")).Width = 0;
                    }
                }
            }
            if (Session["qty"] != null)
            {
                string qty = Session["qty"].ToString();
                // The match includes the slash and casing of the header text, so ApproxQty/month
                // would not hide the column.
                if (qty == "ApproxQty/Month")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblhdqty")).Visible = false;
                        ((Label)e.Item.FindControl("lblhdqty")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblQtyTotal")).Visible = false;
                        ((Label)e.Item.FindControl("lblQtyTotal")).Width = 0;
                    }
                }
            }
            if (Session["uom"] != null)
            {
                string uom = Session["uom"].ToString();
                if (uom == "UOM")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lbluom")).Visible = false;
                        ((Label)e.Item.FindControl("lbluom")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblUom")).Visible = false;
                        ((Label)e.Item.FindControl("lblUom")).Width = 0;
                    }
                }
            }

            if (Session["openingprice"] != null)
            {
                string openingprice = Session["openingprice"].ToString();
                if (openingprice == "Opening Price")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblopeningprice")).Visible = false;
                        ((Label)e.Item.FindControl("lblopeningprice")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblOpeningPrice")).Visible = false;
                        ((Label)e.Item.FindControl("lblOpeningPrice")).Width = 0;
                    }
                }
            }

            if (Session["reserveprice"] != null)
            {
                string reserveprice = Session["reserveprice"].ToString();
                if (reserveprice == "Reserve Price")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblreserveprice")).Visible = false;
                        ((Label)e.Item.FindControl("lblreserveprice")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblReservePrice")).Visible = false;
                        ((Label)e.Item.FindControl("lblReservePrice")).Width = 0;
                    }
                }
            }
            if (Session["totalrprice"] != null)
            {
                string totalrprice = Session["totalrprice"].ToString();
                if (totalrprice == "Total Reserve Price")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lbltotalreserveprice")).Visible = false;
                        ((Label)e.Item.FindControl("lbltotalreserveprice")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblTotalReservePrice")).Visible = false;
                        ((Label)e.Item.FindControl("lblTotalReservePrice")).Width = 0;
                    }
                }
            }

            if (Session["maxbidamount"] != null)
            {
                string maxbidamount = Session["maxbidamount"].ToString();
                if (maxbidamount == "Max. Bid Amount")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblmaxbidamount")).Visible = false;
                        ((Label)e.Item.FindControl("lblmaxbidamount")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblMaxBidAmount")).Visible = false;
                        ((Label)e.Item.FindControl("lblMaxBidAmount")).Width = 0;
                    }
                }
            }

            if (Session["totalmaxbidamount"] != null)
            {
                string totalmaxbidamount = Session["totalmaxbidamount"].ToString();
                if (totalmaxbidamount == "Total Max Bid Amount")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lbltotalmaxbidamount")).Visible = false;
                        ((Label)e.Item.FindControl("lbltotalmaxbidamount")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblTotalMaxBidAmount")).Visible = false;
                        ((Label)e.Item.FindControl("lblTotalMaxBidAmount")).Width = 0;
                    }
                }
            }
            if (Session["hbidvsrprice"] != null)
            {
                string hbidvsrprice = Session["hbidvsrprice"].ToString();
                // The stored value must carry the v/s wording, the spaces and the (%) suffix
                // exactly for this column to be hidden.
                if (hbidvsrprice == "Highest Bid v/s Reserve Price (%)")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblhbidvsrprice")).Visible = false;
                        ((Label)e.Item.FindControl("lblhbidvsrprice")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblhbidvsRPrice")).Visible = false;
                        ((Label)e.Item.FindControl("lblhbidvsRPrice")).Width = 0;
                    }
                }
            }
            if (Session["biddername1"] != null)
            {
                string biddername1 = Session["biddername1"].ToString();
                if (biddername1 == "Bidder Name(1)")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblbiddername1")).Visible = false;
                        ((Label)e.Item.FindControl("lblbiddername1")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblBidderame1")).Visible = false;
                        ((Label)e.Item.FindControl("lblBidderame1")).Width = 0;
                    }
                }
            }
            if (Session["secondhbid"] != null)
            {
                string secondhbid = Session["secondhbid"].ToString();
                if (secondhbid == "Second Highest Bid")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblsecondhbid")).Visible = false;
                        ((Label)e.Item.FindControl("lblsecondhbid")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblSecondHighestbid")).Visible = false;
                        ((Label)e.Item.FindControl("lblSecondHighestbid")).Width = 0;
                    }
                }
            }

            // Unlike the other columns, EMD hides its per-row label lblemd here rather than in
            // reptDisposalEventCatalogue_Load: the else branch runs for data, alternating and
            // footer items alike. For a footer the else branch runs first, so a lblemd must exist
            // there for the lblemd1 step after it to be reached.
            if (Session["emd"] != null)
            {
                string emd = Session["emd"].ToString();
                if (emd == "EMD")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblemd1")).Visible = false;
                        ((Label)e.Item.FindControl("lblemd1")).Width = 0;
                    }
                    else
                    {
                        ((Label)e.Item.FindControl("lblemd")).Visible = false;
                        ((Label)e.Item.FindControl("lblemd")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblemd1")).Visible = false;
                        ((Label)e.Item.FindControl("lblemd1")).Width = 0;
                    }
                }
            }

            // This is the last block, so an exception in any earlier block for an item leaves this
            // column shown in that item.
            if (Session["biddername2"] != null)
            {
                string biddername2 = Session["biddername2"].ToString();
                if (biddername2 == "Bidder Name(2)")
                {
                    if (e.Item.ItemType == ListItemType.Header)
                    {
                        ((Label)e.Item.FindControl("lblbiddername2")).Visible = false;
                        ((Label)e.Item.FindControl("lblbiddername2")).Width = 0;
                    }
                    if (e.Item.ItemType == ListItemType.Footer)
                    {
                        ((Label)e.Item.FindControl("lblBidderName2")).Visible = false;
                        ((Label)e.Item.FindControl("lblBidderName2")).Width = 0;
                    }
                }
            }
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Left empty, so commands raised by controls inside the repeater items have no effect here.
    /// </summary>
    protected void reptDisposalEventCatalogue_ItemCommand(object source, RepeaterCommandEventArgs e)
    {

    }
    /// <summary>
    /// Hides the per-row label of each column whose Session key holds its header text, visiting
    /// every entry of Items, which holds only data and alternating items, never the header or
    /// footer. Page_Load calls it directly before the Excel render. A row lacking the looked-up
    /// label makes FindControl return null and the Visible assignment throw; the catch then ends
    /// the whole pass, leaving later columns shown.
    /// </summary>
    protected void reptDisposalEventCatalogue_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["auctionId"] != null)
            {
                string auctionid = Session["auctionId"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (auctionid == "AuctionID")
                    {
                        // The row label id differs from the header and footer ids of the same
                        // column, here lblAuctionId versus lblhdaucid and lblTotal.
                        Label lblaucid = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblAuctionId");
                        lblaucid.Visible = false;

                    }
                }
            }
            if (Session["description"] != null)
            {
                string Description = Session["description"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (Description == "Description")
                    {
                        Label lbldes= (Label)reptDisposalEventCatalogue.Items[i].FindControl("lbldesc");
                        lbldes.Visible = false;

                    }
                }
            }
            if (Session["qty"] != null)
            {
                string qty = Session["qty"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (qty == "ApproxQty/Month")
                    {
                        Label lblqty = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblQty");
                        lblqty.Visible = false;

                    }
                }
            }
            if (Session["uom"] != null)
            {
                string uom = Session["uom"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (uom == "UOM")
                    {
                        Label lbluom = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblUOM");
                        lbluom.Visible = false;

                    }
                }
            }
            if (Session["openingprice"] != null)
            {
                string openingprice = Session["openingprice"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (openingprice == "Opening Price")
                    {
                        Label lblopeningprice = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblOprice");
                        lblopeningprice.Visible = false;

                    }
                }
            }
            if (Session["reserveprice"] != null)
            {
                string reserveprice = Session["reserveprice"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (reserveprice == "Reserve Price")
                    {
                        Label lblreserveprice = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblRprice");
                        lblreserveprice.Visible = false;

                    }
                }
            }
            if (Session["totalrprice"] != null)
            {
                string totalrprice = Session["totalrprice"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (totalrprice == "Total Reserve Price")
                    {
                        Label lbltotalreserveprice = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblTotalRprice");
                        lbltotalreserveprice.Visible = false;

                    }
                }
            }

            if (Session["maxbidamount"] != null)
            {
                string maxbidamount = Session["maxbidamount"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (maxbidamount == "Max. Bid Amount")
                    {
                        Label lblmaxbidamount = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblBidamt");
                        lblmaxbidamount.Visible = false;

                    }
                }
            }

            if (Session["totalmaxbidamount"] != null)
            {
                string totalmaxbidamount = Session["totalmaxbidamount"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (totalmaxbidamount == "Total Max Bid Amount")
                    {
                        Label lbltotalmaxbidamount = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblTotalmaxbamt");
                        lbltotalmaxbidamount.Visible = false;

                    }
                }
            }

            if (Session["hbidvsrprice"] != null)
            {
                string hbidvsrprice = Session["hbidvsrprice"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (hbidvsrprice == "Highest Bid v/s Reserve Price (%)")
                    {
                        Label lblhbidvsrprice = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblHbidVsRprice");
                        lblhbidvsrprice.Visible = false;

                    }
                }
            }
            if (Session["biddername1"] != null)
            {
                string biddername1 = Session["biddername1"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (biddername1 == "Bidder Name(1)")
                    {
                        Label lblbiddername1 = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblBidder1");
                        lblbiddername1.Visible = false;

                    }
                }
            }
            if (Session["secondhbid"] != null)
            {
                string secondhbid = Session["secondhbid"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (secondhbid == "Second Highest Bid")
                    {
                        Label lblsecondhbid = (Label)reptDisposalEventCatalogue.Items[i].FindControl("lblShighestbid");
                        lblsecondhbid.Visible = false;

                    }
                }
            }

            // EMD has no block in this handler; its row label is hidden in ItemDataBound instead.
            if (Session["biddername2"] != null)
            {
                string biddername2 = Session["biddername2"].ToString();
                for (int i = 0; i < reptDisposalEventCatalogue.Items.Count; i++)
                {
                    if (biddername2 == "Bidder Name(2)")
                    {
                        Label lblbiddername2 = (Label)reptDisposalEventCatalogue.Items[i].FindControl("bidder2");
                        lblbiddername2.Visible = false;

                    }
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Queries the report again with the query-string ids and returns the sum of the quantity
    /// column as an int, for example rows holding 10 and 25 give 35. An empty table returns 0; a
    /// value Convert.ToInt32 cannot take, such as DBNull, throws to the caller, since there is no
    /// catch here.
    /// </summary>
    public int Getqtytot()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        int amountqty = 0;
        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dtfinaltable = new DataTable();
            dtfinaltable = objdisposaleventcatalogue.GetDAEreport();
            decimal amountopp=0;
            for (int i=0;i< dtfinaltable.Rows.Count;i++)
            {
                amountqty += Convert.ToInt32(dtfinaltable.Rows[i]["quantity"]);
                amountopp = amountopp + Convert.ToDecimal(dtfinaltable.Rows[i]["openingprice"]);
            }
            return amountqty;
            
        }
        return amountqty;
    }

    /// <summary>
    /// Same query as Getqtytot but sums openingprice as a decimal. Every total method issues its
    /// own GetDAEreport call, so the report is fetched once for each total on top of the fetch used
    /// for binding.
    /// </summary>
    public decimal Getopeningpricetot()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        decimal amountopp = 0;
        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dtfinaltable = new DataTable();
            dtfinaltable = objdisposaleventcatalogue.GetDAEreport();
           
            for (int i = 0; i < dtfinaltable.Rows.Count; i++)
            {
                amountopp = amountopp + Convert.ToDecimal(dtfinaltable.Rows[i]["openingprice"]);
            }
            return amountopp;

        }
        return amountopp;
    }

    /// <summary>
    /// Sums the reserveprice column of a fresh report query; an empty table gives 0, and a DBNull
    /// value makes Convert.ToDecimal throw to the caller.
    /// </summary>
    public decimal GetReservePrice()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        decimal amountreserve = 0;
        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dtfinaltable = new DataTable();
            dtfinaltable = objdisposaleventcatalogue.GetDAEreport();

            for (int i = 0; i < dtfinaltable.Rows.Count; i++)
            {
                amountreserve = amountreserve + Convert.ToDecimal(dtfinaltable.Rows[i]["reserveprice"]);
            }
            return amountreserve;

        }
        return amountreserve;
    }

    /// <summary>
    /// Sums totalreserveprice in the same way, with the same empty-table and DBNull behaviour as
    /// the reserve price total.
    /// </summary>
    public decimal GetTotalReservePrice()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        decimal amounttotalres = 0;
        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dtfinaltable = new DataTable();
            dtfinaltable = objdisposaleventcatalogue.GetDAEreport();

            for (int i = 0; i < dtfinaltable.Rows.Count; i++)
            {
                amounttotalres = amounttotalres + Convert.ToDecimal(dtfinaltable.Rows[i]["totalreserveprice"]);
            }
            return amounttotalres;

        }
        return amounttotalres;
    }

    /// <summary>
    /// Sums totalMaxbidAmount but skips rows whose value prints as a single hyphen, so those rows
    /// add nothing; for example values 1500.50, - and 200 give 1700.50. Any other non-numeric text
    /// still makes Convert.ToDecimal throw.
    /// </summary>
    public decimal GetTotalMaxbidAmount()
    {
        auctionIdFrom = Request.QueryString["auctionIdFrom"].ToString();
        auctionIdTo = Request.QueryString["auctionIdTo"].ToString();
        decimal amounttotalbid = 0;
        if (auctionIdFrom != null && auctionIdTo != null)
        {
            objdisposaleventcatalogue = new BLDisposalEventCatalogue();
            objdisposaleventcatalogue.AuctionIdFrom = auctionIdFrom.ToString();
            objdisposaleventcatalogue.AuctionIdTo = auctionIdTo.ToString();
            DataTable dtfinaltable = new DataTable();
            dtfinaltable = objdisposaleventcatalogue.GetDAEreport();

            for (int i = 0; i < dtfinaltable.Rows.Count; i++)
            {
                string stramount = dtfinaltable.Rows[i]["totalMaxbidAmount"].ToString();
                if(stramount!= "-")
                amounttotalbid = amounttotalbid + Convert.ToDecimal(dtfinaltable.Rows[i]["totalMaxbidAmount"]);
            }
            return amounttotalbid;

        }
        return amounttotalbid;
    }
    /// <summary>
    /// Does nothing; the binding work happens in GetDAEreport and ItemDataBound.
    /// </summary>
    protected void reptDisposalEventCatalogue_DataBinding(object sender, EventArgs e)
    {
        
    }
   
    /// <summary>
    /// Sends the repeater as an Excel download on a postback, using the same headers as the
    /// Page_Load path. Unlike that path, it does not call reptDisposalEventCatalogue_Load first,
    /// and since Page_Load does not rebind on postback, the repeater renders with whatever items
    /// and label state it was restored with. Response.End raises a ThreadAbortException that the
    /// empty catch cannot keep from ending the request.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        try
        {
            string attachment = "../DAEreport.aspx";
            Response.Clear();
            Response.Buffer = true;
            Response.AddHeader("content-disposition", string.Format("attachment; filename={0}", attachment));
            Response.Charset = "";
            Response.ContentType = "application/vnd.ms-excel";
            StringWriter stringWrite = new StringWriter();
            HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
            reptDisposalEventCatalogue.RenderControl(htmlWrite);

            Response.Write(stringWrite.ToString());
            Response.End();
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Leaves this report for daereport1.aspx; Redirect ends the current response, so nothing after
    /// it runs.
    /// </summary>
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("daereport1.aspx");
    }
}
