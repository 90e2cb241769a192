/*
 * Shows a signed-in buyer's multiline pre-bid sheet for the auction given by the AuctionId query
 * value, as a grid of text boxes. bindmultilineprebid loads the rows for the session's Supplierid
 * and binds gvRegisterAuction. As each row binds, gvRegisterAuction_RowDataBound puts a text box
 * in every cell, colours and locks it from per-column formula and editable tables, adds the row's
 * total to GrandTotal and writes the sum into the footer. Binding runs on the first request and
 * again on every postback.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Forward_Buyer_MultilinePrebidold : System.Web.UI.Page
{
    /// <summary>
    /// One business object serves every query on the page; its MemberId, SellerId and Auctionid
    /// properties are set before each call, so a call uses whatever values were assigned last.
    /// </summary>
    BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    DataTable dtRegisterAuction = new DataTable();
    DataTable dtEMDStatus = new DataTable();
    string sellername;
    /// <summary>
    /// Sum of the total column over the data rows of one DataBind; bindmultilineprebid zeroes it
    /// before binding, and the footer row, which binds after all data rows, prints it.
    /// </summary>
    decimal GrandTotal = 0;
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
                else
                {
                    if (Session["Supplierid"] == "")
                    {
                        Response.Redirect("~/IndexLogout.aspx");
                    }
                }
            }
        }
        else
        {
            // Rebinding on postback recreates the text boxes added in
            // gvRegisterAuction_RowDataBound; without it they would be missing after any postback.
            bindmultilineprebid();
        }
       
    }
    private void bindmultilineprebid()
    {
        dtRegisterAuction = new System.Data.DataTable();
        dtEMDStatus = new System.Data.DataTable();
        string auctionno = Request.QueryString["AuctionId"].ToString();
        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.SellerId = sellername;
        viewRegisterAuctions.Auctionid = auctionno;
        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }
        else
        {
            dtRegisterAuction = viewRegisterAuctions.GetMultilinePrebiddata();
            if (dtRegisterAuction.Rows.Count > 0)
            {
                GrandTotal = 0;
                gvRegisterAuction.DataSource = dtRegisterAuction;
                gvRegisterAuction.DataBind();
            }
        }
    }

    /// <summary>
    /// Runs once per grid row during DataBind and fetches the editable, formula and total-field
    /// tables again for each row; row 0 of the first two holds one value per grid column, read by
    /// the same index as the cell.
    /// </summary>
    protected void gvRegisterAuction_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            string auctionno = Request.QueryString["AuctionId"].ToString();
            viewRegisterAuctions.Auctionid = auctionno;
            DataTable dtEditable = new DataTable();
           dtEditable= viewRegisterAuctions.GetMultilinePrebiddataEditable();

            DataTable dtFormul = new DataTable();
            dtFormul = viewRegisterAuctions.GetMultilinePrebiddataFormula();

            DataTable dt = new DataTable();
            dt = viewRegisterAuctions.Gettotalfield();
           
            // Row 0 of the total-field table gives the total column's field name in column 0 and
            // its cell index in column 1; the name is read from each data item, and the index
            // places the footer text.
            int totfieldnumber = Convert.ToInt32(dt.Rows[0][1].ToString());
            string totfieldname = dt.Rows[0][0].ToString();
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                for (int i = 0; i < e.Row.Cells.Count; i++)
                {
                    TextBox txtBox = new TextBox();
                    txtBox.ID = "txtboxname" + i;
                    // GridView renders an empty bound value as "&nbsp;", so both forms count as
                    // empty and show "0".
                    if (e.Row.Cells[i].Text == "" || e.Row.Cells[i].Text == "&nbsp;")
                    {
                        txtBox.Text = "0";
                    }
                    else
                    {
                        txtBox.Text = e.Row.Cells[i].Text;
                    }
                    string formcol = dtFormul.Rows[0][i].ToString();
                    if (formcol == "" || formcol == "&nbsp;")
                    { txtBox.BackColor = System.Drawing.Color.LightBlue; }
                    else
                    { txtBox.BackColor = System.Drawing.Color.LightCoral; }
                     // A "0" in the editable table locks the box; any other value makes it green,
                     // overriding the formula colour, and posts back when its text changes.
                     if (dtEditable.Rows[0][i].ToString()=="0")
                    { 
                        txtBox.ReadOnly  = true; 
                    }
                     else
                    { 
                        txtBox.AutoPostBack = true;
                        txtBox.BackColor = System.Drawing.Color.Green;
                        txtBox.TextChanged += new EventHandler(txtName_TextChanged);
                        txtBox.ReadOnly = false;
                     }
                    e.Row.Cells[i].Controls.Add(txtBox);
                }

                // A line whose total is still blank counts as 0, as its cell shows.
                string total = Convert.ToString(DataBinder.Eval(e.Row.DataItem, totfieldname));
                GrandTotal += total == "" ? 0 : Convert.ToDecimal(total);
            }
            if( e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Footer)
                e.Row.Cells[totfieldnumber].Text =  string.Format("{0:0}", "<b>" + GrandTotal + "</b>");
        }
        catch(Exception ex)
        {
            // JavaScriptStringEncode with true wraps the message in quotes, so it becomes one
            // string literal inside the alert call.
            ClientScript.RegisterStartupScript(this.GetType(), "temp", "<script type='text/javascript'> alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");</script>");
        }
    }
    protected void gvRegisterAuction_RowCreated(object sender, GridViewRowEventArgs e)
    {
        
    }
    public void txtName_TextChanged(object sender, EventArgs e)
    {
       
    }
}
