/*
 * Serves the member home page. It shows the user name and, for a signed-in member, sets the
 * buyer/supplier role from the two tables that CheckValidBuyerSupplier returns. The role is stored
 * in session keys such as UserType, which later pages read. In most single-role cases the member
 * is redirected straight away. The two image buttons set UserType and then redirect to that role's
 * pages.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;

public partial class Forward_Home : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Visitors without "MemberId" in session see neither role panel.
            if (Session["MemberId"] != null)
            {
                lblUsername.Text = Session["UserName"].ToString();

                CheckBuyerSuuplier();

            }
            else
            {
                tbsupplier.Visible = false;
                tbbuyer.Visible = false;
            }

        }
    }
    protected void imapsupplier_Click1(object sender, ImageClickEventArgs e)
    {
        // UserType is set before the redirect so the target page can read the chosen role from
        // session.
        HttpContext.Current.Session["UserType"] = "fasupplier";
        Response.Redirect("Supplier/Requestedauctionpreview.aspx");
        Response.Redirect("Requestedauctionpreview.aspx");
    }
    protected void ibtnbuyer_Click(object sender, ImageClickEventArgs e)
    {

        HttpContext.Current.Session["UserType"] = "fabuyer";
        Response.Redirect("Buyer/Message.aspx");
        Response.Redirect("ViewRegisteredAuctions.aspx");

    }
    protected void CheckBuyerSuuplier()
    {
        if (Session["MemberId"] != null)
        {
            // The session value is parsed as text, so a non-numeric value throws FormatException.
            int memberid = Convert.ToInt32(Session["MemberId"].ToString());
            BusinessLayer.UserLoginn userlogin = new BusinessLayer.UserLoginn();
            userlogin.Memberid = memberid;
            System.Data.DataSet ds = new System.Data.DataSet();
            ds = userlogin.CheckValidBuyerSupplier();
            // Rows in both tables mean both roles apply: UserType combines them, and no redirect
            // follows, so the member stays on this page.
            if (ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0)
            {
                Session["buyerid"] = ds.Tables[0].Rows[0][0].ToString();
                HttpContext.Current.Session["UserType"] = "fabuyer/fasupplier";
            }
            else if (ds.Tables[0].Rows.Count > 0)
            {
                tbbuyer.Visible = true;
                Session["Supplierid"] = ds.Tables[0].Rows[0][0].ToString();
                HttpContext.Current.Session["UserType"] = "fabuyer";
                HttpContext.Current.Session["SupplierUserName"] = Session["UserName"].ToString();
                Response.Redirect("BidderAgreement.aspx");
                Response.Redirect("Homepage.aspx");
            }
            else if (ds.Tables[1].Rows.Count > 0)
            {
                tbsupplier.Visible = true;
                HttpContext.Current.Session["UserType"] = "fasupplier";
                HttpContext.Current.Session["Buyerid"] = memberid;
                HttpContext.Current.Session["BuyerUserName"] = Session["UserName"].ToString();
                Response.Redirect("BuyerPGList.aspx");
            }
            else
                Response.Redirect("~/Index.aspx");
        }
    }
}
