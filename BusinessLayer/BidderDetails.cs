/*
 * Gathers filter values for bidder, seller, buyer, category and purchasing-group reports and
 * passes them to named stored procedures, each call returning a DataTable. State sits in public
 * fields, most of them wrapped by properties over the same storage, so assigning either the field
 * or its property has the same effect. The caller sets the values a method reads before calling
 * it. Almost every method wraps its call in a try block and returns null on any exception, so
 * callers must check for null. GetCategory and UpdateCategory have no such guard and let
 * exceptions through.
 */
using System;
using System.Data;
using DataLayer;
using System.Collections;

namespace BusinessLayer
{
    public class BidderDetails
    {
        /// <summary>
        /// Created with the object, but every method below declares a local of the same name that
        /// hides this field, so each call gets its own Dataaccess.
        /// </summary>
        Dataaccess dataaccess = new Dataaccess();

        public string RfqID { get; set; }
        public string strFromDate;
        public string strToDate;
        public string strMemName;
        public string strMemID;
        public string strStatus;
        public string strFromAuctionid;
        public string strToAuctionid;
        public string strLoginname;
        public int strPGid;
        /// <summary>
        /// Starts at 0, so UpdateCategory sends 0 when CategoryID was never set.
        /// </summary>
        public int intcategoryid;
        public string strPurchasinggroupId;
        /// <summary>
        /// Paired with Loginname by GetMemberIdFromLogin; it is passed on as given.
        /// </summary>
        public string strPassword;

        public int CategoryID
        {
            get { return intcategoryid; }
            set { intcategoryid = value; }
        }

        public int PGid
        {
            get { return strPGid; }
            set { strPGid = value; }

        }

        public string PurchasinggroupId
        {
            get { return strPurchasinggroupId; }
            set { strPurchasinggroupId = value; }

        }

        public string Loginname
        {
            get { return strLoginname; }
            set { strLoginname = value; }

        }

        public string Password
        {
            get { return strPassword; }
            set { strPassword = value; }

        }

        /// <summary>
        /// FromAuctionId and ToAuctionId form the auction pair used by AddBiddertoAuction,
        /// InsertAuctionAutobidDisable and BindBidderNames; deleteAutoBidDisable reads only the
        /// "to" side.
        /// </summary>
        public string FromAuctionId

        {
            get { return strFromAuctionid; }
            set { strFromAuctionid = value; }

        }
        public string ToAuctionId

        {
            get { return strToAuctionid; }
            set { strToAuctionid = value; }

        }


        /// <summary>
        /// FromDate and ToDate are plain strings passed through unchanged; nothing here parses or
        /// checks their format.
        /// </summary>
        public string FromDate
        {
            get { return strFromDate; }
            set { strFromDate = value; }

        }

        public string ToDate
        {
            get { return strToDate; }
            set { strToDate = value; }

        }
        public string MemberName
        {
            get { return strMemName; }
            set { strMemName = value; }

        }

        public string MemberID
        {
            get { return strMemID; }
            set { strMemID = value; }

        }

        public string Status
        {
            get { return strStatus; }
            set { strStatus = value; }

        }



        public DataTable GetCategory()
        {

            // No try block here: an exception from the call, or a dataset without tables at the
            // indexer below, reaches the caller.
            Dataaccess objData = new Dataaccess();
            DataSet ds = new DataSet();
            ds = objData.GetDatasetExecuteStoreProcedure("GetCategory");
            return ds.Tables[0];
            
        }
        /// <summary>
        /// Sends RfqID and CategoryID to updaterfq; it has no catch, so a failure propagates
        /// instead of turning into null.
        /// </summary>
        public DataTable UpdateCategory()
        {
            Hashtable HT_param = new Hashtable();
            Dataaccess dataaccess = new Dataaccess();
            HT_param.Add("@rfqid", RfqID);
            HT_param.Add("@categoryid", CategoryID);
            return dataaccess.GetDatatableExecuteStoreProcedure("updaterfq", HT_param);


        }

