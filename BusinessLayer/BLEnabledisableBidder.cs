/*
 * Manages auction bidders: it lists them for one auction or an id range, sends enable or disable
 * settings, hides seller names over a range, and deletes one bidder. The range methods read
 * AuctionidFrom, AuctionidTo and either Enabled or HideSeller from properties, so those must be
 * set before the call. The two list methods take their ids as arguments instead. All calls go
 * through the Dataaccess built in the constructor.
 */
using System;
using DataLayer;
using System.Collections;
using System.Data;

namespace BusinessLayer
{
    public class BLEnabledisableBidder
    {
        Dataaccess dataaccess;
        int intbuyerregId;
        string strAuctionId;
        string strICName;
        string strIEloginname;
        string strIEpassword;
        string strEnabled;
        Hashtable HT_BidderDetails;

        string strAuctionidFrom;
        string strAuctionidTo;
        string strEnableDisableflag;
        string strHideSeller;


        public BLEnabledisableBidder()
        {
            dataaccess = new Dataaccess();
        }

        public string HideSeller
        {
            get { return strHideSeller; }
            set { strHideSeller = value; }
        }

        public int buyerregId
        {
            get { return intbuyerregId; }
            set { intbuyerregId = value; }
        }

        public string EnableDisableflag
        {
            get { return strEnableDisableflag; }
            set { strEnableDisableflag = value; }
        }

        public string AuctionidFrom
        {
            get { return strAuctionidFrom; }
            set { strAuctionidFrom = value; }
        }

        public string AuctionidTo
        {
            get { return strAuctionidTo; }
            set { strAuctionidTo = value; }
        }
        public string ICName
        {
            get { return strICName; }
            set { strICName = value; }
        }

        public string ieloginname
        {
            get { return strIEloginname; }
            set { strIEloginname = value; }
        }

        public string AuctionId
        {
            get { return strAuctionId; }
            set { strAuctionId = value; }
        }

        public string IEpassword
        {
            get { return strIEpassword; }
            set { strIEpassword = value; }
        }

        public string Enabled
        {
            get { return strEnabled; }
            set { strEnabled = value; }
        }

        /// <summary>
        /// The AuctionId argument shadows the property of the same name, so any value set on the
        /// property is ignored here.
        /// </summary>
        public DataTable getBidderDetails(string AuctionId)
        {
            Hashtable HT_record = new Hashtable();
            HT_record.Add("@AuctionId", AuctionId);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBiddersDetail", HT_record);

        }

        /// <summary>
        /// Also takes the range as arguments and ignores the AuctionidFrom and AuctionidTo
        /// properties.
        /// </summary>
        public DataTable getBidderDetailsAuctionRange(string AuctionidFrom, string AuctionidTo)
        {
            Hashtable HT_record = new Hashtable();
            HT_record.Add("@AuctionIdFrom", AuctionidFrom);
            HT_record.Add("@AuctionIdTo", AuctionidTo);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBiddersDetailAuctionRange", HT_record);

        }

        /// <summary>
        /// Sends the whole range and the Enabled value in one call, whereas updateMessageDetails
        /// targets a single buyerregId within AuctionId.
        /// </summary>
        public DataTable enabledisablebidder()
        {
            Hashtable HT_record = new Hashtable();
            HT_record.Add("@AuctionIdFrom", AuctionidFrom);
            HT_record.Add("@AuctionIdTo", AuctionidTo);
            HT_record.Add("@enabled", Enabled);
            return dataaccess.GetDatatableExecuteStoreProcedure("AuctionRangeBidderEnableDisable", HT_record);

        }

        public DataTable HideSellerName()
        {
            Hashtable HT_record = new Hashtable();
            HT_record.Add("@AuctionIdFrom", AuctionidFrom);
            HT_record.Add("@AuctionIdTo", AuctionidTo);
            HT_record.Add("@HIdeSller", HideSeller);
            return dataaccess.GetDatatableExecuteStoreProcedure("AuctionRangeHideSeller", HT_record);

        }

        public DataTable HideSellerNametemp()
        {
            Hashtable HT_record = new Hashtable();
            HT_record.Add("@AuctionIdFrom", AuctionidFrom);
            HT_record.Add("@AuctionIdTo", AuctionidTo);
            HT_record.Add("@HIdeSller", HideSeller);
            return dataaccess.GetDatatableExecuteStoreProcedure("AuctionRangeHideSellertemp", HT_record);

        }

        /// <summary>
        /// Reads buyerregId, AuctionId and Enabled from properties; the Hashtable is kept in a
        /// field and replaced on each call.
        /// </summary>
        public void updateMessageDetails()
        {
            HT_BidderDetails = new Hashtable();
            HT_BidderDetails.Add("@buyerregId", buyerregId);
            HT_BidderDetails.Add("@AuctionId", AuctionId);
            HT_BidderDetails.Add("@Enabled", Enabled);
            dataaccess.ExecuteStoreProcedure("UpdateBidderstatus", HT_BidderDetails);
        }

        /// <summary>
        /// Returns the text "true" when the call completes and the exception's message otherwise,
        /// so callers must compare the result with "true" rather than test a boolean.
        /// </summary>
        public string DelBiddderDetails(int bidderregId)
        {
            string value = string.Empty;
            try
            {
                Hashtable htable = new Hashtable();

                // Sends the bidderregId argument as the bidder to delete.
                htable.Add("@BuyerregId", bidderregId);
                dataaccess.ExecuteStoreProcedure("DeleteBidder", htable);
                value = "true";
            }
            catch (Exception ex)
            {
                value = ex.Message;
            }
            return value;
        }

        public string DelMessage(int p)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
