/*
 * Supplies data for a two-level category choice and the bidder list under it. GetMainCategory
 * takes no input, GetSubCategory sends MainCat, and GetBidderListDetails sends SubCat, so a caller
 * sets each property from the previous choice before the next call. Each method replaces the
 * dataAccess field with a new Dataaccess before calling.
 */
using System.Data;
using System.Collections;
using DataLayer;

namespace BusinessLayer
{
    public class BidderList
    {
        private Dataaccess dataAccess;
        Hashtable htparam;
        /// <summary>
        /// Starts as string.Empty, as does strSubCat, so an unset value is sent as an empty string
        /// rather than null.
        /// </summary>
        private string strMainCat = string.Empty;
        public string MainCat
        {
            get { return strMainCat; }
            set { strMainCat = value; }
        }
        private string strSubCat = string.Empty;
        public string SubCat
        {
            get { return strSubCat; }
            set { strSubCat = value; }
        }
        public DataTable GetMainCategory()
        {
            dataAccess = new Dataaccess();
            Hashtable param = new Hashtable();
            // Uses the overload without a parameter table; the local param is not passed.
            return dataAccess.GetDatatableExecuteStoreProcedure("spie_GetMaincategory");

        }
        public DataTable GetSubCategory()
        {
            dataAccess = new Dataaccess();
            Hashtable param = new Hashtable();
            param.Add("@MainCatId", MainCat);
            return dataAccess.GetDatatableExecuteStoreProcedure("spie_GetSubcategory", param);
        }
        public DataTable GetBidderListDetails()
        {
            dataAccess = new Dataaccess();
            Hashtable param = new Hashtable();
            param.Add("@subcatid", SubCat);
            return dataAccess.GetDatatableExecuteStoreProcedure("sp_GetBidderListDetails", param);
        }

    }
}
