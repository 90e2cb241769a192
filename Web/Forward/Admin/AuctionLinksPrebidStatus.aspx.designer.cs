public partial class Forward_Admin_AuctionLinksPrebidStatus {
    
    /// <summary>grvAucPreBidDetails control.</summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView grvAucPreBidDetails;
    
    /// <summary>Profile property.</summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>ApplicationInstance property.</summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
