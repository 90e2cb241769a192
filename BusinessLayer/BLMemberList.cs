/*
 * Fetches a member list for a date window. The caller sets FromDate and toDate as strings and
 * calls getMemberList, which sends them to one stored procedure through the Dataaccess made in the
 * constructor. Of the properties shown, only these two are read by the method.
 */
using System.Collections;
using System.Data;
using DataLayer;

namespace BusinessLayer
{
    public class BLMemberList
    {
        #region Fields

        Dataaccess dataaccess;
        Hashtable HT_BidderDetails;
        DataTable dtMembers;
        int intMemberId;
        string strFromDate;
        string strtoDate;
        string strICname;
        string strIELoginName;
        string strIEpassword;
        string strEmail;
      
      


        #endregion

        #region Properties

        public BLMemberList()
        {
            dataaccess = new Dataaccess();
        }

        /// <summary>
        /// Holds whatever table a caller stores in it; getMemberList returns its result directly
        /// and does not fill this property.
        /// </summary>
        public DataTable dtMemberlist
        {
            get { return dtMembers; }
            set { dtMembers = value; }
        }
        public int MemberId
        {
            get { return intMemberId; }
            set { intMemberId = value; }
        }

        public string IELoginName
        {
            get { return strIELoginName; }
            set { strIELoginName = value; }
        }

        public string ICname
        {
            get { return strICname; }
            set { strICname = value; }
        }
        public string IEpassword
        {
            get { return strIEpassword; }
            set { strIEpassword = value; }
        }

        public string Email
        {
            get { return strEmail; }
            set { strEmail = value; }
        }

        public string toDate
        {
            get { return strtoDate; }
            set { strtoDate = value; }
        }

        public string FromDate
        {
            get { return strFromDate; }
            set { strFromDate = value; }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Both dates are passed as the strings given, with no parsing here and no check that
        /// FromDate comes before toDate. A date that was never set goes out as null.
        /// </summary>
        public DataTable getMemberList()
        {
           
            Hashtable HT_record = new Hashtable();
            HT_record.Add("@toDate", toDate);
            HT_record.Add("@FromDate", FromDate);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetMemberList", HT_record);

        }


        #endregion
    }
}
