/*
 * Wraps the sub-category stored procedures behind methods that a page can call: one fetches the
 * full grid, one searches by main category and description, and three change rows. The change
 * methods report their outcome as a string: "true" on success, otherwise the exception message or
 * a duplicate notice. Callers must therefore compare text rather than catch exceptions. Values
 * reach each method as arguments.
 */
using System;
using System.Collections;
using System.Data;
using DataLayer;

namespace BusinessLayer
{
    public class ManageSubCat
    {
        /// <summary>
        /// Shared by every method except BindGrid, which creates its own instance.
        /// </summary>
        private DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        private string strMainCatDesc;
        private int intMainCatID;
        private string strSubCatDesc;
        private int intSubCatID;

        public string MainCatDesc
        {
            get
            {
                return strMainCatDesc;
            }
            set
            {
                strMainCatDesc = value;
            }
        }
        public int MainCatID
        {
            get
            {
                return intMainCatID;
            }
            set
            {
                intMainCatID = value;
            }
        }
        public string SubCatDesc
        {
            get
            {
                return strSubCatDesc;
            }
            set
            {
                strSubCatDesc = value;
            }
        }
        public int SubCatID
        {
            get
            {
                return intSubCatID;
            }
            set
            {
                intSubCatID = value;
            }
        }

        public DataTable BindGrid()
        {
            DataSet ds = new DataSet();
            try
            {
                // Takes no parameters; the grid binds to the first table of the returned set.
                ds = new DataLayer.Dataaccess().GetDatasetExecuteStoreProcedure("GetSubCat");

            }
            catch (Exception ex)
            {

            }
            return ds.Tables[0];

        }
        /// <summary>
        /// Hashtable keys in this class carry no "@" prefix, while the other classes add one; a new
        /// key should follow the form of its neighbours here.
        /// </summary>
        public string UpdateSubCategory(int SubCatID, string SubCatDesc, int MainCatID)
        {
            string strReturn = string.Empty;
            try
            {
                Hashtable htUp = new Hashtable();
                htUp.Add("SubCatID", SubCatID);
                htUp.Add("SubCatDesc", SubCatDesc);
                htUp.Add("MainCatID", MainCatID);
                dataaccess.ExecuteStoreProcedure("UpdateSubCat", htUp);
                // Reached only if the procedure call returned without throwing.
                strReturn = "true";
            }
            catch (Exception ex)
            {
                strReturn = ex.Message;
            }
            return strReturn;
        }
        public string DelSubCat(int SubCatID)
        {
            string strReturn = string.Empty;
            try
            {
                Hashtable htUp = new Hashtable();
                htUp.Add("SubCatID", SubCatID);
                dataaccess.ExecuteStoreProcedure("DeleteSubCat", htUp);
                strReturn = "true";
            }
            catch (Exception ex)
            {
                strReturn = ex.Message;
            }
            return strReturn;
        }
        /// <summary>
        /// Runs a duplicate check before inserting. The same two-entry hashtable goes first to
        /// GetDuplicateRec and then to InsertSubCat, so both procedures receive MainCatID and
        /// SubCatDesc.
        /// </summary>
        public string InsertSubCat(int MainCatID, string SubCatDesc)
        {

            string strReturn = string.Empty;
            try
            {
                Hashtable htInst = new Hashtable();
                htInst.Add("MainCatID", MainCatID);
                htInst.Add("SubCatDesc", SubCatDesc);


                DataSet ds = dataaccess.GetDatasetExecuteStoreProcedure("GetDuplicateRec", htInst);
                // Any row in the first table counts as a duplicate. For example, one matching row
                // yields the "already exists" message and nothing is inserted.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    dataaccess.ExecuteStoreProcedure("InsertSubCat", htInst);
                    strReturn = "true";
                }
                else
                {
                    strReturn = "Sub category already exists.";
                }
            }
            catch (Exception ex)
            {
                strReturn = ex.Message;
            }
            return strReturn;
        }
        public DataTable SearchSubCat(int MainCatID, string SubCatDesc)
        {
            string strReturn = string.Empty;
            DataTable dt = new DataTable();
            try
            {
                Hashtable htSchDate = new Hashtable();
                // An empty description is sent as DBNull so the search procedure receives a
                // database null for it. A null string is not equal to "" and goes through as null.
                if (SubCatDesc == "")
                {
                    htSchDate.Add("SubCatDesc", System.DBNull.Value);
                }
                else
                {
                    htSchDate.Add("SubCatDesc", SubCatDesc);
                }
                htSchDate.Add("MainCatID", MainCatID);

                // If the call throws, the message is kept only in a local and the method returns
                // the empty DataTable created above.
                dt = dataaccess.GetDatasetExecuteStoreProcedure("SearchSubCat", htSchDate).Tables[0];
            }
            catch (Exception ex)
            {
                strReturn = ex.Message;
            }
            return dt;
        }

    }
}
