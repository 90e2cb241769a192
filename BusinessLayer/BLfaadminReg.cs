/*
 * Registers an admin user by sending first name, last name, username, password and contact number
 * to the InsertFAAdmin stored procedure. The caller sets the properties, or the public fields
 * behind them, and then calls GetFAAdminRegistration, which reports the result as a string.
 */
using System;
using System.Collections;
using System.Web;
using DataLayer;

namespace BusinessLayer
{
    public class BLfaadminReg
    {
        Dataaccess dataaccess;
        #region Fields
        Hashtable HT_MatSubCatDetails;
        public string strFirstName;
        public string strLastName;
        public string strUserName;
        public string strPassword;
        public string strContactNo;

        public BLfaadminReg()
        {
            dataaccess = new Dataaccess();
        }

        #endregion

        #region Properties
        public string FirstName
        {
            get { return strFirstName; }
            set { strFirstName = value; }
        }
        public string LastName
        {
            get { return strLastName; }
            set { strLastName = value; }
        }
        public string Username
        {
            get { return strUserName; }
            set { strUserName = value; }
        }
        public string Password
        {
            get { return strPassword; }
            set { strPassword = value; }
        }
       
        public string ContactNo
        {
            get { return strContactNo; }
            set { strContactNo = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns "True" when the call completes and the exception's message otherwise, so success
        /// must be checked by comparing with "True". The capital T differs from the "true" returned
        /// by BLManageMM and BLEnabledisableBidder.
        /// </summary>
        public string GetFAAdminRegistration()
        {
            try
            {
               
           
                System.Collections.Hashtable HT_BidderDetails = new Hashtable();
              
                // A property left unset goes out as null, since the string fields start as null.
                HT_BidderDetails.Add("@FirstName", FirstName);
                HT_BidderDetails.Add("@LastName", LastName);
                HT_BidderDetails.Add("@Username", Username);
                HT_BidderDetails.Add("@Password", Password);
                HT_BidderDetails.Add("@ContactNo", ContactNo);
                
                dataaccess.ExecuteStoreProcedure("InsertFAAdmin", HT_BidderDetails);
                return "True";
            
            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }

        #endregion

    }
}
