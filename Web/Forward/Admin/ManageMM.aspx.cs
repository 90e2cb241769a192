/*
 * Admin page for adding, editing, listing and deleting market makers through
 * BusinessLayer.BLManageMM. The query string sets the mode: when any query string is present,
 * Page_Load loads the record named by "mmid" into the form and locks the login id; otherwise it
 * shows an empty add form. ibtnsubmit_Click makes the same split, updating in edit mode and, in
 * add mode, inserting only after an availability check. LoadMarketmakers binds the grid and keeps
 * its table in Session["TaskTable"], which grvmmlist_Sorting re-sorts in place, while
 * GetSortDirection keeps the last column and direction in ViewState.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Management;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Services;
    using System.Web.Security;
    using System.Web.Profile;
    
    /// <summary>
    /// IRequiresSessionState gives the page read-write session state, which Session["adminid"],
    /// Session["currentpass"] and Session["TaskTable"] depend on.
    /// </summary>
    public class Forward_Admin_ManageMM : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.WebControls.TextBox txtloginid;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvloginid;
        
        protected System.Web.UI.WebControls.LinkButton lbtnavailable;
        
        protected System.Web.UI.WebControls.TextBox txtname;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvname;
        
        protected System.Web.UI.WebControls.TextBox txtadditionalinfo;
        
        protected System.Web.UI.WebControls.TextBox txtemailid;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvemail;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator regexemailid;
        
        protected System.Web.UI.WebControls.Label lbldoc;
        
        protected System.Web.UI.HtmlControls.HtmlTableRow trdoc;
        
        protected System.Web.UI.WebControls.TextBox txtpassword;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvpass;
        
        protected System.Web.UI.HtmlControls.HtmlTableRow tdpassword;
        
        protected System.Web.UI.WebControls.TextBox txtconfirmpass;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvconfpass;
        
        protected System.Web.UI.WebControls.CompareValidator cvalpass;
        
        protected System.Web.UI.HtmlControls.HtmlTableRow tdconfirmpass;
        
        protected System.Web.UI.WebControls.ImageButton ibtnsubmit;
        
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        
        protected System.Web.UI.WebControls.GridView grvmmlist;
        
        protected System.Web.UI.WebControls.ImageButton ImgBack;
        
        /// <summary>
        /// Typed wrappers over the context's profile, application instance and master page; they
        /// hide the base members with new so page code gets the concrete types without casting.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public new MasterPage_Auction Master {
            get {
                return ((MasterPage_Auction)(base.Master));
            }
        }
        
        /// <summary>
        /// Setup runs only on the first request; on postbacks the controls keep their state from
        /// ViewState, so clicking a button does not reset the form.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            if ((this.IsPostBack == false)) {
                if ((this.Session["adminid"] == null)) {
                    // Response.Redirect with one argument ends the response, so the rest of the
                    // setup does not run for a request without an admin session.
                    this.Response.Redirect("adminlogout.aspx");
                }
                // Edit mode is chosen only because the query string is non-empty, so an edit link
                // must carry an integer mmid; for example "?mmid=12" parses to 12.
                if ((this.Request.QueryString.ToString() != string.Empty)) {
                    // The availability link is hidden because the login id cannot be changed while
                    // editing.
                    this.lbtnavailable.Visible = false;
                    int mmid = System.Convert.ToInt32(this.Request.QueryString["mmid"].ToString());
                    BusinessLayer.BLManageMM blmanagemm = new BusinessLayer.BLManageMM();
                    blmanagemm.MMid = mmid;
                    System.Data.DataSet ds = blmanagemm.GetMarketmakersDetails();
                    // The form is filled only when the lookup returns a row; with zero rows the
                    // controls stay as rendered, but the grid is still loaded below.
                    if ((ds.Tables[0].Rows.Count > 0)) {
                        this.txtloginid.Text = ds.Tables[0].Rows[0]["LoginName"].ToString();
                        this.txtloginid.Enabled = false;
                        this.txtname.Text = ds.Tables[0].Rows[0]["MMName"].ToString();
                        this.txtadditionalinfo.Text = ds.Tables[0].Rows[0]["AdditionalInformation"].ToString();
                        this.trdoc.Visible = true;
                        this.lbldoc.Text = ds.Tables[0].Rows[0]["DateOfCreation"].ToString();
                        this.lbldoc.Text = ds.Tables[0].Rows[0]["DateOfCreation"].ToString();
                        // The password boxes start blank and their required validators are
                        // switched off, so the admin may leave the password empty while editing.
                        // The stored password goes into Session["currentpass"] so ibtnsubmit_Click
                        // can send it back unchanged.
                        this.txtpassword.Text = string.Empty;
                        this.txtconfirmpass.Text = string.Empty;
                        this.txtemailid.Text = ds.Tables[0].Rows[0]["ieEmailAddress"].ToString();
                        this.rfvpass.Enabled = false;
                        this.rfvconfpass.Enabled = false;
                        this.Session["currentpass"] = ds.Tables[0].Rows[0]["Password"].ToString();
                    }
                    // LoadMarketmakers reads txtloginid, so in edit mode it passes the loaded
                    // login name to GetMarketmakersList as MMLoginid.
                    this.LoadMarketmakers();
                }
                else {
                    this.LoadMarketmakers();
                    this.txtloginid.Enabled = true;
                    this.lbtnavailable.Visible = true;
                    this.txtloginid.Text = string.Empty;
                    this.txtname.Text = string.Empty;
                    this.txtadditionalinfo.Text = string.Empty;
                    this.trdoc.Visible = false;
                    this.lbldoc.Text = string.Empty;
                    this.lbldoc.Text = string.Empty;
                    this.txtpassword.Text = string.Empty;
                    this.txtconfirmpass.Text = string.Empty;
                    this.txtemailid.Text = string.Empty;
                    // The password rows are shown so that a new market maker is given a password.
                    this.tdconfirmpass.Visible = true;
                    this.tdpassword.Visible = true;
                }
            }
        }
        
        /// <summary>
        /// Reveals the password rows. ibtnchangepass_Click further down has the same body.
        /// </summary>
        protected void itbnchangepass_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.tdconfirmpass.Visible = true;
            this.tdpassword.Visible = true;
        }
        
        protected void ibtnsubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            // Uses the same non-empty query string test as Page_Load to decide between update and
            // insert.
            if ((this.Request.QueryString.ToString() != string.Empty)) {
                BusinessLayer.BLManageMM blmanagemmdocedit = new BusinessLayer.BLManageMM();
                blmanagemmdocedit.MMName = this.txtname.Text.Trim();
                blmanagemmdocedit.AdditionalInformation = this.txtadditionalinfo.Text.Trim();
                blmanagemmdocedit.IeEmailAddress = this.txtemailid.Text.Trim();
                blmanagemmdocedit.MMid = System.Convert.ToInt32(this.Request.QueryString["mmid"].ToString());
                // Only the confirm box is read. When it is empty, the password saved at load time
                // is reused; for example, a blank box with "abc" in Session["currentpass"] sends
                // "abc". If the session value is gone, Convert.ToString(null) yields an empty
                // string.
                string newpass = this.txtconfirmpass.Text;
                blmanagemmdocedit.MMpassword = (newpass != string.Empty) ? newpass : System.Convert.ToString(this.Session["currentpass"]);
                this.trdoc.Visible = false;
                string result = blmanagemmdocedit.UpdateMMDetails();
                // UpdateMMDetails returns a string, and only the exact text "true" counts as
                // success.
                if ((result == "true")) {
                    // Every alert on this page uses the key "temp" and addScriptTags false,
                    // because the script text already carries its own script tags.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Market maker details updated successfully.\');</script>", false);
                }
                else {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Market maker details not updated.\');</script>", false);
                }
                // The grid reloads, the form clears and the login box is re-enabled. The URL still
                // carries mmid on later postbacks, so a further submit takes the update branch
                // again for the same record.
                this.LoadMarketmakers();
                this.ClearControls();
                this.txtloginid.Enabled = true;
                // Password-mode text boxes do not render Text, so any value held in the value
                // attribute is cleared separately.
                this.txtpassword.Attributes["value"] = string.Empty;
                this.txtconfirmpass.Attributes["value"] = string.Empty;
            }
            else {
                BusinessLayer.BLManageMM blmanagemminsert = new BusinessLayer.BLManageMM();
                blmanagemminsert.MMLoginid = this.txtloginid.Text.Trim();
                // A result of "false" is read as the login id being free, the same way
                // checkavailibility reads it; any other string blocks the insert.
                string availible = blmanagemminsert.CheckAvailabillity();
                if ((availible == "false")) {
                    blmanagemminsert.MMName = this.txtname.Text.Trim();
                    blmanagemminsert.AdditionalInformation = this.txtadditionalinfo.Text.Trim();
                    // In add mode the password comes from txtpassword and is trimmed, while the
                    // edit branch uses the confirm box untrimmed.
                    blmanagemminsert.MMpassword = this.txtpassword.Text.Trim();
                    blmanagemminsert.IeEmailAddress = this.txtemailid.Text.Trim();
                    string resultmminsert = blmanagemminsert.InsertMMDetails();
                    if ((resultmminsert == "true")) {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Market maker added successfully.\');</script>", false);
                    }
                    else {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Market maker not added.\');</script>", false);
                    }
                    this.LoadMarketmakers();
                    this.ClearControls();
                }
                else {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Loginid is not available.\');</script>", false);
                }
            }
        }
        
        protected void lbtnavailable_Click(object sender, System.EventArgs e) {
            this.checkavailibility();
        }
        
        /// <summary>
        /// The login id is trimmed before the blank test, so "   " counts as blank and no business
        /// call is made.
        /// </summary>
        public void checkavailibility() {
            if ((this.txtloginid.Text.Trim() != string.Empty)) {
                string loginid = this.txtloginid.Text.Trim();
                BusinessLayer.BLManageMM blmanagemm = new BusinessLayer.BLManageMM();
                blmanagemm.MMLoginid = loginid;
                string result = blmanagemm.CheckAvailabillity();
                if ((result == "false")) {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Loginid is available.\');</script>", false);
                }
                else {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Loginid is not available.\');</script>", false);
                }
            }
            else {
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Loginid can not be blank.\');</script>", false);
            }
        }
        
        /// <summary>
        /// The same DataTable that is bound is also stored in Session["TaskTable"], so
        /// grvmmlist_Sorting can re-sort it without calling the business layer again. The code
        /// expects the DataSet to contain at least one table.
        /// </summary>
        public void LoadMarketmakers() {
            string loginid = this.txtloginid.Text.Trim();
            BusinessLayer.BLManageMM blmanagemm = new BusinessLayer.BLManageMM();
            blmanagemm.MMLoginid = loginid;
            System.Data.DataSet ds = blmanagemm.GetMarketmakersList();
            this.grvmmlist.DataSource = ds.Tables[0];
            this.grvmmlist.DataBind();
            this.Session["TaskTable"] = ds.Tables[0];
        }
        
        /// <summary>
        /// Clears only the text boxes; trdoc, lbldoc and the validator settings are left as they
        /// are.
        /// </summary>
        public void ClearControls() {
            this.txtloginid.Text = string.Empty;
            this.txtadditionalinfo.Text = string.Empty;
            this.txtconfirmpass.Text = string.Empty;
            this.txtname.Text = string.Empty;
            this.txtpassword.Text = string.Empty;
            this.txtemailid.Text = string.Empty;
        }
        
        /// <summary>
        /// The id comes from the grid's data key for the clicked row. Any exception in this block
        /// is caught and dropped, so no alert appears and the grid is not reloaded.
        /// </summary>
        protected void grvmmlist_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e) {
            try {
                BusinessLayer.BLManageMM blmanagemm = new BusinessLayer.BLManageMM();
                blmanagemm.MMid = System.Convert.ToInt32(this.grvmmlist.DataKeys[e.RowIndex].Value);
                string result = blmanagemm.DeleteMarketmaker();
                if ((result == "true")) {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Marketmaker deleted successfully.!\');</script>", false);
                }
                else {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Marketmaker not deleted.\');</script>", false);
                }
                this.LoadMarketmakers();
            }
            catch (System.Exception exception) {
            }
        }
        
        /// <summary>
        /// Paging rebinds a fresh table from the business layer, so any order set by
        /// grvmmlist_Sorting is replaced by the order of that new table.
        /// </summary>
        protected void grvmmlist_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
            this.grvmmlist.PageIndex = e.NewPageIndex;
            this.LoadMarketmakers();
        }
        
        protected void ibtnchangepass_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.tdconfirmpass.Visible = true;
            this.tdpassword.Visible = true;
        }
        
        /// <summary>
        /// Redirecting without a query string reopens the page in add mode.
        /// </summary>
        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            Response.Redirect("managemm.aspx");
        }
        
        /// <summary>
        /// Sorting works on the table cached in session. Setting DefaultView.Sort changes the order
        /// the grid shows when the table is bound; for example, a first click on "MMName" gives
        /// "MMName ASC". If the session table is missing, nothing is rebound.
        /// </summary>
        protected void grvmmlist_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e) {
            System.Data.DataTable dtblTaskInfo = this.Session["TaskTable"] as System.Data.DataTable;
            if ((dtblTaskInfo != null)) {
                dtblTaskInfo.DefaultView.Sort = (e.SortExpression + (" " + this.GetSortDirection(e.SortExpression)));
                this.grvmmlist.DataSource = this.Session["TaskTable"];
                this.grvmmlist.DataBind();
            }
        }
        
        /// <summary>
        /// Switches between ASC and DESC for the same column and resets to ASC when the column
        /// changes. For example, clicks on A, A, A, B give ASC, DESC, ASC, ASC, because only a
        /// previous "ASC" on the same column turns into DESC.
        /// </summary>
        private string GetSortDirection(string column) {
            string sortDirection = "ASC";
            string sortExpression = this.ViewState["SortExpression"] as string;
            if (((sortExpression != null) 
                        && (sortExpression == column))) {
                string lastDirection = this.ViewState["SortDirection"] as string;
                if (((lastDirection != null) 
                            && (lastDirection == "ASC"))) {
                    sortDirection = "DESC";
                }
            }
            this.ViewState["SortDirection"] = sortDirection;
            this.ViewState["SortExpression"] = column;
            return sortDirection;
        }
        
        protected void ImgBack_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.Response.Redirect("adminpage.aspx");
        }
    }
}
