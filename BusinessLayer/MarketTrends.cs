/*
 * Serves the market-rates pages. It lists material categories and sub-categories; inserts, updates
 * and deletes categories, sub-categories and rate entries; and reports rates over a date range.
 * Callers first set the public properties or the public fields behind them, which are the same
 * storage. A method then copies these into a hashtable of "@"-prefixed parameters for a stored
 * procedure. Rate reports come back as three tables, one per source, and a private merge step
 * folds them into one table keyed by date.
 */
using System;
using DataLayer;
using System.Data;
using System.Collections;
using System.Web;
using System.Globalization;

namespace BusinessLayer
{
    public class MarketTrends
    {
        /// <summary>
        /// One data-access instance reused by every call on this object.
        /// </summary>
        private DataLayer.Dataaccess dataaccess = new Dataaccess();
        private Hashtable htparam;
        /// <summary>
        /// These public fields back the properties below, so writing either the field or its
        /// property changes the same value.
        /// </summary>
        public int intCategoryId;
        public int intSubCategoryid;
        public string strCategory;
        public string strSubCategory;
        public int intSource;
        public decimal decimalPrice;
        public string strcity;
        public string strcompanyname;
        public string strdate;
        public string strtodate;
        public int intMaterialid;
        /// <summary>
        /// In the custom pattern "dd/MM/yyyy" the "/" stands for the culture's date separator,
        /// which for en-US is "/". Fixing the culture means inputs must use slashes whatever the
        /// server's culture is.
        /// </summary>
        IFormatProvider frm = new CultureInfo("en-US", true);

        /// <summary>
        /// FromDate and ToDate go to the rate reports as unparsed strings. Date and Todate are
        /// parsed and feed the history query and the rate insert. The two pairs are separate
        /// values.
        /// </summary>
        private string toDate;
        private string fromDate;

        public int Materialid
        {
            get
            {
                return intMaterialid;
            }
            set
            {
                intMaterialid = value;
            }
        
        }

        public int CategoryId
        {
            get
            {
                return intCategoryId;
            }
            set
            {
                intCategoryId = value;
            }
        }
        public int SubCategoryid
        {
            get
            {
                return intSubCategoryid;
            }
            set
            {
                intSubCategoryid = value;
            }
        }
        public string Category
        {
            get
            {
                return strCategory;
            }
            set
            {
                strCategory = value;
            }
        }
        public string SubCategory
        {
            get
            {
                return strSubCategory;
            }
            set
            {
                strSubCategory = value;
            }
        }
        public int Source
        {
            get
            {
                return intSource;
            }
            set
            {
               intSource = value;
            }
        }
        public decimal Price
        {
            get
            {
                return decimalPrice;
            }
            set
            {
                decimalPrice = value;
            }
        }
        public string City
        {
            get
            {
                return strcity;
            }
            set
            {
                strcity = value;
            }
        }
        public string Companyname
        {
            get
            {
                return strcompanyname;
            }
            set
            {
                strcompanyname = value;
            }
        }
        public string Date
        {
            get
            {
                return strdate;
            }
            set
            {
                strdate = value;
            }
        }
        public string Todate
        {
            get
            {
                return strtodate;
            }
            set
            {
                strtodate = value;
            }
        }


        public string FromDate
        {
            get
            {
                return fromDate;
            }
            set
            {
                fromDate = value;
            }
        }
        public string ToDate
        {
            get
            {
                return toDate;
            }
            set
            {
                toDate = value;
            }
        }

        /// <summary>
        /// Sends an empty hashtable, so the procedure gets no parameters; only the first result
        /// table is returned.
        /// </summary>
        public DataTable GetCategoryList()
        {
          
            DataSet dsMainCatGrid = new DataSet();
            Hashtable htMainCatGrid = new Hashtable();
            dsMainCatGrid = dataaccess.GetDatasetExecuteStoreProcedure("GetMMCategoryList", htMainCatGrid);
            return dsMainCatGrid.Tables[0];

        }

