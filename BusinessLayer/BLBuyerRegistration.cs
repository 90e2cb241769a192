/*
 * Registers a buyer in two stored-procedure calls and supplies the lookup lists a registration
 * form needs. A caller sets the profile properties, including MainCat and MMID, and then calls
 * GetBuyerRegistration or GetBuyerRegistrationExcel. Either one inserts the buyer, reads the new
 * BuyerId from the first cell of the result, and passes it with MainCat to AddSubCategory for a
 * second insert. Both report the outcome only as a fixed success or failure message, because they
 * catch every exception. The static Get methods each create their own Dataaccess and return the
 * first table of a dataset, while the instance methods share the one built in the constructor.
 */
using System;
using System.Data;
using DataLayer;
using System.Collections;

namespace BusinessLayer
{
    public class BLBuyerRegistration
    {
        #region Fields

        /// <summary>
        /// Created once per instance in the constructor and reused by GetBuyerRegistration,
        /// GetBuyerRegistrationExcel, GetMatSubCatDetails and AddSubCategory.
        /// </summary>
        Dataaccess dataaccess;
        Hashtable HT_MatSubCatDetails;
        DataTable dtSelectedSubCat;
        int intMemberId;
        int intTotPurchaseId;
        int intTotImportId;
        int intCurrencyId;
        string strMajorImpcountries;
        string strMajorCatImport;
        string strImpExpNumber;
        string strPlantLocation;
        string strPaymentTerms;
        string strEmailAdderss;
        string strHeadOfProcurement;
        int intDesigId;
        string strPhone;
        string strlstno;
        string strcst;
        string strvatno;
        string strpanno;
        string streccreg;
        string strbankname;
        string strbankadd;
        string strname1;
        string strdesign1;
        string strmobile1;
        string stremail11;
        string strfax1;
        string strname2;
        string strdesign2;
        string strmobile2;
        string stremail12;
        string strfax2;
        string strname3;
        string strdesign3;
        string strmobile3;
        string stremail13;
        string strfax3;
        string strexcduty;
        int intMainCat;
        /// <summary>
        /// Assigned from the insert result rather than by the caller, and read by AddSubCategory
        /// right after; any value set beforehand is overwritten once the result converts.
        /// </summary>
        int intBuyerId;
        int intSubCatId;
        int intMMID;
        #endregion

        #region Properties

        public BLBuyerRegistration()
        {
            dataaccess = new Dataaccess();
        }
        public int MMID
        {
            get { return intMMID; }
            set { intMMID = value; }
        }
        public DataTable dtSubCatId
        {
            get { return dtSelectedSubCat; }
            set { dtSelectedSubCat = value; }
        }
        public int MemberId
        {
            get { return intMemberId; }
            set { intMemberId = value; }
        }
        public int TotPurchaseId
        {
            get { return intTotPurchaseId; }
            set { intTotPurchaseId = value; }
        }
        public int TotImportId
        {
            get { return intTotImportId; }
            set { intTotImportId = value; }
        }
        public int CurrencyId
        {
            get { return intCurrencyId; }
            set { intCurrencyId = value; }
        }
        public string MajorImpcountries
        {
            get { return strMajorImpcountries; }
            set { strMajorImpcountries = value; }
        }
        public string MajorCatImport
        {
            get { return strMajorCatImport; }
            set { strMajorCatImport = value; }
        }

        public string ImpExpNumber
        {
            get { return strImpExpNumber; }
            set { strImpExpNumber = value; }
        }

        public string PlantLocation
        {
            get { return strPlantLocation; }
            set { strPlantLocation = value; }
        }

        public string PaymentTerms
        {
            get { return strPaymentTerms; }
            set { strPaymentTerms = value; }
        }

        public string EmailAdderss
        {
            get { return strEmailAdderss; }
            set { strEmailAdderss = value; }
        }

        public string HeadOfProcurement
        {
            get { return strHeadOfProcurement; }
            set { strHeadOfProcurement = value; }
        }

        public int DesigId
        {
            get { return intDesigId; }
            set { intDesigId = value; }
        }
        public string Phone
        {
            get { return strPhone; }
            set { strPhone = value; }
        }
        public string lstno
        {
            get { return strlstno; }
            set { strlstno = value; }
        }
        public string cst
        {
            get { return strcst; }
            set { strcst = value; }
        }
        public string vatno
        {
            get { return strvatno; }
            set { strvatno = value; }
        }
        public string panno
        {
            get { return strpanno; }
            set { strpanno = value; }
        }
        
