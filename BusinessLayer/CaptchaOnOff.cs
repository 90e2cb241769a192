/*
 * Reads and writes a captcha status flag through two stored procedures. GetCaptchaStatus returns
 * the first table of the result and throws if there is none. InsertCatpcha sends Status and
 * returns "true" on success or the exception message on failure, so callers compare the result
 * with "true".
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using DataLayer;
using System.Web.SessionState;
using System.IO.Compression;


namespace BusinessLayer
{
    public  class CaptchaOnOff
    {
        Dataaccess dataAccess;
        Hashtable htparam;

        public DataTable GetCaptchaStatus()
        {
            DataSet dstatus = new System.Data.DataSet();
            dataAccess = new DataLayer.Dataaccess();
            dstatus= dataAccess.GetDatasetExecuteStoreProcedure("sp_Getcaptchastatus");
            return dstatus.Tables[0];
                       
        }

        int intStatus;
        public int Status
        {
            get { return this.intStatus; }
            set { this.intStatus = value; }
        }
        public String InsertCatpcha()
        {
            String strMsg = string.Empty;
            try
            {
                // The parameter table and the Dataaccess are rebuilt on every call, so nothing
                // from an earlier call stays in them.
                htparam = new Hashtable();
                dataAccess = new DataLayer.Dataaccess();
                htparam.Add("@Stausc",Status);
                dataAccess.ExecuteStoreProcedure("sp_Insertcaptchastatus", htparam);
                strMsg = "true";
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;

            }

            return strMsg;


        }
    }
}
