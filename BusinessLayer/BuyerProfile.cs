/*
 * Holds a buyer's or bidder's company profile as string properties, loads profiles by member id
 * and saves them through stored procedures. The two load methods take the member id as an argument
 * and return the procedure's table unchanged. The two update methods do not read the instance they
 * are called on. Instead they read a BuyerProfile stored in the ASP.NET session under
 * "buyerprofile", and take the member id from the session. The caller must therefore fill a
 * BuyerProfile and put it in the session before saving. The two update paths send the same
 * parameters and differ only in the session key used for the member id and in the procedure they
 * call.
 */
using System.Data;
using System.Web;
using System.Collections;

namespace BusinessLayer
{
    public class BuyerProfile
    {
        /// <summary>
        /// One Dataaccess per instance, shared by all four methods.
        /// </summary>
        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        /// <summary>
        /// Every backing field starts as string.Empty, so a property that is never set is sent as
        /// "" rather than null.
        /// </summary>
        private string strMemberId = string.Empty;
        private string strCompanyName = string.Empty;
        private string strCompanyGroup = string.Empty;
        private string strEmailAddress = string.Empty;
        private string strAddressLine1 = string.Empty;
        private string strAddressLine2 = string.Empty;
        private string strCity = string.Empty;
        private string strPincode = string.Empty;
        private string strCountry = string.Empty;
        private string strState = string.Empty;
        private string strPhoneNo = string.Empty;
        private string strFax = string.Empty;
        private string strMobileNo = string.Empty;
        private string strMajorProductRange = string.Empty;
        private string strAnnualTurnover = string.Empty;
        private string strCurrency = string.Empty;
        private string strNoOfEmployees = string.Empty;
        private string strCompanyProfile = string.Empty;
        private string strMajorcustomers = string.Empty;
        private string strMajorAwards = string.Empty;
        private string strYourBankers = string.Empty;
        private string strCompanyRatings = string.Empty;
        private string strContactPerson = string.Empty;
        private string strYourName = string.Empty;
        private string strDesignation = string.Empty;
        private string strDepartment = string.Empty;
        private string strDunsNumber = string.Empty;
        private string strBIRS = string.Empty;
        private string strISOCertification = string.Empty;
        private string strCertification1 = string.Empty;
        private string strCertification2 = string.Empty;
        private string strCertification3 = string.Empty;
        private string strOthCertValue1 = string.Empty;
        private string strOthCertValue2 = string.Empty;
        private string strOthCertValue3 = string.Empty;

        /// <summary>
        /// The id fields hold ids as strings. For country, state, turnover, currency, employee
        /// count and designation, the update methods send these ids and not the matching text
        /// properties.
        /// </summary>
        private string strCountryId = string.Empty;
        private string strStateId = string.Empty;
        private string strTurnoverId = string.Empty;
        private string strCurrencyId = string.Empty;
        private string strNoOfEmployeesId = string.Empty;
        private string strDesignationId = string.Empty;
        private string strpanno = string.Empty;
        public string GstNo { get; set; }
        /// <summary>
        /// The update methods do not read this property. They take the member id from the session
        /// instead.
        /// </summary>
        public string MemberId
        {
            get { return strMemberId; }
            set { strMemberId = value; }
        }
        public string CompanyName
        {
            get { return strCompanyName; }
            set { strCompanyName = value; }
        }
        public string CompanyGroup
        {
            get { return strCompanyGroup; }
            set { strCompanyGroup = value; }
        }
        public string EmailAddress
        {
            get { return strEmailAddress; }
            set { strEmailAddress = value; }
        }
        public string AddressLine1
        {
            get { return strAddressLine1; }
            set { strAddressLine1 = value; }
        }
        public string AddressLine2
        {
            get { return strAddressLine2; }
            set { strAddressLine2 = value; }
        }
        public string City
        {
            get { return strCity; }
            set { strCity = value; }
        }
        public string Pincode
        {
            get { return strPincode; }
            set { strPincode = value; }
        }
        public string Country
        {
            get { return strCountry; }
            set { strCountry = value; }
        }
        public string State
        {
            get { return strState; }
            set { strState = value; }
        }
        public string PhoneNo
        {
            get { return strPhoneNo; }
            set { strPhoneNo = value; }
        }
        public string Fax
        {
            get { return strFax; }
            set { strFax = value; }
        }
        public string MobileNo
        {
            get { return strMobileNo; }
            set { strMobileNo = value; }
        }
        public string MajorProductRange
        {
            get { return strMajorProductRange; }
            set { strMajorProductRange = value; }
        }
        public string AnnualTurnover
        {
            get { return strAnnualTurnover; }
            set { strAnnualTurnover = value; }
        }
        public string Currency
        {
            get { return strCurrency; }
            set { strCurrency = value; }
        }
        public string NoOfEmployees
        {
            get { return strNoOfEmployees; }
            set { strNoOfEmployees = value; }
        }
        public string CompanyProfile
        {
            get { return strCompanyProfile; }
            set { strCompanyProfile = value; }
        }
        public string Majorcustomers
        {
            get { return strMajorcustomers; }
            set { strMajorcustomers = value; }
        }
        public string MajorAwards
        {
            get { return strMajorAwards; }
            set { strMajorAwards = value; }
        }
        public string YourBankers
        {
            get { return strYourBankers; }
            set { strYourBankers = value; }
        }
        public string CompanyRatings
        {
            get { return strCompanyRatings; }
            set { strCompanyRatings = value; }
        }
        public string ContactPerson
        {
            get { return strContactPerson; }
            set { strContactPerson = value; }
        }
        public string YourName
        {
            get { return strYourName; }
            set { strYourName = value; }
        }
        public string Designation
        {
            get { return strDesignation; }
            set { strDesignation = value; }
        }
        public string Department
        {
            get { return strDepartment; }
            set { strDepartment = value; }
        }
        public string DunsNumber
        {
            get { return strDunsNumber; }
            set { strDunsNumber = value; }
        }
        public string BIRS
        {
            get { return strBIRS; }
            set { strBIRS = value; }
        }
        public string ISOCertification
        {
            get { return strISOCertification; }
            set { strISOCertification = value; }
        }
        public string Certification1
        {
            get { return strCertification1; }
            set { strCertification1 = value; }
        }
        public string Certification2
        {
            get { return strCertification2; }
            set { strCertification2 = value; }
        }
        public string Certification3
        {
            get { return strCertification3; }
            set { strCertification3 = value; }
        }
        public string OthCertValue1
        {
            get { return strOthCertValue1; }
            set { strOthCertValue1 = value; }
        }
        public string OthCertValue2
        {
            get { return strOthCertValue2; }
            set { strOthCertValue2 = value; }
        }
        public string OthCertValue3
        {
            get { return strOthCertValue3; }
            set { strOthCertValue3 = value; }
        }
        public string CountryId
        {
            get { return strCountryId; }
            set { strCountryId = value; }
        }
        public string StateId
        {
            get { return strStateId; }
            set { strStateId = value; }
        }
        public string TurnoverId
        {
            get { return strTurnoverId; }
            set { strTurnoverId = value; }
        }
        public string CurrencyId
        {
            get { return strCurrencyId; }
            set { strCurrencyId = value; }
        }
        public string NoOfEmployeesId
        {
            get { return strNoOfEmployeesId; }
            set { strNoOfEmployeesId = value; }
        }
        public string DesignationId
        {
            get { return strDesignationId; }
            set { strDesignationId = value; }
        }
        public string panno
        {
            get { return strpanno; }
            set { strpanno = value; }
        }

