/*
 * Admin page that lists auctions from BLPostAuctionOnline, lets the admin tick rows to post
 * online, and opens a mail window to a row's seller. On the first request, Page_Load checks
 * Session["adminid"] and binds the grid; GetpostAuctionOnline then shows per-row links according
 * to each row's "Type" value. btnPostOnline_Click gathers the first-cell auction ids of the ticked
 * rows into a one-column table in Session["AUCIDS"] and redirects to a confirm page. Row events
 * wire each checkbox's click to the client function ChildClick along with the header checkbox's
 * id, and hide the checkbox when column 7 reads "notsigned".
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Drawing;
    using System.Management;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Services;
    using System.Web.Security;
    using System.Web.Profile;
    
    public class Forward_PostAuctionNoticeOnline : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        private BusinessLayer.BLPostAuctionOnline objblpostauctiononline = new BusinessLayer.BLPostAuctionOnline();
        
        protected System.Web.UI.HtmlControls.HtmlTableRow trheader2;
        
        protected System.Web.UI.WebControls.GridView gvPostAuctionOnline;
        
        protected System.Web.UI.WebControls.ImageButton btnPostOnline;
        
        protected System.Web.UI.WebControls.ImageButton ImgBack;
        
        protected System.Web.UI.WebControls.Image imgClose;
        
        protected System.Web.UI.WebControls.Label lblemail;
        
        protected System.Web.UI.WebControls.TextBox txtSubject;
        
        protected System.Web.UI.WebControls.TextBox txtMessage;
        
        protected System.Web.UI.WebControls.Button btnEmail;
        
        protected System.Web.UI.WebControls.Panel pnlsendMail;
        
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
        
        /// <summary>
        /// Any exception during loading is caught and dropped, which leaves the grid unbound.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            try {
                if ((this.IsPostBack == false)) {
                    if ((this.Session["adminid"] == null)) {
                        this.Response.Redirect("Admin/adminlogout.aspx");
                    }
                    else {
                        this.GetpostAuctionOnline();
                    }
                }
            }
            catch (System.Exception ex) {
            }
        }
        
        /// <summary>
        /// Grid row i is taken to be table row i. This holds while every table row is bound to the
        /// grid at once.
        /// </summary>
        private void GetpostAuctionOnline() {
            System.Data.DataTable dtbl = new System.Data.DataTable();
            dtbl = this.objblpostauctiononline.GetPostAuctionOnline();
            if ((dtbl.Rows.Count > 0)) {
                this.gvPostAuctionOnline.DataSource = dtbl;
                this.gvPostAuctionOnline.DataBind();
                for (int i = 0; (i <= (dtbl.Rows.Count - 1)); i = (i + 1)) {
                    // "T" shows lnkTechnicalReport, "A" shows lnkAdditionalFiles and "P" shows
                    // lnkViewPhoto. The else belongs only to the "P" test, so every row whose type
                    // is not "P", including "T" and "A" rows, also shows lblnotAvailable.
                    if (((dtbl.Rows[i]["Type"].ToString() == "T") 
                                && (dtbl.Rows[i]["Type"].ToString() != string.Empty))) {
                        this.gvPostAuctionOnline.Rows[i].FindControl("lnkTechnicalReport").Visible = true;
                    }
                    if (((dtbl.Rows[i]["Type"].ToString() == "A") 
                                && (dtbl.Rows[i]["Type"].ToString() != string.Empty))) {
                        this.gvPostAuctionOnline.Rows[i].FindControl("lnkAdditionalFiles").Visible = true;
                    }
                    if (((dtbl.Rows[i]["Type"].ToString() == "P") 
                                && (dtbl.Rows[i]["Type"].ToString() != string.Empty))) {
                        this.gvPostAuctionOnline.Rows[i].FindControl("lnkViewPhoto").Visible = true;
                    }
                    else {
                        this.gvPostAuctionOnline.Rows[i].FindControl("lblnotAvailable").Visible = true;
                    }
                }
            }
            else {
                // With no rows, the post button is hidden and the trheader2 row is shown instead.
                this.btnPostOnline.Visible = false;
                this.trheader2.Visible = true;
            }
        }
        
        private void CheckStaus() {
            System.Data.DataTable dtbl = new System.Data.DataTable();
            dtbl = this.objblpostauctiononline.GetPostAuctionOnline();
            if ((dtbl.Rows.Count > 0)) {
                for (int i = 0; (i <= (dtbl.Rows.Count - 1)); i = (i + 1)) {
                    if ((dtbl.Rows[i]["expr1"].ToString() == "Notsigned")) {
                        this.gvPostAuctionOnline.Rows[i].FindControl("chkPostOnline").Visible = false;
                    }
                }
            }
        }
        
        protected void lnkViewPhoto_Click(object sender, System.EventArgs e) {
            this.Response.Redirect("");
        }
        
        protected void lnkAdditionalFiles_Click(object sender, System.EventArgs e) {
            this.Response.Redirect("");
        }
        
        protected void lnkTechnicalReport_Click(object sender, System.EventArgs e) {
            this.Response.Redirect("");
        }
        
        /// <summary>
        /// Only rows in the plain Normal or Alternate state are wired. The checkbox in column 9
        /// gets an onclick handler that passes the clicked box and the header checkbox's client id
        /// to the client function ChildClick.
        /// </summary>
        protected void gvPostAuctionOnline_RowCreated(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
            if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)) {
                if (((e.Row.RowState == System.Web.UI.WebControls.DataControlRowState.Normal) 
                            || (e.Row.RowState == System.Web.UI.WebControls.DataControlRowState.Alternate))) {
                    System.Web.UI.WebControls.CheckBox chkb = ((System.Web.UI.WebControls.CheckBox)(e.Row.Cells[9].FindControl("chkPostOnline")));
                    System.Web.UI.WebControls.CheckBox chkHeader = ((System.Web.UI.WebControls.CheckBox)(this.gvPostAuctionOnline.HeaderRow.FindControl("chkBxHeader")));
                    chkb.Attributes["onclick"] = string.Format("javascript:ChildClick(this,\'{0}\');", chkHeader.ClientID);
                }
            }
        }
        
        /// <summary>
        /// The comparison ignores case, so "NotSigned" in cell 7 also hides that row's post
        /// checkbox.
        /// </summary>
        protected void gvPostAuctionOnline_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
            if ((e.Row.Cells[7].Text.ToLower() == "notsigned")) {
                e.Row.Cells[9].FindControl("chkPostOnline").Visible = false;
            }
        }
        
        protected void gvPostAuctionOnline_DataBound(object sender, System.EventArgs e) {
            // Same row-by-row tab numbering as the bidder quantity page, starting here at 64 with
            // the header cells.
            int indexval = 64;
            System.Web.UI.WebControls.GridViewRow Row = this.gvPostAuctionOnline.HeaderRow;
            if ((this.gvPostAuctionOnline.Rows.Count > 0)) {
                for (int i = 0; (i < Row.Cells.Count); i = (i + 1)) {
                    Row.Cells[i].TabIndex = System.Int16.Parse((indexval++).ToString());
                }
                for (int j = 0; (j < this.gvPostAuctionOnline.Rows.Count); j = (j + 1)) {
                    for (int k = 0; (k < Row.Cells.Count); k = (k + 1)) {
                        this.gvPostAuctionOnline.Rows[j].Cells[k].TabIndex = System.Int16.Parse((indexval++).ToString());
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds a table with the single column "AucId" and adds one row for each ticked grid row,
        /// using that row's cell 0 text. For example, ticking rows 0 and 2 gives two rows.
        /// </summary>
        protected void btnPostOnline_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            System.Data.DataTable Dt = new System.Data.DataTable();
            System.Data.DataColumn Dc;
            Dc = new System.Data.DataColumn("AucId");
            if ((this.gvPostAuctionOnline.Rows.Count > 0)) {
                Dt.Columns.Add(Dc);
                for (int i = 0; (i < this.gvPostAuctionOnline.Rows.Count); i = (i + 1)) {
                    System.Web.UI.WebControls.CheckBox chkbx = new System.Web.UI.WebControls.CheckBox();
                    chkbx = ((System.Web.UI.WebControls.CheckBox)(this.gvPostAuctionOnline.Rows[i].FindControl("chkPostOnline")));
                    System.Web.UI.WebControls.LinkButton lnkContactseller = new System.Web.UI.WebControls.LinkButton();
                    lnkContactseller = ((System.Web.UI.WebControls.LinkButton)(this.gvPostAuctionOnline.Rows[i].FindControl("lnkContactSeller")));
                    if (chkbx.Checked) {
                        string Dz;
                        Dz = this.gvPostAuctionOnline.Rows[i].Cells[0].Text.ToString();
                        System.Data.DataRow Dr;
                        Dr = Dt.NewRow();
                        Dt.Rows.Add(Dr);
                        Dt.Rows[(Dt.Rows.Count - 1)]["AucId"] = Dz;
                    }
                }
            }
            // If nothing is ticked, the session value is not written and no redirect happens, so
            // the postback simply redraws the page.
            if ((Dt.Rows.Count > 0)) {
                this.Session["AUCIDS"] = Dt;
                this.Response.Redirect("Admin/AuctionSellerPostOnlineConfirm.aspx");
            }
        }
        
        protected void gvPostAuctionOnline_SelectedIndexChanged(object sender, System.EventArgs e) {
        }
        
        /// <summary>
        /// For the "Contact Seller" command, CommandArgument holds the row index. The trimmed data
        /// key of that row becomes the AuctionId in the popup URL.
        /// </summary>
        protected void gvPostAuctionOnline_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e) {
            if ((e.CommandName.ToString() == "Contact Seller")) {
                int index = System.Convert.ToInt32(e.CommandArgument);
                System.Web.UI.WebControls.GridViewRow rowSelect = this.gvPostAuctionOnline.Rows[index];
                string lescode = this.gvPostAuctionOnline.DataKeys[index].Value.ToString().Trim();
                string url = ("AuctionAdminMailtoSeller.aspx?AuctionId=" + lescode);
                // addScriptTags is true here because the script text has no script tags of its
                // own. The popup opens at 600 by 310 pixels.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.gvPostAuctionOnline, typeof(System.Web.UI.WebControls.GridView), "Auction", ("window.open(\'" 
                                + (url + "\',\'\',\'height=310px, width=600px,status= no, resizable= no, scrollbars=yes, toolbar=no,loca" +
                                    "tion=no,menubar=no,left=50,top=20\');")), true);
            }
        }
        
        protected void btnshow_Click(object sender, System.EventArgs e) {
        }
        
        protected void pnlsendMail_Load(object sender, System.EventArgs e) {
        }
        
        protected void ImgBack_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.Response.Redirect("Admin/Adminpage.aspx");
        }
    }
}
