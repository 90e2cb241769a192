/*
 * Fetches member details for a date window. The caller sets FromDate and ToDate as strings, and
 * GetMembersByDate passes them unchanged to the spie_GetieMemberDetails stored procedure and
 * returns its table.
 */
using DataLayer;
using System.Collections;
using System.Data;
namespace BusinessLayer
{
    public class AdminMemberReport
    {
        Dataaccess dataAccess;
        /// <summary>
        /// Both dates start as empty strings, so a call made before they are set sends empty
        /// strings rather than null.
        /// </summary>
        private string strFromDate = string.Empty;
        private string strtoDate = string.Empty;
        Hashtable hInputPara;
        #region Public

        #region From Date
        public string FromDate
        {
            get
            {
                return strFromDate;
            }
            set
            {
                strFromDate = value;
            }
        }
        #endregion

        #region To Date
        public string ToDate
        {
            get
            {
                return strtoDate;
            }
            set
            {
                strtoDate = value;
            }
        }
        #endregion

        #region Get MemberReport 
        public DataTable GetMembersByDate()
        {      
            // A fresh data-access object is created on every call and stored in the field,
            // replacing the previous one.
            dataAccess = new Dataaccess();
            Hashtable hInputParams = new Hashtable();
            hInputParams.Add("@FromDate", FromDate);
            hInputParams.Add("@ToDate", ToDate);
            return dataAccess.GetDatatableExecuteStoreProcedure("spie_GetieMemberDetails", hInputParams);
        }
        #endregion

        #endregion
    }
}
