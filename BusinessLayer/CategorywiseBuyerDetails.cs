/*
 * Supports choosing buyers by category in three steps. GetMainCategory lists the main categories,
 * GetSubCategory lists the subcategories under MainCatId, and GetCatBuyerDetails lists the buyers
 * for SubcatId. Each method returns the procedure's table unchanged. Both ids are held as strings
 * and start empty.
 */
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BusinessLayer
{
	public class CategorywiseBuyerDetails
	{
        private DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
		private string strMainCatId = string.Empty;
		private string strSubcatId = string.Empty;
        private DataTable dtBuyer;
		
		public string MainCatId
		{
			get { return strMainCatId ;}
            set { strMainCatId = value; }
		}
		public string SubcatId
		{
			get { return strSubcatId ;}
			set { strSubcatId = value ;}
		}
		public DataTable GetMainCategory()
		{
            return dataaccess.GetDatatableExecuteStoreProcedure("GetMMMainCategory");
		}
		public DataTable GetSubCategory()
		{
            Hashtable htCategoriy = new Hashtable();
            htCategoriy.Add("@MainCatId", strMainCatId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetMMSubCategory", htCategoriy);
		}
        public DataTable GetCatBuyerDetails()
        {
            Hashtable htBuyerCatDetails = new Hashtable();
            htBuyerCatDetails.Add("@subcatid", strSubcatId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerCategoryDetails", htBuyerCatDetails);
        }
	}
}
