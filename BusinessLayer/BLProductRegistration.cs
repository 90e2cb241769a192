/*
 * Collects the fields of a product registration form and passes them to stored procedures through
 * the data layer, each value keyed by its "@" parameter name. The caller sets the properties and
 * then calls GetProductRegistraion to insert the product, which returns the first cell of the
 * procedure's first row as a string. InsertProdZone and InsertintoProductHS do not take a product
 * id as an argument: they read it from PRDID, so PRDID must be set before either is called. Every
 * method except GetCaptchaStatus reuses the one Dataaccess created with the object.
 * GetCaptchaStatus replaces that field with a new instance.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;

namespace BusinessLayer
{
    public class BLProductRegistration
    {
        /// <summary>
        /// Created once per object and used by every insert and lookup. GetCaptchaStatus swaps in a
        /// fresh instance, and later calls then use that one.
        /// </summary>
        private DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        /// <summary>
        /// Holds the DataSet from the last GetCaptchaStatus call. Only that method writes it.
        /// </summary>
        private DataSet dsProductRegistration;
        
        private int intmemberid;
        private int intsubcatid;
        private string strTypeOfSupplier;
        private string strProductDesc;
        private string strCollaborationPartner;
        private string strBrand;
        private string strSpecification;
        private string strPlantLocation;
        private string strProdCapacity;
        private string strProdApproval;
        private string strDelivaryTerms;
        private string strPaymentTerms;
        private string strKeymaterialInput;
        private string strKeySupplier;
        private string strMajorCustomer;
        private string strExceptionDealer;
        private string strExceptionService;
        private char chrExporterImporter;
        private string strImpExpNumber;
        private string strContactPerson;
        private int intDesigId;
        private string strEmailAddress;
        private string strMarketingChief;
        private int intChiefDesigId;
        private string strPhone;
        private string strKeywords;
        private string strAdditionalInfo;
        private int intProductId;
        private int intZoneId;
        private char chartype;
        private int intsubcatidhs;
        private int inthscodeid;
        private int intPRDID;
        private DataTable dtSelectedSubCat;
        /// <summary>
        /// Subcategory id used by GetSubcatIDHS and InsertintoProductHS. It is kept apart from
        /// SubCatId, which only GetProductRegistraion sends, so the two can hold different values.
        /// </summary>
        public int subcatidhs
        {
            get { return intsubcatidhs; }
            set { intsubcatidhs = value; }
        }
        public int productId
        {
            get { return intProductId; }
            set { intProductId = value; }
        }
        public int hscodeid
        {
            get { return inthscodeid; }
            set { inthscodeid = value; }
        }
        public int ZoneId
        {
            get { return intZoneId; }
            set { intZoneId = value; }
        }
        public char type
        {
            get { return chartype; }
            set { chartype = value; }
        }

        public int MemeberId
        {
            get { return intmemberid; }
            set { intmemberid = value; }
        }
        public int SubCatId
        {
            get { return intsubcatid; }
            set { intsubcatid = value; }
        }

        public string TypeOfSupplier
        {
            get { return strTypeOfSupplier; }
            set { strTypeOfSupplier = value; }
        }
        public string ProductDesc
        {
            get { return strProductDesc; }
            set { strProductDesc = value; }
        }
        public string CollaborationPartner
        {
            get { return strCollaborationPartner; }
            set { strCollaborationPartner = value; }
        }
        public string Brand
        {
            get { return strBrand; }
            set { strBrand = value; }
        }
        public string Specification
        {
            get { return strSpecification; }
            set { strSpecification = value; }
        }
        public string PlantLocation
        {
            get { return strPlantLocation; }
            set { strPlantLocation = value; }
        }
        public string ProdCapacity
        {
            get { return strProdCapacity; }
            set { strProdCapacity = value; }
        }
        public string ProdApproval
        {
            get { return strProdApproval; }
            set { strProdApproval = value; }
        }
        public string DelivaryTerms
        {
            get { return strDelivaryTerms; }
            set { strDelivaryTerms = value; }
        }
        public string PaymentTerms
        {
            get { return strPaymentTerms; }
            set { strPaymentTerms = value; }
        }
        public string KeymaterialInput
        {
            get { return strKeymaterialInput; }
            set { strKeymaterialInput = value; }
        }
        public string KeySupplier
        {
            get { return strKeySupplier; }
            set { strKeySupplier = value; }
        }
        public string MajorCustomer
        {
            get { return strMajorCustomer; }
            set { strMajorCustomer = value; }
        }
        public string ExceptionDealer
        {
            get { return strExceptionDealer; }
            set { strExceptionDealer = value; }
        }
        public string ExceptionService
        {
            get { return strExceptionService; }
            set { strExceptionService = value; }
        }
        public char ExporterImporter
        {
            get { return chrExporterImporter; }
            set { chrExporterImporter = value; }
        }
        public string ImpExpNumber
        {
            get { return strImpExpNumber; }
            set { strImpExpNumber = value; }
        }
        public string ContactPerson
        {
            get { return strContactPerson; }
            set { strContactPerson = value; }
        }
        public int DesigId
        {
            get { return intDesigId; }
            set { intDesigId = value; }
        }
        public string EmailAddress
        {
            get { return strEmailAddress; }
            set { strEmailAddress = value; }
        }
        public string MarketingChief
        {
            get { return strMarketingChief; }
            set { strMarketingChief = value; }
        }
        public int ChiefDesigId
        {
            get { return intChiefDesigId; }
            set { intChiefDesigId = value; }
        }
        public string Phone
        {
            get { return strPhone; }
            set { strPhone = value; }
        }
        public string Keywords
        {
            get { return strKeywords; }
            set { strKeywords = value; }
        }
        public string AdditionalInfo
        {
            get { return strAdditionalInfo; }
            set { strAdditionalInfo = value; }
        }
        public int PRDID
        {
            get { return intPRDID; }
            set { intPRDID = value; }
        }
        public DataTable dtSubCatId
        {
            get { return dtSelectedSubCat; }
            set { dtSelectedSubCat = value; }
        }
        /// <summary>
        /// Runs sp_Getcaptchastatus with no parameters and returns the first table of the result.
        /// If the returned DataSet holds no tables, Tables[0] throws IndexOutOfRangeException
        /// instead of returning null.
        /// </summary>
        public DataTable GetCaptchaStatus()
        {
            // The empty DataSet made here is replaced by the procedure's result two lines below.
            dsProductRegistration = new DataSet();
            dataaccess = new DataLayer.Dataaccess();
            dsProductRegistration = dataaccess.GetDatasetExecuteStoreProcedure("sp_Getcaptchastatus");
            return dsProductRegistration.Tables[0];
        }
        public DataTable GetSubcatIDHS()
        {
            Hashtable htProductDetails = new Hashtable();
            htProductDetails.Add("@subcatid", subcatidhs);
            return dataaccess.GetDatatableExecuteStoreProcedure("Getsubcatallowablehs", htProductDetails);
        }
        /// <summary>
        /// Links an HS code to a product by sending subcatidhs, hscodeid and PRDID together. The
        /// procedure returns no result to this method, so nothing confirms that the row was added.
        /// </summary>
        public void InsertintoProductHS()
        {
            Hashtable htProductDetails = new Hashtable();
            htProductDetails.Add("@subcatid", subcatidhs);
            htProductDetails.Add("@hscodeid", hscodeid);
            htProductDetails.Add("@Prodid", PRDID);
            dataaccess.ExecuteStoreProcedure("InsertIntoProductHsCode", htProductDetails);
        }
        /// <summary>
        /// Stores one zone for the product in PRDID, using ZoneId and the type char. Call it once
        /// for each zone.
        /// </summary>
        public void InsertProdZone()
        {
            // Any exception from the insert is passed on to the caller, so a zone that was not
            // saved is reported.
            try
            {
                Hashtable htProductDetails = new Hashtable();
                htProductDetails.Add("@Prodid", PRDID);
                htProductDetails.Add("@zoneid", ZoneId);
                htProductDetails.Add("@type", type);
                dataaccess.ExecuteStoreProcedure("InsertIntoProdZone", htProductDetails);
            }
            catch (Exception)
            {
                throw;
            }
           
        }
        /// <summary>
        /// Inserts the product from the current property values and returns the first column of the
        /// first returned row as a string. If the procedure returns no rows, Rows[0] throws. If
        /// that cell is DBNull, ToString yields an empty string.
        /// </summary>
        public string GetProductRegistraion()
        {
            // Hashtable.Add throws ArgumentException on a duplicate key, so each parameter name
            // may be added only once. Keys are compared case-sensitively, so "@DesigId" and
            // "@desigid" would count as different keys.
            Hashtable htProductDetails = new Hashtable();
            htProductDetails.Add("@memberid", MemeberId);
            htProductDetails.Add("@subcatid", SubCatId);
            htProductDetails.Add("@typeofsupplier", TypeOfSupplier);
            htProductDetails.Add("@productdesc", ProductDesc);
            htProductDetails.Add("@collaborationpartner", CollaborationPartner);
            htProductDetails.Add("@brand", Brand);
            // DesigId is sent here, next to the supplier fields, while ChiefDesigId is sent
            // further down as @chiefdesigid.
            htProductDetails.Add("@DesigId", DesigId);
            htProductDetails.Add("@specification", Specification);
            htProductDetails.Add("@plantlocation", PlantLocation);
            htProductDetails.Add("@prodcapacity", ProdCapacity);
            htProductDetails.Add("@prodApproval", ProdApproval);
            htProductDetails.Add("@deliveryterms", DelivaryTerms);
            htProductDetails.Add("@paymentterms", PaymentTerms);
            htProductDetails.Add("@keymaterialinput", KeymaterialInput);
            htProductDetails.Add("@keysupplier", KeySupplier);
            htProductDetails.Add("@majorcustomer", MajorCustomer);
            htProductDetails.Add("@exceptiondealer", ExceptionDealer);
            htProductDetails.Add("@exceptionservice", ExceptionService);
            // Passed as a boxed char rather than a string, unlike the neighbouring text fields.
            htProductDetails.Add("@exporterimporter", ExporterImporter);
            htProductDetails.Add("@impexpnumber", ImpExpNumber);
            htProductDetails.Add("@contactperson", ContactPerson);
            htProductDetails.Add("@emailaddress", EmailAddress);
            htProductDetails.Add("@marketingchief", MarketingChief);
            htProductDetails.Add("@chiefdesigid", ChiefDesigId);
            htProductDetails.Add("@phone", Phone);
            htProductDetails.Add("@keywords", Keywords);
            htProductDetails.Add("@additionalinfo", AdditionalInfo);
            // panno and GSTNo are auto-properties declared after this method. They are null unless
            // the caller sets them.
            htProductDetails.Add("@panno", panno);
            htProductDetails.Add("@GSTNo", GSTNo);
           
            DataTable dt = new DataTable();
            // Replaces the empty table made on the line above.
            dt = dataaccess.GetDatatableExecuteStoreProcedure("InsertIntoProduct", htProductDetails);
            // For example, if the procedure returns one row whose first column is 57, the method
            // returns "57".
            return dt.Rows[0][0].ToString();
        }
        public string panno { get; set; }
        public string GSTNo { get; set; }

    }
}
