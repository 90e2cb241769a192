/*
 * Wraps stored procedures that return auction catalogue, tax, bid and report tables. A caller sets
 * AuctionId, or AuctionIdFrom and AuctionIdTo, and then calls one Get method. Each method packs
 * the relevant ids into a new Hashtable and returns the DataTable from the shared Dataaccess. The
 * properties keep their values between calls, so one instance can serve several reports for the
 * same auction or range.
 */
using System.Data;

namespace BusinessLayer
{
    public class BLDisposalEventCatalogue
    {
        #region Fields

        /// <summary>
        /// Built with the instance and shared by every method below.
        /// </summary>
        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        string straucIdFrom;
        string straucId;
        string straucIdTo;



        #endregion

        #region Properties

        public string AuctionId
        {
            get { return straucId; }
            set { straucId = value; }
        }

        public string AuctionIdFrom
        {
            get { return straucIdFrom; }
            set { straucIdFrom = value; }
        }

        public string AuctionIdTo
        {
            get { return straucIdTo; }
            set { straucIdTo = value; }
        }


        #endregion

        #region Public Methods

        public DataTable GetDisposalEventCatalouge()
        {
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@aucidfrom", AuctionIdFrom);
            HT_record.Add("@aucidTo", AuctionIdTo);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetOnlineDynamicAuctionCatalogue", HT_record);

        }

        public DataTable GetAuctionCatalouge()
        {
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@aucid", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionEventCatalogue", HT_record);

        }

        /// <summary>
        /// Uses the single AuctionId, not the range, so an instance that has just called
        /// GetAuctionCatalouge can request the tax amount without resetting anything.
        /// </summary>
        public DataTable GetTaxamount()
        {
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@aucid", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetTaxamount", HT_record);

        }

        public DataTable GetDAEAuctionDetail()
        {
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@AucIDFrom", AuctionIdFrom);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetDAEAuctionDetail", HT_record);

        }

        /// <summary>
        /// Sends both ends of the range; GetDAEMsrtcreport below sends the same two parameters to a
        /// different procedure.
        /// </summary>
        public DataTable GetDAEreport()
        {
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@AucIDFrom", AuctionIdFrom);
            HT_record.Add("@AucIDTo", AuctionIdTo);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetDAEreportRA", HT_record);

        }

        public DataTable GetDAEMsrtcreport()
        {
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@AucIDFrom", AuctionIdFrom);
            HT_record.Add("@AucIDTo", AuctionIdTo);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetDAEMsrtcreport", HT_record);

        }

        public DataTable GetAuctionBidDetail()
        {
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@AucID", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionBidDetail", HT_record);
        }

        public DataTable GetBidScreen()
        {
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@AucID", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBidScreen", HT_record);
        }

        public DataTable GetDAErept1()
        {
            System.Collections.Hashtable HT_record = new System.Collections.Hashtable();
            HT_record.Add("@aucID", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetDAErept1", HT_record);
        }

        #endregion
    }
}