        public string eccreg
        {
            get { return streccreg; }
            set { streccreg = value; }
        }
        public string bankname
        {
            get { return strbankname; }
            set { strbankname = value; }
        }
        public string bankadd
        {
            get { return strbankadd; }
            set { strbankadd = value; }
        }
        public string name1
        {
            get { return strname1; }
            set { strname1 = value; }
        }
        public string design1
        {
            get { return strdesign1; }
            set { strdesign1 = value; }
        }
        public string mobile1
        {
            get { return strmobile1; }
            set { strmobile1 = value; }
        }
        public string email11
        {
            get { return stremail11; }
            set { stremail11 = value; }
        }
        public string fax1
        {
            get { return strfax1; }
            set { strfax1 = value; }
        }
        public string name2
        {
            get { return strname2; }
            set { strname2 = value; }
        }
        public string design2
        {
            get { return strdesign2; }
            set { strdesign2 = value; }
        }
        public string mobile2
        {
            get { return strmobile2; }
            set { strmobile2 = value; }
        }
        public string email12
        {
            get { return stremail12; }
            set { stremail12 = value; }
        }
        public string fax2
        {
            get { return strfax2; }
            set { strfax2 = value; }
        }
        public string name3
        {
            get { return strname3; }
            set { strname3 = value; }
        }
        public string design3
        {
            get { return strdesign3; }
            set { strdesign3 = value; }
        }
        public string mobile3
        {
            get { return strmobile3; }
            set { strmobile3 = value; }
        }
        public string email13
        {
            get { return stremail13; }
            set { stremail13 = value; }
        }
        public string fax3
        {
            get { return strfax3; }
            set { strfax3 = value; }
        }
        public string excduty
        {
            get { return strexcduty; }
            set { strexcduty = value; }
        }
        public int MainCat
        {
            get { return intMainCat; }
            set { intMainCat = value; }
        }
       
        public int SubCatId
        {
            get { return intSubCatId; }
            set { intSubCatId = value; }
        }
        public int BuyerId
        {
            get { return intBuyerId; }
            set { intBuyerId = value; }
        }
        /// <summary>
        /// Uses a fresh Dataaccess rather than the shared field and takes no parameters, so no
        /// property needs to be set before the call.
        /// </summary>
        public DataTable getemsmsonoff()
        {
            return new Dataaccess().GetDatatableExecuteStoreProcedure("getsmsonoff");
        }
        #endregion

        #region Public Methods

        public string GetBuyerRegistration()
        {
            try
            {
                // Each key is added once; Hashtable.Add throws on a repeated key, and the catch
                // below would turn that into the failure message.
                Hashtable HT_BuyerDetails = new Hashtable();
                Hashtable chashtable_det = new Hashtable();
                HT_BuyerDetails.Add("@MemberId", MemberId);
                HT_BuyerDetails.Add("@TotPurchaseId", TotPurchaseId);
                HT_BuyerDetails.Add("@TotImportId", TotImportId);
                HT_BuyerDetails.Add("@CurrencyId", CurrencyId);
                HT_BuyerDetails.Add("@MajorImpcountries", MajorImpcountries);
                HT_BuyerDetails.Add("@MajorCatImport", MajorCatImport);
                HT_BuyerDetails.Add("@ImpExpNumber", ImpExpNumber);
                HT_BuyerDetails.Add("@PlantLocation", PlantLocation);
                HT_BuyerDetails.Add("@PaymentTerms", PaymentTerms);
                HT_BuyerDetails.Add("@EmailAdderss", EmailAdderss);
                HT_BuyerDetails.Add("@HeadOfProcurement", HeadOfProcurement);
                HT_BuyerDetails.Add("@DesigId", DesigId);
                HT_BuyerDetails.Add("@Phone", Phone);
                HT_BuyerDetails.Add("@lstno", lstno);
                HT_BuyerDetails.Add("@cst", cst);
                HT_BuyerDetails.Add("@vatno", vatno);
                HT_BuyerDetails.Add("@panno", panno);
                HT_BuyerDetails.Add("@GSTNo", GSTNo);
                HT_BuyerDetails.Add("@BankAcNo", BankACNo);
                HT_BuyerDetails.Add("@BankIFSC", BankIFSC);
                HT_BuyerDetails.Add("@eccreg", eccreg);
                HT_BuyerDetails.Add("@bankname", bankname);
                HT_BuyerDetails.Add("@bankadd", bankadd);
                HT_BuyerDetails.Add("@name1", name1);
                HT_BuyerDetails.Add("@design1", design1);
                HT_BuyerDetails.Add("@mobile1", mobile1);
                HT_BuyerDetails.Add("@email11", email11);
                HT_BuyerDetails.Add("@fax1", fax1);
                HT_BuyerDetails.Add("@name2", name2);
                HT_BuyerDetails.Add("@design2", design2);
                HT_BuyerDetails.Add("@mobile2", mobile2);
                HT_BuyerDetails.Add("@email12", email12);
                HT_BuyerDetails.Add("@fax2", fax2);
                HT_BuyerDetails.Add("@name3", name3);
                HT_BuyerDetails.Add("@design3", design3);
                HT_BuyerDetails.Add("@mobile3", mobile3);
                HT_BuyerDetails.Add("@email13", email13);
                HT_BuyerDetails.Add("@fax3", fax3);
                HT_BuyerDetails.Add("@excduty", excduty);
                HT_BuyerDetails.Add("@MarketMaker", MMID);
               
                DataTable DT_record = new DataTable();
                DT_record = dataaccess.GetDatatableExecuteStoreProcedure("InsertintoBuyer", HT_BuyerDetails);
                // If the result has no rows, Rows[0] throws, and a cell that is not integer text
                // makes Convert.ToInt32 throw. Either way the caller gets the failure text even
                // though InsertintoBuyer has already been called.
                BuyerId = Convert.ToInt32(DT_record.Rows[0][0].ToString());
                // Runs only after BuyerId is set. If this second call throws, nothing here undoes
                // the first call, and the caller still receives the failure message.
                AddSubCategory();
            }
            catch (Exception ex)
            {
                // The exception object is discarded, so callers can tell success from failure only
                // by comparing against the two fixed strings.
                return ("Buyer Registration Failed please try again !!!");
            }
            return "Buyer Registered Successfully";
        }

