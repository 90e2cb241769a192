/*
 * Wraps the auction and seller stored procedures behind one class. A caller first fills the public
 * properties (auction id range, time strings, status flag, seller, member id, certificate fields,
 * time gaps) and then calls one method. That method copies the properties it needs into a new
 * Hashtable of named parameters and passes it to the instance's Dataaccess object. Read methods
 * return the first result table, the time-reset methods return "true" or "false", and the insert
 * methods rethrow failures. Each method reads the properties when it is called, so a reused
 * instance sends whatever values are still set from an earlier call.
 */
using System;

using System.Collections;

using System.Data;

using System.Data.SqlClient;


using System.Web;

using System.Web.Security;

using System.Web.UI;

using System.Web.UI.HtmlControls;

using System.Web.UI.WebControls;

using System.Web.UI.WebControls.WebParts;


using DataLayer;



namespace BusinessLayer
{
    public class AuctionUpdate
    {

        /// <summary>
        /// One Dataaccess object per AuctionUpdate instance, shared by every method below.
        /// </summary>
        Dataaccess dataaccess = new Dataaccess();

        Hashtable htparam;

        public int FirstLotTimeDist { get; set; }

  

        /// <summary>
        /// Runs spSelectAllotedScreen with no parameters. The catch only rethrows with throw;,
        /// which keeps the original stack trace, so a failure reaches the caller exactly as the
        /// data layer raised it.
        /// </summary>
        public DataTable SelectAllotedScreen()

        {
            DataTable dtSelectBidUnnamed = new DataTable();

            try
            {
                dtSelectBidUnnamed = dataaccess.GetDatatableExecuteStoreProcedure("spSelectAllotedScreen");
            }
            catch (Exception)
            {
                throw;
            }
            return dtSelectBidUnnamed;
        }

        public string memberid
        {

            get { return intmemberid; }

            set { intmemberid = value; }

        }

        /// <summary>
        /// Backing fields for Userid, Seller and the certificate properties that InsertDC sends as
        /// its parameters.
        /// </summary>
        private string signatureAlgorithm;
        private string subjectName;
        private string userid;
        private string publicKey;
        private string issuerName;
        private string certificateUsage;
        private string serialNo;
        private string intmemberid;
        private string seller;

        public string SignatureAlgorithm
        {
            get { return signatureAlgorithm; }
            set { signatureAlgorithm = value; }
        }

        public string SubjectName
        {
            get { return subjectName; }
            set { subjectName = value; }
        }




        public string SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }

        public string CertificateUsage
        {
            get { return certificateUsage; }
            set { certificateUsage = value; }
        }

        public string IssuerName
        {
            get { return issuerName; }
            set { issuerName = value; }
        }

        public string PublicKey
        {

            get { return publicKey; }

            set { publicKey = value; }

        }

        public string Userid
        {
            get { return userid; }
            set { userid = value; }
        }

        public string Status
        {

            get { return strStatus; }

            set { strStatus = value; }

        }

        public string AuctionIdTo
        {

            get { return strAuctionIdTo; }

            set { strAuctionIdTo = value; }

        }

        public string AuctionIdFrom

        {

            get { return strAuctionIdFrom; }

            set { strAuctionIdFrom = value; }

        }

        public string StartDatestring

        {

            get { return stringStartDate; }

            set { stringStartDate = value; }

        }

        public string EndDatestring

        {

            get { return stringendDate; }

            set { stringendDate = value; }

        }

        /// <summary>
        /// DateTime is a value type, so if these are never set, InsertDC sends DateTime.MinValue.
        /// </summary>
        public DateTime StartDate

        {

            get { return strStartDate; }

            set { strStartDate = value; }

        }

        public DateTime EndDate

        {

            get { return strEndDate; }

            set { strEndDate = value; }

        }

        public string Seller
        {
            get { return seller; }
            set { seller = value; }
        }

        /// <summary>
        /// Public fields behind the properties above, so code may set either form.
        /// UpdateAuctionStatusDetails and InsertAuctionStatusDetails read strStatus directly.
        /// </summary>
        public string strAuctionIdFrom;

        public string strAuctionIdTo;

        public DateTime strStartDate;

        public DateTime strEndDate;

        public string stringStartDate;

        public string stringendDate;

        public string strStatus;

        /// <summary>
        /// Runs GetAuctionDetails with no parameters and returns only the first result table,
        /// dropping any further tables. A dataset with no tables makes Tables[0] throw
        /// IndexOutOfRangeException.
        /// </summary>
        public DataTable GetAuctionDetails()

