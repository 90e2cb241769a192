/*
 * Configures an auction's bid sheet by choosing which uploaded columns hold quantity, rate, total
 * and the auction value, and by building one formula of the form target = field operator field. On
 * first load it reads the auction ID from the query string and fills the dropdowns from the
 * business object. Each change in a role dropdown looks up that field's data and shows its first
 * value. Submit saves the field roles first, then the formula, then redirects to the
 * editable-field page with the same auction ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.UI.WebControls.Expressions;

public partial class Forward_Supplier_SetAuctionfield : System.Web.UI.Page
{
    protected TextBox TxtRfqID;
    protected TextBox TxtTtlContField;
    protected DropDownList Ddlquantity;
    protected TextBox Txtquantityfield;
    protected DropDownList Ddlrate;
    protected TextBox Txtratefield;
    protected DropDownList ddltotal;
    protected TextBox Txttotalfield;
    protected DropDownList ddlauctionfield;
    protected TextBox TxtAuctionfield;
    protected DropDownList ddlFormula1fld1;
    protected DropDownList ddlOperation1;
    protected DropDownList ddlFormula1fld2;
    protected DropDownList ddlFormula1fld3;
    protected TextBox TxtFormula1;
    protected Button btnsubmit;

    /// <summary>
    /// One business object serves every method of a request, and its properties act as call
    /// parameters. A new page instance is built for each request, so each method sets AuciD from
    /// TxtRfqID before calling in.
    /// </summary>
    BusinessLayer.BLPrebidfield ObjBLPrebidfield = new BusinessLayer.BLPrebidfield();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The session check and query-string setup run only on the first load. On postbacks the ID
        // box keeps its view-state value and enabled state.
        if (!IsPostBack)
        {
            if (Session["uid"] != null)
            {
                int Userid = Convert.ToInt32(Session["uid"].ToString());
            }
            else
            {
                Response.Redirect("~/IndexLogout.aspx");
            }
            // A missing or empty AuctionId leaves the ID box editable. Any other value is shown
            // and locked, so every later lookup uses that auction.
            string strid = Request.QueryString["AuctionId"];
            if (strid == "")
            {
                TxtRfqID.Enabled = true;

            }
            else if (strid == null)
            {
                TxtRfqID.Enabled = true;
            }
            else
            {
                TxtRfqID.Enabled = false;                
                TxtRfqID.Text = Request.QueryString["AuctionId"];
            }
           BindCountfortotalfield();
        }
    }
    /// <summary>
    /// Fills the lists from two queries. The first table supplies a Total count, read from its
    /// first row only, and an FLD column used as text for the four role dropdowns. No
    /// DataValueField is set, so each item's value equals its text and SelectedValue later returns
    /// the field name. With no rows these lists and the total box stay empty. The second table
    /// feeds the three formula-field lists.
    /// </summary>
    private void BindCountfortotalfield()
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        DataTable tbl = new DataTable();
        tbl = ObjBLPrebidfield.Gettotalfield();
        if (tbl.Rows.Count > 0)
        {
            TxtTtlContField.Text = tbl.Rows[0]["Total"].ToString();

            Ddlquantity.DataSource = tbl;
            Ddlquantity.DataTextField = "FLD";
            Ddlquantity.DataBind();
            Ddlrate.DataSource = tbl;
            Ddlrate.DataTextField = "FLD";
            Ddlrate.DataBind();

            ddltotal.DataSource = tbl;
            ddltotal.DataTextField = "FLD";
            ddltotal.DataBind();

            ddlauctionfield.DataSource = tbl;
            ddlauctionfield.DataTextField = "FLD";
            ddlauctionfield.DataBind();

           

        }
          DataTable tbl1 = new DataTable();
            tbl1 = ObjBLPrebidfield.getcolumnvaluewithcolumnname();
            if (tbl1.Rows.Count > 0)
            {
                // Item text is expected to hold a '[' after the field name, because createformula
                // and insertformula keep only the text before that bracket.
                ddlFormula1fld1.DataSource = tbl1;
                ddlFormula1fld1.DataBind();

                ddlFormula1fld2.DataSource = tbl1;
                ddlFormula1fld2.DataBind();
                ddlFormula1fld3.DataSource = tbl1;
                ddlFormula1fld3.DataBind();

                ddlFormula1fld3.DataSource = tbl1;
                ddlFormula1fld3.DataBind();
            }
    }
    
    /// <summary>
    /// Field roles are saved before the formula, and the ID is read before the redirect ends the
    /// request.
    /// </summary>
    protected void btnsubmit_Click(object sender, EventArgs e)
    {
        string strid = TxtRfqID.Text;
        saveprebidfield();
        insertformula();
        Response.Redirect("AddEditableField.aspx?Auctionid=" + strid);
    }
    /// <summary>
    /// Returns without saving when any of the three field lists has no selection or its item has no
    /// '['. Otherwise it keeps the text before '['. With target C[..], first A[..], operator * and
    /// second B[..], fldtoupdate becomes C and formula becomes A*B. The operator item converts to
    /// its display text.
    /// </summary>
    public void insertformula()
    {
        if (ddlFormula1fld1.SelectedItem == null || ddlFormula1fld2.SelectedItem == null || ddlFormula1fld3.SelectedItem == null
            || ddlFormula1fld1.SelectedItem.ToString().IndexOf("[") < 0 || ddlFormula1fld2.SelectedItem.ToString().IndexOf("[") < 0 || ddlFormula1fld3.SelectedItem.ToString().IndexOf("[") < 0)
        {
            return;
        }
        string setformula = ddlFormula1fld3.SelectedItem.ToString().Substring(0, ddlFormula1fld3.SelectedItem.ToString().IndexOf("[")) + "=" + ddlFormula1fld1.SelectedItem.ToString().Substring(0, ddlFormula1fld1.SelectedItem.ToString().IndexOf("[")) + ddlOperation1.SelectedItem + ddlFormula1fld2.SelectedItem.ToString().Substring(0, ddlFormula1fld2.SelectedItem.ToString().IndexOf("["));
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fldtoupdate = ddlFormula1fld3.SelectedItem.ToString().Substring(0, ddlFormula1fld3.SelectedItem.ToString().IndexOf("["));
        ObjBLPrebidfield.formula = ddlFormula1fld1.SelectedItem.ToString().Substring(0, ddlFormula1fld1.SelectedItem.ToString().IndexOf("[")) + ddlOperation1.SelectedItem + ddlFormula1fld2.SelectedItem.ToString().Substring(0, ddlFormula1fld2.SelectedItem.ToString().IndexOf("["));
        ObjBLPrebidfield.insertformula();
    }

    /// <summary>
    /// Saves nothing when the total box does not hold a whole number, for example when the first
    /// query found no rows. Otherwise the four SelectedValue strings are stored as the chosen field
    /// names.
    /// </summary>
    public void saveprebidfield()
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        int totalfields;
        if (!int.TryParse(TxtTtlContField.Text.ToString(), out totalfields))
            return;
        ObjBLPrebidfield.Totalnofields = totalfields;
        ObjBLPrebidfield.Quantityfield = Ddlquantity.SelectedValue.ToString();
        ObjBLPrebidfield.Ratefield = Ddlrate.SelectedValue.ToString();
        ObjBLPrebidfield.Totalfield = ddltotal.SelectedValue.ToString();
        ObjBLPrebidfield.Auctionfield = ddlauctionfield.SelectedValue.ToString();
        ObjBLPrebidfield.Saveauctionfields();
    }

    /// <summary>
    /// Shows the first cell of the first row that getfielddata returns for the chosen field. The
    /// rate, total and auction handlers below do the same for their own list and text box.
    /// </summary>
    protected void Ddlquantity_SelectedIndexChanged(object sender, EventArgs e)
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fieldname = Ddlquantity.SelectedValue.ToString();
        DataTable tbl = new DataTable();
        tbl = ObjBLPrebidfield.getfielddata();
        Txtquantityfield.Text = tbl.Rows[0][0].ToString();
    }
    protected void Ddlrate_SelectedIndexChanged(object sender, EventArgs e)
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fieldname = Ddlrate.SelectedValue.ToString();
        DataTable tbl = new DataTable();
        tbl = ObjBLPrebidfield.getfielddata();
        Txtratefield.Text = tbl.Rows[0][0].ToString();
    }

   

    protected void ddltotal_SelectedIndexChanged(object sender, EventArgs e)
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fieldname = ddltotal.SelectedValue.ToString();
        DataTable tbl = new DataTable();
        tbl = ObjBLPrebidfield.getfielddata();
        Txttotalfield.Text = tbl.Rows[0][0].ToString();
    }
    protected void ddlauctionfield_SelectedIndexChanged(object sender, EventArgs e)
    {        
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fieldname = ddlauctionfield.SelectedValue.ToString();
        DataTable tbl = new DataTable();
        tbl = ObjBLPrebidfield.getfielddata();
        TxtAuctionfield.Text= tbl.Rows[0][0].ToString();
    }
   
    protected void ddlFormula1fld3_SelectedIndexChanged(object sender, EventArgs e)
    {
        createformula();
    }
    /// <summary>
    /// Rebuilds the preview in TxtFormula1 as target=first operator second, using the text before
    /// '[' of each field item, e.g. C=A*B. Each of the three field-list handlers calls it on every
    /// change.
    /// </summary>
    public void createformula()
    {
        string setformula= ddlFormula1fld3.SelectedItem.ToString().Substring(0, ddlFormula1fld3.SelectedItem.ToString().IndexOf("[")) + "=" +ddlFormula1fld1.SelectedItem.ToString().Substring(0, ddlFormula1fld1.SelectedItem.ToString().IndexOf("[")) + ddlOperation1.SelectedItem + ddlFormula1fld2.SelectedItem.ToString().Substring(0, ddlFormula1fld2.SelectedItem.ToString().IndexOf("["));
        TxtFormula1.Text = setformula;
    }
    protected void ddlFormula1fld1_SelectedIndexChanged(object sender, EventArgs e)
    {
        createformula();
    }
    protected void ddlFormula1fld2_SelectedIndexChanged(object sender, EventArgs e)
    {
        createformula();
    }
}
