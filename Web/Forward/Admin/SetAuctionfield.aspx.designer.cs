public partial class Forward_Admin_SetAuctionfield
{
    protected global::System.Web.UI.WebControls.TextBox TxtRfqID;
    protected global::System.Web.UI.WebControls.TextBox TxtTtlContField;
    protected global::System.Web.UI.WebControls.DropDownList Ddlquantity;
    protected global::System.Web.UI.WebControls.DropDownList Ddlrate;
    protected global::System.Web.UI.WebControls.DropDownList ddltotal;
    protected global::System.Web.UI.WebControls.DropDownList ddlauctionfield;
    protected global::System.Web.UI.WebControls.DropDownList ddlFormula1fld1;
    protected global::System.Web.UI.WebControls.DropDownList ddlFormula1fld2;
    protected global::System.Web.UI.WebControls.DropDownList ddlFormula1fld3;
    protected global::System.Web.UI.WebControls.TextBox Txtquantityfield;
    protected global::System.Web.UI.WebControls.TextBox Txtratefield;
    protected global::System.Web.UI.WebControls.TextBox TxtFormula1;
    protected global::System.Web.UI.WebControls.DropDownList ddlOperation1;
    protected global::System.Web.UI.WebControls.TextBox Txttotalfield;
    protected global::System.Web.UI.WebControls.TextBox TxtAuctionfield;
}
