/*
 * Returns a report table for a date range by passing FromDate and ToDate to a stored procedure.
 * Both dates stay strings, so any date format rules are left to the procedure.
 */
using System.Collections;
using System.Data;
using DataLayer;


namespace BusinessLayer
{
    public class RegretParticipationReport
    {
        private Dataaccess dataAccess;
        Hashtable htparam;
        string strFromDate = string.Empty;
        string strtoDate = string.Empty;

        public string FromDate
        {
            get { return strFromDate; }
            set { strFromDate = value; }
        }
        public string ToDate
        {
            get { return strtoDate; }
            set { strtoDate = value; }
        }
        /// <summary>
        /// Creates a new Dataaccess on each call. Unset dates are sent as empty strings, because
        /// both fields start as string.Empty.
        /// </summary>
        public DataTable GetregretReportByDate()
        {
            dataAccess = new Dataaccess();
            Hashtable htparam = new Hashtable();
            htparam.Add("@FromDate", FromDate);
            htparam.Add("@ToDate", ToDate);
            return dataAccess.GetDatatableExecuteStoreProcedure("spie_ReportRegretAuctionByDate", htparam);

        }
    }
}
