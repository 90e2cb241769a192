/*
 * Page class holding only public state: a counter and strings initialized to empty, so reading
 * them before assignment yields an empty string rather than null.
 */
using nce.scripting;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class index_aspx_cs : System.Web.UI.Page
{

    /// <summary>
    /// Starts at zero, the int default.
    /// </summary>
    public int filecount;
    public string strTemp = "";
    public string strPath = "";
    public string strPath1 = "";
    public string strPath2 = "";
    public string strServerName = "";
    public string strPhysicalPath = "";
    public string strFile = "";
    public string strDesc = "";
    public string strFolderDesc = "";
    public string CatName = "";
}
