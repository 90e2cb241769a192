/// <summary>
/// Shows one auction's item and tax details for the AuctionId in the query string, and handles the
/// modify, photo and withdraw actions for it. On first load BindauctionItemDetails fills the labels
/// and the tax grid and keeps the item name, description and start time in ViewState. The withdraw
/// path, AuctionDeletion, calls SendMails for each registered buyer and then SendMailToSeller,
/// which reads those ViewState values back on the postback. Page_Load checks for an admin session
/// and swallows any error. The buttons have handlers with both EventArgs and ImageClickEventArgs
/// signatures; the plain one deletes and the image one modifies.
/// </summary>
public class Forward_Admin_AuctionDetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// Shared by every lookup on the page. Each method sets AuctionId before calling, except
    /// GetAuctionBuyersCount, which uses whatever is already set.
    /// </summary>
    private BusinessLayer.AuctionItemDetailsPreview auctionItemDetailsPreview = new BusinessLayer.AuctionItemDetailsPreview();
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager;
    protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblSellerName;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.TextBox TxtDescription;
    protected global::System.Web.UI.WebControls.LinkButton lnkphoto;
    protected global::System.Web.UI.WebControls.Label lblItemCategory;
    protected global::System.Web.UI.WebControls.Label lblUseOfItem;
    protected global::System.Web.UI.WebControls.Label lblLocation;
    protected global::System.Web.UI.WebControls.Label lblSize;
    protected global::System.Web.UI.WebControls.Label lblWeight;
    protected global::System.Web.UI.WebControls.Label lblQuantity;
    protected global::System.Web.UI.WebControls.Label lblUnitOfMeasurement;
    protected global::System.Web.UI.WebControls.Label lblReservePrice;
    protected global::System.Web.UI.WebControls.Label lblOpeningBid;
    protected global::System.Web.UI.WebControls.Label lblBidIncrement;
    protected global::System.Web.UI.WebControls.GridView grvAucTaxDetails;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Typed access to the request's profile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Typed access to the application object for this request.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, System.EventArgs e) {
        try {
            // There is no return after the redirect. Response.Redirect with one argument ends the
            // response itself, so the binds below are not reached.
            if ((this.Session["adminid"] == null)) {
                this.Response.Redirect("adminlogout.aspx");
            }
            if ((!this.IsPostBack)) {
                // Runs after BindauctionItemDetails, so AuctionId is already set on the shared
                // object.
                this.BindauctionItemDetails();
                this.GetAuctionBuyersCount();
            }
        }
        catch (System.Exception ex) {
        }
    }

    public void GetAuctionBuyersCount() {
        System.Data.DataTable dt = new System.Data.DataTable();
        dt = this.auctionItemDetailsPreview.GetAuctionBuyersCount();
    }

    /// <summary>
    /// Needs the AuctionId query value. When the auction has no row, the labels stay empty and the
    /// ViewState values are not set, but the tax grid is still bound.
    /// </summary>
    public void BindauctionItemDetails() {
        this.auctionItemDetailsPreview.AuctionId = this.Request.QueryString["AuctionId"].ToString();
        System.Data.DataTable dt = new System.Data.DataTable();
        dt = this.auctionItemDetailsPreview.BindAAuctionItemDetails();
        // The query value is HTML-encoded before it is shown.
        this.lblAuctionId.Text = System.Web.HttpUtility.HtmlEncode(this.Request.QueryString["AuctionId"].ToString());
        if ((dt.Rows.Count > 0)) {
            this.lblSellerName.Text = dt.Rows[0]["icname"].ToString();
            this.lblDescription.Text = dt.Rows[0]["Description"].ToString();
            this.ViewState["ItemName"] = dt.Rows[0]["ItemName"].ToString();
            this.ViewState["Description"] = dt.Rows[0]["Description"].ToString();
            this.ViewState["StartTime"] = dt.Rows[0]["StartTime"].ToString();
            this.lblItemCategory.Text = dt.Rows[0]["SubCatDesc"].ToString();
            // ItemUse is trimmed before the comparison. Any value other than "Y", including empty,
            // shows "NO".
            if ((dt.Rows[0]["ItemUse"].ToString().Trim() == "Y")) {
                this.lblUseOfItem.Text = "YES";
            }
            else {
                this.lblUseOfItem.Text = "NO";
            }
            this.lblLocation.Text = dt.Rows[0]["Location"].ToString();
            this.lblSize.Text = dt.Rows[0]["Size"].ToString();
            this.lblWeight.Text = dt.Rows[0]["Weight"].ToString();
            this.lblQuantity.Text = dt.Rows[0]["Quantity"].ToString();
            this.lblUnitOfMeasurement.Text = dt.Rows[0]["UnitOfMeasurement"].ToString();
            this.lblReservePrice.Text = dt.Rows[0]["ReservePrice"].ToString();
            this.lblOpeningBid.Text = dt.Rows[0]["OpeningPrice"].ToString();
            this.lblBidIncrement.Text = dt.Rows[0]["BidIncrement"].ToString();
        }
        // Uses the AuctionId set above, so the tax rows belong to the same auction.
        System.Data.DataTable taxdt = new System.Data.DataTable();
        taxdt = this.auctionItemDetailsPreview.BindAAuctionTaxDetails();
        this.grvAucTaxDetails.DataSource = taxdt;
        this.grvAucTaxDetails.DataBind();
    }

    protected void btnModify_Click(object sender, System.EventArgs e) {

    }

    /// <summary>
    /// Any error from the withdraw steps is rethrown to the page, unlike in Page_Load.
    /// </summary>
    protected void btnDelete_Click(object sender, System.EventArgs e) {
        try {
            this.AuctionDeletion();
        }
        catch (System.Exception ex) {
            throw;
        }
    }

    /// <summary>
    /// Mails every buyer row returned for the auction, then mails the seller once. The seller is
    /// mailed even when there are no buyers.
    /// </summary>
    public void AuctionDeletion() {
        System.Data.DataTable dt2 = new System.Data.DataTable();
        this.auctionItemDetailsPreview.AuctionId = this.Request.QueryString["AuctionId"].ToString();
        dt2 = this.auctionItemDetailsPreview.GetAuctionBuyersIDS();
        if ((dt2.Rows.Count > 0)) {
            for (int i = 0; (i < dt2.Rows.Count); i = (i + 1)) {
                this.SendMails(dt2.Rows[i]["EMailAddress"].ToString(), dt2.Rows[i]["Username"].ToString(), dt2.Rows[i]["ICNAME"].ToString());
            }
        }
        // Sends the withdrawal notice to the seller of the auction in the query string.
        this.SendMailToSeller(this.Request.QueryString["AuctionId"].ToString());
    }

    /// <summary>
    /// Reads ViewState["ItemName"] and ViewState["Description"], so a row must have been found on
    /// the first load.
    /// </summary>
    public void SendMailToSeller(string AuctionId) {
        BussinessLayer.SendMail sendmail = new BussinessLayer.SendMail();
        string body1;
        System.Data.DataTable dt1 = new System.Data.DataTable();
        this.auctionItemDetailsPreview.AuctionId = AuctionId;
        dt1 = this.auctionItemDetailsPreview.GetAuctionSellerDetails();
        if ((dt1.Rows.Count > 0)) {
            // The body combines the seller's user name and name with the auction ID and the item
            // name and description kept in ViewState.
            body1 = sendmail.GetMailSellerBodyWithNoImg(dt1.Rows[0]["UserName"].ToString(), this.Request.QueryString["AuctionId"].ToString(), dt1.Rows[0]["ICNAME"].ToString(), this.ViewState["ItemName"].ToString(), this.ViewState["Description"].ToString()).ToString();
            sendmail.sendNoImgEmail(dt1.Rows[0]["EMailAddress"].ToString(), "auctionadmin@mail.example", "", body1, "Auction withdrawn");
        }
    }

    public void ImpMailWithImages(string ItemName, string StartTime, string IELoginName, string Username) {
    }

    public void SendMails(string EmailId, string UserName, string ICNAME) {
    }

    /// <summary>
    /// Opens the update page for the same auction ID.
    /// </summary>
    protected void btnModify_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
        this.Response.Redirect(("AuctionItemDetailsUpdate.aspx?AuctionId=" + this.Request.QueryString["AuctionId"].ToString()));
    }

    protected void btnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
    }

    /// <summary>
    /// The query key is spelled "Auctionid" here; it is passed to the photos page as the same
    /// value.
    /// </summary>
    protected void lnkphoto_Click(object sender, System.EventArgs e) {
        this.Response.Redirect(("AuctionPhotosPreview.aspx?Auctionid=" + this.Request.QueryString["AuctionId"].ToString()));
    }
}
