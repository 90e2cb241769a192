/*
 * Shows up to five stored photos for the auction named by the AuctionId query string to a
 * logged-in admin. Page_Load sends the request to the logout page when the adminid session value
 * is missing, and otherwise calls GetAucPhotoDetails once, on the first request.
 * GetAucPhotoDetails asks BusinessLayer.AuctionPhotosPreview for the photo rows and first puts a
 * placeholder image on all five image controls. It then fills the image and description controls
 * by row position. Any exception in either method is caught and discarded, so the page renders
 * with whatever had been set before the failure.
 */
using System;
using System.Data;
using AjaxControlToolkit;

public partial class Forward_Admin_AuctionPhotosPreview : System.Web.UI.Page
{
    /// <summary>
    /// One business-layer instance per page request; GetAucPhotoDetails sets its AuctionId before
    /// asking it for rows.
    /// </summary>
    BusinessLayer.AuctionPhotosPreview auctionPhotosPreview = new BusinessLayer.AuctionPhotosPreview();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Loading only on the first request leaves the controls to keep their values through
            // view state on postbacks.
            if (!IsPostBack)
            {
                if (Session["adminid"] == null)
                {
                    Response.Redirect("adminlogout.aspx");
                }
                else
                {
                    GetAucPhotoDetails();
                }
            }
        }
        catch (Exception)
        { }
    }

    public void GetAucPhotoDetails()
    {
        try
        {
            // A request without AuctionId makes ToString throw on null, and the catch below then
            // leaves the page with no photos loaded.
            lblAuctionId.Text = Request.QueryString["AuctionId"].ToString();
            auctionPhotosPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            DataTable dt = new DataTable();
            dt = auctionPhotosPreview.GetAuctionPhotoDetails();
            // Every slot starts with the placeholder, so slots with no matching row keep it. For
            // example, three rows fill ImgPhoto, ImgPhoto1 and ImgPhoto2 and leave ImgPhoto3 and
            // ImgPhoto4 on the placeholder.
            int i; ImgPhoto.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg"); ImgPhoto1.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg"); ImgPhoto2.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg"); ImgPhoto3.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg"); ImgPhoto4.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");

            if (dt.Rows.Count > 0)
            {
                // The loop index picks the slot: row 0 goes to ImgPhoto and also to the larger
                // imgfullview, and rows 1 to 4 go to ImgPhoto1 to ImgPhoto4 with their matching
                // description boxes.
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows.Count > 0)
                    {
                        lblmessage.Visible = false;

                        if (i == 0)
                        {
                            if (dt.Rows[0]["Filename"] != null)
                            {
                                // Filename is passed to ResolveUrl as stored, so an app-relative
                                // path starting with ~ is turned into a path the browser can
                                // request.
                                ImgPhoto.ImageUrl = this.Page.ResolveUrl(dt.Rows[0]["Filename"].ToString());
                                imgfullview.ImageUrl = this.Page.ResolveUrl(dt.Rows[0]["Filename"].ToString());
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
                            if (dt.Rows[i]["Filename"] != null)
                            {
                                ImgPhoto1.ImageUrl = this.Page.ResolveUrl(dt.Rows[i]["Filename"].ToString());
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
                                ImgPhoto2.ImageUrl = this.Page.ResolveUrl(dt.Rows[i]["Filename"].ToString());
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
                                ImgPhoto3.ImageUrl = this.Page.ResolveUrl(dt.Rows[i]["Filename"].ToString());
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
                                ImgPhoto4.ImageUrl = this.Page.ResolveUrl(dt.Rows[i]["Filename"].ToString());
                                txtDescription4.Text = dt.Rows[i]["description"].ToString();
                            }
                            else
                            {
                                ImgPhoto4.ImageUrl = this.Page.ResolveUrl("../Admin/AD_IMAGE/noimage.jpg");
                            }
                        }
                        else
                        {
                            // A sixth or later row shows the message label again and puts the
                            // placeholder back on the first image, replacing what row 0 set.
                            lblmessage.Visible = true;
                            ImgPhoto.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/AD_IMAGE/noimage.jpg");
                        }

                    }
                }
            }
            else
            {
                // When there are no rows, the message is shown and the first image keeps the
                // placeholder.
                lblmessage.Visible = true;
                ImgPhoto.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin/AD_IMAGE/noimage.jpg");
            }
        }
        catch (Exception)
        { }
    }
}
