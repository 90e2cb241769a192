/*
 * Shows up to five photos and their descriptions for one auction, named by the AuctionId query
 * value, to a signed-in admin. Page_Load checks Session["uid"] on the first request and redirects
 * to admin.aspx when it is absent. Otherwise it calls GetAucPhotoDetails, which passes the auction
 * id to the auctionPhotosPreview object and fills the image and text slots in row order. The first
 * row also feeds imgfullview, the larger image in pnlfullimage. Both methods catch and discard
 * every exception, so a failure leaves the page with whatever had been set up to that point.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessLayer;
public partial class Forward_Admin_AuctionPhotosPreview : System.Web.UI.Page 
{
    protected Label lblAuctionId;
    protected Image ImgPhoto;
    protected TextBox txtDescription;
    protected Image ImgPhoto1;
    protected TextBox txtDescription1;
    protected Image ImgPhoto2;
    protected TextBox txtDescription2;
    protected Image ImgPhoto3;
    protected TextBox txtDescription3;
    protected Image ImgPhoto4;
    protected TextBox txtDescription4;
    protected Label lblmessage;
    protected Image imgClose;
    protected Image imgfullview;
    protected Panel pnlfullimage;
    protected HtmlForm frm1;

    /// <summary>
    /// Created with each page instance, so its AuctionId is set per request before
    /// GetAuctionPhotoDetails reads it.
    /// </summary>
    BusinessLayer.AuctionPhotosPreview auctionPhotosPreview = new BusinessLayer.AuctionPhotosPreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                if (Session["uid"] == null)
                {
                    Response.Redirect("~/admin.aspx");
                }
                else
                {
                    // If AuctionId is absent from the query string, ToString throws here and the
                    // catch ends the load before the label or any slot is filled.
                    lblAuctionId.Text = Request.QueryString["AuctionId"].ToString();
                    GetAucPhotoDetails();
                }
            }
        }
        catch (Exception)
        {      
                   
        }
    }
    public void GetAucPhotoDetails()
    {
        try
        {
            // The id must be set before the query call below, which reads it from this object.
            auctionPhotosPreview.AuctionId = (Request.QueryString["AuctionId"].ToString());
    
            DataTable dt = new DataTable();
            dt = auctionPhotosPreview.GetAuctionPhotoDetails();
            int i = 0;
            // Every slot starts on the placeholder, so a slot with no matching row keeps it;
            // resolved from this page's folder, ../Admin/AD_IMAGE points at the same file as
            // ~/Forward/Admin/AD_IMAGE.
            ImgPhoto.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
            ImgPhoto1.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
            ImgPhoto2.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
            ImgPhoto3.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
            ImgPhoto4.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
            // Row i fills slot i, so row order decides which photo lands in which box, and rows
            // past index 4 match no branch and are not shown. With no rows the loop never runs,
            // every slot keeps the placeholder and lblmessage keeps its markup visibility.
            for (i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows.Count > 0)
                {
                    // Any row at all hides the no-photos message.
                    lblmessage.Visible = false;                    
                    if (i == 0)
                    {
                        if (dt.Rows[0]["Filename"] != null)
                        {
                            // Filename is stored relative to Forward/Admin, so a value such as
                            // AD_IMAGE/a.jpg becomes ~/Forward/Admin/AD_IMAGE/a.jpg before
                            // ResolveUrl turns it into a root-relative path. Only the first photo
                            // also sets imgfullview.
                            ImgPhoto.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/" + dt.Rows[0]["Filename"].ToString());
                            imgfullview.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/" + dt.Rows[0]["Filename"].ToString());
                            txtDescription.Text = dt.Rows[0]["description"].ToString();
                        }
                        else
                        {
                            ImgPhoto.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/AD_IMAGE/noimage.jpg");
                            imgfullview.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/AD_IMAGE/noimage.jpg");
                        }
                    }

                    else if (i == 1)
                    {
                        // Slots 1 to 4 repeat the row 0 handling but leave imgfullview alone.
                        if (dt.Rows[i]["Filename"] != null)
                        {
                            ImgPhoto1.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/" + dt.Rows[i]["Filename"].ToString());
                            txtDescription1.Text = dt.Rows[i]["description"].ToString();
                        }
                        else
                        {
                            ImgPhoto1.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
                        }
                    }
                    else if (i == 2)
                    {
                        if (dt.Rows[i]["Filename"] != null)
                        {
                            ImgPhoto2.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/" + dt.Rows[i]["Filename"].ToString());
                            txtDescription2.Text = dt.Rows[i]["description"].ToString();
                        }
                        else
                        {
                            ImgPhoto2.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
                        }
                    }
                    else if (i == 3)
                    {
                        if (dt.Rows[i]["Filename"] != null)
                        {
                            ImgPhoto3.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/" + dt.Rows[i]["Filename"].ToString());
                            txtDescription3.Text = dt.Rows[i]["description"].ToString();
                        }
                        else
                        {
                            ImgPhoto3.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
                        }
                    }
                    else if (i == 4)
                    {
                        if (dt.Rows[i]["Filename"] != null)
                        {
                            ImgPhoto4.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/" + dt.Rows[i]["Filename"].ToString());
                            txtDescription4.Text = dt.Rows[i]["description"].ToString();
                        }
                        else
                        {
                            ImgPhoto4.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
                        }
                    }
                  
                }
                else
                {
                    lblmessage.Visible = true;
                    ImgPhoto.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/AD_IMAGE/noimage.jpg");
                    imgfullview.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/AD_IMAGE/noimage.jpg");
                }
            }        
        }
        catch (Exception)
        {          
           
        }
    }
}
