/*
 * Lets an admin delete the photos of one auction. On first load, Page_Load sends visitors without
 * an "adminid" session value to adminlogout.aspx. The submit handler checks that value again,
 * passes the typed auction ID to an AuctionPhotosPreview instance, and shows a browser alert after
 * DeletePhotos returns.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using BusinessLayer;

public class Forward_Admin_DeletePhoto : System.Web.UI.Page
{
    protected TextBox txtAuctionId;
    protected Button btnSubmit;

    #region Button Events
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        // Blank input does nothing: there is no deletion and no alert. The text is passed on
        // unparsed, and AuctionId has to be set before DeletePhotos runs.
        if (txtAuctionId.Text != "")
        {
            auctionPhotosPreview.AuctionId = txtAuctionId.Text;
            auctionPhotosPreview.DeletePhotos();
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Photos Deleted Sucessfully');</script>", false);
        }
    }
    #endregion
    //Do not change this private variable 'auctionPhotosPreview' into property
    private AuctionPhotosPreview auctionPhotosPreview = new AuctionPhotosPreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                //Retreiving value(s) from Session
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                }
            }
        }
        catch (Exception exc)
        {
        }
    }
}
