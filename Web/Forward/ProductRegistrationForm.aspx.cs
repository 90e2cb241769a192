/*
 * Collects a member's product registration and saves it with its coverage zones and HS codes. The
 * first load binds the designation dropdowns, the dealer and service zone lists, the main category
 * and sub-category lists, and the HS codes. Session values "MainCatId" and "SubcatId" carry the
 * category choice between these bindings and the save. On submit, SetPageValues saves the main
 * record, then uses the returned id to insert one row for each checked zone and each checked HS
 * code. strResult tells the click handler whether to move on to the thanks page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;
using BusinessLayer;
using System.Net.Mail;
using System.Web.Services.Protocols;
using tenderauction;
using System.Web.SessionState;
using System.Web.Profile;

public class Forward_ProductRegistrationForm : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{

    #region Properties

    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Typed access to the registration master page, whose InlineError control shows the success or
    /// failure message.
    /// </summary>
    public MasterPage_Registrationmaster Master
    {
        get { return (MasterPage_Registrationmaster)base.Master; }
    }

    #endregion

    /// <summary>
    /// Holds the id string returned by the main save. It is reset to empty on any failure, so
    /// imgbtnSumbmit_Click redirects only after a successful save.
    /// </summary>
    string strResult = string.Empty;
    protected DropDownList ddlMainCategory;
    protected DropDownList ddlSubCategory;
    protected RequiredFieldValidator rfvSubcategory;
    protected Label lblCompany;
    protected Label lblTypeOfSupplier;
    protected DropDownList ddlTypeOfSupplier;
    protected RequiredFieldValidator rfqSupplierType;
    protected TextBox txtProductDesc;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtCollaborationPartnar;
    protected TextBox txtBrandModal;
    protected TextBox txtSpecifications;
    protected RequiredFieldValidator rfqSpecification;
    protected TextBox txtLocationOfPlant;
    protected TextBox txtProductionCapacity;
    protected TextBox txtProductApprovals;
    protected TextBox txtStandaredDeliveryTerms;
    protected TextBox txtStandardPaymentTerms;
    protected TextBox txtKeyMaterialInputs;
    protected TextBox txtKeySuppliers;
    protected TextBox txtMajorCustomers;
    protected CheckBoxList chkDealerCoverage;
    protected TextBox txtDealerCoverageException;
    protected CheckBoxList chkServiceCoverage;
    protected TextBox txtServiceCoverageException;
    protected RadioButtonList rbExporterImportar;
    protected TextBox txtIeNumber;
    protected CheckBoxList chkHSCode;
    protected TextBox txtContactPerson;
    protected RequiredFieldValidator rfqContactPerson;
    protected DropDownList ddlDesignation;
    protected RequiredFieldValidator rfqDesignation;
    protected TextBox txtEmailCommunication;
    protected RegularExpressionValidator revEmailId;
    protected TextBox txtMarketingChief;
    protected DropDownList ddlHisDesignation;
    protected TextBox txtDirectPhone;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected TextBox txtKeywords;
    protected RequiredFieldValidator rfqKeywords;
    protected TextBox txtAdditionalInformation;
    protected ImageButton imgbtnBack;
    protected ImageButton imgbtnSumbmit;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding happens only on the first load, so postbacks keep the user's selections from
        // view state. GetSubCategory1 must run before GetHSCode because it writes the
        // Session["SubcatId"] value that GetHSCode reads.
        if (!IsPostBack)
        {
            GetDesignation();
            GetHisDesignation();
            GetDealerZone();
            GetServiceZone();
            GetMainCategory();
            GetSubCategory1();
            GetHSCode();
        }
    }   
    

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
       
    }


    private void SetPageValues()
    {
        try
        {
            BusinessLayer.BLProductRegistration objProdReg = new BusinessLayer.BLProductRegistration();
            // If "LastMemberId" is missing from the query string, ToString throws on null and the
            // catch block reports a failed registration.
            objProdReg.MemeberId = Convert.ToInt32(Request.QueryString["LastMemberId"].ToString());
            // SubcatId comes from the session, not from ddlSubCategory directly. In the code shown
            // it is written only when the sub-category list is bound, as that list's selected
            // value at binding time.
            objProdReg.SubCatId = Convert.ToInt32(Session["SubcatId"]);            
            // SelectedItem is null when the list has no selected item. The NullReferenceException
            // that follows ends in the failure message.
            objProdReg.TypeOfSupplier = ddlTypeOfSupplier.SelectedItem.Text;
            objProdReg.ProductDesc = (txtProductDesc.Text.ToString());
            objProdReg.CollaborationPartner = (txtCollaborationPartnar.Text.ToString());
            objProdReg.Brand = (txtBrandModal.Text.ToString());
            objProdReg.Specification = (txtSpecifications.Text.ToString());
            objProdReg.PlantLocation = (txtLocationOfPlant.Text.ToString());
            objProdReg.ProdCapacity = (txtProductionCapacity.Text.ToString());
            objProdReg.ProdApproval = (txtProductApprovals.Text.ToString());
            objProdReg.DelivaryTerms = (txtStandaredDeliveryTerms.Text.ToString());
            objProdReg.PaymentTerms = (txtStandardPaymentTerms.Text.ToString());
            objProdReg.KeymaterialInput = (txtKeyMaterialInputs.Text.ToString());
            objProdReg.KeySupplier = (txtKeySuppliers.Text.ToString());
            objProdReg.MajorCustomer = (txtMajorCustomers.Text.ToString());
            objProdReg.ExceptionDealer = (txtDealerCoverageException.Text.ToString());
            objProdReg.ExceptionService = (txtServiceCoverageException.Text.ToString());
            objProdReg.ImpExpNumber = (txtIeNumber.Text.ToString());
            objProdReg.ContactPerson = (txtContactPerson.Text.ToString());
            // An empty SelectedValue makes Convert.ToInt32 throw a FormatException. This happens
            // when the designation list came back with no rows.
            objProdReg.DesigId = Convert.ToInt32(ddlDesignation.SelectedValue);
            objProdReg.EmailAddress = (txtEmailCommunication.Text.ToString());
            objProdReg.MarketingChief = (txtMarketingChief.Text.ToString());
            objProdReg.ChiefDesigId = Convert.ToInt32(ddlHisDesignation.SelectedValue);
            objProdReg.Phone = (txtDirectPhone.Text.ToString());
            objProdReg.Keywords = (txtKeywords.Text.ToString());
            objProdReg.AdditionalInfo = (txtAdditionalInformation.Text.ToString());
            // Only the first radio option counts as exporter/importer. Index 1, or -1 when nothing
            // is chosen, stores 'N'.
            if (rbExporterImportar.SelectedIndex == 0)
            {
                objProdReg.ExporterImporter = 'Y';
            }
            else
            {
                objProdReg.ExporterImporter = 'N';
            }
            // The save returns the new product id as text. If that text is not an integer,
            // Int32.Parse throws and the catch block runs.
            strResult = objProdReg.GetProductRegistraion();
            objProdReg.PRDID = Int32.Parse(strResult);


            // The same object is reused for every checked item, with ZoneId and type overwritten
            // each time while PRDID stays fixed. For example, checking dealer zones 2 and 5 makes
            // two InsertProdZone calls, with (2,'D') and then (5,'D').
            foreach (ListItem item1 in chkDealerCoverage.Items)
            {
                if (item1.Selected == true)
                {
                    objProdReg.ZoneId = Convert.ToInt32(item1.Value);
                    objProdReg.type = 'D';
                    objProdReg.InsertProdZone();
                }
            }
            // Service coverage uses the same zone ids as dealer coverage but is tagged 'S'. A zone
            // checked in both lists gives two rows.
            foreach (ListItem item1 in chkServiceCoverage.Items)
            {
                if (item1.Selected == true)
                {
                    objProdReg.ZoneId = Convert.ToInt32(item1.Value);
                    objProdReg.type = 'S';
                    objProdReg.InsertProdZone();
                }
            }
            foreach (ListItem item1 in chkHSCode.Items)
            {
                if (item1.Selected == true)
                {
                    objProdReg.subcatidhs = objProdReg.SubCatId;
                    // The HS code id is read from Text, not Value. GetHSCode binds HSCodeId as the
                    // text and SubCatId as the value, so every item's Value is the same
                    // sub-category id.
                    objProdReg.hscodeid = Convert.ToInt32(item1.Text);                    
                    objProdReg.InsertintoProductHS();
                }
            }

            Master.InlineError.SetSuccessMessage("Product registration completed");

        }
        catch (Exception)
        {
            // Clearing the result keeps imgbtnSumbmit_Click from redirecting, so the error message
            // stays visible.
            strResult = string.Empty;
            Master.InlineError.SetErrorMessage("Product registration failed");
        }

    }
    #region Private methods

    private void GetDesignation()
    {
        ddlDesignation.DataSource = BusinessLayer.MasterEntryClass.GetDesignation();
        ddlDesignation.DataTextField = "DesigDesc";
        ddlDesignation.DataValueField = "DesigId";
        ddlDesignation.DataBind();
    }

    private void GetHisDesignation()
    {
        // Both designation dropdowns show the same list, fetched separately for each one.
        ddlHisDesignation.DataSource = BusinessLayer.MasterEntryClass.GetDesignation();
        ddlHisDesignation.DataTextField = "DesigDesc";
        ddlHisDesignation.DataValueField = "DesigId";
        ddlHisDesignation.DataBind();
    }

    private void GetDealerZone()
    {
        chkDealerCoverage.DataSource = BusinessLayer.MasterEntryClass.GetZone();
        chkDealerCoverage.DataTextField = "ZoneName";
        chkDealerCoverage.DataValueField = "ZoneId";
        chkDealerCoverage.DataBind();
    }

    private void GetServiceZone()
    {
        // The zone list is fetched again for service coverage. The same ZoneId values are
        // therefore valid in both checklists.
        chkServiceCoverage.DataSource = BusinessLayer.MasterEntryClass.GetZone();
        chkServiceCoverage.DataTextField = "ZoneName";
        chkServiceCoverage.DataValueField = "ZoneId";
        chkServiceCoverage.DataBind();
    }

    private void GetHSCode()
    {
        BusinessLayer.BLProductRegistration objProdReg = new BusinessLayer.BLProductRegistration();
        int subCatId;
        int.TryParse(Convert.ToString(Session["SubcatId"]), out subCatId); // "" when the sub-category list is empty
        // When the parse fails, subCatId stays 0, so the lookup asks for HS codes of sub-category
        // 0.
        objProdReg.subcatidhs = subCatId;
        chkHSCode.DataSource = objProdReg.GetSubcatIDHS();
        // Every item gets the same SubCatId as its value, so the items differ only by their
        // HSCodeId text.
        chkHSCode.DataTextField = "HSCodeId";
        chkHSCode.DataValueField = "SubCatId";
        chkHSCode.DataBind();
    }

   

    #endregion

    protected void ddlMainCategory_SelectedIndexChanged(object sender, EventArgs e)
    {      
        // GetSubCategory1 reads the main category from the session, not from the dropdown, so the
        // session must be updated first.
        Session["MainCatId"] = ddlMainCategory.SelectedValue;
        // Only the sub-category list is rebound here. chkHSCode keeps the codes it was bound with,
        // while Session["SubcatId"] changes.
        GetSubCategory1();
    }
    private void GetMainCategory()
    {
        ddlMainCategory.DataSource = BusinessLayer.MasterEntryClass.GetMatCatList();
        ddlMainCategory.DataValueField = "MainCatId";
        ddlMainCategory.DataTextField = "MainCatDesc";
        ddlMainCategory.DataBind();
    }
    private void GetSubCategory1()
    {
        BusinessLayer.MasterEntryClass objList = new BusinessLayer.MasterEntryClass();
        // On the first visit "MainCatId" is absent, and Convert.ToInt32(null) gives 0. The
        // sub-category query then runs for main category 0.
        objList.MainCat = Convert.ToInt32(Session["MainCatId"]);
        ddlSubCategory.DataSource = objList.GetMatSubCatDetails();
        ddlSubCategory.DataValueField = "SubCatId";
        ddlSubCategory.DataTextField = "SubCatDesc";
        ddlSubCategory.DataBind();
        // Right after DataBind, SelectedValue is the first item's value, or "" when the list is
        // empty. That "" is the case GetHSCode's TryParse handles.
        Session["SubcatId"] = ddlSubCategory.SelectedValue;
    }

    protected void imgbtnSumbmit_Click(object sender, ImageClickEventArgs e)
    {
        SetPageValues();
        // A non-empty result means the main save and all the zone and HS inserts finished without
        // an exception.
        if (!string.IsNullOrEmpty(strResult))
        {
            Response.Redirect("ProductRegistrationTahnks.aspx");
        }
    }
}
