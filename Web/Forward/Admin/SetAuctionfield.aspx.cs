/*
 * Lets an admin assign an auction's listed fields to quantity, rate, total and auction roles, and
 * store a formula that links three columns. On the first load the auction id comes from the query
 * string, where it is shown and locked, or is typed in if absent; the field lists and formula
 * column lists are then filled from the business object. Changing a role list posts back and shows
 * that field's data in the matching box, and changing a formula column rebuilds the formula
 * preview. Submit checks the required boxes, saves the field mapping, then the formula, and moves
 * on to AddEditableField.aspx for the same auction.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Data;

public partial class Forward_Admin_SetAuctionfield : System.Web.UI.Page
{
    #region Variables defined
    /// <summary>
    /// The page's one business object; a new page instance is built for every request, so each
    /// handler sets AuciD from TxtRfqID before calling it.
    /// </summary>
    BLPrebidfield ObjBLPrebidfield = new BLPrebidfield();
    #endregion

    #region Profile Property

    /// <summary>
    /// Hides the base Profile with a typed cast of the current request's profile.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    #endregion

    #region ApplicationInstance Property

    /// <summary>
    /// Hides the base ApplicationInstance with a typed cast of the running application object.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion


    #region Pageload & functions
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin session the visitor is sent to the logout page.
        if (Session["adminid"] != null)
        {
            int mid = System.Convert.ToInt32(Session["adminid"].ToString());
        }
        else
        {
            Response.Redirect("adminlogout.aspx");
        }
        if (!Page.IsPostBack)
        {
            if (Session["adminid"] == null)
            {
                Response.Redirect("~/admin.aspx");
            }

            string id = Request.QueryString["AuctionId"];

            // An empty or missing AuctionId leaves the id box editable; otherwise the id is shown
            // and locked, so every later call works on the query-string auction.
            if (id == "")
            {
                TxtRfqID.Enabled = true;
            }
            else if (id == null)
            {
                TxtRfqID.Enabled = true;
            }
            else
            {
                TxtRfqID.Enabled = false;
                TxtRfqID.Text = Request.QueryString["AuctionId"];
            }
            // Lists are bound only on the first request, so postbacks keep the admin's selections
            // instead of resetting them.
            BindCountfortotalfield();
        }
    }

    /// <summary>
    /// Only DataTextField is set on the role lists, so each item's value equals its text; the first
    /// row's "Total" column fills the field count, and with no rows the lists and count stay empty.
    /// </summary>
    private void BindCountfortotalfield()
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        DataTable dt = new DataTable();
        dt = ObjBLPrebidfield.Gettotalfield();
        if (dt.Rows.Count > 0)
        {
            TxtTtlContField.Text = dt.Rows[0]["Total"].ToString();

            Ddlquantity.DataSource = dt;
            Ddlquantity.DataTextField = "FLD";
            Ddlquantity.DataBind();

            Ddlrate.DataSource = dt;
            Ddlrate.DataTextField = "FLD";
            Ddlrate.DataBind();

            ddltotal.DataSource = dt;
            ddltotal.DataTextField = "FLD";
            ddltotal.DataBind();

            ddlauctionfield.DataSource = dt;
            ddlauctionfield.DataTextField = "FLD";
            ddlauctionfield.DataBind();
        }

        DataTable dt1 = new DataTable();
        // Each item text of the formula lists is later cut at its first "[", so an item without
        // one makes Substring throw in createformula and insertformula.
        dt1 = ObjBLPrebidfield.getcolumnvaluewithcolumnname();
        if (dt1.Rows.Count > 0)
        {
            ddlFormula1fld1.DataSource = dt1;
            ddlFormula1fld1.DataBind();

            ddlFormula1fld2.DataSource = dt1;
            ddlFormula1fld2.DataBind();

            ddlFormula1fld3.DataSource = dt1;
            ddlFormula1fld3.DataBind();

            ddlFormula1fld3.DataSource = dt1;
            ddlFormula1fld3.DataBind();
        }
    }
    #endregion

    #region Submit


    /// <summary>
    /// The checks stop at the first empty box with an alert and return, so nothing is saved; the
    /// mapping is saved before the formula, and only then does the success script navigate away.
    /// </summary>
    protected void btnsubmit_Click(object sender, EventArgs e)
    {

        string id = Request.QueryString["AuctionId"];
        if (Txtquantityfield.Text == "")
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Quantity field shoud not be blank');</script>", false);
            Txtquantityfield.Focus();
            return;
        }
        if (Txtratefield.Text == "")
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Rate field shoud not be blank');</script>", false);
            Txtratefield.Focus();
            return;
        }
        if (TxtFormula1.Text == "")
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Formula field shoud not be blank');</script>", false);
            TxtFormula1.Focus();
            return;
        }
        if (TxtTtlContField.Text == "")
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Total field count should not be blank');</script>", false);
            return;
        }
        saveprebidfield();
        insertformula();
        // JavaScriptStringEncode escapes the id so it stays inside the script's string literal.
        ScriptManager.RegisterStartupScript(this, GetType(), "Set Fields", "alert('Fields upadated successfully!!'); window.location='AddEditableField.aspx?Auctionid=" + HttpUtility.JavaScriptStringEncode(id) + "';", true);

    }

    /// <summary>
    /// Stores the target column, the third list's text before "[", in fldtoupdate, and left
    /// operand, operator text and right operand in formula; for items "Amt[x]", "Qty[x]", "*" and
    /// "Rate[x]" that gives "Amt" and "Qty*Rate".
    /// </summary>
    public void insertformula()
    {
        string formula1 = ddlFormula1fld3.SelectedItem.ToString().Substring(0, ddlFormula1fld3.SelectedItem.ToString().IndexOf("[")) + "=" + ddlFormula1fld1.SelectedItem.ToString().Substring(0, ddlFormula1fld1.SelectedItem.ToString().IndexOf("[")) + ddlOperation1.SelectedItem + ddlFormula1fld2.SelectedItem.ToString().Substring(0, ddlFormula1fld2.SelectedItem.ToString().IndexOf("[")) + "";
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fldtoupdate = ddlFormula1fld3.SelectedItem.ToString().Substring(0, ddlFormula1fld3.SelectedItem.ToString().IndexOf("["));
        ObjBLPrebidfield.formula = ddlFormula1fld1.SelectedItem.ToString().Substring(0, ddlFormula1fld1.SelectedItem.ToString().IndexOf("[")) + ddlOperation1.SelectedItem + ddlFormula1fld2.SelectedItem.ToString().Substring(0, ddlFormula1fld2.SelectedItem.ToString().IndexOf("["));
        ObjBLPrebidfield.insertformula();

    }

    public void saveprebidfield()
    {

        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        // A non-numeric count makes Convert.ToInt32 throw, and nothing here catches it.
        ObjBLPrebidfield.Totalnofields = Convert.ToInt32(TxtTtlContField.Text.ToString());
        // SelectedValue is the item text, since only DataTextField was bound.
        ObjBLPrebidfield.Quantityfield = Ddlquantity.SelectedValue.ToString();
        ObjBLPrebidfield.Ratefield = Ddlrate.SelectedValue.ToString();
        ObjBLPrebidfield.Totalfield = ddltotal.SelectedValue.ToString();
        ObjBLPrebidfield.Auctionfield = ddlauctionfield.SelectedValue.ToString();
        ObjBLPrebidfield.Saveauctionfields();
    }
    /// <summary>
    /// Each role handler fetches the chosen field's data and shows the first cell of the first row;
    /// an empty result makes Rows[0] throw.
    /// </summary>
    protected void Ddlquantity_SelectedIndexChanged(object sender, EventArgs e)
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fieldname = Ddlquantity.SelectedValue.ToString();
        DataTable dt = new DataTable();
        dt = ObjBLPrebidfield.getfielddata();
        Txtquantityfield.Text = dt.Rows[0][0].ToString().ToString();
    }
    protected void Ddlrate_SelectedIndexChanged(object sender, EventArgs e)
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fieldname = Ddlrate.SelectedValue.ToString();
        DataTable dt = new DataTable();
        dt = ObjBLPrebidfield.getfielddata();
        Txtratefield.Text = dt.Rows[0][0].ToString().ToString();
    }
    protected void ddltotal_SelectedIndexChanged(object sender, EventArgs e)
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fieldname = ddltotal.SelectedValue.ToString();
        DataTable dt = new DataTable();
        dt = ObjBLPrebidfield.getfielddata();
        Txttotalfield.Text = dt.Rows[0][0].ToString().ToString();
    }
    protected void ddlauctionfield_SelectedIndexChanged(object sender, EventArgs e)
    {
        ObjBLPrebidfield.AuciD = TxtRfqID.Text;
        ObjBLPrebidfield.fieldname = ddlauctionfield.SelectedValue.ToString();
        DataTable dt = new DataTable();
        dt = ObjBLPrebidfield.getfielddata();
        TxtAuctionfield.Text = dt.Rows[0][0].ToString().ToString();
    }
    #endregion

    protected void ddlFormula1fld3_SelectedIndexChanged(object sender, EventArgs e)
    {
        createformula();
    }

    /// <summary>
    /// Shows the preview "target=left op right" in TxtFormula1, e.g. "Amt=Qty*Rate"; it reruns when
    /// any of the three column lists changes, and submit requires this box to be filled.
    /// </summary>
    public void createformula()
    {
        string formula1 = ddlFormula1fld3.SelectedItem.ToString().Substring(0, ddlFormula1fld3.SelectedItem.ToString().IndexOf("[")) + "=" + ddlFormula1fld1.SelectedItem.ToString().Substring(0, ddlFormula1fld1.SelectedItem.ToString().IndexOf("[")) + ddlOperation1.SelectedItem + ddlFormula1fld2.SelectedItem.ToString().Substring(0, ddlFormula1fld2.SelectedItem.ToString().IndexOf("[")) + "";
        TxtFormula1.Text = formula1;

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
