/*
 * Shows the photos of one auction, picked by the AuctionId query value, to a user whose session
 * holds a supplier id. On first load Page_Load checks the session, writes the id into a label and
 * calls GetAucPhotoDetails. GetAucPhotoDetails reads the auction's photo rows and fills one main
 * image and four thumbnails with their descriptions, using a placeholder picture where no row
 * exists. showSlideShow runs a second image query and registers a client script that preloads up
 * to five images and shows the first in the SlideShow image. Every method catches and ignores
 * exceptions, so a failure leaves the controls as far as they had been filled.
 */
using BusinessLayer;
using System;
using System.Data;
using System.Text;

public partial class Forward_Admin_AuctionPhotosPreview : System.Web.UI.Page
{
    /// <summary>
    /// Carries the auction id into the photo query used by GetAucPhotoDetails.
    /// </summary>
    AuctionPhotosPreview auctionPhotosPreview = new AuctionPhotosPreview();
    /// <summary>
    /// Replaced by a new instance inside showSlideShow before it is used.
    /// </summary>
    GetAuctionBiddingDetails getAuctionBiddingDetails = new GetAuctionBiddingDetails();
    protected void Page_Load(object sender, EventArgs e)
    {

        try
        {
            // Only the first request loads data; postbacks do not reload the photos.
            if (!IsPostBack)
            {

                // Without a supplier id in session the user is sent to the index page, and
                // Response.Redirect with one argument ends the request there.
                if (Session["Supplierid"] == null)
                {
                    Response.Redirect("~/index.aspx");
                }
                else
                {
                    // If AuctionId is missing, ToString is called on null and throws, and the
                    // empty catch leaves the page without photos.
                    lblAuctionId.Text = Request.QueryString["AuctionId"].ToString();
                    GetAucPhotoDetails();
                }
            }
        }
        catch (Exception Ex)
        {

        }

    }

