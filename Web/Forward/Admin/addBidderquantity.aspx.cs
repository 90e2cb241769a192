/*
 * Admin page that loads the bidder quantity rows for one auction through BLBidAmount and lets the
 * admin edit the min and max quantity per row, set min and max for all rows, or set an increment.
 * Every handler works on the page's single bgetbiddetails object, setting its AuctionID, ICName,
 * quantity and Increment members before each business call. BindBidAmount refills the grid for the
 * auction id in txtAuctionId and also stores the result in Session["auctiondata"]. The grid's
 * edit, cancel and paging events only change an index and then rebind through BindBidAmount.
 */
namespace ASP {
    using System;
    using System.Management;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Services;
    using System.Web.Security;
    using System.Web.Profile;
    
    public class Forward_Admin_addBidderquantity : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        private static decimal value;
        
        /// <summary>
        /// A new page instance is built for each request, so this object starts fresh every time;
        /// within one request all handlers share it.
        /// </summary>
        private BusinessLayer.BLBidAmount bgetbiddetails = new BusinessLayer.BLBidAmount();
        
        protected System.Web.UI.WebControls.TextBox txtAuctionId;
        
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender7;
        
        protected System.Web.UI.WebControls.ImageButton ibtnSubmit;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        protected System.Web.UI.WebControls.TextBox txtIncrement;
        
        protected System.Web.UI.WebControls.ImageButton ibtnQty;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator11;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        
        protected System.Web.UI.WebControls.TextBox txtmaxqty;
        
        protected System.Web.UI.WebControls.TextBox txtminqty;
        
        protected System.Web.UI.WebControls.ImageButton btnquantity;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        
        protected System.Web.UI.WebControls.CompareValidator cmpNumbers;
        
        protected System.Web.UI.WebControls.GridView gvBidEdit;
        
