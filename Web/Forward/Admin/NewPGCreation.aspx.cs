/*
 * Creates and edits PG logins for one member and lists that member's existing PGs in a sortable,
 * paged grid. On first load the query string picks the mode: Flag 1 prepares an insert, and Flag 0
 * loads an existing PG into the form for update. The mode, member id and PG id are then kept in
 * Session so that later postbacks can use them. ibtnsubmit_Click sends the form through
 * InsertUpdatePGDetails and rebinds. BindGrid caches the grid's table in Session for the sorting
 * handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using DataLayer;
using BusinessLayer;

public partial class Forward_Admin_NewPGCreation : System.Web.UI.Page
{
    /// <summary>
    /// These fields hold query string values for the current request only; anything needed on a
    /// postback is copied into Session.
    /// </summary>
    private int memberid;
    private int Pgid;
    private int Flag;
    #region Life Cycle Methods : Page_Load, BindTextbox
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing admin session sends the user to the login page.
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogin.aspx");
        }
        if (!IsPostBack)
        {
            BindEmptyTextBox();
            // Convert.ToInt32 turns a missing Flag parameter into 0, so Flag alone cannot tell
            // update apart from no mode. The update branch below therefore also checks that the
            // parameter exists.
            Flag = Convert.ToInt32(Request.QueryString["Flag"]);
            if (Flag == 1)
            {
                // Insert mode records the member the new PG will belong to.
                memberid = Convert.ToInt32(Request.QueryString["memberid"].ToString());
                Session["Flagpg"] = 1;//for Inserting a New Pg
                Session["memberid"] = memberid;
            }

            // For Updation
            else if (Flag == 0 && Request.QueryString["Flag"] != null)
            {
                Session["Flagpg"] = 0;//for Updating a Pg
                // In update mode the PG id arrives as the memid parameter.
                Pgid = Convert.ToInt32(Request.QueryString["memid"].ToString());
                memberid = Convert.ToInt32(Request.QueryString["memberid"].ToString());
                Session["memberid"] = memberid;
                Session["Pgid"] = Pgid;
                BindTextbox();
            }

            // To Bind Grid
            BindGrid();

            if (Request.QueryString.ToString() != string.Empty)
            {               
                BindGrid();
            }
            else
            {                
                BindGrid();                
            }


        }
    }

    private void BindTextbox()
    {
        // Loads the PG identified by the member id and PG id fields, taking every value from the
        // first row of the first table returned.
        BLNewPGCreation blNewPGCreation = new BLNewPGCreation();
        blNewPGCreation.memberid = memberid;
        blNewPGCreation.PGid = Pgid;
        DataSet ds = blNewPGCreation.GetPGDetails();
        txtloginid.Text = ds.Tables[0].Rows[0]["Login"].ToString();
        txtloginid.Enabled = true;           
        txtname.Text = ds.Tables[0].Rows[0]["PGName"].ToString();
        txtname.Enabled = true;
        trdoc.Visible = true;         
        lbldoc.Text = ds.Tables[0].Rows[0]["DateOfCreation"].ToString();
        lbldoc.Text = ds.Tables[0].Rows[0]["DateOfCreation"].ToString();
        // The password boxes are cleared in both Text and the value attribute, so no password is
        // written into the page.
        txtpassword.Text = string.Empty;
        txtconfirmpass.Text = string.Empty;
        txtpassword.Attributes["value"] = string.Empty;
        txtconfirmpass.Attributes["value"] = string.Empty;
        // The stored password is kept in Session so that an update submitted with a blank password
        // can reuse it.
        Session["currentpass"] = ds.Tables[0].Rows[0]["Password"].ToString();
        
    }
    #endregion

    private void BindEmptyTextBox()
    {
        // Puts the form in its insert state: empty fields, the creation-date row hidden and both
        // password cells shown.
        txtloginid.Enabled = true;
        txtloginid.Text = string.Empty;
        txtname.Text = string.Empty;       
        trdoc.Visible = false;
        lbldoc.Text = string.Empty;
        lbldoc.Text = string.Empty;
        txtpassword.Text = string.Empty;
        txtconfirmpass.Text = string.Empty;
        tdconfirmpass.Visible = true;
        tdpassword.Visible = true;
    }

    
    
    protected void itbnchangepass_Click(object sender, ImageClickEventArgs e)
    {
        // Only reveals the password cells; nothing is saved until submit.
        tdconfirmpass.Visible = true;
        tdpassword.Visible = true;        
    }

    #region Insertion and Updation of Details of PG
    protected void ibtnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        // The submit does nothing when the page URL has no query string.
        if (Request.QueryString.ToString() != string.Empty)
        {
            BLNewPGCreation blNewPGCreation = new BLNewPGCreation();
            blNewPGCreation.Flag = Convert.ToInt32(Session["Flagpg"]);
            blNewPGCreation.memberid = Convert.ToInt32(Session["memberid"]);
            // Spaces are removed anywhere in the login id, not only at the ends, so " ab c "
            // becomes "abc".
            blNewPGCreation.PGLogPGLoginid = txtloginid.Text.Trim().Replace(" ", "");
            blNewPGCreation.PGName = txtname.Text.Trim();
            // The password is taken from the confirm box only, with its spaces removed the same
            // way.
            blNewPGCreation.PGpassword = txtconfirmpass.Text.Trim().Replace(" ", "");
            // For an update the PG id comes from Session, and a blank password falls back to the
            // stored current one, so the password stays unchanged.
            if (Convert.ToInt32(Session["Flagpg"]) == 0)
            {
                blNewPGCreation.PGid = Convert.ToInt32(Session["Pgid"]);
                if (blNewPGCreation.PGpassword == string.Empty)
                {
                    blNewPGCreation.PGpassword = Convert.ToString(Session["currentpass"]);
                }
            }
            trdoc.Visible = false;        
            string strvalidate = blNewPGCreation.InsertUpdatePGDetails();
            // InsertUpdatePGDetails answers "1" after an insert, "2" after an update, and anything
            // else on failure.
            if (strvalidate == "1")
            {
                BindGrid();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PG details Inserted successfully.');</script>", false);
            }
            else if (strvalidate == "2")
            {
                BindGrid();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PG details updated successfully.');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('PG details not updated.');</script>", false);
            }
            // The form is cleared and the grid rebound whatever the outcome, so a failed attempt
            // also loses the typed values.
            ClearControls();
            BindGrid();
            txtloginid.Enabled = true;
            txtpassword.Attributes["value"] = string.Empty;
            txtconfirmpass.Attributes["value"] = string.Empty;
        }
    }
    #endregion

    #region Binding Methods : BingGrid, ClearControls
    /// <summary>
    /// Binds the Grid
    /// </summary>
    public void BindGrid()
    {
        txtloginid.Text.Trim();
        BLNewPGCreation blNewPGCreation = new BLNewPGCreation();
        blNewPGCreation.PGLoginid = "";
        // The member id must already be in Session, set by this request or an earlier one. If the
        // entry is missing, ToString fails.
        blNewPGCreation.memberid = Convert.ToInt32(Session["memberid"].ToString());
        DataSet ds = blNewPGCreation.GetPGList();
        grvmmlist.DataSource = ds.Tables[0];
        grvmmlist.DataBind();
        // The bound table is cached so that sorting can reorder it without another query.
        Session["TaskTable"] = ds.Tables[0];
    }
    /// <summary>
    /// Clears all the Text Boxes
    /// </summary>
    public void ClearControls()
    {
        txtloginid.Text = string.Empty;
        txtconfirmpass.Text = string.Empty;
        txtname.Text = string.Empty;
        txtpassword.Text = string.Empty;
    }

    #endregion
    /// <summary>
    /// Grid Page Indexchanging
    /// </summary>
    protected void grvmmlist_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grvmmlist.PageIndex = e.NewPageIndex;
        BindGrid();
    }

    protected void ibtnchangepass_Click(object sender, ImageClickEventArgs e)
    {
        tdconfirmpass.Visible = true;
        tdpassword.Visible = true;
    }
    /// <summary>
    /// For inserting PG for Same Member
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        int memid = Convert.ToInt32(Session["memid"]);
        int memberid1 = Convert.ToInt32(Session["memberid"]);
        int Flagpg = Convert.ToInt32(Session["Flagpg"]);
        // Redirects to this page with Flag 1, so Page_Load starts a new insert for the same
        // member.
        Response.Redirect("NewPGCreation.aspx?memberid=" + memberid1 + "&Flag=" + 1);
    }

    protected void grvmmlist_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Sorting works only on the table cached by BindGrid. If that Session entry is gone, the
        // click is ignored.
        DataTable dataTable = Session["TaskTable"] as DataTable;
        if (dataTable != null)
        {
            dataTable.DefaultView.Sort = e.SortExpression + " " + GetSortDirection(e.SortExpression);
            grvmmlist.DataSource = dataTable.DefaultView;
            grvmmlist.DataBind();
        }
    }

    /// <summary>
    /// Toggles the direction per column using ViewState. The first click on PGName gives ASC, a
    /// second gives DESC and a third gives ASC again; switching to another column restarts at ASC.
    /// </summary>
    private string GetSortDirection(string column)
    {
        string sortDirection = "ASC";
        string sortExpression = ViewState["SortExpression"] as string;
        if (sortExpression != null && sortExpression == column)
        {
            string lastDirection = ViewState["SortDirection"] as string;
            if ((lastDirection != null) && (lastDirection == "ASC")) sortDirection = "DESC";
        }
        // Both values are saved for the next sort click on this page.
        ViewState["SortDirection"] = sortDirection;
        ViewState["SortExpression"] = column;
        return sortDirection;
    }
    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }

    protected void ibtnAddMore_Click(object sender, EventArgs e)
    {
        // Passes the current member on to the buyer detail page as memid.
        Response.Redirect("buyerDetail.aspx?memid=" + Session["memberid"].ToString());
    }
}
