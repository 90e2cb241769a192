public partial class Forward_Admin_AuctionPhotosPreview
{
    protected global::System.Web.UI.WebControls.Image ImgPhoto;
    protected global::System.Web.UI.WebControls.Image ImgPhoto1;
    protected global::System.Web.UI.WebControls.Image ImgPhoto2;
    protected global::System.Web.UI.WebControls.Image ImgPhoto3;
    protected global::System.Web.UI.WebControls.Image ImgPhoto4;
    protected global::System.Web.UI.WebControls.Image imgfullview;
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblmessage;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.TextBox txtDescription1;
    protected global::System.Web.UI.WebControls.TextBox txtDescription2;
    protected global::System.Web.UI.WebControls.TextBox txtDescription3;
    protected global::System.Web.UI.WebControls.TextBox txtDescription4;
}
