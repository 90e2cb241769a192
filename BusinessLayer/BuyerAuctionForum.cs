/*
 * Posts messages to an auction's buyer forum and reads them back. The caller fills the string
 * properties, then calls insertForumQuestion to store one message, or sets AuctionId and calls
 * getBuyerForumDetails to load that auction's forum rows. Each method builds a new Dataaccess into
 * the field before using it, so no data access object carries over from one call to the next.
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
    public class BuyerAuctionForum
    {
        /// <summary>
        /// Stays null until a method runs, because each method assigns a new instance before using
        /// it.
        /// </summary>
        private DataLayer.Dataaccess dataaccess;
        private string strAuctionId;
        private string strBuyerSellerId;
        private string strMessage;
        private string strEnabled;
        private string strParent;
        private string strSubject;
        private string strAddressTo;

        public string AuctionId
        {
            get { return strAuctionId; }
            set { strAuctionId = value; }
        }
        public string BuyerSellerId
        {
            get { return strBuyerSellerId; }
            set { strBuyerSellerId = value; }
        }
        public string Message
        {
            get { return strMessage; }
            set { strMessage = value; }
        }
        public string Enabled
        {
            get { return strEnabled; }
            set { strEnabled = value; }
        }
        public string Parent
        {
            get { return strParent; }
            set { strParent = value; }
        }
        public string Subject
        {
            get { return strSubject; }
            set { strSubject = value; }
        }
        public string AddressTo
        {
            get { return strAddressTo; }
            set { strAddressTo = value; }

        }
        
        /// <summary>
        /// Sends all seven properties as strings. Any property left unset is null and is passed as
        /// null.
        /// </summary>
        public void insertForumQuestion()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htForumaddquestion = new Hashtable();
            htForumaddquestion.Add("@AuctionId", AuctionId);
            htForumaddquestion.Add("@BuyerSellerId", BuyerSellerId);
            htForumaddquestion.Add("@Message", Message);
            htForumaddquestion.Add("@Enabled", Enabled);
            htForumaddquestion.Add("@Parent", Parent);
            htForumaddquestion.Add("@Subject", Subject);
            htForumaddquestion.Add("@AddrTo", AddressTo);
            dataaccess.ExecuteStoreProcedure("InsertBuyerForumQuestion", htForumaddquestion);
        }
        /// <summary>
        /// Reads only AuctionId. The other properties have no effect on which rows are returned.
        /// </summary>
        public DataTable getBuyerForumDetails()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htForumgetquestion = new Hashtable();
            htForumgetquestion.Add("@AuctionId", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerForumDetails", htForumgetquestion);
           
        }
    }
}