        {

            DataSet myds = new DataSet();

            myds = dataaccess.GetDatasetExecuteStoreProcedure("GetAuctionDetails");

            return myds.Tables[0];

        }

        public string UpdateAuctionTimeDetailsDutchAuctionID()

        {

            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionIdFrom", AuctionIdFrom);

                htparam.Add("@AuctionIdTo", AuctionIdTo);

                htparam.Add("@starttime", StartDatestring);

                htparam.Add("@endtime", EndDatestring);

                htparam.Add("@flag", Status);

                myds = dataaccess.GetDatasetExecuteStoreProcedure("ResetAuctionRangedutchandra", htparam);



                return ("true");

            }

            catch (Exception ex)

            {

                return ("false");

            }

        }
        public int TimeDist { get; set; }




        /// <summary>
        /// Looks up by AuctionIdFrom alone and ignores AuctionIdTo. Unlike the reset methods, it
        /// does not catch errors, so they reach the caller.
        /// </summary>
        public DataTable GetBuyerLoginDetailsForAuction()
        {
            DataSet myds = new DataSet();
            Hashtable htparam = new Hashtable();
            htparam.Add("@AuctionId", AuctionIdFrom);

            
                myds = dataaccess.GetDatasetExecuteStoreProcedure("GetBuyerLoginDetails", htparam);
            

            return myds.Tables[0];
        }

        /// <summary>
        /// Same single-id lookup as above, against GetAuctionDetailforReset, returning only the
        /// first table.
        /// </summary>
        public DataTable GetAuctionTimeDetails()

        {

            DataSet myds = new DataSet();
            Hashtable htparam = new Hashtable();
            htparam.Add("@AuctionId", AuctionIdFrom);

            myds = dataaccess.GetDatasetExecuteStoreProcedure("GetAuctionDetailforReset", htparam);

            return myds.Tables[0];

        }

        // insert SellerAuthentication 
        public void InsertSellerAuto(string sp)
        {
            // The procedure name comes from the caller, and the procedure receives memberid as
            // @memberid and Status as @Status. Nothing is returned, and exceptions are rethrown
            // unchanged.
            Hashtable htparam = new Hashtable();
            try
            {
                htparam.Add("@memberid", memberid);
                htparam.Add("@Status", Status);
                dataaccess.ExecuteStoreProcedure(sp, htparam);
            }
            catch (Exception)
            {

                throw;
            }
        }
        public void InsertSellerDC(string sp)
        {
            // Same as InsertSellerAuto, except the key is Seller, sent as @Seller.
            Hashtable htparam = new Hashtable();
            try
            {
                htparam.Add("@Seller", Seller);
                htparam.Add("@Status", Status);
                dataaccess.ExecuteStoreProcedure(sp, htparam);
            }
            catch (Exception)
            {

                throw;
            }
        }




        public string UpdateAuctionTimeDetails()

        {

            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionIdFrom", AuctionIdFrom);

                htparam.Add("@AuctionIdTo", AuctionIdTo);

                htparam.Add("@starttime", StartDatestring);

                htparam.Add("@endtime", EndDatestring);

                htparam.Add("@flag", Status);

                myds = dataaccess.GetDatasetExecuteStoreProcedure("ResetAuctionRange", htparam);



                return ("true");

            }

            catch (Exception ex)

            {

                return ("false");

            }

        }

        /// <summary>
        /// Reads by AuctionIdFrom through GetAuctionDetail and returns the first table. Exceptions
        /// propagate.
        /// </summary>
        public DataTable GetAuctionStatusDetails()

        {

            DataSet myds = new DataSet();

            Hashtable htparam = new Hashtable();

            htparam.Add("@AuctionID", AuctionIdFrom);

            myds = dataaccess.GetDatasetExecuteStoreProcedure("GetAuctionDetail", htparam);



            return myds.Tables[0];

        }

        /// <summary>
        /// Despite the name, it returns a table: it sends AuctionIdFrom and strStatus to
        /// GetAuctionDetailReset and hands back the first result table.
        /// </summary>
        public DataTable UpdateAuctionStatusDetails()

        {

            DataSet myds = new DataSet();

            Hashtable htparam = new Hashtable();

            htparam.Add("@AuctionID", AuctionIdFrom);

            htparam.Add("@Status", strStatus);


            myds = dataaccess.GetDatasetExecuteStoreProcedure("GetAuctionDetailReset", htparam);



            return myds.Tables[0];

        }



        public DataTable InsertAuctionStatusDetails()

        {

            DataSet myds = new DataSet();

            try
            {
                // Sends the same two values as UpdateAuctionStatusDetails, but to insertAuction.
                Hashtable htparam = new Hashtable();

                htparam.Add("@AuctionID", AuctionIdFrom);

                htparam.Add("@Status", strStatus);

                myds = dataaccess.GetDatasetExecuteStoreProcedure("insertAuction", htparam);

                
            }

            catch (Exception ex)
            {
            }

            return myds.Tables[0];

        }

        //sellerdc
        public DataTable GetSellerDCAuthentication()
        {
            DataSet myds = new DataSet();
            Hashtable htparam = new Hashtable();
            // @memberid is filled from Seller, not from the memberid property, so callers must set
            // Seller before calling this.
            htparam.Add("@memberid", Seller);

            myds = dataaccess.GetDatasetExecuteStoreProcedure("AucheckDec", htparam);



            return myds.Tables[0];
        }

        //Select sellers
        public DataTable getSellers(string strSP_Name)
        {
            // Runs whatever procedure name the caller passes, with no parameters, and rethrows
            // failures. getDCSellersList below behaves the same way.
            DataTable dtSellers = new DataTable();

            try
            {
                dtSellers = dataaccess.GetDatatableExecuteStoreProcedure(strSP_Name);
            }
            catch (Exception )
            {
                throw;
            }

            return dtSellers;
        }

        public DataTable getDCSellersList(string strSP_Name)
        {
            DataTable dtgetDCSellers = new DataTable();

            try
            {
                dtgetDCSellers = dataaccess.GetDatatableExecuteStoreProcedure(strSP_Name);
            }
            catch (Exception)
            {
                throw;
            }

            return dtgetDCSellers;
        }
        public DataTable InsertDC(string sp)
        {
            Hashtable htparam = new Hashtable();
            DataTable dt = null;
            try
            {
                htparam.Add("@UserID", Userid);
                htparam.Add("@PublicKey", PublicKey);
                htparam.Add("@IssuerName", IssuerName);
                htparam.Add("@CertificateUsage", CertificateUsage);
                htparam.Add("@ValidFromDate", StartDate);
                htparam.Add("@ValidToDate", EndDate);
                htparam.Add("@SerialNo", SerialNo);
                htparam.Add("@SubjectName", SubjectName);
                htparam.Add("@SignatureAlgorithm", SignatureAlgorithm);


                dt = dataaccess.GetDatatableExecuteStoreProcedure(sp, htparam);
            }
            catch (Exception )
            {
                throw;
            }
            return dt;
        }

        public void InsertSellerEMD()
        {
            Hashtable htparam = new Hashtable();
            try
            {
                htparam.Add("@Seller", Seller);
                htparam.Add("@Status", Status);
                dataaccess.ExecuteStoreProcedure("spInsertSelleerEMD", htparam);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Lists sellers from spSelectEnableEMDSellers, with no parameters.
        /// </summary>
        public DataTable getEMDSellersList()
        {
            DataTable dtgetEMDSellersList = new DataTable();

            try
            {
                dtgetEMDSellersList = dataaccess.GetDatatableExecuteStoreProcedure("spSelectEnableEMDSellers");
            }
            catch (Exception)
            {
                throw;
            }

            return dtgetEMDSellersList;
        }




        public string UpdateDutchAuctionTimeDetailsfirst()

        {

            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@RfqIDs", AuctionIdFrom);

                htparam.Add("@starttime", StartDatestring);

                htparam.Add("@TimeDist", TimeDist);

                htparam.Add("@flag", Status);

                htparam.Add("@firstlot", FirstLotTimeDist);

                myds = dataaccess.GetDatasetExecuteStoreProcedure("dutchrfqfirstlot", htparam);



                return ("true");

            }

            catch (Exception ex)

            {

                return ("false");

            }

        }


        public string UpdateDutchAuctionTimeDetails()

        {

            try

            {

                DataSet myds = new DataSet();

                Hashtable htparam = new Hashtable();

                htparam.Add("@RfqIDs", AuctionIdFrom);

                htparam.Add("@starttime", StartDatestring);

                htparam.Add("@TimeDist", TimeDist);

                htparam.Add("@flag", Status);

                myds = dataaccess.GetDatasetExecuteStoreProcedure("ResetDutchAuctionRangebyRfqID", htparam);



                return ("true");

            }

            catch (Exception ex)

            {

                return ("false");

            }

        }
    }
}