    private void showSlideShow()
    {
        try
        {
            // Query string keys match without regard to case, so Auctionid reads the same value as
            // AuctionId in Page_Load.
            getAuctionBiddingDetails = new GetAuctionBiddingDetails();
            getAuctionBiddingDetails.AuctionId = Request.QueryString["Auctionid"].ToString();
            DataTable imgCount = new DataTable();
            imgCount = getAuctionBiddingDetails.getAuctionImages();
            // With no rows, no script is registered and the SlideShow image keeps whatever URL it
            // already has.
            if (imgCount.Rows.Count > 0)
            {
                StringBuilder st = new StringBuilder();
                st.Append("<script language=JavaScript>");
                st.Append("var slideShowSpeed = 5000;var crossFadeDuration = 3;");
                // The count is written as a quoted string, and the script's == tests still match
                // numbers through loose equality, for example '3' == 3.
                st.Append("var Pic = new Array(); var countofimg= '" + imgCount.Rows.Count.ToString() + "'; ");

                // Each branch writes one Pic entry per row for counts 1 to 5, and for any other
                // count Pic stays empty.
                if (imgCount.Rows.Count == 1)
                {
                    st.Append("if (countofimg == 1){");
                    // For example, a row with filename a.jpg in an application rooted at /app
                    // gives Pic[0] = '/app/forward/admin/a.jpg'.
                    st.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[0]["filename"].ToString()) + "'; }");

                }
                else if (imgCount.Rows.Count == 2)
                {
                    st.Append("if (countofimg == 2){");
                    st.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[0]["filename"].ToString()) + "'; ");
                    st.Append("Pic[1] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[1]["filename"].ToString()) + "'; }");
                }
                else if (imgCount.Rows.Count == 3)
                {
                    st.Append("if (countofimg == 3){");
                    st.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[0]["filename"].ToString()) + "'; ");
                    st.Append("Pic[1] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[1]["filename"].ToString()) + "' ;");
                    st.Append("Pic[2] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[2]["filename"].ToString()) + "'; }");
                }
                else if (imgCount.Rows.Count == 4)
                {
                    st.Append("if (countofimg == 4){");
                    st.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[0]["filename"].ToString()) + "'; ");
                    st.Append("Pic[1] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[1]["filename"].ToString()) + "' ;");
                    st.Append("Pic[2] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[2]["filename"].ToString()) + "' ;");
                    st.Append("Pic[3] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[3]["filename"].ToString()) + "'; }");
                }
                else if (imgCount.Rows.Count == 5)
                {
                    st.Append("if (countofimg == 5){");
                    st.Append("Pic[0] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[0]["filename"].ToString()) + "'; ");
                    st.Append("Pic[1] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[1]["filename"].ToString()) + "' ;");
                    st.Append("Pic[2] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[2]["filename"].ToString()) + "' ;");
                    st.Append("Pic[3] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[3]["filename"].ToString()) + "' ;");
                    st.Append("Pic[4] ='" + this.Page.ResolveUrl("~/forward/admin/" + imgCount.Rows[4]["filename"].ToString()) + "'; }");
                }

                st.Append("document.images.SlideShow.style.filter = 'blendTrans(duration=2)';");
                // This assignment overwrites the filter string set on the line above.
                st.Append("document.images.SlideShow.style.filter = 'blendTrans(duration=crossFadeDuration)';");
                // Preloads every Pic URL into Image objects, shows index 0 in the SlideShow
                // element and advances j; with one picture, p = 1 gives j = 1 > 0, so j wraps back
                // to 0.
                st.Append(" var t;var j = 0; var p = Pic.length; var preLoad = new Array(); for (i = 0; i < p; i++) {preLoad[i] = new Image();preLoad[i].src = Pic[i]; } document.images.SlideShow.src =preLoad[j].src ; j = j + 1;if (j > (p - 1)) j = 0;");
                // Schedules a call to runSlideShow after slideShowSpeed, which is 5000
                // milliseconds.
                st.Append("t = setTimeout('runSlideShow()', slideShowSpeed);");
                st.Append("  </script>");
                // addScriptTags is false because the builder already wraps the code in script
                // tags, and a second registration with the same type and key in one request is
                // ignored.
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "onload", st.ToString(), false);
            }
        }
        catch (Exception Ex)
        {

        }
    }

    /// <summary>
    /// Maps row 0 to the SlideShow and imgfullview images and txtDescription, and rows 1 to 4 to
    /// ImgPhoto1 to ImgPhoto4 with txtDescription1 to txtDescription4, so rows past index 4 are
    /// ignored.
    /// </summary>
    public void GetAucPhotoDetails()
    {
        try
        {
            auctionPhotosPreview.AuctionId = Request.QueryString["AuctionId"].ToString();
            DataTable dtPhotos = new DataTable();
            dtPhotos = auctionPhotosPreview.GetAuctionPhotoDetails();
            int iCount = 0;
            // Every image starts at the placeholder so slots without a matching row still show it;
            // for example, with two rows ImgPhoto2 to ImgPhoto4 keep noimage.jpg.
            SlideShow.ImageUrl = this.Page.ResolveUrl("../Admin" + "/AD_IMAGE/noimage.jpg");
            ImgPhoto1.ImageUrl = this.Page.ResolveUrl("../Admin" + "/AD_IMAGE/noimage.jpg");
            ImgPhoto2.ImageUrl = this.Page.ResolveUrl("../Admin" + "/AD_IMAGE/noimage.jpg");
            ImgPhoto3.ImageUrl = this.Page.ResolveUrl("../Admin" + "/AD_IMAGE/noimage.jpg");
            ImgPhoto4.ImageUrl = this.Page.ResolveUrl("../Admin" + "/AD_IMAGE/noimage.jpg");

            for (iCount = 0; iCount < dtPhotos.Rows.Count; iCount++)
            {
                if (dtPhotos.Rows.Count > 0)
                {
                    // The message label is hidden as soon as any row exists.
                    lblmessage.Visible = false;
                    if (iCount == 0)
                    {
                        // The test checks the cell object for null, and when it is null both main
                        // images use the placeholder resolved from the application root.
                        if (dtPhotos.Rows[0]["Filename"] != null)
                        {
                            // Row 0 drives both the SlideShow image and the larger imgfullview, so
                            // in this branch they show the same file.
                            SlideShow.ImageUrl = this.Page.ResolveUrl("../Admin" + "/" + dtPhotos.Rows[0]["Filename"].ToString());
                            imgfullview.ImageUrl = this.Page.ResolveUrl("../Admin" + "/" + dtPhotos.Rows[0]["Filename"].ToString());
                            txtDescription.Text = dtPhotos.Rows[0]["description"].ToString();
                        }
                        else
                        {
                            SlideShow.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin" + "/AD_IMAGE/noimage.jpg");
                            imgfullview.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin" + "/AD_IMAGE/noimage.jpg");
                        }
                    }
                    else if (iCount == 1)
                    {
                        // Same pattern as row 0, but each later row fills only one thumbnail and
                        // its description box.
                        if (dtPhotos.Rows[iCount]["Filename"] != null)
                        {
                            ImgPhoto1.ImageUrl = this.Page.ResolveUrl("../Admin" + "/" + dtPhotos.Rows[iCount]["Filename"].ToString());
                            txtDescription1.Text = dtPhotos.Rows[iCount]["description"].ToString();
                        }
                        else
                        {
                            ImgPhoto1.ImageUrl = this.Page.ResolveUrl("../Admin" + "/AD_IMAGE/noimage.jpg");
                        }
                    }
                    else if (iCount == 2)
                    {
                        if (dtPhotos.Rows[iCount]["Filename"] != null)
                        {
                            ImgPhoto2.ImageUrl = this.Page.ResolveUrl("../Admin" + "/" + dtPhotos.Rows[iCount]["Filename"].ToString());
                            txtDescription2.Text = dtPhotos.Rows[iCount]["description"].ToString();
                        }
                        else
                        {
                            ImgPhoto2.ImageUrl = this.Page.ResolveUrl("../Admin" + "/AD_IMAGE/noimage.jpg");
                        }
                    }
                    else if (iCount == 3)
                    {
                        if (dtPhotos.Rows[iCount]["Filename"] != null)
                        {
                            ImgPhoto3.ImageUrl = this.Page.ResolveUrl("../Admin" + "/" + dtPhotos.Rows[iCount]["Filename"].ToString());
                            txtDescription3.Text = dtPhotos.Rows[iCount]["description"].ToString();
                        }
                        else
                        {
                            ImgPhoto3.ImageUrl = this.Page.ResolveUrl("../Admin" + "/AD_IMAGE/noimage.jpg");
                        }
                    }
                    else if (iCount == 4)
                    {
                        if (dtPhotos.Rows[iCount]["Filename"] != null)
                        {
                            ImgPhoto4.ImageUrl = this.Page.ResolveUrl("../Admin" + "/" + dtPhotos.Rows[iCount]["Filename"].ToString());
                            txtDescription4.Text = dtPhotos.Rows[iCount]["description"].ToString();
                        }
                        else
                        {
                            ImgPhoto4.ImageUrl = this.Page.ResolveUrl("../Admin" + "/AD_IMAGE/noimage.jpg");
                        }
                    }
                }
                else
                {
                    lblmessage.Visible = true;
                    SlideShow.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin" + "/AD_IMAGE/noimage.jpg");
                    imgfullview.ImageUrl = this.Page.ResolveUrl("~/Forward/Admin" + "/AD_IMAGE/noimage.jpg");
                }
            }
        }
        catch (Exception Ex)
        {

        }
    }
}
