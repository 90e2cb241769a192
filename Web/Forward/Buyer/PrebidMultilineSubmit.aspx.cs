/*
 * Shows a supplier's multiline pre-bid grid for the auction named in the AuctionId query string
 * and puts text boxes into its empty cells. Every request, postback or not, checks the session for
 * a supplier id and then reloads the auction's tables and rebinds the grid. During row binding,
 * each empty-looking cell gets an auto-posting text box. Its enabled state and starting value come
 * from the flag at the same column index in the second table's first row. Button1 reloads the
 * formula table and splits a formula from its first row into operand names.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class Forward_Buyer_PrebidMultilineSubmit : System.Web.UI.Page
{
    private BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    BusinessLayer.PrebidForAuction uploadtender = new BusinessLayer.PrebidForAuction();    
    DataTable Formulable = new DataTable();
    DataTable Fldtable = new DataTable();
    private string Formulas;
    /// <summary>
    /// Filled by bindgrid; grd_RowDataBound reads tables 0 and 1 from it, so the grid must be bound
    /// after bindgrid has loaded it, as Page_Load does.
    /// </summary>
    DataSet DsEditfarmula = new DataSet();
    DataTable dtRegisterAuction;
    DataTable dtEMDStatus;
    String sellername;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A session with no stored items and a session without a supplier id both redirect to the
        // index page.
        if (Session.Count > 0)
        {

            if (Session["Supplierid"] != null)
            {
                
                // Binding runs on postbacks too, so the dynamically added text boxes exist again
                // on each postback.
                bindgrid();
                gvData.DataBind();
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

    private void bindgrid()
    {
        // A missing AuctionId query value makes ToString throw here.
        string Auctionid = Request.QueryString["AuctionId"].ToString();
        uploadtender.AuctionId = Convert.ToString(Auctionid);
        DsEditfarmula = uploadtender.GetRfqdetailsforPrebidEdit();
        DataTable Fldtable = new DataTable();
        DataTable Html = new DataTable();
        // Tables 0, 1 and 2 of the result are kept. Table 1's first row holds one flag per grid
        // column for grd_RowDataBound, and table 2 holds the formulas read by gotoASAS.
        Fldtable = DsEditfarmula.Tables[0];
        Html = DsEditfarmula.Tables[1];
        Formulable = DsEditfarmula.Tables[2];
        dtRegisterAuction = new DataTable();
        dtEMDStatus = new DataTable();
        if (Session.Count < 1)
        {
            Response.Redirect("~/IndexLogout.aspx");
        }


        viewRegisterAuctions.MemberId = Session["Supplierid"].ToString();
        viewRegisterAuctions.SellerId = sellername;
		viewRegisterAuctions.Auctionid = Auctionid;

        if (Session["Supplierid"].ToString() == null)
        {
            Response.Redirect("~/IndexLogout.aspx");
            return;
        }

        dtRegisterAuction = viewRegisterAuctions.GetMultilinePrebiddata();

        if (dtRegisterAuction.Rows.Count > 0)
        {

            gvData.DataSource = dtRegisterAuction;
            gvData.DataBind();
        }
    }

    protected void grd_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        DataTable Html = new DataTable();
        DataTable Creationtable = new DataTable();
        DataTable Fldtable = new DataTable();
        Fldtable = DsEditfarmula.Tables[0];
        Html = DsEditfarmula.Tables[1];
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                // A blank value can render as an empty string or as &nbsp;, so both count as
                // empty, as does a dash.
                if (e.Row.Cells[i].Text.ToString() == "-" || e.Row.Cells[i].Text.ToString() == "" || e.Row.Cells[i].Text.ToString() == "&nbsp;")
                {
                    TextBox txt = new TextBox();
                    // The ID joins the one-based row number and the column index; for example, row
                    // index 0 and column 5 give Tid15.
                    txt.ID = "Tid" + Convert.ToInt32(e.Row.RowIndex + 1).ToString() + i;
                    txt.Attributes.Add("runat", "server");
                    txt.Width = 100;
                    txt.TextChanged += new EventHandler(TextBox1_Click);
                    // Flag "0" disables the box and flag "1" starts it at 0; any other flag leaves
                    // it enabled and empty. Table 1 needs at least as many columns as the row has
                    // cells.
                    if (Html.Rows[0][i].ToString() == "0")
                    {
                        txt.Enabled = false;
                    }
                    if (Html.Rows[0][i].ToString() == "1")
                    {
                        txt.Text = "0";
                    }
                    // AutoPostBack posts each edit back at once, raising both TextChanged
                    // handlers; TextBox1_Click has an empty body.
                    txt.AutoPostBack = true;
                    txt.TextChanged += new EventHandler(OnTextChanged);
                    txt.AutoPostBack = true;
                    e.Row.Cells[i].Controls.Add(txt);

                }
            }
        }

    }

    protected void OnTextChanged(object sender, EventArgs e)
    {
        TextBox txt = (TextBox)sender;
        string s = txt.ID;
        // JavaScriptStringEncode escapes the typed text so a quote in it cannot end the alert's
        // string literal.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "Alert", "<script type = 'text/javascript'>" + "alert('" + HttpUtility.JavaScriptStringEncode(txt.Text) + " fired OnTextChanged event');</script>");
    }

    public void TextBox1_Click(object sender, EventArgs e)
    {
    }

    protected void gvData_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }

    public void gotoASAS()
    {
        uploadtender.AuctionId = Request.QueryString["AuctionId"].ToString();
        DsEditfarmula = uploadtender.GetRfqdetailsforPrebidEdit();
       
        Formulable = DsEditfarmula.Tables[2];
        Fldtable = DsEditfarmula.Tables[0];

        if (Formulable.Rows.Count > 0)
        {
            for (int Formulasfldindex = 0; Formulasfldindex < Formulable.Columns.Count; Formulasfldindex++)
            {
                if (Formulable.Rows[0][Formulasfldindex] != "")
                {
                    Formulas = Formulable.Rows[0][Formulasfldindex].ToString();
                }
                
            }
            // Splitting on + - * / = with empty entries removed turns, for example, "A+B*C=D" into
            // A, B, C and D.
            var items = Formulas.Split(new char[] { '+', '-', '*', '/', '=' }, StringSplitOptions.RemoveEmptyEntries);
            for (int x = 0; x < items.Length; x++)
            {
                foreach (GridViewRow row in gvData.Rows)
                {
                    for (int columncount = 0; columncount < gvData.Columns.Count; columncount++)
                    {
                        var items1 = row.Cells[columncount].Text;
                    }
                }
            }
        }
       
    }
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        gotoASAS();
    }
}
