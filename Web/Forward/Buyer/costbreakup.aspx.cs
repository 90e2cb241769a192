/*
 * Lets a signed-in bidder match prices against a multiline cost breakup for the request given by
 * the AuctionId query value. bindmultilineprebid turns that value into a buyer auction id and an
 * auction id through GetbuyerAuctionidbyrfqid. It then either sends the bidder to
 * Finalecostbreakup.aspx when chkprebidinsert reports an existing entry, or binds the breakup
 * rows. gvRegisterAuction_RowDataBound gives every cell a text box with row-indexed ids and adds a
 * Match Price button to the footer. cmdSubmit_Click reads the boxes back, packs each row into one
 * quoted value list and stores it through the business layer.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BusinessLayer;

public partial class Forward_Buyer_costbreakup : System.Web.UI.Page
{
    /// <summary>
    /// Shared by all handlers; its rfqid, bidderid, Buyerauctionid, Auctionid and Values properties
    /// are set before each call, so every query uses the values assigned last.
    /// </summary>
    ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
    DataTable dtRegisterAuction = null;
    DataTable dtEMDStatus = null;
    string sellername;
    /// <summary>
    /// Set by cmdSubmit_Click from the footer box or hidden field and passed to
    /// viewRegisterAuctions.grandtotal before the rows are stored.
    /// </summary>
    string grandtotal = "";

    /// <summary>
    /// Binding runs on every request, postbacks included, because the row text boxes and the footer
    /// button are created while rows bind; created during Page_Load, they still receive their
    /// posted text and the button's Click event.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    this.bindmultilineprebid();
                }
                else if (Session["Supplierid"] == "")
                {
                    Response.Redirect("~/IndexLogout.aspx");
                }
            }
            else
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
        
        }
        else
        {
            this.bindmultilineprebid();
        }
    
    }
    private void bindmultilineprebid()
    {
        
        dtRegisterAuction = new DataTable();
        dtEMDStatus = new DataTable();

        string RFQId = Request.QueryString["AuctionId"].ToString(); ;
       

        if (Session.Count < 1)
        { Response.Redirect("~/IndexLogout.aspx"); }

        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.SellerId = sellername;
        viewRegisterAuctions.rfqid = Request.QueryString["AuctionId"].ToString();
        viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
        // Row 0 of the lookup holds the buyer auction id in column 0 and the auction id in column
        // 1; the auction id is kept in Session["cbauctionid"].
        DataTable dt11 = viewRegisterAuctions.GetbuyerAuctionidbyrfqid();
        string Buyerauctionid = dt11.Rows[0][0].ToString();
        string Auctionid = dt11.Rows[0][1].ToString();
        Session["cbauctionid"] = Auctionid;
        viewRegisterAuctions.Buyerauctionid = Buyerauctionid;
        viewRegisterAuctions.Auctionid = Auctionid;

        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
         
       
        // Here chkprebidinsert runs before Values is set in this request; a count above 0 means
        // the bidder already matched, so the page alerts and moves to Finalecostbreakup.aspx
        // instead of binding.
        DataTable dt = viewRegisterAuctions.chkprebidinsert();
        if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Excel uploading", "alert('Price already matched by you!!'); window.location='Finalecostbreakup.aspx';", true);
        }
        else
        {



            dtRegisterAuction = viewRegisterAuctions.GetMultilinePrebiddatarfq();
            if (dtRegisterAuction.Rows.Count > 0)
            {

                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();

            }
        }


    }
    /// <summary>
    /// Called once per row while the grid binds; the editable, formula, total-field and
    /// column-count tables are fetched again for each row.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            string Auctionid = Request.QueryString["AuctionId"].ToString() ;
            viewRegisterAuctions.Auctionid = Auctionid;
            DataTable dteditable = viewRegisterAuctions.GetMultilinePrebiddataEditable();
            DataTable dtformula = viewRegisterAuctions.GetMultilinePrebiddataFormula();
            DataTable dttotal = viewRegisterAuctions.Gettotalfield();
            DataTable dtcountofall = viewRegisterAuctions.Getcountofallfield();
            int countfield = Convert.ToInt32(dtcountofall.Rows[0][0].ToString());
            int columntotvalue = Convert.ToInt32(dttotal.Rows[0][1].ToString());
            // Row 0 of the total-field table as read here: column 0 is the total column name, 1
            // its index, 2 the rate column name, 3 an index read into columntotlabel, and 4 the
            // quantity column name.
            int columntotlabel = Convert.ToInt32(dttotal.Rows[0][3].ToString());
            Convert.ToInt32(dttotal.Rows[0][5].ToString());
            // A total index pointing at the last column moves one place left: with countfield 8
            // and index 7 it becomes 6; other indexes stay as they are.
            columntotvalue = countfield-1 == columntotvalue ? countfield - 2 : columntotvalue;
            string columntotvaluename = dttotal.Rows[0][0].ToString();
            string columnratename = dttotal.Rows[0][2].ToString();
            string columnqtyname = dttotal.Rows[0][4].ToString();
            decimal grandgotal = 0;
            grandgotal = 0;
            

            if (e.Row.RowType == DataControlRowType.DataRow )
            {
                string attrib = e.Row.Cells[0].Text;
               
                for (int i = 0; i < e.Row.Cells.Count; i++)
                {

                    // Each cell must belong to a BoundField; any other column type makes this cast
                    // throw, which the catch below reports as an alert.
                    BoundField bf = (BoundField)((DataControlFieldCell)e.Row.Cells[i]).ContainingField;
                    TextBox txtbox = new TextBox();
                    txtbox.ClientIDMode = ClientIDMode.Static;
                    txtbox.EnableViewState = true;
                    TextBox t = txtbox;
                    t.Attributes.Add("runat", "server");
                    // Box ids follow the column. The quantity column gets txtQty plus the row
                    // index and the rate column txtRate plus it. Every other column except the
                    // total one gets txtTotal_{row}_{cell}, e.g. txtTotal_2_5. With
                    // ClientIDMode.Static these are the ids rendered in the browser.
                    if (bf.HeaderText == columnqtyname)
                    {
                        t.ID = "txtQty" + e.Row.RowIndex;
                    }
                    else if (bf.HeaderText == columnratename)
                    {
                        t.ID = "txtRate" + e.Row.RowIndex;
                        t.Attributes.Add("onkeypress", "javascript:return isNumberKey(event);");
                        // The rate box filters key presses with isNumberKey and, on leaving it,
                        // calls CalEditTotal with this row's index, the same index as in its own
                        // id.
                        t.Attributes.Add("onblur", "javascript:return CalEditTotal(" + e.Row.RowIndex + ");return false");

                    }
                    else if (bf.HeaderText != columntotvaluename)
                    {
                        t.ID = "txtTotal_" + e.Row.RowIndex + "_" + i;
                    }
                    string cellText = e.Row.Cells[i].Text;

                    // BoundField cells hold HTML-encoded text, so it is decoded before going into
                    // the box, which encodes it again when it renders.
                    t.Text = cellText == "" || cellText == "&nbsp;" ? "" : Server.HtmlDecode(cellText);
                    string txtboxformula = dtformula.Rows[0][i].ToString();
                    t.BackColor = (txtboxformula == "" || txtboxformula == "&nbsp;") ? System.Drawing.Color.LightBlue : System.Drawing.Color.LightPink;
                    // A "0" in the editable table keeps the box read-only; otherwise it turns
                    // light green and editable, replacing the formula colour set just before.
                    if (dteditable.Rows[0][i].ToString()=="0")
                    {
                        t.ReadOnly = true;
                    }
                    else
                    {
                        t.BackColor = System.Drawing.Color.LightGreen;
                        t.ReadOnly = false;
                    }
                    e.Row.Cells[i].Controls.Add(t);

                }
                // A line whose total is still blank counts as 0, as its cell shows.
                string total = Convert.ToString(DataBinder.Eval(e.Row.DataItem, columntotvaluename));
                grandgotal += total == "" ? 0 : Convert.ToDecimal(total);

            }
           
            // The footer gets a hidden TxtGrandTotal box preset to "1" and the Match Price button.
            // Its Click handler is attached each time rows bind, so the grid must be rebound
            // before events run.
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                TextBox txt = new TextBox();
                txt.ClientIDMode = ClientIDMode.Static;
                txt.ID = "TxtGrandTotal";
                txt.Visible = false;
                TextBox tt = txt;
                tt.Text = "1";
                tt.Attributes.Add("runat", "server");
                tt.Style["width"] = "0.05px";
               
                GridViewRow footer = gvRegisterAuction.FooterRow;

                Button btn1 = new Button();
                btn1.ID = "cmdSubmit";
                btn1.Text = "Match Price";
                Button btn = btn1;
                btn.Click += new EventHandler(cmdSubmit_Click);
                e.Row.Cells[0].Controls.Add(tt);
                e.Row.Cells[0].Controls.Add(btn); 
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");</script>", false);
        }
    }
    /// <summary>
    /// Recomputes a row's total as quantity times rate. It finds the row's txtQty and txtRate boxes
    /// by row index and takes the first box whose id starts with txtTotal_{row}_.
    /// </summary>
    public void txtName_TextChanged(object sender, EventArgs e)
    {
        GridViewRow currentRow = (GridViewRow)((TextBox)sender).NamingContainer;
        TextBox Qty1 = (TextBox)currentRow.FindControl("txtQty" + currentRow.RowIndex.ToString());
        TextBox rate = (TextBox)currentRow.FindControl("txtRate" + currentRow.RowIndex.ToString());
        TextBox total = null;

        foreach (Control control in currentRow.Cells.Cast<TableCell>().SelectMany(c => c.Controls.Cast<Control>()))
        {
            if (control is TextBox && control.ID.StartsWith("txtTotal_" + currentRow.RowIndex + "_"))
            {
                   total = (TextBox)control;
                   break;
            }
        }
        total.ReadOnly = false;
        // A blank rate, a lone "-" rate or a blank quantity counts as 0. For quantity 4 and rate
        // 2.5 the total becomes 10.0, and for a blank rate it becomes 0.
        if (string.IsNullOrEmpty(rate.Text) || rate.Text == "-")
        { rate.Text = "0"; }
        if (string.IsNullOrEmpty(Qty1.Text))
        { Qty1.Text = "0"; }
        total.Text = Convert.ToString(Convert.ToDecimal(Qty1.Text) * Convert.ToDecimal(rate.Text));
        total.ReadOnly = true;
        rate.EnableViewState = true;
        total.EnableViewState = true;
    }
    /// <summary>
    /// Saves the whole grid. The ids are resolved again from the request and session, then each
    /// grid row is sent as one value list, deleting an existing entry first when one is reported.
    /// </summary>
    public void cmdSubmit_Click(object sender, EventArgs e)
    {

        string TotalVal = hdnTotalValues.Value;
        string[] split = TotalVal.ToString().Split(',');
        DataTable dttotal = viewRegisterAuctions.Gettotalfield();
        int columntotvalue1 = Convert.ToInt32(dttotal.Rows[0][1].ToString());
        // The footer box was added to cell 0, but a cell is not a naming container, so FindControl
        // searches the whole footer row and still finds TxtGrandTotal.
        TextBox footergrandtotal1 = (TextBox)gvRegisterAuction.FooterRow.Cells[columntotvalue1].FindControl("TxtGrandTotal");
        footergrandtotal1.EnableViewState = true;
        footergrandtotal1.Text = "1";
        hdngrandtotal.Value = "1";
        if (string.IsNullOrEmpty(footergrandtotal1.Text) && string.IsNullOrEmpty(hdngrandtotal.Value))
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
            "temp", "<script type='text/javascript'> alert('first Calculate Grand Total and submit Prebid ');" +
            "</script>", false);
            return;
        }
        else
        { grandtotal = string.IsNullOrEmpty(footergrandtotal1.Text) ? hdngrandtotal.Value.ToString() : footergrandtotal1.Text.ToString(); }



        string RFQId = Request.QueryString["AuctionId"].ToString();
        viewRegisterAuctions.rfqid = RFQId;
        string bidderid = Session["Supplierid"].ToString();
        viewRegisterAuctions.bidderid = bidderid;
        DataTable dt11 = viewRegisterAuctions.GetbuyerAuctionidbyrfqid();
        string Buyerauctionid = dt11.Rows[0][0].ToString();
        string Auctionid = dt11.Rows[0][1].ToString();
        viewRegisterAuctions.Buyerauctionid = Buyerauctionid;
        viewRegisterAuctions.Auctionid = Auctionid;
        Session["cbauctionid"] = Auctionid;
        viewRegisterAuctions.grandtotal = grandtotal;
        foreach (GridViewRow gvrow in gvRegisterAuction.Rows)
        {
            int rowindex = gvrow.RowIndex;
            StringBuilder sb = new StringBuilder();
            // Each row's list starts with the bidder, buyer auction and auction ids, each wrapped
            // in single quotes.
            sb.AppendFormat("'{0}','{1}','{2}'", bidderid, Buyerauctionid, Auctionid);
            // Exactly 51 values follow: cell texts for the grid's cells, empty strings past the
            // last cell, and "N" in the 51st place. With 5 cells the list holds 3 ids, 5 texts, 45
            // empty values and "N", 54 items in all.
            for (int cel = 0; cel < 51; cel++)
            {

                    int totalcells = gvRegisterAuction.Rows[rowindex].Cells.Count;
                    string txtCtrlValue1 = null;

                    if (cel < totalcells)
                    {
                        // Controls[0] is the TextBox added in RowDataBound; after the postback
                        // rebind it carries the text the user posted.
                        TextBox txtbx = (TextBox)gvrow.Cells[cel].Controls[0];
                         txtCtrlValue1 = txtbx.Text;
                    }
                    else
                    {
                        txtCtrlValue1 = null;
                    }
                    if (cel == 50)
                    {
                        txtCtrlValue1 = "N";
                    }

                    if (!string.IsNullOrEmpty(txtCtrlValue1))
                    {
                        // Single quotes inside a value become double quotes so they cannot end the
                        // quoted item early.
                        txtCtrlValue1 = txtCtrlValue1.Replace("'", "\"");
                    }
                    sb.AppendFormat(",'{0}'", txtCtrlValue1);

                
            }
            string values = sb.ToString();
            viewRegisterAuctions.Values = values;
            // With Values set, a count above 0 leads to deleting the stored entry before inserting
            // this row; otherwise the row is only inserted.
            DataTable dd = viewRegisterAuctions.chkprebidinsert();
            if (Convert.ToInt32(dd.Rows[0][0].ToString()) > 0)
            {
                 
                footergrandtotal1.Text = "1";
                hdngrandtotal.Value = "1";
                if (string.IsNullOrEmpty(footergrandtotal1.Text) && string.IsNullOrEmpty(hdngrandtotal.Value))
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(),
                    "temp", "<script type='text/javascript'> alert('first Calculate Grand Total and submit Prebid ');" +
                    "</script>", false);
                    return;
                }
                else
                { grandtotal = string.IsNullOrEmpty(footergrandtotal1.Text) ? hdngrandtotal.Value.ToString() : footergrandtotal1.Text.ToString(); }
                viewRegisterAuctions.deletemultilineprebid();
                viewRegisterAuctions.insertMultiPrebidData();
            }
            else
            {
                viewRegisterAuctions.insertMultiPrebidData();
            }
            
        }
        // Success is reported once, after every row has been written, and the browser then moves
        // to Finalecostbreakup.aspx.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "ApprovedMsg", "alert('Matched Price successfully!!'); window.location='Finalecostbreakup.aspx';", true);
    }
}