        /// <summary>
        /// Passes memberid unchanged to GetBuyerProfile and returns that procedure's table. This
        /// method reads no property of this object.
        /// </summary>
        public DataTable retriveBuyerProfile(string memberid)
        {
            Hashtable htBuyerDetails = new Hashtable();
            htBuyerDetails.Add("@memberid", memberid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerProfile", htBuyerDetails);
        }
        /// <summary>
        /// Same as retriveBuyerProfile, but calls GetBidderProfile.
        /// </summary>
        public DataTable retriveBidderProfile(string memberid)
        {
            Hashtable htBuyerDetails = new Hashtable();
            htBuyerDetails.Add("@memberid", memberid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBidderProfile", htBuyerDetails);
        }
        /// <summary>
        /// Saves the bidder profile held in the session. If "buyerprofile" is missing, bp is null
        /// and the first bp access throws NullReferenceException. If the session holds some other
        /// type under that key, the cast throws InvalidCastException.
        /// </summary>
        public void updateBidderProfile()
        {
            Hashtable htBidderDetails = new Hashtable();
            // Values come from the session object, not from this instance. Properties set on this
            // instance are saved only if it is the same object that is stored in the session.
            BuyerProfile bp = (BuyerProfile)HttpContext.Current.Session["buyerprofile"];
            // Takes the member id from session key "memberid", whereas updateBuyerProfile uses
            // "Buyerid". A missing key returns null, and ToString on null then throws.
            htBidderDetails.Add("@MemberId", HttpContext.Current.Session["memberid"].ToString());
            htBidderDetails.Add("@GcsName", bp.CompanyGroup);
            htBidderDetails.Add("@EmailAddress", bp.EmailAddress);
            htBidderDetails.Add("@Address1", bp.AddressLine1);
            htBidderDetails.Add("@Address2", bp.AddressLine2);
            htBidderDetails.Add("@StateId ", bp.StateId);            
            htBidderDetails.Add("@Phone ", bp.PhoneNo);
            htBidderDetails.Add("@CountryId", bp.CountryId);            
            htBidderDetails.Add("@City", bp.City);
            htBidderDetails.Add("@PinZipcode", bp.Pincode);
            htBidderDetails.Add("@Fax", bp.Fax);
            htBidderDetails.Add("@Mobile", bp.MobileNo);
            htBidderDetails.Add("@MpRange", bp.MajorProductRange);
            // The id fields are sent here, not the AnnualTurnover, Currency and NoOfEmployees text
            // properties.
            htBidderDetails.Add("@AnnualTurnoverId", bp.TurnoverId);
            htBidderDetails.Add("@CurrencyId", bp.CurrencyId);
            htBidderDetails.Add("@NoOfEmpId", bp.NoOfEmployeesId);
            htBidderDetails.Add("@CompanyProfile", bp.CompanyProfile);
            htBidderDetails.Add("@MajorCustomers", bp.Majorcustomers);
            htBidderDetails.Add("@MajorAwards", bp.MajorAwards);
            htBidderDetails.Add("@Bankers", bp.YourBankers);
            htBidderDetails.Add("@UserName", bp.YourName);
            htBidderDetails.Add("@DesigId", bp.DesignationId);
            htBidderDetails.Add("@UserDepartment", bp.Department);
            htBidderDetails.Add("@DunsNo", bp.DunsNumber);
            htBidderDetails.Add("@Dbirs", bp.BIRS);
            htBidderDetails.Add("@Iso", bp.ISOCertification);
            htBidderDetails.Add("@OthCertName1", bp.Certification1);
            htBidderDetails.Add("@OthCertValue1", bp.OthCertValue1);
            htBidderDetails.Add("@OthCertName2", bp.Certification2);
            htBidderDetails.Add("@OthCertValue2", bp.OthCertValue2);
            htBidderDetails.Add("@OthCertName3", bp.Certification3);
            htBidderDetails.Add("@OthCertValue3", bp.OthCertValue3);
            htBidderDetails.Add("@Pan", bp.panno);
            htBidderDetails.Add("@Gst", bp.GstNo);
            // The procedure returns no result to this method, so a failed save shows up only if
            // the call throws.
            dataaccess.ExecuteStoreProcedure("UpdateBidderProfile", htBidderDetails);
        }
        /// <summary>
        /// Sends the same parameters as updateBidderProfile, but takes the member id from session
        /// key "Buyerid" and calls UpdateBuyerProfile. When a field is added, add it to both
        /// methods so they stay in step.
        /// </summary>
        public void updateBuyerProfile()
        {
            Hashtable htBuyerDetails = new Hashtable();
            // As in updateBidderProfile, this method reads the session copy and throws if the
            // "buyerprofile" key is missing.
            BuyerProfile bp = (BuyerProfile)HttpContext.Current.Session["buyerprofile"];
            htBuyerDetails.Add("@MemberId", HttpContext.Current.Session["Buyerid"].ToString());
            htBuyerDetails.Add("@GcsName", bp.CompanyGroup);
            htBuyerDetails.Add("@EmailAddress", bp.EmailAddress);
            htBuyerDetails.Add("@Address1", bp.AddressLine1);
            htBuyerDetails.Add("@Address2", bp.AddressLine2);
            htBuyerDetails.Add("@StateId ", bp.StateId);
            htBuyerDetails.Add("@Phone ", bp.PhoneNo);
            htBuyerDetails.Add("@CountryId", bp.CountryId);
            htBuyerDetails.Add("@City", bp.City);
            htBuyerDetails.Add("@PinZipcode", bp.Pincode);
            htBuyerDetails.Add("@Fax", bp.Fax);
            htBuyerDetails.Add("@Mobile", bp.MobileNo);
            htBuyerDetails.Add("@MpRange", bp.MajorProductRange);
            htBuyerDetails.Add("@AnnualTurnoverId", bp.TurnoverId);
            htBuyerDetails.Add("@CurrencyId", bp.CurrencyId);
            htBuyerDetails.Add("@NoOfEmpId", bp.NoOfEmployeesId);
            htBuyerDetails.Add("@CompanyProfile", bp.CompanyProfile);
            htBuyerDetails.Add("@MajorCustomers", bp.Majorcustomers);
            htBuyerDetails.Add("@MajorAwards", bp.MajorAwards);
            htBuyerDetails.Add("@Bankers", bp.YourBankers);
            htBuyerDetails.Add("@UserName", bp.YourName);
            htBuyerDetails.Add("@DesigId", bp.DesignationId);
            htBuyerDetails.Add("@UserDepartment", bp.Department);
            htBuyerDetails.Add("@DunsNo", bp.DunsNumber);
            htBuyerDetails.Add("@Dbirs", bp.BIRS);
            htBuyerDetails.Add("@Iso", bp.ISOCertification);
            htBuyerDetails.Add("@OthCertName1", bp.Certification1);
            htBuyerDetails.Add("@OthCertValue1", bp.OthCertValue1);
            htBuyerDetails.Add("@OthCertName2", bp.Certification2);
            htBuyerDetails.Add("@OthCertValue2", bp.OthCertValue2);
            htBuyerDetails.Add("@OthCertName3", bp.Certification3);
            htBuyerDetails.Add("@OthCertValue3", bp.OthCertValue3);
            // panno and GstNo are sent as @Pan and @Gst, matching the bidder update.
            htBuyerDetails.Add("@Pan", bp.panno);
            htBuyerDetails.Add("@Gst", bp.GstNo);
            dataaccess.ExecuteStoreProcedure("UpdateBuyerProfile", htBuyerDetails);
        }
    }
}
