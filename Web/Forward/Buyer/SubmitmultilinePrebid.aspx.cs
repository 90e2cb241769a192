/*
 * Builds a grid of text boxes for entering a multiline prebid on one auction. bindgrid binds the
 * table from GetColumnCount, without its ID column, and loads the edit data set that
 * grd_RowDataBound reads as each row binds. grd_RowDataBound places an auto-posting text box in
 * every cell and disables or prefills each one from row 0 of the data set's second table.
 * Page_Load runs bindgrid on every request that has a supplier session, so the dynamic boxes exist
 * again on postback and their posted values can be restored.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Web.Security;

/// <summary>
/// Enter multiline prebid amount
/// </summary>
public partial class Forward_Buyer_SubmitmultilinePrebid : System.Web.UI.Page
{
   
   
    /// <summary>
    /// Shared business object; AuctionId is set on it before each call that needs it.
    /// </summary>
    BusinessLayer.PrebidForAuction uploadtender = new BusinessLayer.PrebidForAuction();
    DataTable Formulable = new DataTable();
    DataTable Fldtable = new DataTable();
    decimal total = 0;
    string Formulas;
    /// <summary>
    /// Filled by bindgrid and read by grd_RowDataBound during DataBind, so it must be loaded before
    /// the grid binds.
    /// </summary>
    DataSet DsEditfarmula = new DataSet();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {

                    bindgrid();
                }
                else
                {
                    Response.Redirect("../../index.aspx");
                }
            }
            else
            {
                Response.Redirect("../../index.aspx");
            }
        }
        else if (Session["Supplierid"] != null)
        {
            // Recreate the dynamic text boxes so posted values and change events are restored
            bindgrid();
        }
    }

    /// <summary>
    /// Reloads the edit data set, takes formula text from row 0 of its third table, and splits it
    /// into operand names.
    /// </summary>
    public void gotoASAS()
    {
        uploadtender.AuctionId = Request.QueryString["AuctionId"].ToString();
        this.DsEditfarmula = uploadtender.GetRfqdetailsforPrebidEdit();
        this.Formulable = DsEditfarmula.Tables[2];
        this.Fldtable = DsEditfarmula.Tables[0];

        if (Formulable.Rows.Count > 0)
        {
            for (int i1 = 0; i1 < Formulable.Columns.Count; i1++)
            {

                if (Formulable.Rows[0][i1] != "")
                {
                    Formulas = Formulable.Rows[0][i1].ToString();
                }
            }

            // Splits on the five operator characters and drops empty parts; for example, "A+B=C"
            // gives A, B and C.
            string[] split1 = Formulas.Split(new Char[] { '+', '-', '*', '/', '=' }, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < split1.Length; j++)
            {

                foreach (GridViewRow currentRow in gvData.Rows)
                {
                    for (int k = 0; k < gvData.Columns.Count; k++)
                    {
                        string nameofRow = currentRow.Cells[k].Text;

                    }
                }


            }
        }
    }

    private void bindgrid()
    {
        try
        {
            DataTable dt = new DataTable();
            string auctionId;
            int memberId;

            //Check querystring value and retrieve the auction details
            if (Request.QueryString["AuctionId"] != null)
            {
                auctionId = Request.QueryString["AuctionId"].ToString();
                // A non-numeric Supplierid throws FormatException, which the catch below throws
                // again.
                memberId = Convert.ToInt32(Session["Supplierid"].ToString());
                uploadtender.AuctionId = auctionId;
                ViewState["AuctionId"] = auctionId;
                uploadtender.MemberId = memberId.ToString();

            }

            DataTable dt1 = new DataTable();

            // Read even when the check above was skipped; a missing AuctionId throws here.
            uploadtender.AuctionId = Request.QueryString["AuctionId"].ToString();
            
            dt1 = uploadtender.GetColumnCount();

            // DataColumnCollection.Remove throws ArgumentException if the table has no "ID"
            // column.
            dt1.Columns.Remove("ID");


            // Must come before DataBind, because the row-data-bound handler reads Tables[0] and
            // Tables[1] of this set.
            this.DsEditfarmula = uploadtender.GetRfqdetailsforPrebidEdit();
            DataTable dt2 = new DataTable();
            DataTable dt4 = new DataTable();

            DataTable Fldtable2 = new DataTable();
            DataTable Fldtable3 = new DataTable();
            Fldtable2 = DsEditfarmula.Tables[0];
            Fldtable3 = DsEditfarmula.Tables[1];
            this.Formulable = DsEditfarmula.Tables[2];

            if (dt1.Rows.Count > 0)
            {
                int numRows = dt1.Rows.Count;
                int numCols = dt1.Columns.Count;
              
                this.gvData.Columns.Clear();

                DataTable dt10 = new DataTable();

                int c = Convert.ToInt32(numCols);
                int d = Convert.ToInt32(numRows);



                gvData.DataSource = dt1;
                this.gvData.DataBind();

            }

        }
        catch (Exception)
        {
            // A bare "throw" passes the exception on with its original stack trace.
            throw;
        }
    }
    public void TextBox1_Click(object sender, EventArgs e)
    {
       

    }
    
    /// <summary>
    /// Gives every cell of each data row a text box whose ID is "Tid", then the row number starting
    /// at 1, then the column index; for example, row index 0 and column 3 give "Tid13".
    /// </summary>
    protected void grd_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        DataTable dt4 = new DataTable();
        DataTable Fldtable2 = new DataTable();
        DataTable Fldtable3 = new DataTable();
        Fldtable2 = DsEditfarmula.Tables[0];
        Fldtable3 = DsEditfarmula.Tables[1];


        if (e.Row.RowType == DataControlRowType.DataRow)
            for (int i = 0; i < e.Row.Cells.Count; ++i)
            {
                TextBox txt = new TextBox();
                txt.ID = "Tid" + Convert.ToInt32(e.Row.RowIndex + 1).ToString() + i;

                txt.Attributes.Add("runat", "server");
                txt.Width = 100;
                txt.TextChanged += TextBox1_Click;
                // Uses the value of row 0 of the second table in the same column as the cell: "0"
                // disables the box and "1" fills it with "0". There must be at least as many
                // columns there as grid cells, or the index throws.
                if (Fldtable3.Rows[0][i].ToString() == "0")
                {
                    txt.Enabled = false;
                }
                if (Fldtable3.Rows[0][i].ToString() == "1")
                {
                    txt.Text = "0";
                }


                // Each edit posts back; Page_Load then rebuilds the grid, and the attached handler
                // does nothing.
                txt.AutoPostBack = true;
                e.Row.Cells[i].Controls.Add(txt);

            }

    }
    protected void gvData_RowCommand(object sender, GridViewCommandEventArgs e)
    {

    }
        protected void gvData_RowCreated(object sender, GridViewRowEventArgs e)
    {
       
    }

    /// <summary>
    /// Template that places one TextBox, with ID "txtDynamic" plus the binding name, in each
    /// container it is given; only the binding name affects the output.
    /// </summary>
    public class GridViewTemplate : ITemplate
    {
        private string columnNameBinding;

        public GridViewTemplate(string colname, string colNameBinding)
        {
            columnNameBinding = colNameBinding;
        }

        public void InstantiateIn(Control container)
        {
            TextBox l = new TextBox();
            l.ID = "txtDynamic" + columnNameBinding;


            container.Controls.Add(l);
        }

    }

}
