/*
 * Shows an admin one bidder's pre-bid line items for an auction and can export them as a
 * spreadsheet download. Page_Load reads BuyerAuctionid from the query string and loads the auction
 * and bidder through AuctionBidTimeStamps into the dt field. It shows them in two labels, then
 * calls Bindgrid, which reads dt to fetch and bind the pre-bid rows. As each row binds, the row
 * handler puts a read-only, colour-coded TextBox in every cell using column metadata from
 * ViewRegisterAuctions, and the footer gets a grand total. The export handler reloads the same
 * data on its own and writes it as tab-separated text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Transactions;
using BusinessLayer;

using DataLayer;
using System.Data.SqlClient;

public partial class Forward_Admin_Prebiddetails : System.Web.UI.Page
{
    /// <summary>
    /// Shared business object. Its BuyerAuctionid, AuctionId and bidderid properties are set before
    /// its query methods are called.
    /// </summary>
    AuctionBidTimeStamps auctionBidTimeStamps = new AuctionBidTimeStamps();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Holds the auction-and-bidder row once Page_Load has filled it. Bindgrid and the row handler
    /// read dt.Rows[0], so they depend on Page_Load having filled it earlier in the same request.
    /// </summary>
    DataTable dt = new DataTable();
    DataTable dt1 = new DataTable();
    #region page events

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                if (Session["adminid"] != null)
                {
                    // Request.QueryString returns null when BuyerAuctionid is absent, so ToString
                    // throws and the catch below ends the load with the labels and grid empty.
                    int BuyerAuctionid = Convert.ToInt32(Request.QueryString["BuyerAuctionid"].ToString());
                    auctionBidTimeStamps.BuyerAuctionid = BuyerAuctionid;
                    dt = auctionBidTimeStamps.AuctionBidderDetails();
                    // Only the first returned row is used. An empty result throws on Rows[0] and
                    // is absorbed by the same catch.
                    LblAuction.Text = dt.Rows[0]["Auctionid"].ToString();
                    LblBidder.Text = dt.Rows[0]["icname"].ToString();
                    Bindgrid();
                   
                }
                else
                {
                    Response.Redirect("adminlogout.aspx");
                }
            }
        }
        catch (Exception ex)
        {
        }
    }
  
    protected void Bindgrid()
    {
        int BuyerAuctionid = Convert.ToInt32(Request.QueryString["BuyerAuctionid"].ToString());
        dt1 = auctionBidTimeStamps.AuctionBidderDetails();
        auctionBidTimeStamps.BuyerAuctionid = BuyerAuctionid;
        auctionBidTimeStamps.AuctionId = dt.Rows[0]["Auctionid"].ToString();
        // The bidder id comes from the row loaded in Page_Load and is parsed to an int before the
        // pre-bid query runs.
        auctionBidTimeStamps.bidderid = Convert.ToInt32(dt.Rows[0]["bidderid"].ToString());      
        // Binding here fires the row-data-bound handler for every row, and that handler builds the
        // text boxes.
        grvAuctionBidTimeStamp.DataSource = auctionBidTimeStamps.BindbidderAuctionPreBidDetails();
        grvAuctionBidTimeStamp.DataBind();



    }
    #endregion
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        {
            try
            {
                int BuyerAuctionid = Convert.ToInt32(Request.QueryString["BuyerAuctionid"].ToString());
                dt1 = auctionBidTimeStamps.AuctionBidderDetails();
                viewRegisterAuctions.Auctionid = dt.Rows[0]["Auctionid"].ToString();
                viewRegisterAuctions.Buyerauctionid = BuyerAuctionid.ToString();

                DataTable dteditabal = new DataTable();
                // All four lookups run again for every row the grid binds, header and footer rows
                // included.
                dteditabal = viewRegisterAuctions.GetMultilinePrebiddataEditable();
                DataTable dtformula = new DataTable();
                dtformula = viewRegisterAuctions.GetMultilinePrebiddataFormula();
                DataTable dttotal = new DataTable();
                dttotal = viewRegisterAuctions.Gettotalfield();
                DataTable dtprebid = new DataTable();
                dtprebid = viewRegisterAuctions.Getprebidofbidder();

                // Row 0 of the totals table holds header text and counts in alternating columns: 0
                // and 1 for the total column, 2 and 3 for rate, 4 and 5 for quantity. Only
                // TotalCount is used later, to place the footer boxes.
                int TotalCount = Convert.ToInt32(dttotal.Rows[0][1].ToString());
                int RateCount = Convert.ToInt32(dttotal.Rows[0][3].ToString());
                int QtyCount = Convert.ToInt32(dttotal.Rows[0][5].ToString());
                String TotalHeader = dttotal.Rows[0][0].ToString();
                String RateHeader = dttotal.Rows[0][2].ToString();
                String QtyHeader = dttotal.Rows[0][4].ToString();

                decimal gvTotal = new decimal();

                if ((e.Row.RowType == DataControlRowType.DataRow))
                {

                    String test = e.Row.Cells[0].Text;
                    for (int i = 0; i < e.Row.Cells.Count; i++)
                    {
                        // Each column is cast to BoundField to read its header text. A column of
                        // any other type makes the cast throw, and the catch stops building the
                        // boxes for this row.
                        BoundField tt = ((BoundField)((DataControlFieldCell)e.Row.Cells[i]).ContainingField);
                        TextBox txt = new TextBox();
                        // Static client IDs keep the IDs set below unchanged in the page, so
                        // client script can find, for example, txtRate2 as the rate box of row 2.
                        txt.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                        txt.Attributes.Add("runat", "server");
                        txt.EnableViewState = true;

                        if (tt.HeaderText == QtyHeader)
                        {
                            txt.ID = "txtQty" + e.Row.RowIndex;
                        }
                        else if (tt.HeaderText == RateHeader)
                        {
                            txt.ID = "txtRate" + e.Row.RowIndex;
                            // Rate boxes post back on change and pass keystrokes through the
                            // client-side AllowNumericOnly check.
                            txt.AutoPostBack = true;

                            txt.Attributes.Add("onkeypress", "javascript:return AllowNumericOnly(event);");
                        }
                        else if (tt.HeaderText == TotalHeader)
                        {
                            txt.ID = "txtTotal" + e.Row.RowIndex;
                        }
                        else
                        {
                            txt.ID = "txtname" + i;
                        }
                        // A blank cell renders as &nbsp; in a GridView, so both forms are shown as
                        // 0.
                        if (e.Row.Cells[i].Text == "" || e.Row.Cells[i].Text == "&nbsp;")
                        {
                            txt.Text = "0";
                        }
                        else
                        {
                            txt.Text = e.Row.Cells[i].Text;
                        }


                        // The formula table's first row is read with the same column index i. An
                        // empty entry colours the box light blue; any other value colours it light
                        // pink.
                        String FormValue = dtformula.Rows[0][i].ToString();
                        if (FormValue == "" || FormValue == "&nbsp;")
                        {
                            txt.BackColor = Color.LightBlue;
                        }
                        else
                        {
                            txt.BackColor = Color.LightPink;
                        }




                        // Every box ends up read-only. A column whose editable flag is anything
                        // other than "0" is coloured light green, replacing the blue or pink set
                        // above.
                        if (dteditabal.Rows[0][i].ToString() == "0")
                        {
                            txt.ReadOnly = true;
                        }
                        else
                        {
                            txt.BackColor = Color.LightGreen;
                            txt.ReadOnly = true;
                        }
                        e.Row.Cells[i].Controls.Add(txt);
                    }
                    // Reads the row's value for the total column, using the header name from the
                    // totals table. A non-numeric value makes Convert.ToDecimal throw.
                    gvTotal = gvTotal + Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, TotalHeader));
                }
                if (e.Row.RowType == DataControlRowType.Footer)
                {
                    TextBox textbox = new TextBox();
                    textbox.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                    textbox.ID = "TxtGrandTotal1";
                    textbox.Attributes.Add("runat", "server");
                    textbox.Text = "Grand Total:";
                    textbox.ReadOnly = true;
                    // The footer's label box sits one cell to the left of the total column, and
                    // the grand total sits in the total column itself. With TotalCount 5, the
                    // label goes into cell 4 and the value into cell 5.
                    e.Row.Cells[TotalCount - 1].Controls.Add(textbox);

                    TextBox textbox1 = new TextBox();
                    textbox1.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                    textbox1.ID = "TxtGrandTotal";
                    textbox1.Attributes.Add("runat", "server");
                    // The grand total is the first value of the first row from Getprebidofbidder,
                    // shown as returned.
                    textbox1.Text = dtprebid.Rows[0][0].ToString();
                    textbox1.ReadOnly = true;
                    e.Row.Cells[TotalCount].Controls.Add(textbox1);
                }

            }
            catch (Exception ex)
            {
            }
        }
    }

    protected void lnkExporttoexcel_Click(object sender, EventArgs e)
    {
        // The export does its own lookup instead of relying on Page_Load, because on a postback
        // the dt fields start empty and Page_Load skips loading.
        int BuyerAuctionid = Convert.ToInt32(Request.QueryString["BuyerAuctionid"].ToString());
        auctionBidTimeStamps.BuyerAuctionid = BuyerAuctionid;
        dt1 = auctionBidTimeStamps.AuctionBidderDetails();
        auctionBidTimeStamps.BuyerAuctionid = BuyerAuctionid;
        auctionBidTimeStamps.AuctionId = dt1.Rows[0]["Auctionid"].ToString();
        auctionBidTimeStamps.bidderid = Convert.ToInt32(dt1.Rows[0]["bidderid"].ToString());
        
        // dt is replaced by the pre-bid rows, and the grid is rebound from them before the file is
        // written.
        dt = auctionBidTimeStamps.BindbidderAuctionPreBidDetails();
        grvAuctionBidTimeStamp.DataSource = dt;
        grvAuctionBidTimeStamp.DataBind();


        string attachment = "attachment; filename=PrebidDetailsForMultiline.xls";

        Response.ClearContent();
        Response.AddHeader("content-disposition", attachment);
        Response.ContentType = "application/vnd.ms-excel";
        // The first line lists the column names separated by tabs. tab is empty before the first
        // name so the line does not start with a tab.
        string tab = "";
        foreach (DataColumn dc in dt.Columns)
        {
            Response.Write(tab + dc.ColumnName);
            tab = "\t";
        }
        Response.Write("\n");
        {
            int i;
            foreach (DataRow dr in dt.Rows)
            {
                tab = "";
                // Each row is written cell by cell in column order with the same tab rule and ends
                // with a newline. Values are written as their ToString text with no quoting.
                for (i = 0; i < dt.Columns.Count; i++)
                {
                    Response.Write(tab + dr[i].ToString());
                    tab = "\t";
                }
                Response.Write("\n");
            }
            // Response.End stops the page here so no page markup is appended to the downloaded
            // file.
            Response.End();
        }
    }
    /// <summary>
    /// Left empty so ASP.NET does not throw when a server control is checked for rendering outside
    /// a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    { }
}
