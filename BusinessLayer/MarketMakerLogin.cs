/*
 * Checks a market maker's login name and password with a stored procedure and, on a match, records
 * that user's identity in the ASP.NET session; it also fetches the market maker news set. UserName
 * and Password must be set before GetValidMMLogin runs, because it reads them when building the
 * parameters.
 */
using System.Data;
using DataLayer;
using System.Collections;
using System.Web;

namespace BusinessLayer
{
    public class MarketMakerLogin
    {
        private DataSet dsLogin;
        private int compareString;
        private bool ValidPassword;
        private string strUserName;
        private string strPassword;

        public string UserName
        {
            get
            {
                return strUserName;
            }
            set
            {
                strUserName = value;
            }
        }

        public string Password
        {
            get
            {
                return strPassword;
            }
            set
            {
                strPassword = value;
            }
        }

        public string GetValidMMLogin()
        {
            Dataaccess dataaccess = new Dataaccess();
            dsLogin = new DataSet();
            Hashtable htLogin = new Hashtable();
            htLogin.Add("@LoginName", UserName);
            htLogin.Add("@password", Password);

            dsLogin = dataaccess.GetDatasetExecuteStoreProcedure("CheckValidMMLogin", htLogin);

            // Any returned row counts as a match. Only the first row's IEId and MMName are stored,
            // as strings under the session keys MMID and MMName, which needs a live HttpContext.
            if (dsLogin.Tables[0].Rows.Count > 0)
            {

                HttpContext.Current.Session["MMID"] = dsLogin.Tables[0].Rows[0]["IEId"].ToString();
                HttpContext.Current.Session["MMName"] = dsLogin.Tables[0].Rows[0]["MMName"].ToString();


                // Callers tell the two outcomes apart by comparing these message strings.
                return "Valid UserName or Password.";
            }
            else
            {
                return "Invalid UserName or Password.";
            }
        }
        public DataSet GetNews()
        {
            Dataaccess dataaccess = new Dataaccess();
            DataSet dsNews = new DataSet();
                    
            return dataaccess.GetDatasetExecuteStoreProcedure("GetMarketmakerNews");          
            
        }
        
    }
}