        public DataTable GetGridBind()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                HT_param.Add("@rfqid", RfqID);
                // The procedure call is the only step that can fail here; on any exception the
                // catch returns null and drops the exception, so null is the only sign of failure.
                return dataaccess.GetDatatableExecuteStoreProcedure("Getcategorybyid", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends MemberID with the from and to auction ids, so all three must be set first; unset
        /// strings go out as null values.
        /// </summary>
        public DataTable AddBiddertoAuction()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                HT_param.Add("@memberid", MemberID);
                HT_param.Add("@Fromaucid", FromAuctionId);
                HT_param.Add("@toAucid", ToAuctionId);

                return dataaccess.GetDatatableExecuteStoreProcedure("AuAddbidder", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetMemberIdFromLogin()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Sends Loginname and Password as given, with no hashing or trimming here.
                HT_param.Add("@Login", Loginname);
                HT_param.Add("@Password", Password);
              
                return dataaccess.GetDatatableExecuteStoreProcedure("GetMemberIdFromLogin", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable InsertAuctionAutobidDisable()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Reads the from and to fields directly; these are the same storage as
                // FromAuctionId and ToAuctionId.
                HT_param.Add("@AuctionIdFrom", strFromAuctionid);
                  HT_param.Add("@AuctionIdto", strToAuctionid);

                return dataaccess.GetDatatableExecuteStoreProcedure("AuinsertAutoBidDisable", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetAuctionAutoBidDisable()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();

                // No filter values: the procedure is called through the overload that takes no
                // parameter table, as in GetBidderAgreementId.
                return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionAutoBidDisable");
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetBidderAgreementId()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();

                return dataaccess.GetDatatableExecuteStoreProcedure("GetBidderAgreementId");
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable deleteAutoBidDisable()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Only the "to" auction id is sent, under @auctionid; the "from" value has no
                // effect on this call.
                HT_param.Add("@auctionid", strToAuctionid);

                return dataaccess.GetDatatableExecuteStoreProcedure("deleteAutoBidDisable", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable DeleteAgreementId()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Keyed by MemberID alone, under @memberid.
                HT_param.Add("@memberid", MemberID);
              
                return dataaccess.GetDatatableExecuteStoreProcedure("DeleteAgreementId", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable BindBidderNames()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Uses the same from and to pair as AddBiddertoAuction, but without a member id.
                HT_param.Add("@Fromaucid", FromAuctionId);
                HT_param.Add("@toAucid", ToAuctionId);
           
                return dataaccess.GetDatatableExecuteStoreProcedure("AugetallfabidderdetailsAuction", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable BindSellerNames()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
              
                // An empty parameter table is passed here, unlike GetAuctionAutoBidDisable, which
                // uses the overload without one.
                return dataaccess.GetDatatableExecuteStoreProcedure("GetSupplierLis", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetMemberId()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // GetMemberId, GetMemberIdLogin and GetMemberId1 all send MemberName under
                // @MemberName and differ only in the procedure they call.
                HT_param.Add("@MemberName", MemberName);
                return dataaccess.GetDatatableExecuteStoreProcedure("AugetBidderId", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetMemberIdLogin()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                HT_param.Add("@MemberName", MemberName);
                return dataaccess.GetDatatableExecuteStoreProcedure("AugetBidderIdLogin", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetMemberId1()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                HT_param.Add("@MemberName", MemberName);

                return dataaccess.GetDatatableExecuteStoreProcedure("AugetSellerId", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable BindBidderDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Sends the date range with MemberID under @buyerregid; all three strings go out
                // as given.
                HT_param.Add("@FromDate", FromDate);
                HT_param.Add("@ToDate", ToDate);

                HT_param.Add("@buyerregid", MemberID);
                return dataaccess.GetDatatableExecuteStoreProcedure("getBidderDetailsPeriodically ", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable BindSellerDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                HT_param.Add("@FromDate", FromDate);
                HT_param.Add("@ToDate", ToDate);
                // Same date range as BindBidderDetails, but MemberID goes out as @memberid to a
                // different procedure.
                HT_param.Add("@memberid", MemberID);
                return dataaccess.GetDatatableExecuteStoreProcedure("getBidderDetailsbysupplier ", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable BindPaidData()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Only MemberID, under @buyerregid; the date range set on the object has no effect
                // on this call.
                HT_param.Add("@buyerregid", MemberID);
                return dataaccess.GetDatatableExecuteStoreProcedure("getBidderPaidDetails ", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetBidderStatus()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // The Status string is the only filter and is passed as @paidtype.
                HT_param.Add("@paidtype", Status);
                return dataaccess.GetDatatableExecuteStoreProcedure("getBidderDetailsbyType ", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetTotalBidderDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Sends an empty parameter table, so the result does not depend on any value set
                // on this object; the same holds for GetTotalBuyerDetails and
                // GetTotalBuyerDetailsMM.
                return dataaccess.GetDatatableExecuteStoreProcedure("AuCompleteBidderDetails", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetTotalBuyerDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
          
           
                    return dataaccess.GetDatatableExecuteStoreProcedure("BuyerDetails", HT_param);
               
               
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetTotalBuyerDetailsMM()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
              
           

                    return dataaccess.GetDatatableExecuteStoreProcedure("GetTotalBuyerDetailsMM", HT_param);
                
               
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetTotalLocations()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // GetTotalLocations and GetTotalCategories both send MemberID as @buyerid.
                HT_param.Add("@buyerid", MemberID);
                return dataaccess.GetDatatableExecuteStoreProcedure("getlocations", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetTotalCategories()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                HT_param.Add("@buyerid", MemberID);
                return dataaccess.GetDatatableExecuteStoreProcedure("getcateogries", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetTotalPGDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // The int behind PGid is sent under @memberid.
                HT_param.Add("@memberid", strPGid);

                return dataaccess.GetDatatableExecuteStoreProcedure("TotalPGDetailsofBuyer", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetTotalEvntOfPGDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Both purchasing-group event methods send the same key and differ only in the
                // procedure they call.
                HT_param.Add("@PurchasinggroupId", strPurchasinggroupId);

                return dataaccess.GetDatatableExecuteStoreProcedure("TotalActiveEventOfPG", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetTotalInProgressEvntOfPGDetails()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                HT_param.Add("@PurchasinggroupId", strPurchasinggroupId);

                return dataaccess.GetDatatableExecuteStoreProcedure("TotalInprogressActiveEventOfPG", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetNumberOfBidders()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // GetNumberOfBidders, GetActiveBidders and GetPaidBidders take no filters and send
                // an empty parameter table.
                return dataaccess.GetDatatableExecuteStoreProcedure("Augettotalbuyers", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetActiveBidders()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                return dataaccess.GetDatatableExecuteStoreProcedure("Augetactivebuyers", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetPaidBidders()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                return dataaccess.GetDatatableExecuteStoreProcedure("Augetpaidbuyers", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable RFqdetailsfordownloadexcel()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                Hashtable HT_param = new Hashtable();
                // Only RfqID is sent; other values on the object do not affect this call.
                HT_param.Add("@RfqID", RfqID);
                return dataaccess.GetDatatableExecuteStoreProcedure("GetRFqdetailsfordownloadexcel", HT_param);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

    }
}
