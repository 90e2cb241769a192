using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class MasterPage_MarketMakerMaster : System.Web.UI.MasterPage
{
    /// <summary>
    /// The header is bound on every request. The menu highlight is set only on first load, and view
    /// state keeps it on postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Page.Header.DataBind();

        // First load only - highlight the correct menu item
        if (!IsPostBack)
        {
            HighlightActiveMenu();
        }
    }

    /// <summary>
    /// Highlights the active menu item based on current page.
    /// Reports (Dashboard) is active unless another page matches.
    /// </summary>
    private void HighlightActiveMenu()
    {
        // The match uses only the lower-cased file name, so folder and query string never affect
        // it. For example, "/mm/MarketMaker.aspx?x=1" becomes "marketmaker.aspx".
        string currentPage = Path.GetFileName(Request.Url.AbsolutePath).ToLower();

        // Reset all tabs
        reportsLi.Attributes["class"] = "";
        // All tabs are cleared first so that exactly one ends up marked active.
        misLi.Attributes["class"] = "";
        summaryLi.Attributes["class"] = "";
        logoutLi.Attributes["class"] = "";

        switch (currentPage)
        {
            case "marketmaker.aspx":
                misLi.Attributes["class"] = "active";
                break;

            case "final_dashboard.aspx":
                summaryLi.Attributes["class"] = "active";
                break;

            case "mmlogin.aspx":
                logoutLi.Attributes["class"] = "active";
                break;

            // Any page not listed, including the dashboard, highlights the Reports tab.
            default:
                reportsLi.Attributes["class"] = "active";
                break;
        }
    }
}