        /// <summary>
        /// Also called with no parameters, returning the first result table as a whole.
        /// </summary>
        public DataTable GetGridSubCategoryList()
        {

            DataSet dsSubCatGrid = new DataSet();
            Hashtable htSubCatGrid = new Hashtable();
            dsSubCatGrid = dataaccess.GetDatasetExecuteStoreProcedure("GetMMSubCategoryList", htSubCatGrid);
            return dsSubCatGrid.Tables[0];

        }
        public DataTable GetSubcategoryList()
        {

            DataSet dsSubCat = new DataSet();
            Hashtable htSubCat = new Hashtable();
            htSubCat.Add("@Catid", CategoryId);
            dsSubCat = dataaccess.GetDatasetExecuteStoreProcedure("GetMMSubCategories", htSubCat);
            return dsSubCat.Tables[0];
        }

        public DataTable GetMarketRatesHistory()
        {
            DataSet dsMarketticker = new DataSet();
            Hashtable htMarketticker = new Hashtable();
            htMarketticker.Add("@Source", Source);
            htMarketticker.Add("@MaterialId", CategoryId);
            htMarketticker.Add("@FromDate", DateTime.ParseExact(Date, "dd/MM/yyyy", frm));
            htMarketticker.Add("@ToDate", DateTime.ParseExact(Todate, "dd/MM/yyyy", frm));
            dsMarketticker = dataaccess.GetDatasetExecuteStoreProcedure("GetMMRatesHistory", htMarketticker);
            return dsMarketticker.Tables[0];
        }

