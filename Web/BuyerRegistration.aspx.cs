/*
 * Collects a buyer's registration details and the material sub-categories they deal in, then
 * submits them through BLBuyerRegistration. On the first request SetupPage stores the LastMemberId
 * query value in ViewState, fills the lookup dropdowns and puts an empty sub-category table in
 * Session["dtSelectSubCat"]. Choosing a main category loads its sub-categories into gvSubCategory
 * and caches them in Session["dtMatSubCat"] for paging. The add and remove buttons move checked
 * rows into and out of the session selection table, which grvaddedcats displays. Submit sends the
 * form values with that table and redirects to the thank-you page when the business layer reports
 * success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NPOI.SS.Formula;
using System.Net.Mail;
using BusinessLayer;
using System.Data.SqlClient;
using Utilities;


    /// <summary>
    /// Purpose     : Allows buyer to register in the site
    /// </summary>
    public partial class BuyerRegistration : System.Web.UI.Page
    {
        /// <summary>
        /// These tables, the checkbox and the counter are per-request scratch values: a new page
        /// object is built on every postback, so anything that must survive between clicks is kept
        /// in Session or ViewState instead.
        /// </summary>
        DataTable dtMatSubCat = new DataTable();
        DataTable dtSelectSubCat = new DataTable();
        DataSet dsSelectedSubCat = new DataSet();
        CheckBox check = new CheckBox();
        int rowCount;
        string strResult = string.Empty;
        /// <summary>
        /// Shared instance whose MainCat is set by BindDatatable before GetMatSubCatDetails is
        /// called on it; CreateSelectedMaterialStructure also calls it to get the table layout.
        /// </summary>
        BusinessLayer.BLBuyerRegistration BBuyerCat = new BusinessLayer.BLBuyerRegistration();
        static string lastmemberid;


        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the controls keep their items and
            // selections from view state, and rebinding here would discard the user's choices.
            if (!IsPostBack)
            {
                SetupPage();
            }
        }

        #region User Defined Functions

        private void SetupPage()
        {
            if (!IsPostBack)
            {
                // The page must be opened with a LastMemberId query value; it is kept in ViewState
                // so SetPageValues can read it back on the submit postback.
                ViewState["LastMemberId"] = Request.QueryString["LastMemberId"].ToString();
                BindMatCat();
                BindDesignation();
                BindPurTurnOverId();
                BindImpTurnOverId();
                BindCurrency();
                //Create Selected material Structure
                CreateSelectedMaterialStructure();
                // Until something is added the summary label reads None, the same text
                // SelectSubCat falls back to.
                lblSubCategories.Text = "None";
            }
        }

        public void BindMatSubCat()
        {
            BusinessLayer.BLBuyerRegistration BBuyerRegistration = new BusinessLayer.BLBuyerRegistration();
            dtMatSubCat = BBuyerRegistration.GetMatSubCatDetails();
            gvSubCategory.DataSource = dtMatSubCat;

            gvSubCategory.DataBind();
        }

        private void BindMatCat()
        {
            BusinessLayer.BLBuyerRegistration BBuyerRegistration = new BusinessLayer.BLBuyerRegistration();
            ddlMainCategory.DataSource = BusinessLayer.BLBuyerRegistration.GetMatCatList();

            // These column names must match those in the table the business layer returns, or
            // DataBind throws.
            ddlMainCategory.DataTextField = "MainCatDesc";
            ddlMainCategory.DataValueField = "MainCatId";

            ddlMainCategory.DataBind();
        }

        protected void gvSubCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index is set before DataBind so the grid renders that page of the
            // cached table, without another business-layer call.
            gvSubCategory.PageIndex = e.NewPageIndex;
            dtMatSubCat = (DataTable)Session["dtMatSubCat"];

            gvSubCategory.DataSource = dtMatSubCat;
            gvSubCategory.DataBind();
        }

        private void BindDesignation()
        {
            ddlDesignation.DataSource = BusinessLayer.BLBuyerRegistration.GetDesignation();

            ddlDesignation.DataTextField = "DesigDesc";
            ddlDesignation.DataValueField = "DesigId";

            ddlDesignation.DataBind();
        }

        private void BindImpTurnOverId()
        {
            // The imports and purchase dropdowns are filled from the same turnover list and differ
            // only in which property SetPageValues assigns their value to.
            ddlImports.DataSource = BusinessLayer.BLBuyerRegistration.GetFARAAnnualTurnOver();

            ddlImports.DataTextField = "TurnOverDesc";
            ddlImports.DataValueField = "TurnOverId";

            ddlImports.DataBind();
        }

        private void BindPurTurnOverId()
        {
            ddlPurchase.DataSource = BusinessLayer.BLBuyerRegistration.GetFARAAnnualTurnOver();

            ddlPurchase.DataTextField = "TurnOverDesc";
            ddlPurchase.DataValueField = "TurnOverId";

            ddlPurchase.DataBind();
        }

        private void BindCurrency()
        {
            ddlCurrency.DataSource = BusinessLayer.BLBuyerRegistration.GetCurrency();

            ddlCurrency.DataTextField = "Currency";
            ddlCurrency.DataValueField = "CurrencyId";

            ddlCurrency.DataBind();
        }

        private void SetPageValues()
        {
            string lastmemberid = ViewState["LastMemberId"] as string;
            DataTable dt = new DataTable();
            dt = (DataTable)Session["dtSelectSubCat"];
            // Registration is attempted only when at least one sub-category has been added, an
            // email is entered and a member id came in on the query string; otherwise a generic
            // error is shown and nothing is sent.
            if (dt.Rows.Count != 0 && txtEmail.Text != "" && lastmemberid != null)
            {
                BusinessLayer.BLBuyerRegistration BBuyerRegistration = new BusinessLayer.BLBuyerRegistration();
                // Convert.ToInt32 throws on a non-numeric value; such exceptions propagate to
                // ibtnSubmit_Click, which shows its generic failure message.
                BBuyerRegistration.MemberId = Convert.ToInt32(lastmemberid);
                BBuyerRegistration.TotPurchaseId = Convert.ToInt32(ddlPurchase.SelectedValue);
                BBuyerRegistration.TotImportId = Convert.ToInt32(ddlImports.SelectedValue);
                BBuyerRegistration.CurrencyId = Convert.ToInt32(ddlCurrency.SelectedValue);
                BBuyerRegistration.MajorImpcountries = txtMajorImports.Text.Trim();
                BBuyerRegistration.MajorCatImport = txtMajorCategories.Text.Trim();
                BBuyerRegistration.ImpExpNumber = txtIENumber.Text.Trim();
                BBuyerRegistration.PlantLocation = txtLocationPlant.Text.Trim();

                BBuyerRegistration.PaymentTerms = txtPaymentterms.Text.Trim();
                BBuyerRegistration.EmailAdderss = txtEmail.Text.Trim();

                BBuyerRegistration.HeadOfProcurement = txtHead.Text.Trim();
                BBuyerRegistration.DesigId = Convert.ToInt32(ddlDesignation.SelectedValue);
                BBuyerRegistration.Phone = txtPhone.Text.Trim();

                BBuyerRegistration.lstno = txtLSTNo.Text.Trim();
                BBuyerRegistration.cst = txtCST.Text.Trim();
                BBuyerRegistration.vatno = txtVATNO.Text.Trim();
                BBuyerRegistration.panno = txtPANNo.Text.Trim();
                BBuyerRegistration.eccreg = txtECCRegistration.Text.Trim();
                BBuyerRegistration.bankname = txtBankName.Text.Trim();
                BBuyerRegistration.bankadd = txtBankerAddress.Text.Trim();

                // Contact names, designations and emails are passed as typed, without Trim, unlike
                // the other text fields.
                BBuyerRegistration.name1 = txtName1.Text;
                BBuyerRegistration.design1 = txtDesignation1.Text;
                BBuyerRegistration.mobile1 = txtMobile1.Text.Trim();
                BBuyerRegistration.email11 = txtEmail1.Text;
                BBuyerRegistration.fax1 = txtFax1.Text.Trim();
                BBuyerRegistration.name2 = txtName2.Text;
                BBuyerRegistration.design2 = txtDesignation2.Text;
                BBuyerRegistration.mobile2 = txtMobile2.Text.Trim();
                BBuyerRegistration.email12 = txtEmail2.Text;
                BBuyerRegistration.fax2 = txtFax2.Text.Trim();
                BBuyerRegistration.name3 = txtName3.Text;
                BBuyerRegistration.design3 = txtDesignation3.Text;
                BBuyerRegistration.mobile3 = txtMobile3.Text.Trim();
                BBuyerRegistration.email13 = txtEmail3.Text;
                BBuyerRegistration.fax3 = txtFax3.Text.Trim();
                BBuyerRegistration.excduty = txtExciseNo.Text.Trim();
                // The whole session selection table is handed over, the same table shown in
                // grvaddedcats.
                BBuyerRegistration.dtSubCatId = ((DataTable)Session["dtSelectSubCat"]);

                strResult = BBuyerRegistration.GetBuyerRegistration();
                // Success is detected only by this exact text from GetBuyerRegistration; any other
                // returned string is shown to the user as the error.
                if (strResult == "Buyer Registered Successfully")
                {
                    Master.InlineError.SetInformationMessage("Buyer Registration Successfully...!");
                    // The member id is passed on to the thank-you page in its query string.
                    Response.Redirect("RegistrationThankyou.aspx?LastMemberId=" + lastmemberid);
                }
                else
                {
                    Master.InlineError.SetErrorMessage(strResult);
                }
            }
            else
            {
                Master.InlineError.SetErrorMessage("Please select all necessary values.");
            }
        }
        #endregion

        protected void ddlMainCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindDatatable();
        }
        private void BindDatatable()
        {
            // MainCat must be set before GetMatSubCatDetails, which is called on this same
            // instance; the id is also stored in Session["MainCatId"].
            BBuyerCat.MainCat = Convert.ToInt32(ddlMainCategory.SelectedValue);
            Session["MainCatId"] = Convert.ToInt32(ddlMainCategory.SelectedValue);
            dtMatSubCat = BBuyerCat.GetMatSubCatDetails();
            // Cached so gvSubCategory_PageIndexChanging can rebind without querying again.
            Session["dtMatSubCat"] = dtMatSubCat;

            gvSubCategory.DataSource = dtMatSubCat;
            gvSubCategory.DataBind();
            // GridView.Rows holds only the current page, which is empty only when the bound table
            // is empty.
            if (gvSubCategory.Rows.Count == 0)
            {
                Master.InlineError.SetInformationMessage("Subcategory Not Found for Main Category : ");
            }
        }

        private void SelectSubCat()
        {
            // This fresh two-column table is used only if Session holds no selection yet;
            // SetupPage normally stores one, so checked rows are appended to that session table
            // instead.
            dtSelectSubCat = new DataTable();
            dtSelectSubCat.Columns.Add("SubCatId");
            dtSelectSubCat.Columns.Add("SubCatDesc");

            int intSupCnt = 0;
            // Rows contains only the grid's current page, so only boxes checked on the visible
            // page are added.
            rowCount = gvSubCategory.Rows.Count;

            string strSelectedSupplier = string.Empty;
            if (rowCount > 0)
            {
                for (int i = 0; i < rowCount; i++)
                {
                    check = (CheckBox)gvSubCategory.Rows[i].Cells[0].FindControl("chkSubCat");
                    if (check.Checked == true)
                    {
                        if (Session["dtSelectSubCat"] != null)
                        {
                            dtSelectSubCat = (DataTable)Session["dtSelectSubCat"];
                        }
                        DataRow row = dtSelectSubCat.NewRow();

                        // DataKeys[i] gives the row's key from the grid's DataKeyNames, and cell 2
                        // holds the description text.
                        row["SubCatId"] = gvSubCategory.DataKeys[i].Value;
                        row["SubCatDesc"] = gvSubCategory.Rows[i].Cells[2].Text;
                        dtSelectSubCat.Rows.Add(row);
                        intSupCnt++;
                        // The label lists only what was checked in this click, not the whole
                        // stored selection; checking rows A and B gives "A ; B ; ".
                        strSelectedSupplier = strSelectedSupplier + gvSubCategory.Rows[i].Cells[2].Text + " ; ";
                        Session["dtSelectSubCat"] = dtSelectSubCat;
                    }
                }
                if (strSelectedSupplier != string.Empty)
                {
                    lblSubCategories.Text = strSelectedSupplier;
                }
                else
                {
                    lblSubCategories.Text = "None";
                }
            }
            else
            {
                // Reached when the grid has no rows, for example before any main category has been
                // chosen.
                Master.InlineError.SetInformationMessage("Please select atleast one SubCategory...!!!");
            }
        }

        public void BindAddedCats()
        {
            // With no selection table in Session, the added grid and the remove button are left as
            // they were.
            if (Session["dtSelectSubCat"] != null)
            {
                grvaddedcats.DataSource = (DataTable)Session["dtSelectSubCat"];
                grvaddedcats.DataBind();
                // The remove button is shown only while there is something to remove.
                if (grvaddedcats.Rows.Count > 0)
                {
                    ibtnRemove.Visible = true;
                }
                else
                {
                    ibtnRemove.Visible = false;
                }
            }
        }

        // Remove the unchecked grid view rows from the selected DataTable
        private void DeselectSubCat()
        {
            dtSelectSubCat = new DataTable();
            dtSelectSubCat = ((DataTable)Session["dtSelectSubCat"]);
            rowCount = dtSelectSubCat.Rows.Count;
            if (rowCount > 0)
            {
                for (int i = 0; i < gvSubCategory.Rows.Count; i++)
                {
                    check = (CheckBox)gvSubCategory.Rows[i].Cells[0].FindControl("chkSubCat");
                    if (check.Checked == false)
                    {
                        if (dtSelectSubCat.Rows.Contains(gvSubCategory.DataKeys[i].Value))
                        {

                            for (int j = 0; j < dtSelectSubCat.Rows.Count; j++)
                            {
                                if (dtSelectSubCat.Rows[j][0].ToString() == gvSubCategory.DataKeys[i].Value.ToString())
                                {
                                    dtSelectSubCat.Rows.RemoveAt(j);
                                }
                            }

                        }
                        Session["dtSelectSubCat"] = dtSelectSubCat;
                    }
                }
            }
            else
            {
                Master.InlineError.SetInformationMessage("Please select atleast one SubCategory...!!!");
            }
        }

        // Select material into material grid
        private void SelectedMaterial()
        {
            if (Session["dtSelectSubCat"] != null)
            {
                dtSelectSubCat = ((DataTable)Session["dtSelectSubCat"]);
                dtMatSubCat = ((DataTable)Session["dtMatSubCat"]);

                for (int i = 0; i < dtSelectSubCat.Rows.Count; i++)
                {
                    for (int j = 0; j < dtMatSubCat.Rows.Count; j++)
                    {
                        if (dtMatSubCat.Rows[j]["SubCatId"].ToString() == dtSelectSubCat.Rows[i]["SubCatId"].ToString())
                        {
                            ((CheckBox)gvSubCategory.Rows[j].Cells[0].FindControl("chkSubCat")).Checked = true;
                        }
                    }
                }
            }
        }
        // Create the select material table
        private void CreateSelectedMaterialStructure()
        {
            dtMatSubCat = new DataTable("MaterialSelected");
            // Clone copies only the columns of the sub-category table, so the session starts with
            // an empty table shaped like the rows SelectSubCat later adds.
            dtMatSubCat = BBuyerCat.GetMatSubCatDetails().Clone();
            Session["dtSelectSubCat"] = dtMatSubCat;
        }

        protected void btnAddSubCat_Click(object sender, ImageClickEventArgs e)
        {
            // Order matters: SelectSubCat must read the checkboxes before BindDatatable rebinds
            // gvSubCategory and rebuilds its rows, and BindAddedCats then shows the updated
            // selection.
            SelectSubCat();
            BindDatatable();
            BindAddedCats();
        }

        protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Any exception from gathering values or registering is reported as one generic
                // message; the exception itself is not shown.
                SetPageValues();
            }
            catch (Exception)
            {
                Master.InlineError.SetErrorMessage("Registration could not be completed. Please try again.");
            }
        }

        protected void ibtnRemove_Click(object sender, ImageClickEventArgs e)
        {
            // There is nothing to remove when the added grid is empty.
            if (grvaddedcats.Rows.Count > 0)
            {
                // RemoveSubCat edits the session table first; BindAddedCats then redraws the grid
                // and hides the remove button once the table is empty.
                RemoveSubCat();
                BindAddedCats();
            }
        }

        private void RemoveSubCat()
        {
            if (Session["dtSelectSubCat"] != null)
            {
                DataTable s = (DataTable)Session["dtSelectSubCat"];
                dtSelectSubCat = s;
                // Loops over the added grid's rows, not the table, matching each checked row to
                // table rows by its SubCatId data key.
                rowCount = grvaddedcats.Rows.Count;

                string strSelectedSupplier = string.Empty;
                if (rowCount > 0)
                {
                    for (int i = 0; i < rowCount; i++)
                    {
                        // The added grid uses its own checkbox id, chkSubCat0.
                        check = (CheckBox)grvaddedcats.Rows[i].Cells[0].FindControl("chkSubCat0");
                        if (check.Checked == true)
                        {
                            string subcatId = grvaddedcats.DataKeys[i].Value.ToString();
                            if (Session["dtSelectSubCat"] != null)
                            {
                                dtSelectSubCat = ((DataTable)Session["dtSelectSubCat"]);
                                for (int j = 0; j < dtSelectSubCat.Rows.Count; j++)
                                {
                                    if (dtSelectSubCat.Rows[j]["SubCatId"].ToString() == subcatId)
                                    {
                                        dtSelectSubCat.Rows.RemoveAt(j);
                                    }
                                }

                            }
                        }

                    }
                    // Writes the edited table back to Session for BindAddedCats to bind.
                    Session["dtSelectSubCat"] = dtSelectSubCat;
                }

            }
        }
    }