        /// <summary>
        /// Static, so a form list can be filled without an instance. Tables[0] throws if the
        /// procedure returns no result set, and that exception is not caught here.
        /// </summary>
        public static DataTable GetMatCatList()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetMatCat");
            return ds.Tables[0];
        }

        public DataTable GetMatSubCatDetails()
        {
            HT_MatSubCatDetails = new Hashtable();
            HT_MatSubCatDetails.Add("@MainCatId", MainCat);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSubCategory", HT_MatSubCatDetails);
        }

        private void AddSubCategory()
        {
            Hashtable HT_MatCategory = new Hashtable();

            SubCatId = MainCat;

            HT_MatCategory.Add("@SubCatId", SubCatId);
            HT_MatCategory.Add("@BuyerId", BuyerId);

            dataaccess.ExecuteStoreProcedure("InsertintoBuyerCategory", HT_MatCategory);

        }

        /// <summary>
        /// Same pattern as GetMatCatList: a new Dataaccess, the first table of the dataset
        /// returned, and errors not caught.
        /// </summary>
        public static DataTable GetDesignation()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetDesignation");
            return ds.Tables[0];
        }

        /// <summary>
        /// Like GetDesignation and GetCurrency, this needs no property set and throws if the
        /// dataset holds no table.
        /// </summary>
        public static DataTable GetFARAAnnualTurnOver()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetFARAAnnualTurnOver");
            return ds.Tables[0];
        }
        public static DataTable GetCurrency()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetCurrency");
            return ds.Tables[0];
        }

        /// <summary>
        /// A shorter registration that sends only MemberId, TotPurchaseId, TotImportId, CurrencyId
        /// and EmailAdderss, to InsertintoBuyerExcel. It then reads BuyerId and calls
        /// AddSubCategory exactly as GetBuyerRegistration does, so MainCat must still be set. It
        /// returns the same two fixed messages.
        /// </summary>
        public string GetBuyerRegistrationExcel()
        {
            try
            {
                Hashtable HT_BuyerDetails = new Hashtable();
                Hashtable chashtable_det = new Hashtable();
                HT_BuyerDetails.Add("@MemberId", MemberId);
                HT_BuyerDetails.Add("@TotPurchaseId", TotPurchaseId);
                HT_BuyerDetails.Add("@TotImportId", TotImportId);
                HT_BuyerDetails.Add("@CurrencyId", CurrencyId);
                
                HT_BuyerDetails.Add("@EmailAdderss", EmailAdderss);
                
                

                DataTable DT_record = new DataTable();
                DT_record = dataaccess.GetDatatableExecuteStoreProcedure("InsertintoBuyerExcel", HT_BuyerDetails);
                // Same rule as the full registration: a missing row or a non-integer first cell
                // ends in the failure message after the insert call has already run.
                BuyerId = Convert.ToInt32(DT_record.Rows[0][0].ToString());
                AddSubCategory();
            }
            catch (Exception ex)
            {
                return ("Buyer Registration Failed please try again !!!");
            }
            return "Buyer Registered Successfully";
        }

        

        public string GSTNo
        {
            get;
            set;

        }
        public string BankACNo { get; set; }
        public string BankIFSC { get; set; }
        #endregion
    }
}
