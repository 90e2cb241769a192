/*
 * Shows a buyer's multi-line prebid for the auction named in the AuctionId query string as a grid
 * whose cells are replaced by text boxes, and saves it back one record per grid row. Page_Load
 * binds the grid on the first request and on every postback, so the text boxes and the footer's
 * submit button are rebuilt before postback events are raised. The row-bound handler asks the
 * business layer which columns hold quantity, rate and total and which are editable or have
 * formulas. cmdSubmit_Click reads the boxes and the hidden fields that page script fills, writes
 * the rows, then asks checkprebidinsert whether the whole prebid is accepted. Every data call goes
 * through the one shared viewRegisterAuctions object, whose properties serve as the parameters of
 * the next call.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataAccess;
using System.Data.SqlClient;
using System.Data;
using System.Net.Mail;
using AjaxControlToolkit;

public partial class Forward_Buyer_MultilinePrebid : System.Web.UI.Page
{
    /// <summary>
    /// Shared by all handlers; properties such as Auctionid, bidderid, Buyerauctionid, Values and
    /// grandtotal are set before each call that reads them.
    /// </summary>
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();

    DataTable dtRegisterAuction;
    DataTable dtEMDStatus;
    string grandtotal = "";
    string sellername;
    
    /// <summary>
    /// The grid is rebound on postbacks too, because its text boxes are added in code and must
    /// exist again for their posted values and the footer button's Click event to be matched.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        
        if (!IsPostBack)
        {
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    bindmultilineprebid();

                }
                else if (Session["Supplierid"] == "")
                {
                    HttpContext.Current.Response.Redirect("~/IndexLogout.aspx");
                }
            }
            else
            {
                HttpContext.Current.Response.Redirect("~/IndexLogout.aspx");
            }
        }
        else
        {

            bindmultilineprebid();
        }

    }

    private void bindmultilineprebid()
    {
        dtRegisterAuction = new DataTable();
        dtEMDStatus = new DataTable();
        
        // A missing AuctionId gives null here, and ToString then throws.
        string AuctionId = Request.QueryString["AuctionId"].ToString();
        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();

        viewRegisterAuctions.SellerId = sellername;
        viewRegisterAuctions.Auctionid = AuctionId;
        viewRegisterAuctions.bidderid = Session["Supplierid"].ToString();
        // The buyer auction id depends on MemberId, Auctionid and bidderid set just above. It is
        // stored back so that later calls in this request use it.
        string buyerauctionid = viewRegisterAuctions.GetbuyerAuctionid();
        viewRegisterAuctions.Buyerauctionid = buyerauctionid;
      
        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
            return;
        }
        DataTable dt = new DataTable();
        // The first cell of chkprebidinsert is a count. Above zero, the rows come from
        // GetMultilinePrebiddata1; otherwise they come from GetMultilinePrebiddata. The footer
        // reads the second cell of the same call as the saved grand total.
        dt = viewRegisterAuctions.chkprebidinsert();
        if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
        {
            dtRegisterAuction = viewRegisterAuctions.GetMultilinePrebiddata1();
        }
        else
        {
            dtRegisterAuction = viewRegisterAuctions.GetMultilinePrebiddata();
        }

        // With no rows the grid is not bound, so no row events fire and no footer or submit button
        // is built.
        if (dtRegisterAuction.Rows.Count > 0)
        {
            gvRegisterAuction.DataSource = dtRegisterAuction;
            gvRegisterAuction.DataBind();
        }
    }

    /// <summary>
    /// Runs for every grid row, including header and footer, so the four lookups repeat each time.
    /// Column j of the editable and formula tables is matched to grid cell j.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
     
        try
        {
            string AuctionId = Request.QueryString["AuctionId"].ToString();
            viewRegisterAuctions.Auctionid = AuctionId;
            DataTable dt2 = new DataTable();
            dt2 = viewRegisterAuctions.GetMultilinePrebiddataEditable();

            DataTable dtf = new DataTable();
            dtf = viewRegisterAuctions.GetMultilinePrebiddataFormula();

            DataTable dtt = new DataTable();
            dtt = viewRegisterAuctions.Gettotalfield();
            int test1, test2;
            DataTable dtt2 = new DataTable();
            dtt2 = viewRegisterAuctions.Getcountofallfield();
            test1 = Convert.ToInt32(dtt2.Rows[0][0].ToString());
            test2 = Convert.ToInt32(dtt.Rows[0][1].ToString());
            int totalselection = Convert.ToInt32(dtt.Rows[0][3].ToString());
            if (test1 - 1 == test2)
            {
                test2 = test1 - 2;
            }
            int qty = Convert.ToInt32(dtt.Rows[0][5].ToString());// (qty)
            // Row 0 of Gettotalfield gives the header texts of the total (column 0), rate (column
            // 2) and quantity (column 4) fields. Column 1 is the cell index that cmdSubmit_Click
            // uses for the footer.
            String totfieldname = dtt.Rows[0][0].ToString();
            String ratefieldname = dtt.Rows[0][2].ToString();
            String qtyfieldname = dtt.Rows[0][4].ToString();
            decimal result = 0;

           

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                string ddd = e.Row.Cells[0].Text;
                for (int j = 0; j < e.Row.Cells.Count; j++)
                {
                    // Every column is cast to BoundField; any other field type throws
                    // InvalidCastException, which the catch below reports as an alert.
                    BoundField bfield = (BoundField)((DataControlFieldCell)e.Row.Cells[j]).ContainingField;
                    TextBox tb = new TextBox();
                    // A static client ID keeps the ID exactly as set, so page script can find
                    // boxes by row index. For example, row 3 gets txtRate3, and its onblur calls
                    // CalEditTotal(3).
                    tb.ClientIDMode = System.Web.UI.ClientIDMode.Static;

                    tb.Attributes.Add("runat", "server");
                    tb.EnableViewState = true;
                    if (bfield.HeaderText == qtyfieldname)
                    {
                        tb.ID = "txtQty" + e.Row.RowIndex.ToString();
                    }
                    else if (bfield.HeaderText == ratefieldname)
                    {
                        tb.ID = "txtRate" + e.Row.RowIndex.ToString();
                        tb.Attributes.Add("onkeypress", "javascript:return isNumberKey(event);");
                        tb.Attributes.Add("onblur", "javascript:return CalEditTotal(" + e.Row.RowIndex + ");return false");

                    }
                    else if (bfield.HeaderText == totfieldname)
                    {
                        tb.ID = "txtTotal" + e.Row.RowIndex.ToString();
                    }
                    else
                    {
                        // The other columns get IDs of their own: one txtTotal per row (several gave
                        // "Multiple controls with the same ID" on postback, and their cells were saved as the total).
                        tb.ID = "txtFld" + e.Row.RowIndex.ToString() + "_" + j;
                    }

                    // A bound cell with an empty value renders as "&nbsp;", so both forms mean
                    // empty and show as 0.
                    if (e.Row.Cells[j].Text == "" || e.Row.Cells[j].Text == "&nbsp;")
                    {
                        tb.Text = "0";
                    }
                    else
                    {
                        // BoundField cell text is HTML-encoded, so it is decoded before it goes
                        // into the box.
                        tb.Text = Server.HtmlDecode(e.Row.Cells[j].Text);

                    }
                    


                    string mmm;
                    // A non-empty formula entry marks the column pink; otherwise it is light blue.
                    mmm = dtf.Rows[0][j].ToString();
                    if (mmm == "" || mmm == "&nbsp;")
                    {
                        tb.BackColor = System.Drawing.Color.LightBlue;
                    }
                    else
                    {
                        tb.BackColor = System.Drawing.Color.LightPink;

                    }
                    // Any value other than "0" makes the column editable, and green then overrides
                    // the formula colour.
                    if (dt2.Rows[0][j].ToString() == "0")
                    {
                        tb.ReadOnly = true;
                    }
                    else
                    {
                        tb.BackColor = System.Drawing.Color.LightGreen;
                        tb.ReadOnly = false;
                    }

                    e.Row.Cells[j].Controls.Add(tb);
                }

                // A line whose total is still blank counts as 0, as its cell shows.
                string total = Convert.ToString(DataBinder.Eval(e.Row.DataItem, totfieldname));
                result += total == "" ? 0 : Convert.ToDecimal(total);

            } // end of ROW   Databound
            // The footer gets the grand-total box in cell 1 and the submit button in cell 0.
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                TextBox txt1 = new TextBox();
                txt1.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                txt1.ID = "TxtGrandTotal";

                GridViewRow row1 = e.Row;
                Button btn1 = new Button();
                btn1.Text = "Calculate Grand Total :";
                // The row count and the box's bare client ID are written into the script call,
                // giving for example CalTotal(5,TxtGrandTotal).
                btn1.Attributes.Add("OnClick", "javascript:return CalTotal(" + gvRegisterAuction.Rows.Count + "," + txt1.ClientID + ");return false;");

                Button btn2 = new Button();
                btn2.Text = "Submit Prebid ";
                btn2.Attributes.Add("runat", "server");
                // This handler is attached only while the footer is being built, which is why
                // Page_Load rebinds on every postback.
                btn2.Click += new System.EventHandler(this.cmdSubmit_Click);
                e.Row.Cells[0].Controls.Add(btn2);
                row1.Cells[0].Controls.Add(btn2);
                DataTable dt3 = new DataTable();
                dt3 = viewRegisterAuctions.chkprebidinsert();
                // A saved grand total is shown only above 0.9. A value of 0 or 0.5 leaves the box
                // empty, so submit must then take the total from hdngrandtotal.
                if (decimal.Parse(dt3.Rows[0][1].ToString()) > decimal.Parse("0.9"))
                {
                    txt1.Text = dt3.Rows[0][1].ToString();
                }
                else
                {
                    txt1.Text = "";
                }
                txt1.ReadOnly = true;
                e.Row.Cells[1].Controls.Add(txt1);
            }
        }
        catch (Exception e1)
        {
            // Any error while building a row ends that row's work and is shown as an alert. The
            // message is quoted and escaped by JavaScriptStringEncode(…, true).
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert(" + HttpUtility.JavaScriptStringEncode(e1.Message, true) + ");</script>", false);
        }

    }

    /// <summary>
    /// Recomputes the sender row's total as quantity times rate. A blank or "-" rate and a blank
    /// quantity count as 0; for example, 10 and 2.5 give "25.0". A non-numeric entry makes
    /// Convert.ToDecimal throw FormatException.
    /// </summary>
    public void txtName_TextChanged(object sender, EventArgs e)
    {
        GridViewRow currentRow = (GridViewRow)(((TextBox)sender)).NamingContainer;
        TextBox txtFirstNumber = (TextBox)currentRow.FindControl("txtQty" + currentRow.RowIndex.ToString());
        TextBox txtSecondNumber = (TextBox)currentRow.FindControl("txtRate" + currentRow.RowIndex.ToString());
        TextBox txtTotal = (TextBox)currentRow.FindControl("txtTotal" + currentRow.RowIndex.ToString());
        txtTotal.ReadOnly = false;
        if (txtSecondNumber.Text == "" || txtSecondNumber.Text == "-")
        {
            txtSecondNumber.Text = "0";
        }
        if (txtFirstNumber.Text == "")
        {
            txtFirstNumber.Text = "0";
        }
        txtTotal.Text = Convert.ToString(Convert.ToDecimal(txtFirstNumber.Text) * Convert.ToDecimal(txtSecondNumber.Text));
        txtTotal.ReadOnly = true;
        txtSecondNumber.EnableViewState = true;
        txtTotal.EnableViewState = true;
    }


    public void cmdSubmit_Click(object sender, EventArgs e)
    {
        // hdnTotalValues holds one total per row index, separated by commas. For example,
        // "100,250.5" gives row 0 "100" and row 1 "250.5".
        string totalarr = hdnTotalValues.Value;
        string[] totarry11 = totalarr.ToString().Split(',');

        DataTable dtt = new DataTable();
        dtt = viewRegisterAuctions.Gettotalfield();
        int result = Convert.ToInt32(dtt.Rows[0][1].ToString());

        // The cell is not a naming container, so FindControl searches the whole footer row for
        // TxtGrandTotal.
        TextBox txt = (TextBox)gvRegisterAuction.FooterRow.Cells[result].FindControl("TxtGrandTotal");
        txt.EnableViewState = true;
        // With no grand total in either the box or the hidden field, nothing is written. Otherwise
        // the box's value is preferred.
        if (txt.Text.ToString() == "" && hdngrandtotal.Value.ToString() == "")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('first Calculate Grand Total and submit Prebid ');</script>", false);
            return;
        }

        string grandtotal;
        if (txt.Text.ToString() == "")
        {
            grandtotal = hdngrandtotal.Value.ToString();
        }
        else
        {
            grandtotal = txt.Text.ToString();
        }

        string AuctionId = Request.QueryString["AuctionId"].ToString();
        viewRegisterAuctions.Auctionid = AuctionId;
        string sellerid = Session["Supplierid"].ToString();
        viewRegisterAuctions.bidderid = sellerid;
        string buyerauctionid = viewRegisterAuctions.GetbuyerAuctionid();
        viewRegisterAuctions.Buyerauctionid = buyerauctionid;
        viewRegisterAuctions.grandtotal = grandtotal;
        foreach (GridViewRow gvrow in gvRegisterAuction.Rows)
        {
            int index = gvrow.RowIndex;
            String values = "";
            // Each record starts with the quoted supplier id, buyer auction id and auction id, the
            // last with single quotes doubled.
            values = "'" + sellerid + "','" + buyerauctionid + "','" + AuctionId.Replace("'", "''") + "'";
            // Positions 0 to 50 are always appended. Grid cells fill the first ones, the rest are
            // empty, and position 50 is always N. With 4 cells, k 0 to 3 come from boxes, 4 to 49
            // are '' and 50 is 'N', giving 54 quoted items.
            for (int k = 0; k < 51; k++)
            {
                int celcount = gvRegisterAuction.Rows[index].Cells.Count;
                String valuestyped = null;
                if (k < celcount)
                {
                    // Controls[0] is the text box added during row binding, since it was the first
                    // control put in the cell.
                    TextBox aa = (TextBox)gvrow.Cells[k].Controls[0];
                    // Only the txtTotal boxes match here. Their value comes from the hidden list
                    // rather than the box, and stays empty when the list has no entry for this
                    // row.
                    if (aa.ID.Contains("Total"))
                    {
                        if (totarry11.Length > index)
                        {
                            valuestyped = totarry11[index].ToString();
                        }
                    }

                    else
                    {
                        valuestyped = aa.Text;
                    }
                }
                else
                {
                    valuestyped = null;

                }
                if (k == 50)
                {
                    valuestyped = "N";
                }
                bool result1 = string.IsNullOrEmpty(valuestyped);
                if (!result1)
                {
                    // Single quotes inside a value become double quotes, since each value is
                    // wrapped in single quotes.
                    valuestyped = valuestyped.Replace("'", "\"");
                }
                values = values + ",'" + valuestyped + "'";
            }
            viewRegisterAuctions.Values = values;
            DataTable dt = new DataTable();
            // Values is set before this call. When the count is above zero, deletemultilineprebid
            // runs before the insert; otherwise the row is only inserted.
            dt = viewRegisterAuctions.chkprebidinsert();
            if (Convert.ToInt32(dt.Rows[0][0].ToString()) > 0)
            {
                // Clearing the box leaves hdngrandtotal as the only source. If it is empty, the
                // handler stops here after the earlier rows were already written.
                txt.Text = "";
                if (txt.Text.ToString() == "" && hdngrandtotal.Value.ToString() == "")
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('first Calculate Grand Total and submit Prebid ');</script>", false);
                    return;
                }
                if (txt.Text.ToString() == "")
                {
                    grandtotal = hdngrandtotal.Value.ToString();
                }
                else
                {
                    grandtotal = txt.Text.ToString();
                }
                viewRegisterAuctions.deletemultilineprebid();
                viewRegisterAuctions.insertMultiPrebidData();
            }
            else
            {
                viewRegisterAuctions.insertMultiPrebidData();
            }
        }
        DataTable dt1 = new DataTable();
        viewRegisterAuctions.grandtotal = grandtotal;
        viewRegisterAuctions.IPAddress = HttpContext.Current.Request.UserHostAddress;
        // Uses the grand total and the client IP. A result of 1 means success and navigates to
        // checkbuyerscreen.aspx. A result of 2 means the same amount was already submitted, and 0
        // or less means not accepted; both delete the rows and alert. Any other positive value
        // ends without a message.
        dt1 = viewRegisterAuctions.checkprebidinsert();
        if (Convert.ToInt32(dt1.Rows[0][0].ToString()) > 0)
        {
            if (Convert.ToInt32(dt1.Rows[0][0].ToString()) == 1)
            {
                // hdnPrebidCaculation is reset to "0" only on success.
                hdnPrebidCaculation.Value = "0";
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "Excel uploading", "alert('Prebid submitted  successfully!!'); window.location='checkbuyerscreen.aspx';", true);
            }
            else if (Convert.ToInt32(dt1.Rows[0][0].ToString()) == 2)
            {
                viewRegisterAuctions.deletemultilineprebid();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Same prebid Amount already Submitted,Please Revise your Prebid ');</script>", false);
                return;
            }
        }
        else
        {
            viewRegisterAuctions.deletemultilineprebid();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('first Calculate Grand Total and submit Prebid ');</script>", false);
            return;
        }
    }
}
