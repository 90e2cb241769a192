/*
 * Reads company-wide figures. GetAllCompanyDetails returns the whole DataSet from
 * GetCompanyDetails. setBuyerValues fills TotalBuyers and ActiveBuyers from the first cell
 * returned by GetTotalBuyers and by GetActiveBuyers. The counts are stored on the instance as
 * strings, so setBuyerValues must run before those properties are read.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BusinessLayer
{
	public class CompanyDetails
	{
		#region Member Variables      
        /// <summary>
        /// Stays "" until a count is loaded, and keeps its last value if a later call returns no
        /// rows.
        /// </summary>
        private string strTotalBuyers = string.Empty;
        private string strActiveBuyers = string.Empty;
        private DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        private DataSet dsActiveBuyers;
        private DataSet dsTotalBuyers;
		#endregion

		#region Properties

        public string TotalBuyers
        {
            get { return strTotalBuyers ;}
            set { strTotalBuyers = value ;}
        }

        public string ActiveBuyers
        {
            get { return strActiveBuyers ;}
            set { strActiveBuyers = value ;}
        }

		#endregion

        #region public Methods
        public DataSet GetAllCompanyDetails()
        {
            return dataaccess.GetDatasetExecuteStoreProcedure("GetCompanyDetails");
        }
        /// <summary>
        /// Loads the total count first and then the active count. Each runs its own procedure call.
        /// </summary>
        public void setBuyerValues()
        {
            GetTotalBuyers();
            GetTotalactveBuyers();
        }
        #endregion
        #region private Methods
        /// <summary>
        /// Tables[0] throws if the procedure returns no table. If the table has no rows,
        /// TotalBuyers keeps its previous value.
        /// </summary>
        public void GetTotalBuyers()
        {
            dsTotalBuyers = new DataSet();
            dsTotalBuyers = dataaccess.GetDatasetExecuteStoreProcedure("GetTotalBuyers");
            if (dsTotalBuyers.Tables[0].Rows.Count > 0)
            {
                // For example, a first cell of 120 sets TotalBuyers to "120".
                TotalBuyers = dsTotalBuyers.Tables[0].Rows[0][0].ToString();
            }
        }
        /// <summary>
        /// Works like GetTotalBuyers but calls GetActiveBuyers and writes ActiveBuyers.
        /// </summary>
        public void GetTotalactveBuyers()
        {
            dsActiveBuyers = new DataSet();
            dsActiveBuyers = dataaccess.GetDatasetExecuteStoreProcedure("GetActiveBuyers");
            if (dsActiveBuyers.Tables[0].Rows.Count > 0)
            {
                ActiveBuyers = dsActiveBuyers.Tables[0].Rows[0][0].ToString();
            }
        }
        #endregion

	}
}