        /// <summary>
        /// Needs CategoryId, FromDate and ToDate. The dates go to GetRateReports as raw strings,
        /// and the three result tables are merged by GetCombinedRates.
        /// </summary>
        public DataTable GetRates()
        {
            DataSet dsRates = new DataSet();
            Hashtable htRates = new Hashtable();
            htRates.Add("@Material", CategoryId);
            htRates.Add("@FromDate", FromDate);
            htRates.Add("@ToDate", ToDate);
            dsRates = dataaccess.GetDatasetExecuteStoreProcedure("GetRateReports", htRates);

            return GetCombinedRates(dsRates);
        }

 
        /// <summary>
        /// Builds one table keyed by date from three source tables in fixed positions: table 0 is
        /// ECO, 1 is LME and 2 is NCDEX, each read through its MaterialDate, Price and City
        /// columns. ECO rows are copied first. Each LME and then each NCDEX row is written into
        /// every existing row with the same date text, or appended as a new row if none matches.
        /// Dates are compared by their ToString text.
        /// </summary>
        private DataTable GetCombinedRates(DataSet dsRate)
        {

            DataTable dtECO = dsRate.Tables[0];
            DataTable dtLME = dsRate.Tables[1];
            DataTable dtNCDEX = dsRate.Tables[2];

            // Columns are added without a type, so each holds strings; every value is stored
            // through ToString.
            DataTable dtTbl = new DataTable("Final");
            dtTbl.Columns.Add("RateDate");
            dtTbl.Columns.Add("RateECO");
            dtTbl.Columns.Add("EcoCity");

            dtTbl.Columns.Add("RateLME");
            dtTbl.Columns.Add("LmeCity");

            dtTbl.Columns.Add("RateNCDEX");
            dtTbl.Columns.Add("NcdexCity");

            // ECO rows are appended without any matching, so two ECO rows with the same date give
            // two result rows.
            for (int i = 0; i < dtECO.Rows.Count; i++)
            {

                DataRow dr = dtTbl.NewRow();
                dr["RateDate"] = dtECO.Rows[i]["MaterialDate"].ToString();
                // Column lookup by name falls back to a case-insensitive match, so "RateEco"
                // reaches the RateECO column; the same holds for lmeCity and NCDEXCity below.
                dr["RateEco"] = dtECO.Rows[i]["Price"].ToString();
                dr["EcoCity"] = dtECO.Rows[i]["City"].ToString();
                dtTbl.Rows.Add(dr);
            }

            for (int i = 0; i < dtLME.Rows.Count; i++)
            {

                // Set to 1 when this LME row's date matched at least one existing row. The scan
                // does not stop at the first match, so every row with that date receives the
                // price. For example, with two ECO rows for the same day and one LME row for that
                // day, both rows get the LME price and city, and no new row is added.
                int iEcoFound = 0;
                for (int j = 0; j < dtTbl.Rows.Count; j++)
                {

                    if (dtLME.Rows[i]["MaterialDate"].ToString() == dtTbl.Rows[j]["RateDate"].ToString())
                    {
                        dtTbl.Rows[j]["RateLME"] = dtLME.Rows[i]["Price"].ToString();
                        dtTbl.Rows[j]["lmeCity"] = dtLME.Rows[i]["City"].ToString();
                        iEcoFound = 1;
                    }
                }
                // No existing row has this date, so the new row holds only the date and the LME
                // values, leaving the ECO columns null.
                if (iEcoFound == 0)
                {

                    DataRow dr = dtTbl.NewRow();
                    dr["RateDate"] = dtLME.Rows[i]["MaterialDate"].ToString();
                    dr["RateLME"] = dtLME.Rows[i]["Price"].ToString();
                    dr["lmeCity"] = dtLME.Rows[i]["City"].ToString();
                    dtTbl.Rows.Add(dr);
                }


            }

            // NCDEX rows are matched the same way against every row present so far, including rows
            // appended for LME-only dates.
            for (int i = 0; i < dtNCDEX.Rows.Count; i++)
            {

                int iEcoFound = 0;
                for (int j = 0; j < dtTbl.Rows.Count; j++)
                {

                    if (dtNCDEX.Rows[i]["MaterialDate"].ToString() == dtTbl.Rows[j]["RateDate"].ToString())
                    {
                        dtTbl.Rows[j]["RateNCDEX"] = dtNCDEX.Rows[i]["Price"].ToString();
                        dtTbl.Rows[j]["NCDEXCity"] = dtNCDEX.Rows[i]["City"].ToString();
                        iEcoFound = 1;
                    }
                }
                if (iEcoFound == 0)
                {

                    DataRow dr = dtTbl.NewRow();
                    dr["RateDate"] = dtNCDEX.Rows[i]["MaterialDate"].ToString();
                    dr["RateNCDEX"] = dtNCDEX.Rows[i]["Price"].ToString();
                    dr["NCDEXCity"] = dtNCDEX.Rows[i]["City"].ToString();
                    dtTbl.Rows.Add(dr);
                }


            }

            // Sets only the default view's order; the Rows collection stays in insertion order.
            // Because the column holds text, the view orders dates by their string form.
            dtTbl.DefaultView.Sort = "RateDate";

            return dtTbl;
        }
        /// <summary>
        /// Like GetRates but across all materials. No material parameter is sent, and the merge
        /// also tracks MaterialId and MatSubCatId.
        /// </summary>
        public DataTable GetAllRates()
        {
            DataSet dsRates = new DataSet();
            Hashtable htRates = new Hashtable();
            htRates.Add("@FromDate", FromDate);
            htRates.Add("@ToDate", ToDate);
            dsRates = dataaccess.GetDatasetExecuteStoreProcedure("GetAllRateReports", htRates);

            return GetCombinedAllRates(dsRates);
        }


