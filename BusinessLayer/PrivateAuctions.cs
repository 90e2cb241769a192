/*
 * Fetches private auctions for one member: getPrivateAuctionsDetails sends memberId as @AccountCd
 * to "GetPrivateAuctionDetails" and returns the resulting DataTable.
 */
using System.Data;
using System.Collections;
using System.Net.Mail;
namespace BusinessLayer
{
    public class PrivateAuctions
    {
        private string strmemberId;
        public string memberId
        {
            get
            {
                return strmemberId;
            }
            set
            {
                strmemberId = value;

            }
        }

        /// <summary>
        /// Set anew on each call rather than reused.
        /// </summary>
        DataLayer.Dataaccess dataaccess=null;
        public DataTable getPrivateAuctionsDetails()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htparams = new Hashtable();
            htparams.Add("@AccountCd",memberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetPrivateAuctionDetails",htparams);

        }
    }
}
