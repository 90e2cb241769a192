/*
 * Holds one buyer's pre-bid data for an auction (auction id, member id, amount, type and IP
 * address) and runs stored procedures that read, check and write pre-bids. Every method creates a
 * fresh Dataaccess, builds a Hashtable of named parameters from the current property values and
 * calls one procedure. Properties must therefore be set before the matching method is called.
 * AuctionId is sent as @auctionId, @auctionid or @RFQID depending on the procedure.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BusinessLayer
{
    public class PrebidForAuction
    {
        /// <summary>
        /// The string properties start as empty strings rather than null, so an unset id is passed
        /// as "".
        /// </summary>
        private string strAuctionId=string.Empty;
        public string AuctionId
        {
            get
            {
                return strAuctionId;
            }
            set
            {
                strAuctionId = value;
            }
        }
        private string strMemberId=string.Empty;
        public string MemberId
        {
            get
            {
                return strMemberId;
            }
            set
            {
                strMemberId = value;
            }
        }

        /// <summary>
        /// Kept as decimal and passed as decimal both to CheckPrebidAmount and to insertPrebid.
        /// </summary>
        decimal fltprebidamt;
        public decimal Prebidamt
        {
            get { return fltprebidamt; }
            set { fltprebidamt = value; }
        }

        int inttype;
        public int Type
        {
            get { return inttype; }
            set { inttype = value; }
        }

        private string strIpadd=string.Empty;
        public string Ipaddress
        {
            get { return strIpadd; }
            set { strIpadd = value; }
        }

        DataLayer.Dataaccess dataaccess;

        public DataTable getPreBidDetails()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htparams = new Hashtable();
            htparams.Add("@auctionId", AuctionId);
            htparams.Add("@BuyerRegId", MemberId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerPrebidDetails", htparams);


        }
       

        /// <summary>
        /// Sends the same two parameters to the same procedure as getPreBidDetails, so it returns
        /// the same table. insertPrebid is the method that writes a pre-bid.
        /// </summary>
        public DataTable insertPrebidDetails()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htparams = new Hashtable();
            htparams.Add("@auctionId", AuctionId);
            htparams.Add("@BuyerRegId", MemberId);
            
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerPrebidDetails", htparams);
        }

        /// <summary>
        /// Returns 0 when the first cell of the first row converts to 0, and otherwise returns the
        /// number of rows. For example, a single row holding 5 gives 1. An empty result throws at
        /// Rows[0], and a first cell that is not integer text throws FormatException.
        /// </summary>
        public int CheckPrebidAmount()
        {
            dataaccess = new DataLayer.Dataaccess();
            DataTable dt = new DataTable();
            Hashtable htparams = new Hashtable();
            htparams.Add("@auctionid", AuctionId);
            htparams.Add("@prebidamount", Prebidamt);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("CheckPrebidAmount", htparams);
            // The cell is turned into a string and then parsed, so a DBNull cell becomes "" and
            // fails to convert.
            if (Convert.ToInt32(dt.Rows[0][0].ToString()) == 0)
            {
                return 0;
            }
            else
            {
                return dt.Rows.Count;
            }
        }

        /// <summary>
        /// The only method here that uses all five properties, including Type and Ipaddress.
        /// </summary>
        public void insertPrebid()
        {          
                dataaccess = new DataLayer.Dataaccess();
                Hashtable htparams = new Hashtable();
                htparams.Add("@auctionid", AuctionId);
                htparams.Add("@buyerid", MemberId);
                htparams.Add("@prebidamount", Prebidamt);
                htparams.Add("@type", Type);
                htparams.Add("@IPadd", Ipaddress);
                dataaccess.ExecuteStoreProcedure("InsertPrebid", htparams);
        }

        public DataTable GetColumnCount()
        {
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htparams = new Hashtable();
            htparams.Add("@RFQID", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("SP_GetRfqdetailsforPrebid", htparams);
        }
        /// <summary>
        /// Same id parameter as GetColumnCount, but it returns a DataSet, so it can hold more than
        /// one result table.
        /// </summary>
        public DataSet GetRfqdetailsforPrebidEdit()
        {
            DataSet ds = new DataSet();
            dataaccess = new DataLayer.Dataaccess();
            Hashtable htparams = new Hashtable();
            htparams.Add("@RFQID", AuctionId);
            ds= dataaccess.GetDatasetExecuteStoreProcedure("SP_GetRfqdetailsforPrebidEdit", htparams);
            return ds;
        }
    }
}
