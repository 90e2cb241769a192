/*
 * Maintains one member's profile and category links by sending properties as named parameters to
 * stored procedures through a Dataaccess made in the constructor. Write methods (delete, category
 * add and remove, profile update) return "true" or "false" and catch every exception instead of
 * throwing. The two read methods also catch everything and return an empty DataSet or DataTable on
 * failure. Several parameter names differ from their property names, so the mapping inside each
 * method decides which stored field a property reaches.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BusinessLayer
{
    public class BLBidderDetails
    {
        /// <summary>
        /// Created once per instance in the constructor and shared by every method.
        /// </summary>
        private DataLayer.Dataaccess dataaccess;
        Hashtable HT_MatSubCatDetails;
        private DataTable dtSelectedSubCat;
        private DateTime dtStartDate;
        private DateTime dtEndDate;
        private int intMemberId;
        private string strEmailAdderss;
        private string StrCompanyName;
        private string StrUsername;
        private string StrOfficeAddress;
        private string strCity;
        private string strPincode;
        private string strState;
        private string strCompanyProfile;
        private string strRegion;
        private string strGodownaddress;
        private string strphone;
        private string strfax;
        private string strmobile;
        private string strTypeofbidder;
        private string strMaterialDescription;
        private int intMainCat;
        private int intBuyerId;
        private int intSubCatId;

        public DateTime StartDate
        {
            set { dtStartDate = value; }
            get { return dtStartDate; }

        }

        public DateTime EndDate
        {
            set { dtEndDate = value; }
            get { return dtEndDate; }

        }

        public int MemberId
        {
            set { intMemberId = value; }
            get { return intMemberId; }

        }

        public string EmailAdderss
        {
            set { strEmailAdderss = value; }
            get { return strEmailAdderss; }

        }

        public string CompanyName
        {
            set { StrCompanyName = value; }
            get { return StrCompanyName; }

        }

        public string Username
        {
            set { StrUsername = value; }
            get { return StrUsername; }

        }


        public string OfficeAddress
        {
            set { StrOfficeAddress = value; }
            get { return StrOfficeAddress; }

        }

        public string City
        {
            set { strCity = value; }
            get { return strCity; }

        }

        public string Pincode
        {
            set { strPincode = value; }
            get { return strPincode; }
        }

        public string State
        {
            set { strState = value; }
            get { return strState; }

        }

        public string CompanyProfile
        {
            set { strCompanyProfile = value; }
            get { return strCompanyProfile; }

        }

        public string Region
        {
            set { strRegion = value; }
            get { return strRegion; }

        }

        public string Godownaddress
        {
            set { strGodownaddress = value; }
            get { return strGodownaddress; }

        }

        public string phone
        {
            set { strphone = value; }
            get { return strphone; }

        }

        public string fax
        {
            set { strfax = value; }
            get { return strfax; }

        }

        public string mobile
        {
            set { strmobile = value; }
            get { return strmobile; }

        }

        public string Typeofbidder
        {
            set { strTypeofbidder = value; }
            get { return strTypeofbidder; }

        }

        public string MaterialDescription
        {
            set { strMaterialDescription = value; }
            get { return strMaterialDescription; }

        }

        public int MainCat
        {
            set { intMainCat = value; }
            get { return intMainCat; }
        }

        public int BuyerId
        {
            set { intBuyerId = value; }
            get { return intBuyerId; }
        }

        public int SubCatId
        {
            set { intSubCatId = value; }
            get { return intSubCatId; }
        }

        public BLBidderDetails()
        {
            // Default Constructor
            dataaccess = new DataLayer.Dataaccess();
        }

        public DataTable dtSubCatId
        {
            set { dtSelectedSubCat = value; }
            get { return dtSelectedSubCat; }
        }


        /// <summary>
        /// To delete Member
        /// </summary>
        /// <returns></returns>
        public string DeleteMember()
        {
            string strRetValue = string.Empty;
            try
            {
                Hashtable htIn = new Hashtable();
                htIn.Add("@memberid", this.MemberId);

                // The value from ExecuteStoreProcedureWithReturn is discarded. Success here means
                // only that no exception occurred.
                dataaccess.ExecuteStoreProcedureWithReturn("DeleteBidder", htIn);
                strRetValue = "true";
            }
            catch (Exception)
            {
                // Any exception becomes "false", and its message and type are not kept anywhere.
                strRetValue = "false";
            }

            return strRetValue;
        }
        /// <summary>
        /// To delete a buyer's sub categoires
        /// </summary>
        /// <returns></returns>
        public string DeleteCategories()
        {
            string strRetValue = string.Empty;
            try
            {
                Hashtable htIn = new Hashtable();
                // MainCat is sent as @Buyercatid. The value removed is whatever the caller stored
                // in MainCat, and MemberId is not sent.
                htIn.Add("@Buyercatid", this.MainCat);

                dataaccess.ExecuteStoreProcedureWithReturn("DeleteMemberCategory", htIn);
                strRetValue = "true";
            }
            catch (Exception)
            {
                strRetValue = "false";
            }

            return strRetValue;
        }

        public string AddCategories()
        {
            string strRetValue = string.Empty;
            try
            {
                Hashtable htIn = new Hashtable();
                // Links the sub-category in SubCatId to the member in MemberId. Both must be set
                // before the call.
                htIn.Add("@subcatId", this.SubCatId);
                htIn.Add("@memberId", this.MemberId);
                dataaccess.ExecuteStoreProcedureWithReturn("AddMemberCategory", htIn);
                strRetValue = "true";
            }
            catch (Exception)
            {
                strRetValue = "false";
            }

            return strRetValue;

        }

        public DataSet getMemberDetails()
        {
            DataSet dsData = new DataSet();
            try
            {
                Hashtable htIn = new Hashtable();
                htIn.Add("@memberid", this.MemberId);

                // If this call throws, the empty catch below leaves dsData as the new DataSet
                // created above. A caller then sees zero tables rather than an error.
                dsData = dataaccess.GetDatasetExecuteStoreProcedure("GetMemberDetails", htIn);
              
            }
            catch (Exception)
            {

            }
            return dsData;
        }

        public DataTable getCategoriestoAdd()
        {
            DataTable dtData = new DataTable();
            try
            {
                Hashtable htIn = new Hashtable();                

                // The empty Hashtable means this procedure takes no parameters. On failure the
                // method returns the empty DataTable created above.
                dtData = dataaccess.GetDatatableExecuteStoreProcedure("GetCategoriesforBidders", htIn);

            }
            catch (Exception)
            {

            }
            return dtData;
        }

        public string UpdateMember()
        {
            string strRetValue = string.Empty;
            try
            {
                Hashtable htIn = new Hashtable();
                htIn.Add("@MemberId", this.MemberId);
                // Mapping to note: CompanyName goes out as @ICName, MaterialDescription as
                // @majorcustomers, OfficeAddress as @address1, Godownaddress as @address2, State
                // as @stateid and Region as @majorawards. Pincode, phone and Typeofbidder are not
                // sent.
                htIn.Add("@ICName", this.CompanyName);
                htIn.Add("@UserName", this.Username);
                htIn.Add("@emailaddress", this.EmailAdderss);
                htIn.Add("@majorcustomers", this.MaterialDescription);
                htIn.Add("@address1", this.OfficeAddress);
                htIn.Add("@address2", this.Godownaddress);
                htIn.Add("@city", this.City);
                htIn.Add("@fax", this.fax);
                htIn.Add("@mobile", this.mobile);
                htIn.Add("@stateid", this.State);
                htIn.Add("@Companyprofile",this.CompanyProfile);
                htIn.Add("@majorawards", this.Region);              
                
                // The square brackets are T-SQL identifier quoting around the procedure name. As
                // in the other write methods, the return value is ignored.
                dataaccess.ExecuteStoreProcedureWithReturn("[UpdateMemberDetails]", htIn);

                strRetValue = "true";
            }
            catch (Exception)
            {
                strRetValue = "false";
            }

            return strRetValue;
 
        }
    }
}