        /// <summary>
        /// Unlike ManageMM, the admin check runs on postbacks as well as on the first request.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            if ((this.Session["adminid"] == null)) {
                this.Response.Redirect("adminlogout.aspx");
            }
        }
        
        /// <summary>
        /// A change to PageIndex or EditIndex shows only after the grid is bound again, so the
        /// paging, edit and cancel handlers each call BindBidAmount, which re-reads txtAuctionId.
        /// </summary>
        protected void gvBidEdit_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
            this.gvBidEdit.PageIndex = e.NewPageIndex;
            this.BindBidAmount();
        }
        
        protected void gvBidEdit_RowCancelingEdit(object sender, System.Web.UI.WebControls.GridViewCancelEditEventArgs e) {
            this.gvBidEdit.EditIndex = -1;
            this.BindBidAmount();
        }
        
        protected void gvBidEdit_RowEditing(object sender, System.Web.UI.WebControls.GridViewEditEventArgs e) {
            this.gvBidEdit.EditIndex = e.NewEditIndex;
            this.BindBidAmount();
        }
        
        /// <summary>
        /// Cell 0 is hidden in every row, header included, but gvBidEdit_RowUpdating still reads
        /// its text as the ICName.
        /// </summary>
        protected void gvBidEdit_RowCreated(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
            e.Row.Cells[0].Visible = false;
        }
        
        /// <summary>
        /// Reads the ICName and auction id from the text of cells 0 and 1, and the new quantities
        /// from the txtQuantitymax and txtQuantitymin boxes in cells 3 and 4. Increment is sent as
        /// 0 on this path.
        /// </summary>
        protected void gvBidEdit_RowUpdating(object sender, System.Web.UI.WebControls.GridViewUpdateEventArgs e) {
            try {
                this.bgetbiddetails.ICName = this.gvBidEdit.Rows[e.RowIndex].Cells[0].Text;
                this.bgetbiddetails.AuctionID = this.gvBidEdit.Rows[e.RowIndex].Cells[1].Text;
                this.bgetbiddetails.maxQty = System.Convert.ToInt32(((System.Web.UI.WebControls.TextBox)(this.gvBidEdit.Rows[e.RowIndex].Cells[3].FindControl("txtQuantitymax"))).Text);
                this.bgetbiddetails.minQty = System.Convert.ToInt32(((System.Web.UI.WebControls.TextBox)(this.gvBidEdit.Rows[e.RowIndex].Cells[4].FindControl("txtQuantitymin"))).Text);
                this.bgetbiddetails.Increment = 0;
                // The checks run in order. Min 5 with max 3 fails the first check, and min 0 with
                // max 10 fails the second. In both cases EditIndex is not reset, so the row stays
                // in edit mode.
                if ((this.bgetbiddetails.minQty > this.bgetbiddetails.maxQty)) {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Min Qty is greater than Max Qty.!\');</script>", false);
                }
                else {
                    if ((this.bgetbiddetails.minQty <= 0)) {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Min Qty must be greater than 0.!\');</script>", false);
                    }
                    else {
                        // Any result other than "true" is shown as the alert text itself.
                        // Exceptions, such as a FormatException from non-numeric input, are caught
                        // and dropped, which leaves the row in edit mode.
                        string getupdationresult = this.bgetbiddetails.getProcessBidderForQuantity();
                        if ((getupdationresult == "true")) {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Quantity Updated successfully.!\');</script>", false);
                        }
                        else {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", (("<script type=\'text/javascript\'> alert(\'" 
                                            + (getupdationresult + " \');</script>"))), false);
                        }
                        this.gvBidEdit.EditIndex = -1;
                        this.BindBidAmount();
                    }
                }
            }
            catch (System.Exception ex) {
            }
        }
        
        private void BindBidAmount() {
            try {
                this.bgetbiddetails.AuctionID = this.txtAuctionId.Text;
                // The chained assignment stores the business result in Session["auctiondata"] and
                // also uses that same object as the grid's data source.
                this.gvBidEdit.DataSource = this.Session["auctiondata"] = this.bgetbiddetails.getSelectBidderForQuantity();
                this.gvBidEdit.DataBind();
            }
            catch (System.Exception ex) {
                throw;
            }
        }
        
        protected void gvBidEdit_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e) {
        }
        
        /// <summary>
        /// Loads the grid for the typed auction id and enables the increment box.
        /// </summary>
        protected void ibtnSubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.BindBidAmount();
            this.txtIncrement.Enabled = true;
        }
        
        protected void ImgBack_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.Response.Redirect("adminpage.aspx");
        }
        
        protected void ibtnQty_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            try {
                // For the increment update, max, min and ICName are sent as 0 and "0". The
                // increment comes from txtIncrement, and a non-numeric value makes Convert.ToInt32
                // throw, which is then rethrown.
                this.bgetbiddetails.AuctionID = this.txtAuctionId.Text;
                this.bgetbiddetails.maxQty = 0;
                this.bgetbiddetails.minQty = 0;
                this.bgetbiddetails.ICName = "0";
                this.bgetbiddetails.Increment = System.Convert.ToInt32(this.txtIncrement.Text);
                string updateresult = this.bgetbiddetails.UpdateBidderQuantityDetails();
                // The grid is refreshed only on success; on failure the returned text is shown as
                // the alert.
                if ((updateresult == "true")) {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Increment Updated successfully.!\');</script>", false);
                    this.BindBidAmount();
                }
                else {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", (("<script type=\'text/javascript\'> alert(\'" 
                                    + (updateresult + " \');</script>"))), false);
                }
            }
            catch (System.Exception ex) {
                throw;
            }
        }
        
        /// <summary>
        /// Sends one min and one max quantity through UpdateallBidderQuantityDetails for the
        /// auction. Unlike gvBidEdit_RowUpdating, no min and max comparison is made in code here.
        /// </summary>
        protected void btnquantity_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            try {
                this.bgetbiddetails.AuctionID = this.txtAuctionId.Text;
                this.bgetbiddetails.maxQty = System.Convert.ToInt32(this.txtmaxqty.Text);
                this.bgetbiddetails.minQty = System.Convert.ToInt32(this.txtminqty.Text);
                this.bgetbiddetails.ICName = "0";
                string updateresult = this.bgetbiddetails.UpdateallBidderQuantityDetails();
                if ((updateresult == "true")) {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type=\'text/javascript\'> alert(\'Min, max quantity Updated successfully.!\');</script>", false);
                    this.BindBidAmount();
                }
                else {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", (("<script type=\'text/javascript\'> alert(\'" 
                                    + (updateresult + " \');</script>"))), false);
                }
            }
            catch (System.Exception ex) {
                throw;
            }
        }
        
        /// <summary>
        /// Numbers the cells row by row, starting at 72 with the header. For example, with 3
        /// columns and 2 rows the header gets 72-74, row 0 gets 75-77 and row 1 gets 78-80. The
        /// header's cell count sets how many cells are numbered in each row.
        /// </summary>
        protected void gvBidEdit_DataBound(object sender, System.EventArgs e) {
            int indexval = 72;
            System.Web.UI.WebControls.GridViewRow Row = this.gvBidEdit.HeaderRow;
            if ((this.gvBidEdit.Rows.Count > 0)) {
                for (int i = 0; (i < Row.Cells.Count); i = (i + 1)) {
                    Row.Cells[i].TabIndex = System.Int16.Parse((indexval++).ToString());
                }
                for (int j = 0; (j < this.gvBidEdit.Rows.Count); j = (j + 1)) {
                    for (int k = 0; (k < Row.Cells.Count); k = (k + 1)) {
                        this.gvBidEdit.Rows[j].Cells[k].TabIndex = System.Int16.Parse((indexval++).ToString());
                    }
                }
            }
        }
        
        /// <summary>
        /// Typed wrappers over the profile, application instance and master page, as on the other
        /// admin pages.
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
    }
}
