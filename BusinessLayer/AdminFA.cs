/*
 * Wraps one admin operation that enables or disables a range of auctions. The caller sets the from
 * and to auction ids, the bidder login and the action on an instance. EnableDisableAuction then
 * sends those four values as named parameters to the FAEnableDisableAuc stored procedure and
 * returns the resulting table.
 */
using DataLayer;
using System;
using System.Collections;
using System.Data;

namespace BusinessLayer
{
    public class AdminFA
    {
        /// <summary>
        /// Created once per instance and reused by every call on that instance.
        /// </summary>
        private Dataaccess dataaccess = new Dataaccess();

        /// <summary>
        /// The properties below read and write these public fields, so setting the field or the
        /// property changes the same value.
        /// </summary>
        public string strFromAuctionId;
        public string strToAuctionId;
        public string strAction;
        public string strBidLogin;

        public string FromAuctionId
        {
            get
            {
                return strFromAuctionId;
            }
            set
            {
                strFromAuctionId = value;
            }
        }

        public string ToAuctionId
        {
            get
            {
                return strToAuctionId;
            }
            set
            {
                strToAuctionId = value;
            }
        }

        public string BidLogin
        {
            get
            {
                return strBidLogin;
            }
            set
            {
                strBidLogin = value;
            }
        }

        public string Action
        {
            get
            {
                return strAction;
            }
            set
            {
                strAction = value;
            }
        }

        #region Enabling and Disabling Auction DataTable EnableDisableAuction()
        /// <summary>
        /// This method executes a stored procedure (FAEnableDisableAuc) and give the return in the form of datatable.
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable EnableDisableAuction()
        {
            // Values are added as they stand, so a property that was never set is sent as null.
            // The parameter names here must match the ones the procedure declares.
            Hashtable htTransParams = new Hashtable();
            htTransParams.Add("@FromAuctionId", FromAuctionId);
            htTransParams.Add("@ToAuctionId", ToAuctionId);
            htTransParams.Add("@BidLogin", BidLogin);
            htTransParams.Add("@Action", Action);
            return dataaccess.GetDatatableExecuteStoreProcedure("FAEnableDisableAuc", htTransParams);
        }
        #endregion
    }
}
