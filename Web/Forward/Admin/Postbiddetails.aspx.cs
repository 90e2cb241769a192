/*
 * Shows an administrator one bidder's post-bid lines for a buyer auction and lets them download
 * those lines as a spreadsheet. The BuyerAuctionid query value selects the auction. Page_Load
 * fills dt with the bidder's details row and then calls Bindgrid, which binds the grid from the
 * auction and bidder ids in that row. Each bound row then passes through
 * gvRegisterAuction_RowDataBound, which puts a coloured read-only text box in every cell and
 * grand-total boxes in the footer. The export handler rebinds the grid and writes it out as HTML
 * served as an Excel attachment.
 */
using BusinessLayer;
using System;
using System.Data;
using System.IO;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_Postbiddetails : System.Web.UI.Page
{

    /// <summary>
    /// Shared by the load, bind and export steps, so the BuyerAuctionid, AuctionId and bidderid set
    /// on it carry over between calls within one request.
    /// </summary>
    AuctionBidTimeStamps auctionBidTimeStamps = new AuctionBidTimeStamps();
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    /// <summary>
    /// Holds the bidder-details row from Page_Load, and the row binding reads Auctionid from it;
    /// the export handler replaces it with the post-bid rows before binding.
    /// </summary>
    DataTable dt = new DataTable();
   
    DataTable dt1 = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {

        try
        {
            // Runs only on the first request; postbacks such as the export click load their own
            // data.
            if (!IsPostBack)
            {

                // Without an admin session the user is sent to the logout page and nothing is
                // loaded.
                if (Session["adminid"] != null)
                {
                    int BuyerAuctionid = Convert.ToInt32(Request.QueryString["BuyerAuctionid"].ToString());
                    auctionBidTimeStamps.BuyerAuctionid = BuyerAuctionid;
                    dt = auctionBidTimeStamps.AuctionBidderDetails();
                    // Row 0 is read directly, so an auction with no bidder row throws here and the
                    // catch below ends the load.
                    LblAuction.Text = dt.Rows[0]["Auctionid"].ToString();
                    LblBidder.Text = dt.Rows[0]["icname"].ToString();
                    // Must come after dt is filled, because Bindgrid and the row handler both read
                    // dt.Rows[0].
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
    /// <summary>
    /// Left empty so that RenderControl in the export can render the grid outside a server form
    /// without the page's form check throwing.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }
    protected void Bindgrid()
    {
        int BuyerAuctionid = Convert.ToInt32(Request.QueryString["BuyerAuctionid"].ToString());
        dt1 = auctionBidTimeStamps.AuctionBidderDetails();
        auctionBidTimeStamps.BuyerAuctionid = BuyerAuctionid;
        // The auction id and bidder id come from the details row in dt, not from the query string.
        auctionBidTimeStamps.AuctionId = dt.Rows[0]["Auctionid"].ToString();
        auctionBidTimeStamps.bidderid = Convert.ToInt32(dt.Rows[0]["bidderid"].ToString()); ;
        grvAuctionBidTimeStamp.DataSource = auctionBidTimeStamps.BindbidderAuctionPostBidDetails();
        grvAuctionBidTimeStamp.DataBind();
    }
    protected void gvRegisterAuction_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        try
        {
            int BuyerAuctionid = Convert.ToInt32(Request.QueryString["BuyerAuctionid"].ToString());
            dt1 = auctionBidTimeStamps.AuctionBidderDetails();

            viewRegisterAuctions.Auctionid = dt.Rows[0]["Auctionid"].ToString();
            viewRegisterAuctions.Buyerauctionid = BuyerAuctionid.ToString();
            DataTable dts = new DataTable();
            dts = viewRegisterAuctions.GetMultilinePrebiddataEditable();
            DataTable d1 = new DataTable();
            d1 = viewRegisterAuctions.GetMultilinePrebiddataFormula();
            DataTable dt7 = new DataTable();
            dt7 = viewRegisterAuctions.Gettotalfield();

            DataTable dt8 = new DataTable();
            dt8 = viewRegisterAuctions.Getpostbidofbidder();


            // Gettotalfield returns one row of name and count pairs: columns 0, 2 and 4 hold the
            // header texts of the total, rate and quantity columns, and column 1 holds the footer
            // position used below.
            int Count = Convert.ToInt32(dt7.Rows[0][1].ToString());
            int Count1 = Convert.ToInt32(dt7.Rows[0][3].ToString());
            int Count2 = Convert.ToInt32(dt7.Rows[0][5].ToString());

            String cname = dt7.Rows[0][0].ToString();
            String cname1 = dt7.Rows[0][2].ToString();
            String cname2 = dt7.Rows[0][4].ToString();
            decimal total = new decimal(0);



            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                string stage = e.Row.Cells[0].Text;




                // Every column must be a BoundField or a subclass of it, or the cast below throws
                // and the rest of the row stays as plain text.
                for (int h = 0; h < e.Row.Cells.Count; h++)
                {

                    BoundField Field = (BoundField)((DataControlFieldCell)e.Row.Cells[h]).ContainingField;

                    TextBox txt = new TextBox();
                    // With Static mode the rendered id is exactly the ID set below, for example
                    // txtRate2 for the rate cell of row 2, so client script can find it by that
                    // id.
                    txt.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                    txt.Attributes.Add("runat", "server");
                    txt.EnableViewState = true;

                    if (Field.HeaderText == cname2)
                    {
                        txt.ID = "txtQty" + e.Row.RowIndex;
                    }
                    else if (Field.HeaderText == cname1)
                    {
                        txt.ID = "txtRate" + e.Row.RowIndex;
                        txt.AutoPostBack = true;
                        txt.Attributes.Add("onkeypress", "javascript:return AllowNumericOnly(event);");
                    }
                    else if (Field.HeaderText == cname)
                    {
                        txt.ID = "txtTotal" + e.Row.RowIndex;
                    }
                    else
                    {
                        txt.ID = "txtname" + h;
                    }
                    // An empty cell renders as "&nbsp;", so both forms show as 0.
                    if (e.Row.Cells[h].Text == "" || e.Row.Cells[h].Text == "&nbsp;")
                    {
                        txt.Text = "0";
                    }
                    else
                    {
                        txt.Text = e.Row.Cells[h].Text;
                    }
                    // d1 and dts each hold a single row indexed by grid column, so they need at
                    // least as many columns as the grid row has cells.
                    string str1 = d1.Rows[0][h].ToString();
                    if (str1 == "" || str1 == "&nbsp;")
                    {
                        txt.BackColor = System.Drawing.Color.LightBlue;
                    }
                    else
                    {
                        txt.BackColor = System.Drawing.Color.LightPink;
                    }
                    // Cells are read-only either way, but a value other than "0" in the editable
                    // row turns the cell green in place of the formula colour.
                    if ((dts.Rows[0][h].ToString() == "0"))
                    {
                        txt.ReadOnly = true;
                    }
                    else
                    {
                        txt.BackColor = System.Drawing.Color.LightGreen;
                        txt.ReadOnly = true;
                    }

                    e.Row.Cells[h].Controls.Add(txt);



                }
                // Reads the total column from the row's data item; a value that is not numeric
                // throws and is caught below.
                total += Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, cname));

            }
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                TextBox txtf = new TextBox();
                txtf.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                txtf.ID = "TxtGrandTotal1";
                txtf.Attributes.Add("runat", "server");
                txtf.Text = "Grand Total:";
                txtf.ReadOnly = true;
                // With Count = 5, the "Grand Total:" label goes in footer cell 4 and the value
                // from Getpostbidofbidder goes in cell 5.
                e.Row.Cells[Count - 1].Controls.Add(txtf);

                TextBox txtf1 = new TextBox();
                txtf1.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                txtf1.ID = "TxtGrandTotal";
                txtf1.Attributes.Add("runat", "server");
                txtf1.Text = dt8.Rows[0][0].ToString();
                txtf1.ReadOnly = true;
                e.Row.Cells[Count].Controls.Add(txtf1);
            }

        }
        catch (Exception ex)
        {

        }


    }
    protected void lnkExporttoexcel_Click(object sender, EventArgs e)
    {

        int BuyerAuctionid = Convert.ToInt32(Request.QueryString["BuyerAuctionid"].ToString());
        auctionBidTimeStamps.BuyerAuctionid = BuyerAuctionid;
        dt1 = auctionBidTimeStamps.AuctionBidderDetails();
        auctionBidTimeStamps.BuyerAuctionid = BuyerAuctionid;
        auctionBidTimeStamps.AuctionId = dt1.Rows[0]["Auctionid"].ToString();
        auctionBidTimeStamps.bidderid = Convert.ToInt32(dt1.Rows[0]["bidderid"].ToString());

        // The grid is rebound here because this runs on a postback, where Page_Load loads nothing.
        dt = auctionBidTimeStamps.BindbidderAuctionPostBidDetails();
        grvAuctionBidTimeStamp.DataSource = dt;
        grvAuctionBidTimeStamp.DataBind();

        string attachment = "attachment; filename=PostbidDetailsForMultiline.xls";
        Response.ClearContent();
        Response.AddHeader("content-disposition", attachment);
        // Excel opens the HTML table that follows as a sheet.
        Response.ContentType = "application/vnd.ms-excel";
         Response.Write("Supplier Data");
         Response.Write("Lot ID:" + dt1.Rows[0]["auctionid"].ToString());
         Response.Write("Project:" + dt1.Rows[0]["EventDescription"].ToString());
         Response.Write("Suppllier Name:" + dt1.Rows[0]["icname"].ToString());
         Response.Write("Bid Amount:" + dt1.Rows[0]["Bidamount"].ToString());
        StringWriter sw = new StringWriter();
        HtmlTextWriter htw = new HtmlTextWriter(sw);
        grvAuctionBidTimeStamp.RenderControl(htw);
        Response.Write(sw.ToString());
        // Ends the response, so the page's own markup is not added to the download.
        Response.End();

    }
}
