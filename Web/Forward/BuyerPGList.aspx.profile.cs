#pragma warning disable 1591

/// <summary>
///Forward_BuyerPGList class.
///</summary>
/// <remarks>
///Auto-generated class.
///</remarks>
[global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.PageInheritsGenerator", "16.0.0.0")]
public partial class Forward_BuyerPGList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    ///Profile property.
    ///</summary>
    /// <remarks>
    ///Auto-generated property.
    ///</remarks>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            // Casts the request's profile to the default profile type, which is the type this page
            // expects to use.
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    ///ApplicationInstance property.
    ///</summary>
    /// <remarks>
    ///Auto-generated property.
    ///</remarks>
    protected ASP.global_asax ApplicationInstance {
        get {
            // Casts the running application to this site's global application class, so its
            // members can be used here.
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    ///grvmmlist control.
    ///</summary>
    /// <remarks>
    ///Auto-generated field.
    ///To modify move field declaration from designer file to code-behind file.
    ///</remarks>
    protected global::System.Web.UI.WebControls.GridView grvmmlist;
}
#pragma warning restore 1591
