/*
 * Admin page for editing one event's description and status. On the first load it requires an
 * admin session, takes EventId from the query string, keeps it in session and fills the form from
 * GetEventDetails. The submit handler writes the description and status back through
 * UpdateEventDetails and reports the outcome with an alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using BusinessLayer;


public partial class Forward_Admin_EditEvent : System.Web.UI.Page
{
    /// <summary>
    /// Set only on the first load; as a plain field it does not survive postbacks, so the handlers
    /// read the id from session.
    /// </summary>
    String Eventid;
    #region Properties
    public MasterPage_Auction Master
    {
        get { return (MasterPage_Auction)base.Master; }
    }
    #endregion

    #region "Events"
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
        if (!IsPostBack)
        {
            BindEmptyTextBox();
            Eventid = Convert.ToString(Request.QueryString["EventId"].ToString());
            // Session keys are not case-sensitive, so the handlers' reads of "EventId" find this
            // value.
            Session["Eventid"] = Eventid;
            BindTextbox();
        }
    }
    #endregion

    #region "Methods"
    /// <summary>
    /// Reads the first row of the first table returned; the status list is selected by matching the
    /// stored EventStatus against its item values.
    /// </summary>
    private void BindTextbox()
    {
        BLNewEventCreation objdata = new BLNewEventCreation();
        objdata.EventId = Convert.ToString(Request.QueryString["EventId"].ToString());
        DataSet dataresult = objdata.GetEventDetails();
        LblEventId.Text = dataresult.Tables[0].Rows[0]["EventId"].ToString();
        lblPGName.Text = dataresult.Tables[0].Rows[0]["PGName"].ToString();
        txtEventDesc.Text = dataresult.Tables[0].Rows[0]["EventDescription"].ToString();
        lbldoc.Text = dataresult.Tables[0].Rows[0]["DateOfCreation"].ToString();
        Ddlstatus.SelectedValue = dataresult.Tables[0].Rows[0]["EventStatus"].ToString();
    }
    private void BindEmptyTextBox()
    {      
        txtEventDesc.Enabled = true;
    }
    #endregion

    /// <summary>
    /// Saves only when the request carries a query string. The id comes from session, and the
    /// status is sent as the selected item's text rather than its value. A result of "1" counts as
    /// success; any other value shows the not-updated alert.
    /// </summary>
    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        if (Request.QueryString.ToString() != string.Empty)
        {

            BLNewEventCreation objdata = new BLNewEventCreation();
            objdata.EventId = Convert.ToString(Session["EventId"]);
            objdata.EventDesc = txtEventDesc.Text;
            objdata.EventStatus = Ddlstatus.SelectedItem.Text;
            string result1 = objdata.UpdateEventDetails();
            if (result1 == "1")
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PG details Update successfully.');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PG details not updated.');</script>", false);
            }
            txtEventDesc.Enabled = true;
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
       string Reqeventid = Convert.ToString(Session["EventId"]);
       // Query string keys are not case-sensitive, so "Eventid" is read as EventId; reloading
       // refills the form from the database and drops unsaved edits.
       Response.Redirect("EditEvent.aspx?Eventid=" + Reqeventid);

    }
    #region[SortData]
    /// <summary>
    /// Toggles sort order per column using view state: the first sort on "Name" gives ASC, a second
    /// on "Name" gives DESC, a third gives ASC again, and switching to another column always
    /// restarts at ASC.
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
    #endregion
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