        /// <summary>
        /// Works like GetCombinedRates, except that a row matches only when the date, MaterialId
        /// and MatSubCatId text all agree, so one date for two materials stays in two rows. For
        /// example, an LME row for the same date and material as an ECO row fills that row. An
        /// NCDEX row with a different sub-category id becomes a new row.
        /// </summary>
        private DataTable GetCombinedAllRates(DataSet dsRate)
        {

            DataTable dtECO = dsRate.Tables[0];
            DataTable dtLME = dsRate.Tables[1];
            DataTable dtNCDEX = dsRate.Tables[2];

            DataTable dtTbl = new DataTable("Final");
            dtTbl.Columns.Add("RateDate");
            dtTbl.Columns.Add("RateECO");
            dtTbl.Columns.Add("EcoCity");

            dtTbl.Columns.Add("RateLME");
            dtTbl.Columns.Add("LmeCity");

            dtTbl.Columns.Add("RateNCDEX");
            dtTbl.Columns.Add("NcdexCity");

            // Extra key columns, also text, used in the three-part match below and filled on every
            // appended row.
            dtTbl.Columns.Add("MatId");
            dtTbl.Columns.Add("MatSubId");

            for (int i = 0; i < dtECO.Rows.Count; i++)
            {

                DataRow dr = dtTbl.NewRow();
                dr["RateDate"] = dtECO.Rows[i]["MaterialDate"].ToString();
                dr["RateEco"] = dtECO.Rows[i]["Price"].ToString();
                dr["EcoCity"] = dtECO.Rows[i]["City"].ToString();
                dr["MatId"] = dtECO.Rows[i]["MaterialId"].ToString();
                dr["MatSubId"] = dtECO.Rows[i]["MatSubCatId"].ToString();
                dtTbl.Rows.Add(dr);
            }

            for (int i = 0; i < dtLME.Rows.Count; i++)
            {

                int iEcoFound = 0;
                for (int j = 0; j < dtTbl.Rows.Count; j++)
                {

                    if (dtLME.Rows[i]["MaterialDate"].ToString() == dtTbl.Rows[j]["RateDate"].ToString() && dtLME.Rows[i]["MaterialId"].ToString() == dtTbl.Rows[j]["MatId"].ToString() && dtLME.Rows[i]["MatSubCatId"].ToString() == dtTbl.Rows[j]["MatSubId"].ToString())
                    {
                        dtTbl.Rows[j]["RateLME"] = dtLME.Rows[i]["Price"].ToString();
                        dtTbl.Rows[j]["lmeCity"] = dtLME.Rows[i]["City"].ToString();
                        iEcoFound = 1;
                    }
                }
                if (iEcoFound == 0)
                {

                    DataRow dr = dtTbl.NewRow();
                    dr["RateDate"] = dtLME.Rows[i]["MaterialDate"].ToString();
                    dr["RateLME"] = dtLME.Rows[i]["Price"].ToString();
                    dr["lmeCity"] = dtLME.Rows[i]["City"].ToString();
                    dr["MatId"] = dtLME.Rows[i]["MaterialId"].ToString();
                    dr["MatSubId"] = dtLME.Rows[i]["MatSubCatId"].ToString();
                    dtTbl.Rows.Add(dr);
                }


            }

            for (int i = 0; i < dtNCDEX.Rows.Count; i++)
            {

                int iEcoFound = 0;
                for (int j = 0; j < dtTbl.Rows.Count; j++)
                {

                    if (dtNCDEX.Rows[i]["MaterialDate"].ToString() == dtTbl.Rows[j]["RateDate"].ToString() && dtNCDEX.Rows[i]["MaterialId"].ToString() == dtTbl.Rows[j]["MatId"].ToString() && dtNCDEX.Rows[i]["MatSubCatId"].ToString() == dtTbl.Rows[j]["MatSubId"].ToString())
                    {
                        dtTbl.Rows[j]["RateNCDEX"] = dtNCDEX.Rows[i]["Price"].ToString();
                        dtTbl.Rows[j]["NCDEXCity"] = dtNCDEX.Rows[i]["City"].ToString();
                        iEcoFound = 1;
                    }
                }
                if (iEcoFound == 0)
                {

                    DataRow dr = dtTbl.NewRow();
                    dr["RateDate"] = dtNCDEX.Rows[i]["MaterialDate"].ToString();
                    dr["RateNCDEX"] = dtNCDEX.Rows[i]["Price"].ToString();
                    dr["NCDEXCity"] = dtNCDEX.Rows[i]["City"].ToString();
                    dr["MatId"] = dtNCDEX.Rows[i]["MaterialId"].ToString();
                    dr["MatSubId"] = dtNCDEX.Rows[i]["MatSubCatId"].ToString();
                    dtTbl.Rows.Add(dr);
                }


            }

            dtTbl.DefaultView.Sort = "RateDate";

            return dtTbl;
        }


