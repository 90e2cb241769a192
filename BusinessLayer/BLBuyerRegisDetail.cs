/*
 * Fetches two tables through one shared Dataaccess instance: the GetBuyersRegisRept report, and
 * the GetBuyerAuctionDet details for the auction held in aucId.
 */
using System.Data;
namespace BusinessLayer
{
    public class BLBuyerRegisDetail
    {
        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        string straucId;
        public string aucId
        {
            get { return straucId; }
            set { straucId = value; }
        }
        public DataTable GetBuyerRegisDetail()
        {
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBuyersRegisRept");
        }

        public System.Data.DataTable GetAuctionBuyerAuctionDetails()
        {
            // aucId must be set before this call; if it was never set, the field's default of null
            // is what goes out as @aucId.
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@aucId", aucId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerAuctionDet", HT_record);

        }
    }
}
