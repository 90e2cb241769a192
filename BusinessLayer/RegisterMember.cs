/*
 * Collects one member's registration data in settable properties and sends it to stored procedures
 * through a DataLayer.Dataaccess helper, then turns the returned rows into a return value. A
 * caller sets the properties first and then calls a method. Each method copies the properties it
 * needs into a Hashtable keyed by procedure parameter name, so the order in which properties are
 * set does not matter, but they must be set before the call. GetMemberRegistration and
 * GetMemberRegistrationExcel insert a member and store the id from the first returned cell in
 * LastMemberId. Most other methods send one or two values to a lookup procedure and return its
 * first cell or a fixed fallback string or number. Sender is static, so its value is shared by
 * every instance.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
namespace BusinessLayer
{
    /// <summary>
    /// An instance holds the data for one registration attempt. Properties keep their values
    /// between calls, so a reused instance sends whatever was set for the previous member unless
    /// each property is set again.
    /// </summary>
    public class RegisterMember
    {
        /// <summary>
        /// Created once per instance, at construction. Every instance method runs its procedure
        /// through this object; only the static getsmsapilinkas creates its own.
        /// </summary>
        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        private DataSet dsMemberRegister;

        /// <summary>
        /// Backing fields for the properties below. A string left unset reaches the parameter table
        /// as null, and an int or char left unset reaches it as 0 or '\0', because no method checks
        /// or defaults these values.
        /// </summary>
        private string strICName;
        private string strGCSName;
        private char charICStatus;
        private string strIELoginName;
        private string strIEPassword;
        private string strEmailAddress;
        private int intAnnualTurnoverid;
        private int intCurrencyId;
        private int intNoofEmpId;
        private string strCompanyProfile;
        private string strMajorAwards;
        private string strMajorCustomers;
        private string strBankers;
        private string strDUNSNo;
        private char charDBIRS;
        private string strISO;
        private string strOtherCertName1;
        private string strOtherCertVlaue1;
        private string strOtherCertName2;
        private string strOtherCertValue2;
        private string strOtherCertName3;
        private string strOtherCertValue3;
        private string strUserName;
        private int intDesigId;
        private string strUserDepartment;
        private string strActivatinDate;
        private string strActivationFlag;
        private string strUnSubDate;
        private string strRecDelete;
        private string strSubmitDate;
        private char charGCSubscription;
        private char charEDSubscription;
        private char charNPSubscription;
        private string strCatlogFlag;
        private string strActiveTruMail;
        private string strSuppAgreementRA;
        private string strLastLogin;
        private string strNewMember;
        private int intMemberId;
        private string strAddress1;
        private string strAddress2;
        private string strCity;
        private string strPinZipCode;
        private int intStateId;
        private int intCountryId;
        private string strphone;
        private string strFax;
        private string strMobile;
        /// <summary>
        /// Written by both registration methods: the new id on success, or 0 when no row comes
        /// back. An exception inside those methods skips this assignment, so the field keeps its
        /// earlier value while the method returns 0.
        /// </summary>
        private int intLastMemberId;
        /// <summary>
        /// Backs the RegionId property; the field and property names differ, so search for both
        /// when tracing region handling.
        /// </summary>
        private int intRegion;
        private string strBuyerType;
       
        private string strVerificationCode;
        private string strIpaddress;







        public string Ipaddress
        {
            get { return strIpaddress; }
            set { strIpaddress = value; }
        }

         public int MemberId
        {
            get { return intMemberId; }
            set { intMemberId = value; }
        }
        public string ICName
        {
            get { return strICName; }
            set { strICName = value; }
        }
        public string GCSName
        {
            get { return strGCSName; }
            set { strGCSName = value; }
        }
        /// <summary>
        /// Sent as a char, so an unset value goes to the procedure as '\0' rather than as an empty
        /// string or null.
        /// </summary>
        public char ICStatus
        {
            get { return charICStatus; }
            set { charICStatus = value; }
        }
        public string IELoginName
        {
            get { return strIELoginName; }
            set { strIELoginName = value; }
        }
        public string IEPassword
        {
            get { return strIEPassword; }
            set { strIEPassword = value; }
        }
        public string EmailAddress
        {
            get { return strEmailAddress; }
            set { strEmailAddress = value; }
        }
        public int AnnualTurnoverid
        {
            get { return intAnnualTurnoverid; }
            set { intAnnualTurnoverid = value; }
        }
        public int CurrencyId
        {
            get { return intCurrencyId; }
            set { intCurrencyId = value; }
        }
        public int NoofEmpId
        {
            get { return intNoofEmpId; }
            set { intNoofEmpId = value; }
        }
        public string CompanyProfile
        {
            get { return strCompanyProfile; }
            set { strCompanyProfile = value; }
        }
        public string MajorAwards
        {
            get { return strMajorAwards; }
            set { strMajorAwards = value; }
        }
        public string MajorCustomers
        {
            get { return strMajorCustomers; }
            set { strMajorCustomers = value; }
        }
        public string DUNSNo
        {
            get { return strDUNSNo; }
            set { strDUNSNo = value; }
        }
        public char DBIRS
        {
            get { return charDBIRS; }
            set { charDBIRS = value; }
        }
        public string ISO
        {
            get { return strISO; }
            set { strISO = value; }
        }
        public string OtherCertName1
        {
            get { return strOtherCertName1; }
            set { strOtherCertName1 = value; }
        }
        public string OtherCertVlaue1
        {
            get { return strOtherCertVlaue1; }
            set { strOtherCertVlaue1 = value; }
        }
        public string OtherCertName2
        {
            get { return strOtherCertName2; }
            set { strOtherCertName2 = value; }
        }
        public string OtherCertValue2
        {
            get { return strOtherCertValue2; }
            set { strOtherCertValue2 = value; }
        }
        public string OtherCertName3
        {
            get { return strOtherCertName3; }
            set { strOtherCertName3 = value; }
        }
        public string OtherCertValue3
        {
            get { return strOtherCertValue3; }
            set { strOtherCertValue3 = value; }
        }
        public string UserName
        {
            get { return strUserName; }
            set { strUserName = value; }
        }
        public int DesigId
        {
            get { return intDesigId; }
            set { intDesigId = value; }
        }
        public string UserDepartment
        {
            get { return strUserDepartment; }
            set { strUserDepartment = value; }
        }


        public string VerificationCode
        {
            get { return strVerificationCode; }
            set { strVerificationCode = value; }
        }

        /// <summary>
        /// GCSubscription, EDSubscription and NPSubscription are chars sent under parameter keys of
        /// the same names by both registration methods.
        /// </summary>
        public char GCSubscription
        {
            get { return charGCSubscription; }
            set { charGCSubscription = value; }
        }
        public char EDSubscription
        {
            get { return charEDSubscription; }
            set { charEDSubscription = value; }
        }
        public char NPSubscription
        {
            get { return charNPSubscription; }
            set { charNPSubscription = value; }
        }
        public string CatlogFlag
        {
            get { return strCatlogFlag; }
            set { strCatlogFlag = value; }
        }
        public string ActiveTruMail
        {
            get { return strActiveTruMail; }
            set { strActiveTruMail = value; }
        }
        public string SuppAgreementRA
        {
            get { return strSuppAgreementRA; }
            set { strSuppAgreementRA = value; }
        }
        public string LastLogin
        {
            get { return strLastLogin; }
            set { strLastLogin = value; }
        }
        public string NewMember
        {
            get { return strNewMember; }
            set { strNewMember = value; }
        }
        public string Address1
        {
            get { return strAddress1; }
            set { strAddress1 = value; }
        }
        public string Address2
        {
            get { return strAddress2; }
            set { strAddress2 = value; }
        }
        public string City
        {
            get { return strCity; }
            set { strCity = value; }
        }
        public string PinZipCode
        {
            get { return strPinZipCode; }
            set { strPinZipCode = value; }
        }
        public int StateId
        {
            get { return intStateId; }
            set { intStateId = value; }
        }
        public int CountryId
        {
            get { return intCountryId; }
            set { intCountryId = value; }
        }
        public string Phone
        {
            get { return strphone; }
            set { strphone = value; }
        }
        public string Fax
        {
            get { return strFax; }
            set { strFax = value; }
        }
        public string Mobile
        {
            get { return strMobile; }
            set { strMobile = value; }
        }

        /// <summary>
        /// The setter exists, but each call to a registration method overwrites the value, so a
        /// value set beforehand is never sent anywhere.
        /// </summary>
        public int LastMemberId
        {
            get { return intLastMemberId; }
            set { intLastMemberId = value; }
        }
        public int RegionId
        {
            get { return intRegion; }
            set { intRegion = value; }
        }

        public string BuyerType
        {
            get { return strBuyerType; }
            set { strBuyerType = value; }
        }

        /// <summary>
        /// Inserts a member through the procedure "InsertintoMember" and returns the id that the
        /// procedure returns in its first cell. It returns 0 when no row comes back or when
        /// anything throws. It sends every field sent by GetMemberRegistrationExcel, plus the bank,
        /// certificate and licence auto-properties and Ipaddress.
        /// </summary>
        public int GetMemberRegistration()
        {
            try
            {
                // Hashtable.Add throws on a duplicate key. Adding a parameter whose key is already
                // present would therefore reach the catch block, and the method would return 0.
                Hashtable htparam = new Hashtable();
                Hashtable htoutput = new Hashtable();

                htparam.Add("@ICStatus", ICStatus);
                htparam.Add("@ICName", ICName);
                htparam.Add("@GCSName", GCSName);
                htparam.Add("@IELoginName", IELoginName);
                htparam.Add("@IEPassword", IEPassword);
                htparam.Add("@EMailAddress", EmailAddress);
             
                htparam.Add("@Address1", Address1);
                htparam.Add("@Address2", Address2);
                htparam.Add("@City", City);
                htparam.Add("@PinZipCode", PinZipCode);
                htparam.Add("@StateId", StateId);
                htparam.Add("@CountryId", CountryId);
                htparam.Add("@Phone", Phone);
                htparam.Add("@Fax", Fax);
                htparam.Add("@Mobile", Mobile);
                htparam.Add("@AnnualTurnoverId", AnnualTurnoverid);
                htparam.Add("@CurrencyId", CurrencyId);
                htparam.Add("@NoOfEmpId", NoofEmpId);
                htparam.Add("@CompanyProfile", CompanyProfile);
                htparam.Add("@MajorCustomers", MajorCustomers);
                htparam.Add("@MajorAwards", MajorAwards);
                htparam.Add("@DUNSNo", DUNSNo);
                htparam.Add("@DBIRS", DBIRS);
                htparam.Add("@ISO", ISO);
                htparam.Add("@OthCertName1", OtherCertName1);
                htparam.Add("@OthCertValue1", OtherCertVlaue1);
                htparam.Add("@OthCertName2", OtherCertName2);
                htparam.Add("@OthCertValue2", OtherCertValue2);
                htparam.Add("@OthCertName3", OtherCertName3);
                htparam.Add("@OthCertValue3", OtherCertValue3);
                htparam.Add("@UserName", UserName);
                htparam.Add("@DesigId", DesigId);
                htparam.Add("@UserDepartment", UserDepartment);
             
                htparam.Add("@VerificationCode", VerificationCode);
                htparam.Add("@GCSubscription", GCSubscription);
                htparam.Add("@EDSubscription", EDSubscription);
                htparam.Add("@NPSubscription", NPSubscription);
                htparam.Add("@RegionId", RegionId);
                htparam.Add("@BuyerType", BuyerType);


                // These auto-properties are declared further down the class. Only this method
                // sends them, so values set before a spreadsheet insert are not stored.
                htparam.Add("@BankAcNo", BankACNo);
                htparam.Add("@BankIFSC", BankIFSC);
                htparam.Add("@bankname", bankname);
                htparam.Add("@bankadd", bankadd);
                htparam.Add("@CPCNo", CPCNo);
                htparam.Add("@CPCNoExpFrom", CPCNoExpFrom);
                htparam.Add("@CPCNoExpTo", CPCNoExpTo);
                htparam.Add("@SPCNo", SPCNo);
                htparam.Add("@SPCNoExpFrom", SPCNoExpFrom);
                htparam.Add("@SPCNoExpTo", SPCNoExpTo);
                htparam.Add("@EWaistLicNo", EWaistLicNo);
                htparam.Add("@EWaistLicNoExpFrom", EWaistLicNoExpFrom);
                htparam.Add("@EWaistLicNoExpTo", EWaistLicNoExpTo);
                htparam.Add("@regipaddress", Ipaddress);
                
                
                
                
                
                
                
               

                DataTable dtMemberRegister = new DataTable();

                // The returned table is used only for its first row and first column; any other
                // columns or rows are ignored.
                dtMemberRegister = dataaccess.GetDatatableExecuteStoreProcedure("InsertintoMember", htparam);
                // Example: a first cell holding "1234" gives LastMemberId 1234 and a return of
                // 1234. An empty table gives 0 without any exception.
                if (dtMemberRegister.Rows.Count > 0)
                {
                    // The cell is converted through its string form. A DBNull cell becomes "", and
                    // Convert.ToInt32 of "" throws a FormatException; the catch turns that into a
                    // return of 0.
                    intLastMemberId = Convert.ToInt32(dtMemberRegister.Rows[0][0].ToString());
                }
                else
                {
                    intLastMemberId = 0;
                }
                return intLastMemberId;
            }
            catch (Exception ex)
            {
                // Every exception ends here, so a caller cannot tell a failed call from an empty
                // result. Both return 0.
                return 0;
            }
        }

         public string CheckAvailabillity()
         {
             DataSet dsAvblmem = new DataSet();
             Hashtable htparam = new Hashtable();
             htparam.Add("@IELoginName", IELoginName);
             dsAvblmem = dataaccess.GetDatasetExecuteStoreProcedure("CheckAvailBuyerSellerlogin", htparam);
             string bflag=string.Empty;
             if (dsAvblmem.Tables[0].Rows.Count > 0)
             {

                 return dsAvblmem.Tables[0].Rows[0][0].ToString();
             }

             else
             {
                 bflag = "false";
                 return bflag;
             }

         }
         public string getstateidforexcel(string statename)
         {
             DataSet dsstateid = new DataSet();
             Hashtable htparam = new Hashtable();
             htparam.Add("@statetname", statename);
             dsstateid = dataaccess.GetDatasetExecuteStoreProcedure("getstateidforexcel", htparam);
             string bflag = string.Empty;
             if (dsstateid.Tables[0].Rows.Count > 0)
             {

                 return dsstateid.Tables[0].Rows[0][0].ToString();
             }

             else
             {
                 bflag = "false";
                 return bflag;
             }

         }
         public string getcountryidforexcel(string countryname)
         {
             DataSet dscountry = new DataSet();
             Hashtable htparam = new Hashtable();
             htparam.Add("@countryname", countryname);
             dscountry = dataaccess.GetDatasetExecuteStoreProcedure("getcountryidforexcel", htparam);
             string bflag = string.Empty;
             if (dscountry.Tables[0].Rows.Count > 0)
             {

                 return dscountry.Tables[0].Rows[0][0].ToString();
             }

             else
             {
                 bflag = "false";
                 return bflag;
             }

         }
         public string getRegionidforexcel(string regionname)
         {
             DataSet dsreg = new DataSet();
             Hashtable htparam = new Hashtable();
             htparam.Add("@Regionname", regionname);
             dsreg = dataaccess.GetDatasetExecuteStoreProcedure("getRegionidforexcel", htparam);
             string bflag = string.Empty;
             if (dsreg.Tables[0].Rows.Count > 0)
             {

                 return dsreg.Tables[0].Rows[0][0].ToString();
             }

             else
             {
                 bflag = "false";
                 return bflag;
             }

         }
         /// <summary>
         /// Same pattern, but the procedure name "getDesignationdforexcel" differs from the method
         /// name. A result other than "false" needs converting before it is assigned to the int
         /// DesigId.
         /// </summary>
         public string getDesignationIDforexcel(string designame)
         {
             DataSet dsdesig = new DataSet();
             Hashtable htparam = new Hashtable();
             htparam.Add("@Designame", designame);
             dsdesig = dataaccess.GetDatasetExecuteStoreProcedure("getDesignationdforexcel", htparam);
             string bflag = string.Empty;
             if (dsdesig.Tables[0].Rows.Count > 0)
             {

                 return dsdesig.Tables[0].Rows[0][0].ToString();
             }

             else
             {
                 bflag = "false";
                 return bflag;
             }

         }
         public string getMaincatidforexcel(string Maincatname)
         {
             DataSet dscat = new DataSet();
             Hashtable htparam = new Hashtable();
             htparam.Add("@Maincatname", Maincatname);
             dscat = dataaccess.GetDatasetExecuteStoreProcedure("getmaincatNameforexcel", htparam);
             string bflag = string.Empty;
             if (dscat.Tables[0].Rows.Count > 0)
             {

                 return dscat.Tables[0].Rows[0][0].ToString();
             }

             else
             {
                 bflag = "false";
                 return bflag;
             }

         }
         public int checkuniqueloginid()
         {
             Hashtable htparam = new Hashtable();
             DataTable dt = new DataTable();
             htparam.Add("@loginid", IELoginName);
             dt = dataaccess.GetDatatableExecuteStoreProcedure("checkuniqueloginid", htparam);
             
               return Convert.ToInt32(dt.Rows[0][0].ToString());
            
            


         }
         /// <summary>
         /// Inserts through "InsertintoMemberExcel" with the same parameters as
         /// GetMemberRegistration, except the bank, certificate, licence and IP keys. It follows
         /// the same rules: the first cell becomes LastMemberId, and no rows or any exception give
         /// 0. StateId, CountryId, RegionId and DesigId are ints, so string results from the lookup
         /// methods must be converted before they are assigned.
         /// </summary>
         public int GetMemberRegistrationExcel()
         {
             try
             {
                 Hashtable htparam = new Hashtable();
                 Hashtable htoutput = new Hashtable();

                 htparam.Add("@ICStatus", ICStatus);
                 htparam.Add("@ICName", ICName);
                 htparam.Add("@GCSName", GCSName);
                 htparam.Add("@IELoginName", IELoginName);
                 htparam.Add("@IEPassword", IEPassword);
                 htparam.Add("@EMailAddress", EmailAddress);
                 htparam.Add("@Address1", Address1);
                 htparam.Add("@Address2", Address2);
                 htparam.Add("@City", City);
                 htparam.Add("@PinZipCode", PinZipCode);
                 htparam.Add("@StateId", StateId);
                 htparam.Add("@CountryId", CountryId);
                 htparam.Add("@Phone", Phone);
                 htparam.Add("@Fax", Fax);
                 htparam.Add("@Mobile", Mobile);
                 htparam.Add("@AnnualTurnoverId", AnnualTurnoverid);
                 htparam.Add("@CurrencyId", CurrencyId);
                 htparam.Add("@NoOfEmpId", NoofEmpId);
                 htparam.Add("@CompanyProfile", CompanyProfile);
                 htparam.Add("@MajorCustomers", MajorCustomers);
                 htparam.Add("@MajorAwards", MajorAwards);
                 htparam.Add("@DUNSNo", DUNSNo);
                 htparam.Add("@DBIRS", DBIRS);
                 htparam.Add("@ISO", ISO);
                 htparam.Add("@OthCertName1", OtherCertName1);
                 htparam.Add("@OthCertValue1", OtherCertVlaue1);
                 htparam.Add("@OthCertName2", OtherCertName2);
                 htparam.Add("@OthCertValue2", OtherCertValue2);
                 htparam.Add("@OthCertName3", OtherCertName3);
                 htparam.Add("@OthCertValue3", OtherCertValue3);
                 htparam.Add("@UserName", UserName);
                 htparam.Add("@DesigId", DesigId);
                 htparam.Add("@UserDepartment", UserDepartment);
                 htparam.Add("@VerificationCode", VerificationCode);
                 htparam.Add("@GCSubscription", GCSubscription);
                 htparam.Add("@EDSubscription", EDSubscription);
                 htparam.Add("@NPSubscription", NPSubscription);
                 htparam.Add("@RegionId", RegionId);
                 htparam.Add("@BuyerType", BuyerType);

              

                 DataTable dtMemberRegister = new DataTable();

                 // Only the first cell of the first row is read, as in GetMemberRegistration.
                 dtMemberRegister = dataaccess.GetDatatableExecuteStoreProcedure("InsertintoMemberExcel", htparam);
                 if (dtMemberRegister.Rows.Count > 0)
                 {
                     intLastMemberId = Convert.ToInt32(dtMemberRegister.Rows[0][0].ToString());
                 }
                 else
                 {
                     intLastMemberId = 0;
                 }
                 return intLastMemberId;
             }
             catch (Exception ex)
             {
                 // As in GetMemberRegistration, an exception leaves LastMemberId unchanged and
                 // returns 0.
                 return 0;
             }
         }


         /// <summary>
         /// Runs "CheckPasswordType" with an empty parameter table, so the result depends on no
         /// property of this instance. It returns the first cell as a string, or "false" when no
         /// rows come back.
         /// </summary>
         public string CheckPasswordType()
         {
             DataSet dsAvblmem = new DataSet();
             Hashtable htparam = new Hashtable();
             
                dsAvblmem = dataaccess.GetDatasetExecuteStoreProcedure("CheckPasswordType", htparam);
                string bflag = string.Empty;
                if (dsAvblmem.Tables[0].Rows.Count > 0)
                {

                    return dsAvblmem.Tables[0].Rows[0][0].ToString();
                }

                else
                {
                    bflag = "false";
                    return bflag;
                }

            }
         /// <summary>
         /// Bank, certificate and licence details, all strings including the From/To values. Only
         /// GetMemberRegistration reads them, and it passes them to the procedure without parsing.
         /// </summary>
         public string BankACNo { get; set; }
        public string BankIFSC { get; set; }
        public string bankname { get; set; }
        public string bankadd { get; set; }
        public string CPCNo { get; set; }
        public string CPCNoExpFrom { get; set; }
        public string CPCNoExpTo { get; set; }
        public string SPCNo { get; set; }
        public string SPCNoExpFrom { get; set; }
        public string SPCNoExpTo { get; set; }
        public string EWaistLicNo { get; set; }
        public string EWaistLicNoExpFrom { get; set; }
        public string EWaistLicNoExpTo { get; set; }
    /// <summary>
    /// Runs "GetSendMsgOnoff" with no parameters and reads the column named "Flag" from the first
    /// row. When no rows come back it returns "N". If the result has no column with that name, the
    /// DataRow indexer throws, and there is no catch.
    /// </summary>
    public string GetSendMsgOnoff()
         {
             DataSet ds = new DataSet();
             Hashtable htparam = new Hashtable();
             
             ds = dataaccess.GetDatasetExecuteStoreProcedure("GetSendMsgOnoff", htparam);
             string Sflag = string.Empty;
             if (ds.Tables[0].Rows.Count > 0)
             {

                 return ds.Tables[0].Rows[0]["Flag"].ToString();
             }

             else
             {
                 Sflag = "N";
                 return Sflag;
             }

         }
        /// <summary>
        /// Sends ChkFlag and ChkFld to "getChkUniqueflds" and reduces the result to a number. It
        /// returns 0 when the first table has at least one row and 1 when it is empty. For example,
        /// one matching row gives 0; no rows give 1.
        /// </summary>
        public int Uniqueflds()
         {
             DataSet dsuni = new DataSet();
             Hashtable htparam = new Hashtable();
             htparam.Add("@ChkFlag", ChkFlag);
             htparam.Add("@ChkFld", ChkFld);
             dsuni = dataaccess.GetDatasetExecuteStoreProcedure("getChkUniqueflds", htparam);
             int bflag;
             if (dsuni.Tables[0] == null)
             {
                 bflag = 10;
             }

             if (dsuni.Tables[0].Rows.Count > 0)
             {

                 bflag = 0;
                 return bflag;
             }

             else
             {
                 bflag = 1;
                 return bflag;
             }

         }
        /// <summary>
        /// ChkFlag and ChkFld are inputs to Uniqueflds and UniqueUpdateflds, and
        /// FailedRegistrationDetails also sends ChkFld. Set them before calling any of the three.
        /// </summary>
        public int ChkFlag { get; set; }
         public string ChkFld { get; set; }


        /// <summary>
        /// Same 0/1 result as Uniqueflds (0 when rows come back, 1 when none), but it also sends
        /// MemberId and runs "getChkUniqueUpdateflds". MemberId must be set, or 0 is sent.
        /// </summary>
        public int UniqueUpdateflds()
        {
            DataSet dsuni = new DataSet();
            Hashtable htparam = new Hashtable();
            htparam.Add("@MemberId", MemberId);
            htparam.Add("@ChkFlag", ChkFlag);
            htparam.Add("@ChkFld", ChkFld);
            dsuni = dataaccess.GetDatasetExecuteStoreProcedure("getChkUniqueUpdateflds", htparam);
            int bflag;
            if (dsuni.Tables[0].Rows.Count > 0)
            {

                bflag = 0;
                return bflag;
            }

            else
            {
                bflag = 1;
                return bflag;
            }
        }

        /// <summary>
        /// Reg_As, Comp_NAme, Contact_Person and Reason are read only by FailedRegistrationDetails.
        /// </summary>
        public string Reg_As { get; set; }
        public string Comp_NAme { get; set; }
        public string Contact_Person{ get; set; }
        public string Reason { get; set; }

    	/// <summary>
    	/// Static, so one value is shared by every instance and every thread. getsmsapilinkas reads
    	/// it at call time, so another thread that sets it between the assignment and the call
    	/// changes what is sent.
    	/// </summary>
    	public static string Sender { get; set; }
        /// <summary>
        /// Sends the failed-registration properties and ChkFld to the procedure named as shown and
        /// discards the returned table. The empty catch swallows every exception, so the caller
        /// gets no sign of whether the call worked.
        /// </summary>
        public void FailedRegistrationDetails()
        {
            try
            {
                Hashtable htparam = new Hashtable();
                Hashtable htoutput = new Hashtable();
                htparam.Add("@Reg_as", Reg_As);
                htparam.Add("@Comp_name", Comp_NAme);
                htparam.Add("@Contact_Person", Contact_Person);
                htparam.Add("@Reason", Reason);
                htparam.Add("@ChkFld", ChkFld);

                dataaccess.GetDatatableExecuteStoreProcedure("0", htparam);
            }
            catch (Exception ex)
            {
            }

        }
        public static DataTable getsmsapilinkas()
        {
            Hashtable htcondition = new Hashtable();
            Hashtable htout = new Hashtable();
            DataTable dtmem = new DataTable();
            DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();

            htcondition.Add("@Sender", Sender);
            return dataaccess.GetDatatableExecuteStoreProcedure("getsmsapilinkNew", htcondition);

        }
    }
}