        /// <summary>
        /// Each change method copies the relevant properties into a fresh hashtable. Any exception
        /// yields the string "false", so the caller sees no reason for a failure.
        /// </summary>
        public string InsertCategory()
        {
            try
            {
                Hashtable htInst = new Hashtable();
                htInst.Add("@MaterialDesc", Category);
                dataaccess.ExecuteStoreProcedure("InsertMMCategory", htInst);
                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }

        }


        public string InsertSubCategory()
        {

            try
            {
                Hashtable htInst = new Hashtable();

                htInst.Add("@SubMaterialDesc", SubCategory);
                htInst.Add("@MaterialId", CategoryId);




                dataaccess.ExecuteStoreProcedure("InsertMMSubCategory", htInst);
                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }

        }


        /// <summary>
        /// Needs CategoryId, SubCategoryid, City, Companyname, Price, Date and Source. Date is
        /// parsed inside the try, so a badly formatted date also yields "false" and nothing is
        /// inserted.
        /// </summary>
        public string InsertMarketRates()
        {

            try
            {
                Hashtable htInst = new Hashtable();

                htInst.Add("@MaterialId", CategoryId);
                htInst.Add("@SubCatId", SubCategoryid);
                htInst.Add("@City", City);
                htInst.Add("@CompanyName", Companyname);
                htInst.Add("@Price", Price);
                htInst.Add("@MaterialDate", DateTime.ParseExact(Date, "dd/MM/yyyy", frm));
                htInst.Add("@source", Source);



                dataaccess.ExecuteStoreProcedure("InsertMMRates", htInst);
                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }

        }

        public string UpdateMarketRates()
        {

            try
            {
                Hashtable htInst = new Hashtable();

                htInst.Add("@Material_Id", Materialid);
                htInst.Add("@MaterialId", CategoryId);
                htInst.Add("@SubCatId", SubCategoryid);
                htInst.Add("@City", City);
                htInst.Add("@CompanyName", Companyname);
                htInst.Add("@Price", Price);
                htInst.Add("@source", Source);


                dataaccess.ExecuteStoreProcedure("UpdateMMRates", htInst);
                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }

        }


        /// <summary>
        /// Sends Source together with the row id Materialid.
        /// </summary>
        public string DeleteMarketRates()
        {

            try
            {
                Hashtable htInst = new Hashtable();

                htInst.Add("@Material_Id", Materialid);
                htInst.Add("@source", Source);
          

                dataaccess.ExecuteStoreProcedure("DeleteMMRates", htInst);
                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }

        }
        /// <summary>
        /// CategoryId selects the category to delete.
        /// </summary>
        public string DeleteCategory()
        {
            try
            {
                Hashtable htInst = new Hashtable();
                htInst.Add("@MaterialId", CategoryId);
                dataaccess.ExecuteStoreProcedure("DeleteMMCategory", htInst);
                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }

        }

        public string DeleteSubCategory()
        {
            try
            {
                Hashtable htInst = new Hashtable();
                htInst.Add("@@SubCatId", SubCategoryid);
                dataaccess.ExecuteStoreProcedure("DeleteMMSubCategory", htInst);
                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }

        }


        /// <summary>
        /// CategoryId selects the category and Category supplies its new description.
        /// </summary>
        public string UpdateMainCategoty()
        {
            try
            {
                Hashtable htInst = new Hashtable();
                htInst.Add("@MaterialId", CategoryId);
                htInst.Add("@MaterialDesc", Category);
                dataaccess.ExecuteStoreProcedure("UpdateMMCategory", htInst);
                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }

        }


        /// <summary>
        /// SubCategoryid selects the sub-category; CategoryId and SubCategory supply its parent and
        /// new description.
        /// </summary>
        public string UpdateSubcategoty()
        {
            try
            {
                Hashtable htInst = new Hashtable();

                htInst.Add("@MatSubCatId", SubCategoryid);
                htInst.Add("@MaterialId", CategoryId);
                htInst.Add("@SubMaterialDesc", SubCategory);
                dataaccess.ExecuteStoreProcedure("UpdateMMSubcategory", htInst);
                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }

        }


    }


}
