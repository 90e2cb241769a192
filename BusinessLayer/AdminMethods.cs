/*
 * Gathers admin queries and one reset command for auctions. The caller first sets the relevant
 * properties (AuctionId, Rfqid, Status, StartDate, EndDate) and then calls a method. The method
 * copies those values into a Hashtable of named parameters and runs a stored procedure through the
 * shared data-access object. Read methods return the first table of the result; some return null
 * when no table comes back, and others index it directly. UpdateAuctionDetails reports its outcome
 * as the string "true" or "false".
 */
using System;
using DataLayer;
using System.Data;
using System.Collections;

namespace BusinessLayer
{
    public class AdminMethods
    {
        private Dataaccess dataaccess = new Dataaccess();

        public string strAuctionId;
        public string strAuctionIdFrom;
        public string strAuctionIdTo;
        public string strStatus;
        /// <summary>
        /// The start and end fields hold DateTime values and read as DateTime.MinValue until
        /// assigned. That is the value UpdateAuctionDetails sends if they are never set.
        /// </summary>
        public DateTime strStartDate;
        public DateTime strEndDate;
    
        public string AuctionIdFrom
        {
            get
            {
                return strAuctionIdFrom;
            }
            set
            {
                strAuctionIdFrom = value;
            }
        }
    public string AuctionIdTo
        {
            get
            {
                return strAuctionIdTo;
            }
            set
            {
                strAuctionIdTo = value;
            }
        }
    #region Get Auction Time Details
        public DataTable GetDutchAuctionTimeDetails()
        {
            DataSet ds1 = new DataSet();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@AuctionId", AuctionId);
            ds1 = dataaccess.GetDatasetExecuteStoreProcedure("GetDutchAuctionDetailforReset", htTransParams);
            // An empty DataSet yields null instead of an exception, so callers must check for null
            // before reading rows.
            if (ds1.Tables.Count > 0)
                return ds1.Tables[0];
            else
                return null;

        }
        public DataTable GetAuctionTimeDetailsDutchDetails()
        {
            DataSet ds1 = new DataSet();
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@AuctionId", AuctionId);
            ds1 = dataaccess.GetDatasetExecuteStoreProcedure("auctiondetailsfordutchandra", htTransParams);

            // Unlike the neighbouring methods, this one reads Tables[0] without checking the
            // count. A result with no tables therefore raises IndexOutOfRangeException here
            // instead of returning null.
            return ds1.Tables[0];

        }
        public DataTable GetDutchAuctionList()
        {
            DataSet ds1 = new DataSet();
            Hashtable htTransParams = new Hashtable();
            // Keyed on Rfqid rather than AuctionId, so Rfqid must be set before this call.
            htTransParams.Add("@Rfqid", Rfqid);
            ds1 = dataaccess.GetDatasetExecuteStoreProcedure("GetDutchAuctionListforReset", htTransParams);
            if (ds1.Tables.Count > 0)
                return ds1.Tables[0];
            else
                return null;
        }
        #endregion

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

        public string Status
        {
            get
            {
                return strStatus;
            }
            set
            {
                strStatus = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return strStartDate;
            }
            set
            {
                strStartDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return strEndDate;
            }
            set
            {
                strEndDate = value;
            }
        }

        public string Rfqid { get; set; }

        #region Get Auction Details
        /// <summary>
        /// This method will retreives all the details of Auction.
        /// It executes the store procedure GetAuctionDetails.
        /// </summary>
        /// <returns>Datatable</returns>

        public DataTable GetAuctionDetails()
        {
            // Sends no parameters and returns the first table of the result directly, with no
            // count check.
            return dataaccess.GetDatasetExecuteStoreProcedure("GetAuctionDetails").Tables[0];
        }
        #endregion

        #region Get Buyer Login Details
        public DataTable GetBuyerLoginDetailsForAuction()
        {
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@AuctionId", AuctionId);
            return dataaccess.GetDatasetExecuteStoreProcedure("GetBuyerLoginDetails", htTransParams).Tables[0];

        }
        #endregion

        #region Get Auction Time Details
        public DataTable GetAuctionTimeDetails()
        {
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@AuctionId", AuctionId);
            return dataaccess.GetDatasetExecuteStoreProcedure("GetAuctionDetailforReset", htTransParams).Tables[0];

        }
        #endregion

        #region update Auction Details  
        /// <summary>
        /// Any exception thrown while building the parameters or running ResetAuction is caught and
        /// turned into "false". The caller sees only the outcome, not the cause.
        /// </summary>
        public string UpdateAuctionDetails()
        {
            try
            {
            DataSet ds1 = new DataSet();
            Hashtable htTransParams = new Hashtable();

            htTransParams.Add("@AuctionId", AuctionId);
            // Status is sent as the @flag parameter, and the start and end times go in as DateTime
            // values.
            htTransParams.Add("@flag", Status);
            htTransParams.Add("@starttime", StartDate);
            htTransParams.Add("@endtime", EndDate);

            dataaccess.GetDatasetExecuteStoreProcedure("ResetAuction", htTransParams);
                // The returned DataSet is not read; reaching this line without an exception is
                // what counts as success.
                return "true";
            }
            catch (Exception)
            {
                return "false";
            }
        }

        #endregion

}
}
