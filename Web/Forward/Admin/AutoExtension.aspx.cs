/*
 * Lets a signed-in admin view and change a single auto-extension value. On first load, the first
 * cell of the business layer's table fills the text box. Submit converts the box to an integer,
 * sets it on the page's AuctionBidDetails field and calls UpdateAutoextension.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class Forward_Admin_AutoExtension : System.Web.UI.Page
{
    BusinessLayer.AuctionBidDetails auctobid = new BusinessLayer.AuctionBidDetails();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            DataTable dt=new DataTable ();
            dt = auctobid.getAutoextension();
            // Reads row 0, column 0, so an empty result table throws here.
            this.txtAutoExtension.Text = dt.Rows[0][0].ToString();

        }

    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        DataTable dt = new DataTable();

        // Convert.ToInt32 throws FormatException for non-numeric text; nothing catches it, so no
        // update is made.
        auctobid.autoextension = Convert.ToInt32(this.txtAutoExtension.Text);
        auctobid.UpdateAutoextension();
        Response.Write("<script>alert('Auto extension updated sucessfully'); </script>");
    }
    protected void lblBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("AdminPage.aspx");
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
    /// <summary>
    /// Hides the base Master property so page code can reach MasterPage_Auction members without a
    /// cast; the cast throws if the page runs under a different master.
    /// </summary>
    public new MasterPage_Auction Master
   {
       get
       {
           return (MasterPage_Auction)base.Master;
       }
   }

}
