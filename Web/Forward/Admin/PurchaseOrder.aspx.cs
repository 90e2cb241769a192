/*
 * Fills the purchase order labels once, on first load, from the first row returned by
 * GetPurchaseOrder. This happens only after the admin session check passes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_PurchaseOrder : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            GetPurchaseOrder();
        }
    }
    private void GetPurchaseOrder()
    {
        BusinessLayer.BLPostOnlineLinks objpurchase = new BusinessLayer.BLPostOnlineLinks();
        System.Data.DataTable dtb = new System.Data.DataTable();
        // The auction id is a fixed literal, so every visit shows the same order.
        objpurchase.AucId = "A09030002";
        dtb = objpurchase.GetPurchaseOrder();
        // Only row 0 is read. An empty result throws IndexOutOfRangeException, which this method
        // does not catch.
        lblaucdate1.Text = dtb.Rows[0]["starttime"].ToString();
        lblCustomerName.Text = dtb.Rows[0]["ICName"].ToString();
        lbladdress.Text = dtb.Rows[0]["address1"].ToString();
        lblKindAttn.Text = dtb.Rows[0]["address2"].ToString();
        lblcity.Text = dtb.Rows[0]["city"].ToString();
        lblpin.Text = dtb.Rows[0]["pinzipcode"].ToString();
        lblState.Text = dtb.Rows[0]["statename"].ToString();
        lblcountry.Text = dtb.Rows[0]["countryname"].ToString();
        lblsub1.Text = dtb.Rows[0]["AuctionId"].ToString();
        // starttime fills both lblaucdate1 and lblsub2.
        lblsub2.Text = dtb.Rows[0]["starttime"].ToString();
        lbldescmatrial.Text = dtb.Rows[0]["description"].ToString();
        lblQty.Text = dtb.Rows[0]["quantity"].ToString();
        


    }
}
