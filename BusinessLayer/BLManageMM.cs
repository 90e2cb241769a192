/*
 * Maintains MM records: a login availability check, insert, update, password change, delete and
 * two reads, all through one Dataaccess per instance. Callers set the matching properties first.
 * The write methods catch every exception and return the strings "true" or "false" instead of
 * throwing. The backing fields are public, so assigning strMMid and the others directly has the
 * same effect as using the properties.
 */
using System;
using DataLayer;
using System.Collections;
using System.Data;

namespace BusinessLayer
{
    public class BLManageMM
    {
        Dataaccess dataaccess = new Dataaccess();
        public int strMMid;
        public string strMMLoginid;
        public string strMMpassword;
        public string strMMName;
        public string strAdditionalInformation;
        public string strieEmailAddress;

        public int MMid
        {
            get { return strMMid; }
            set { strMMid = value; }
        }
        public string MMLoginid
        {
            get { return strMMLoginid; }
            set { strMMLoginid = value; }
        }
        public string MMpassword
        {
            get { return strMMpassword; }
            set { strMMpassword = value; }
        }
        public string MMName
        {
            get { return strMMName; }
            set { strMMName = value; }
        }
        public string AdditionalInformation
        {
            get { return strAdditionalInformation; }
            set { strAdditionalInformation = value; }
        }
        public string IeEmailAddress
        {
            get { return strieEmailAddress; }
            set { strieEmailAddress = value; }
        }

        /// <summary>
        /// Returns the first cell of the first row as text when CheckAvailmmlogin yields any rows,
        /// and "false" when it yields none. Tables[0] throws, uncaught, if the dataset holds no
        /// table.
        /// </summary>
        public string CheckAvailabillity()
        {
            DataSet dsmm = new DataSet();
            Hashtable HT_BidderDetails = new Hashtable();
            HT_BidderDetails.Add("@mmlogin", MMLoginid);
            dsmm = dataaccess.GetDatasetExecuteStoreProcedure("CheckAvailmmlogin", HT_BidderDetails);
            string ict;
            if (dsmm.Tables[0].Rows.Count > 0)
            {
                return (dsmm.Tables[0].Rows[0][0].ToString());
            }
            else
            {
                ict = "false";
            }
            return ict;
        }

        /// <summary>
        /// Sends login, name, additional info, email and password but not MMid, so MMid need not be
        /// set. Any exception becomes "false" and its message is lost.
        /// </summary>
        public string InsertMMDetails()
        {
            string value = string.Empty;
            try
            {
                Hashtable htable = new Hashtable();
                htable.Add("@mmlogin", MMLoginid);
                htable.Add("@mmname", MMName);
                htable.Add("@addinfo", AdditionalInformation);
                htable.Add("@emailid", IeEmailAddress);
                htable.Add("@mmpass", MMpassword);
                dataaccess.ExecuteStoreProcedureWithReturn("InsertMMDetails", htable);
                value = "true";
            }
            catch (Exception ex)
            {
                value = "false";
            }
            return value;
        }

        /// <summary>
        /// Identifies the record by MMid; MMLoginid is not sent, unlike in InsertMMDetails.
        /// </summary>
        public string UpdateMMDetails()
        {
            string value = string.Empty;
            try
            {
                Hashtable htable = new Hashtable();
                htable.Add("@mmid", MMid);
                htable.Add("@mmname", MMName);
                htable.Add("@addinfo", AdditionalInformation);
                htable.Add("@emailid", IeEmailAddress);
                htable.Add("@mmpass", MMpassword);
                dataaccess.ExecuteStoreProcedureWithReturn("updateMMDetails", htable);
                value = "true";
            }
            catch (Exception ex)
            {
                value = "false";
            }
            return value;
        }

        /// <summary>
        /// Sends only MMid and MMpassword, so the other properties may be left unset.
        /// </summary>
        public string UpdateMMPassword()
        {
            string value = string.Empty;
            try
            {
                Hashtable htable = new Hashtable();
                htable.Add("@mmid", MMid);
                htable.Add("@mmpass", MMpassword);
                dataaccess.ExecuteStoreProcedureWithReturn("updateMMpassword", htable);
                value = "true";
            }
            catch (Exception ex)
            {
                value = "false";
            }
            return value;
        }

        /// <summary>
        /// Returns the whole GetMM dataset for the MMid set beforehand, without checking how many
        /// tables or rows it holds.
        /// </summary>
        public DataSet GetMarketmakersDetails()
        {
            DataSet dsmm = new DataSet();
            Hashtable HT_BidderDetails = new Hashtable();
            HT_BidderDetails.Add("@mmid", MMid);
            return dataaccess.GetDatasetExecuteStoreProcedure("GetMM", HT_BidderDetails);
        }

        /// <summary>
        /// Sends MMid alone; a result of "true" means only that the call did not throw.
        /// </summary>
        public string DeleteMarketmaker()
        {
            string value = string.Empty;
            try
            {
                Hashtable htable = new Hashtable();

                htable.Add("@mmid", MMid);

                dataaccess.ExecuteStoreProcedureWithReturn("DeleteMarketmaker", htable);
                value = "true";
            }
            catch (Exception ex)
            {
                value = "false";
            }
            return value;
        }

        /// <summary>
        /// Passes an empty Hashtable, so GetMMDetails receives no parameters and no property needs
        /// to be set.
        /// </summary>
        public DataSet GetMarketmakersList()
        {
            DataSet dsmm = new DataSet();
            Hashtable HT_BidderDetails = new Hashtable();

            return dataaccess.GetDatasetExecuteStoreProcedure("GetMMDetails", HT_BidderDetails);
        }
    }
}
