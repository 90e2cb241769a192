/*
 * Runs one of two date-range reports and returns the DataSet that Dataaccess produces. Callers set
 * Fromdate and Todate first. Both default to empty strings and are passed as text, so the caller
 * decides their format. The two methods differ only in the procedure name, and each stores its
 * result in dsReport, replacing the previous report.
 */
using System.Data;
using System.Collections;
namespace BusinessLayer
{
    public class GetAllRateReports
    {
        DataSet dsReport;
        string strFromdate=string.Empty, strTodate = string.Empty;

        public string Fromdate
        {
            get { return strFromdate; }
            set { strFromdate = value; }
        }

        public string Todate
        {
            get { return strTodate; }
            set { strTodate = value; }
        }

        public DataSet GetRateReport()
        {
            DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
            dsReport = new DataSet();
            Hashtable hashtable = new Hashtable();
            hashtable.Add("@Fromdate", this.Fromdate);
            hashtable.Add("@Todate", this.Todate);
            dsReport = dataaccess.GetDatasetExecuteStoreProcedure("GetRateReport", hashtable);
            return dsReport;
        }
        public DataSet GetZenlenoRateReport()
        {
            DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
            dsReport = new DataSet();
            Hashtable hashtable = new Hashtable();
            hashtable.Add("@Fromdate", this.Fromdate);
            hashtable.Add("@Todate", this.Todate);
            dsReport = dataaccess.GetDatasetExecuteStoreProcedure("GetZenlenoRateReport", hashtable);
            return dsReport;
        }
    }
}
