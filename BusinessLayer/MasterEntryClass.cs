/*
 * Supplies lookup lists for master-data entry forms, each list coming from its own parameterless
 * stored procedure. Most methods are static and create a fresh data-access object per call, so
 * they need no instance. GetMatSubCatDetails is the exception: it reads the MainCat property,
 * which must be set first. The class also reorders the first two parts of a date string.
 */
using System;
using System.Data;
using DataLayer;
using System.Collections;

namespace BusinessLayer
{
    public class MasterEntryClass
    {
        /// <summary>
        /// Used only by the instance method GetMatSubCatDetails; the static methods cannot reach it
        /// and make their own.
        /// </summary>
        private DataLayer.Dataaccess dataaccess = new Dataaccess();

        private int intMainCat;
        public int MainCat
        {
            get
            {
                return intMainCat;
            }
            set
            {
                intMainCat = value;
            }
        }
        /// <summary>
        /// Returns the data layer's DataTable directly, while the other list methods take the first
        /// table of a DataSet.
        /// </summary>
        public static DataTable GetCountries()
        {
            Dataaccess dataaccess = new Dataaccess();

            return dataaccess.GetDatatableExecuteStoreProcedure("GetCountries");

        }
        /// <summary>
        /// Splits on either "-" or "/", swaps the first two parts and always joins them with "/",
        /// so "AA-BB-CCCC" becomes "BB/AA/CCCC". Nothing is checked. Fewer than three parts throws
        /// IndexOutOfRangeException, parts beyond the third are dropped, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public string CovertToMMDDYY(string StrDate)
        {
            string[] sArray = StrDate.Split('-', '/');
            return sArray[1] + "/" + sArray[0] + "/" + sArray[2];

        }

        public static DataTable GetState()
        {

            Dataaccess dataaccess = new Dataaccess();
            DataSet dsMainCat = new DataSet();
            dsMainCat = dataaccess.GetDatasetExecuteStoreProcedure("GetState");
            return dsMainCat.Tables[0];

        }

        public static DataTable GetDesignation()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet dsMainCat = new DataSet();
            dsMainCat = dataaccess.GetDatasetExecuteStoreProcedure("GetDesignation");
            return dsMainCat.Tables[0];

        }

        public static DataTable GetAnnualTurnOver()
        {

            Dataaccess dataaccess = new Dataaccess();
            DataSet dsMainCat = new DataSet();
            dsMainCat = dataaccess.GetDatasetExecuteStoreProcedure("GetAnnualTurnOver");
            return dsMainCat.Tables[0];

        }

        public static DataTable GetNumberofEmployee()
        {

            Dataaccess dataaccess = new Dataaccess();
            DataSet dsMainCat = new DataSet();
            dsMainCat = dataaccess.GetDatasetExecuteStoreProcedure("GetNumberofEmployee");
            return dsMainCat.Tables[0];

        }

        public static DataTable GetCurrency()
        {

            Dataaccess dataaccess = new Dataaccess();
            DataSet dsMainCat = new DataSet();
            dsMainCat = dataaccess.GetDatasetExecuteStoreProcedure("GetCurrency");
            return dsMainCat.Tables[0];

        }

        public static DataTable GetZone()
        {

            Dataaccess dataaccess = new Dataaccess();
            DataSet dsMainCat = new DataSet();
            dsMainCat = dataaccess.GetDatasetExecuteStoreProcedure("GetZone");
            return dsMainCat.Tables[0];

        }

        public static DataTable GetMatCatList()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet dsMMatCat = new DataSet();
            dsMMatCat = dataaccess.GetDatasetExecuteStoreProcedure("GetMatCat");
            return dsMMatCat.Tables[0];
        }

        /// <summary>
        /// Returns a table rather than a number; the caller reads the value from its rows.
        /// </summary>
        public static DataTable GetMaxMebmerId()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet dsMMatCat = new DataSet();
            dsMMatCat = dataaccess.GetDatasetExecuteStoreProcedure("GetMaxMemberId");
            return dsMMatCat.Tables[0];
        }

        public static DataTable GetCity()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet dsCity = new DataSet();
            dsCity = dataaccess.GetDatasetExecuteStoreProcedure("GetCity");
            return dsCity.Tables[0];



        }
        public DataTable GetMatSubCatDetails()
        {
            Hashtable htSubMatCat = new Hashtable();
            htSubMatCat.Add("@MainCatId", MainCat);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetSubCategory", htSubMatCat);
        }
        public static DataTable GetMainCategoryList()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet dsMainCat = new DataSet();
            dsMainCat = dataaccess.GetDatasetExecuteStoreProcedure("GetMainCat");
            return dsMainCat.Tables[0];
        }
    }
}
