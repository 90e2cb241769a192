/*
 * Lists, searches, inserts, updates and deletes main categories through one Dataaccess created
 * with the object. The write methods take their values as arguments and report the outcome as a
 * string: "true" when the call returns, or the exception's message when it throws. Callers
 * therefore compare the result against "true" rather than catching exceptions. The read methods
 * return the first table of the DataSet the data layer hands back.
 */
using System;
using System.Data;
using DataLayer;
using System.Collections;

namespace BusinessLayer
{
    /// <summary>
    /// Summary description for ManageCat.
    /// </summary>
    public class ManageCat
    {
        Dataaccess dataaccess = new Dataaccess();
        /// <summary>
        /// The methods below do not read these backing fields, because their same-named parameters
        /// hide the properties.
        /// </summary>
        string strMainCatDesc;
        int intMainCatID;

        public string MainCatDesc
        {
            set { strMainCatDesc = value; }
            get { return strMainCatDesc; }
        }

        public int MainCatID
        {
            set { intMainCatID = value; }
            get { return intMainCatID; }
        }

        public string UpdateMainCategoty(int MainCatID, string MainCatDesc)
        {
            string s = string.Empty;
            try
            {
                Hashtable hash = new Hashtable();
                // The keys here carry no @ prefix.
                hash.Add("MainCatID", MainCatID);
                hash.Add("MainCatDesc", MainCatDesc);
                dataaccess.ExecuteStoreProcedure("UpdateMainCat", hash);
                s = "true";
            }
            catch (Exception ex)
            {
                s = ex.Message;
            }
            return s;
        }

        public string DelMainCat(int MainCatID)
        {
            string s = string.Empty;
            try
            {
                Hashtable hash = new Hashtable();
                hash.Add("MainCatID", MainCatID);
                dataaccess.ExecuteStoreProcedure("DelMainCat", hash);
                s = "true";
            }
            catch (Exception ex)
            {
                s = ex.Message;
            }
            return s;
        }

        public DataTable GetMainCatList()
        {
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetMainCat");
            // Only the first table is returned; any further tables in the DataSet are dropped.
            return ds.Tables[0];
        }

        public string InsertMainCat(string MainCatDesc)
        {
            string s = string.Empty;
            try
            {
                Hashtable hash = new Hashtable();
                hash.Add("MainCatDesc", MainCatDesc);
                dataaccess.ExecuteStoreProcedure("InsertMainCat", hash);
                s = "true";
            }
            catch (Exception ex)
            {
                s = ex.Message;
            }
            return s;
        }

        public DataTable SearchMainCat(string MainCatDesc)
        {
            DataSet ds = new DataSet();

            try
            {
                Hashtable hash = new Hashtable();
                hash.Add("MainCatDesc", MainCatDesc);
                // If this call throws, the exception is dropped and ds remains the table-less
                // DataSet created above, so the Tables[0] read then throws instead of returning.
                ds = dataaccess.GetDatasetExecuteStoreProcedure("SearchMainCat", hash);
            }
            catch (Exception ex)
            {
            }

            return ds.Tables[0];
        }


    }
}
