/*
 * Reads bidder lists for an auction, filtered by bidder name or by category, and a report of
 * bidder details. The Dataaccess is made in the constructor, and each method sends the properties
 * it needs as named parameters.
 */
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BusinessLayer
{
    public class BLBidderList
    {
        DataLayer.Dataaccess dataaccess;
    
        Hashtable HT_BidderDetails;

        private DataTable dtBidder;        
        private int intMemberId;
        private string strAuctionId;
        private string strICname;



        public BLBidderList()
        {
            // Default Constructor
            dataaccess = new DataLayer.Dataaccess();
        }

        public DataTable dtBidderlist
        {
            set { dtBidder = value; }
            get { return dtBidder; }

        }

        public int MemberId
        {
            set { intMemberId = value; }
            get { return intMemberId; }

        }

        public string AuctionId
        {
            set { strAuctionId = value; }
            get { return strAuctionId; }

        }

        public string ICname
        {
            set { strICname = value; }
            get { return strICname; }

        }
        public string Category { get; set; }


        /// <summary>
        /// to get all bidders
        /// </summary>
        /// <returns></returns>
        public DataTable getBidderList()
        {
            Hashtable htIn = new Hashtable();

            // Both ICname and AuctionId are sent, so set both before calling.
            htIn.Add("@Icname", this.ICname);
            htIn.Add("@AuctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBidderList", htIn);

        }

        public DataTable getBidderListbycategory()
        {
            Hashtable htIn = new Hashtable();

            htIn.Add("@Category", this.Category);
            htIn.Add("@AuctionId", this.AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBidderListbycategory", htIn);

        }

        public DataSet getBidderDetailsReport()
        {
            Hashtable parameters = new Hashtable();

            // The empty Hashtable means the procedure takes no parameters. The whole DataSet is
            // returned, so a caller can read more than one result table.
            return dataaccess.GetDatasetExecuteStoreProcedure("GetBiddersDetailReport", parameters);
        }


    }
}
