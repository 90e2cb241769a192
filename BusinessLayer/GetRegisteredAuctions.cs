/*
 * Fetches the auctions registered for a member within a purchasing group and records how many rows
 * came back. Callers set MemberId and PurchasingGroupId, call getActionData, and only then read
 * AuctionCount.
 */
using System.Data;
using DataLayer;
using System.Collections;

namespace BusinessLayer
{
    /// <summary>
    /// Summary description for GetRegisteredAuctions.
    /// </summary>
    public class GetRegisteredAuctions
    {
        /// <summary>
        /// Created once with the object and reused by every getActionData call.
        /// </summary>
        Dataaccess dataaccess = new Dataaccess();
        DataTable dtAuctionDetails;
        string strMemberId;
        /// <summary>
        /// Starts empty; getActionData replaces it with the row count.
        /// </summary>
        string AuctionCnt = string.Empty;
        string StrPurchasingGroupId;

        public string PurchasingGroupId
        {
            get
            {
                return StrPurchasingGroupId;
            }
            set
            {
                StrPurchasingGroupId = value;
            }
        }
        public string MemberId
        {
            get { return strMemberId; }
            set { strMemberId = value; }
        }

        public string AuctionCount
        {
            get { return AuctionCnt; }
            set { AuctionCnt = value; }
        }


        public DataTable getActionData()
        {
            dtAuctionDetails = new DataTable();
            Hashtable hash = new Hashtable();
            hash.Add("@memberid", MemberId);
            hash.Add("@PurchasingGroupId", PurchasingGroupId);
            dtAuctionDetails = dataaccess.GetDatatableExecuteStoreProcedure("GetRegiteredAuctionDetails", hash);
            // Stored as text: a 3-row result sets AuctionCount to "3", and an empty result sets it
            // to "0".
            AuctionCnt = dtAuctionDetails.Rows.Count.ToString();
            return dtAuctionDetails;
        }
    }
}
