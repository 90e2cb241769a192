/*
 * Creates a new event under a purchasing group. Without "adminid" in session, the user is
 * redirected to the admin login page. On the first load, the description box is emptied. When the
 * query Flag is 1, the query's PurchasinggroupId is stored in session together with Flagpg = 1.
 * Submit reads the group id back from session, inserts the event and alerts the outcome.
 * ImageButton1 reloads the page with Flag=1 for the same group.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Mail;
using System.Data.SqlTypes;
using BusinessLayer;
using DataLayer;

public partial class Forward_Admin_NewEventCreation : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    int memberid;
    private int Pgid;
    private int Flag;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogin.aspx");
        }
        if (!IsPostBack)
        {
            BindEmptyTextBox();
            // The query string must carry Flag; if it is missing, ToString throws.
            Flag = Convert.ToInt32(Request.QueryString["Flag"].ToString());
            if (Flag == 1)
            {
                string PurchasinggroupId = Convert.ToString(Request.QueryString["PurchasinggroupId"]);
                Session["Flagpg"] = 1;
                Session["PurchasinggroupId"] = PurchasinggroupId;
            }
        }
    }
    private void BindEmptyTextBox()
    {
        txtEventdesc.Enabled = true;
        txtEventdesc.Text = string.Empty;
    }
    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        // The insert runs only when the URL has some query string; otherwise the click does
        // nothing.
        if (Request.QueryString.ToString() != string.Empty)
        {
            BusinessLayer.BLNewEventCreation objbltendercreationHfs = new BusinessLayer.BLNewEventCreation();
            // The group id comes from session, not from the URL. Convert.ToString turns a missing
            // session value into an empty string.
            objbltendercreationHfs.PurchasinggroupId = Convert.ToString(Session["PurchasinggroupId"]);
            objbltendercreationHfs.EventDesc = txtEventdesc.Text;
            string strresult = objbltendercreationHfs.InsertEventDetails();
            // The business layer reports success as the string "1"; any other result is treated as
            // a failure.
            if (strresult == "1")
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Event details Inserted successfully.');</script>", false);
            }
            else
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Event details not inserted.');</script>", false);
            }
            // The box is cleared whatever the outcome, ready for the next event.
            ClearControls();
            txtEventdesc.Enabled = true;
        }
    }
    public void ClearControls()
    {
        txtEventdesc.Text = string.Empty;
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string PurchasinggroupId = Convert.ToString(Request.QueryString["PurchasinggroupId"]);
        int Flagpg = Convert.ToInt32(Session["Flagpg"]);
        Response.Redirect("NewEventCreation.aspx?PurchasinggroupId=" + PurchasinggroupId + "&" + "Flag=" + 1);
    }
    /// <summary>
    /// Toggles the sort order in ViewState. A new column starts at ASC. Repeating a column that was
    /// ASC gives DESC, and repeating one that was DESC goes back to ASC. For example, sorting Name
    /// three times gives ASC, DESC, ASC.
    /// </summary>
    private string GetSortDirection(string column)
    {
        string sortDirection = "ASC";
        string sortExpression = ViewState["SortExpression"] as string;
        if (sortExpression != null)
        {
            if (sortExpression == column)
            {
                string lastDirection = ViewState["SortDirection"] as string;
                if ((lastDirection != null) && (lastDirection == "ASC"))
                {
                    sortDirection = "DESC";
                }
            }
        }
        ViewState["SortDirection"] = sortDirection;
        ViewState["SortExpression"] = column;
        return sortDirection;
    } 

    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
