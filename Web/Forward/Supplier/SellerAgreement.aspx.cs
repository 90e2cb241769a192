/*
 * Shows a seller agreement. Agree stores the purchasing group id back into session as a string and
 * opens the in-progress event list, Disagree returns to the supplier home page, and the Agree
 * button gets focus on each load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;

public partial class Forward_Supplier_SellerAgreement : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        btnAgree.Focus();
    }
    protected void btnAgree_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        string purchasingGroupId = Convert.ToString(Session["PurchasingGroupId"]);
        HttpContext.Current.Session["PurchasingGroupId"] = purchasingGroupId;
        Response.Redirect("InprogressEventListofPG.aspx");
    }
    protected void btnDisAgree_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        Response.Redirect("../HomepageSupplier.aspx");
    }
}
