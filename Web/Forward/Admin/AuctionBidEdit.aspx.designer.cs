public partial class Forward_Admin_AuctionBidEdit {
    
    /// <summary>txtAuctionId control.</summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtAuctionId;
    
    /// <summary>RequiredFieldValidator1 control.</summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    
    /// <summary>ibtnSubmit control.</summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ibtnSubmit;
    
    /// <summary>gvBidEdit control.</summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView gvBidEdit;
    
    /// <summary>ImgBack control.</summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ImgBack;
    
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
    
    /// <summary>Master property.</summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    public new MasterPage_Auction Master {
        get {
            return ((MasterPage_Auction)(base.Master));
        }
    }
}
