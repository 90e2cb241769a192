/*
 * Stores a login name and password and saves them through the data layer's "UpdateVLogin" stored
 * procedure, returning success as a boolean. Set LName and LPwd before calling UpdateVloginData,
 * because it reads both properties when it builds the parameters.
 */
using System;

namespace BusinessLayer
{
    public class VLogin
    {
        private string lName;
        private string lPwd;
        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();

        public string LName
        {
            get
            {
                return lName;
            }

            set
            {
                lName = value;
            }
        }
        
        public string LPwd
        {
            get
            {
                return lPwd;
            }

            set
            {
                lPwd = value;
            }
        }

        public bool UpdateVloginData()
        {
            try
            {
                DataLayer.Dataaccess d = new DataLayer.Dataaccess();
                System.Collections.Hashtable hs = new System.Collections.Hashtable();
                // The keys are the stored procedure's parameter names, and a null property value
                // is passed as it is.
                hs.Add("@ViewLogin", this.LName);
                hs.Add("@ViewPassword", this.LPwd);
                d.ExecuteStoreProcedure("UpdateVLogin", hs);
                return true;
            }
            catch (Exception)
            {
                // Any exception becomes false, so the caller never sees why the update failed.
                return false;
            }
        }
    }
}
