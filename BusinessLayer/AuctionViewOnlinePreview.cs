/*
 * Reads and updates auction data for online and Dutch auction screens through named stored
 * procedures. Callers set the properties a method needs on one instance, then call it. Each method
 * copies those values into a Hashtable keyed by parameter name and hands it, with a procedure
 * name, to Dataaccess. Reads return the resulting DataTable and writes return true; any exception
 * is swallowed and becomes null or false. Standard methods are keyed by AuctionId and the Dutch
 * ones mostly by rfqid, so setting the wrong one sends an unset value.
 */
using System;
using System.Data;
using DataLayer;
namespace  BusinessLayer 
{

	public class AuctionViewOnlinePreview
	
	{

		private string strAuctionId; 
		/// <summary>
		/// Key for the Dutch variants, the best-bid lookups and
		/// GetHighestBidauctionDetailsforadminraforBuyer, used in place of AuctionId.
		/// </summary>
		private string  strrfqid;
		private string strDescription ;
        /// <summary>
        /// Despite the str prefix these three hold decimals, so if an update is called without
        /// setting them it sends 0m.
        /// </summary>
        private decimal strOpeningPrice;
		private decimal strBidIncrement;
		private decimal strReservePrice;
		private char   strUpdateType ;
		private int strExtendTime ;

		/// <summary>
		/// These two bounds are read only by InsertOnlineAuctionMessagesRange; nothing here checks
		/// that From comes before To.
		/// </summary>
		private string strAuctionIdFrom; 
		private string strAuctionIdTo ;

		/// <summary>
		/// Message text and addressing shared by every insert method; whatever is left here from an
		/// earlier call is sent again by the next one.
		/// </summary>
		private string strMessage;
		private string strMessageTo;
		private string strMessageFrom;
        private string struserid;

		/// <summary>
		/// An int that defaults to 0 when never assigned; read by GetCatalogueAcceptanceReport and
		/// GetCommonMessages.
		/// </summary>
		private int intbuyerid;
		/// <summary>
		/// Defaults to 0; read by GetAuctionMessagesforbidder and
		/// InsertOnlineAuctionMessagefromsupplier.
		/// </summary>
		private int intmemberid;
		/// <summary>
		/// Created once per instance and used by every method that doesn't declare its own local
		/// Dataaccess of the same name.
		/// </summary>
		private Dataaccess dataaccess = new Dataaccess();
        /// <summary>
        /// A plain public field with no property, read only by GetBidhistory.
        /// </summary>
        public string buyerauctionid;
		
		public int buyerid
		{
			get
			{
				return intbuyerid;
			}
			set
			{
				intbuyerid=value;
			}

		}

		public int memberid
		{
			get
			{
				return intmemberid;
			}
			set
			{
				intmemberid=value;
			}

		}
	

		public string AuctionId 
		{
			get
			{
				return strAuctionId;
			}
			set
			{
				strAuctionId =value;
			}

		}
		public string rfqid 
		{
			get
			{
				return strrfqid;
			}
			set
			{
				strrfqid =value;
			}

		}

		public string AuctionIdFrom
		{
			get
			{return strAuctionIdFrom;}
			set
			{strAuctionIdFrom=value;}

		}

		public string AuctionIdTo
		{
			get
			{return strAuctionIdTo;}
			set
			{strAuctionIdTo=value;}

		}

		public string Description
		{
			get
			{return strDescription;}
			set
			{strDescription=value;}

		}
		public decimal  OpeningPrice
		{
			get
			{return strOpeningPrice;}
			set
			{strOpeningPrice=value;}
		}
		public decimal  BidIncrement
		{
			get
			{return strBidIncrement;}
			set
			{strBidIncrement=value;}
		}

		public decimal  ReservePrice
		{
			get
			{return strReservePrice;}
			set
			{strReservePrice=value;}
		}

		public char  UpdateType
		{
			get
			{return strUpdateType;}
			set
			{strUpdateType=value;}
		}

		public int  ExtendTime
		{
			get
			{return strExtendTime;}
			set
			{strExtendTime=value;}
		}

		public string   Message
		{
			get
			{return strMessage;}
			set
			{strMessage=value;}
		}
		public string   MessageTo
		{
			get
			{return strMessageTo;}
			set
			{strMessageTo=value;}
		}
		public string   MessageFrom
		{
			get
			{return strMessageFrom;}
			set
			{strMessageFrom=value;}
		}

       
        public string userid
        {
            get
            {
                return struserid;
            }
            set
            {
                struserid = value;
            }
        }
        /// <summary>
        /// Looks up the best bids for the current rfqid. The empty DataTable made first is replaced
        /// by whatever Dataaccess returns, so that result is what callers get.
        /// </summary>
        public DataTable GetBestBidTable()
        {
            try
            {
                DataTable dt = new DataTable();
                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);

                dt =dataaccess.GetDatatableExecuteStoreProcedure("getbestbidadmin", htparams);
             
                return dt;

            }
            catch (Exception Ex)
            {
                // The exception is discarded. A null return is the only sign that the procedure or
                // connection failed, so callers must check for null before reading rows.
                return null;
            }
        }
        /// <summary>
        /// Runs GetTimeDifferenceByRFQID for rfqid; it fails in the same way as the best-bid
        /// lookup.
        /// </summary>
        public DataTable GetBestBidTimediff()
        {
            try
            {
                DataTable dt = new DataTable();
                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetTimeDifferenceByRFQID", htparams);

                return dt;

            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Despite the name, this runs GetNOBoffline keyed by AuctionId, not the procedure that
        /// GetAuctionBiddersRankDetails runs.
        /// </summary>
        public DataTable GetAuctionBiddersRankDetails2()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetNOBoffline", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }


        /// <summary>
        /// The admin variant is keyed by AuctionId, while the buyer variant below is keyed by
        /// rfqid. Set the property that matches the method you call.
        /// </summary>
        public DataTable GetHighestBidauctionDetailsforadminwithra()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("rajapaneseadmin", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }
         

        /// <summary>
        /// Keyed by rfqid, not AuctionId, unlike the admin variant above.
        /// </summary>
        public DataTable GetHighestBidauctionDetailsforadminraforBuyer()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("rajapanesebuyerrankdetails", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }



        public DataTable GetOnlineBidTimeDiffDetails()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetOnlineBidTimeDiffDetails", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Takes no parameters and reads no instance state. It uses the Dataaccess overload that
        /// takes only a procedure name.
        /// </summary>
        public DataTable GetALLSellers()
        {
            try
            {
                DataTable dt = new DataTable();

                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetALLSellers");
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Passes buyerid (0 when unset: every supplier).
        /// </summary>
        public DataTable GetCatalogueAcceptanceReport()
        {
            try
            {
                DataTable dt = new DataTable();
                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                // buyerid is sent even when never set, in which case it is 0.
                htparams.Add("@buyerid", buyerid);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetCatalogueAcceptanceReport", htparams);
                return dt;
            }

            catch (Exception Ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Fetches the preview row set for AuctionId. An unknown id gives whatever the procedure
        /// returns, not null; null means an exception.
        /// </summary>
        public DataTable GetAuctionPreviewDetails()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionId",AuctionId);
				
				dtable = dataaccess.GetDatatableExecuteStoreProcedure("getOnlineAuctionPreviewDetails",htparams);
				
				return dtable;

			}

			catch(Exception Ex)
			{
				return null;
			}

		}

        /// <summary>
        /// Dutch counterpart of GetAuctionPreviewDetails, keyed by rfqid.
        /// </summary>
        public DataTable GetDutchAuctionPreviewDetails()
        {
            try
            {
                DataTable dtable = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);

                dtable = dataaccess.GetDatatableExecuteStoreProcedure("getOnlineDutchAuctionPreviewDetails", htparams);

                return dtable;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }

		/// <summary>
		/// Sends all seven pricing and audit values in one call, so every one of them must be set
		/// first, including those the caller is not changing.
		/// </summary>
		public bool UpdateOpeningBalance()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionId",AuctionId);
				htparams.Add("@Description",Description);
				htparams.Add("@OpeningPrice",OpeningPrice);
				htparams.Add("@Bidincrement",BidIncrement);
				htparams.Add("@ReservePrice",ReservePrice);
				htparams.Add("@UpdateType",UpdateType);
                htparams.Add("@userid", userid);
				// The return value of ExecuteStoreProcedure is not read. True therefore only means
				// no exception was thrown, not that a row changed.
				dataaccess.ExecuteStoreProcedure("UpdateAuctionOpeningPrice",htparams);
				
				return true;

			}

			catch(Exception Ex)
			{
				return false;
			}

		}

        /// <summary>
        /// Sends the same procedure and the same parameter names as UpdateOpeningBalance. Which
        /// change the database makes depends only on the values callers set, such as UpdateType.
        /// </summary>
        public bool UpdateReservePrice() 
        {
            try
            {
                DataTable dtable = new DataTable();
                // This local object shadows the shared field, so this call uses a fresh
                // Dataaccess.
                Dataaccess dataaccess = new Dataaccess();
                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                htparams.Add("@Description", Description);
                htparams.Add("@OpeningPrice", OpeningPrice);
                htparams.Add("@Bidincrement", BidIncrement);
                htparams.Add("@ReservePrice", ReservePrice);
                htparams.Add("@UpdateType", UpdateType);
                htparams.Add("@userid", userid);
                dataaccess.ExecuteStoreProcedure("UpdateAuctionOpeningPrice", htparams);

                return true;

            }

            catch (Exception Ex)
            {
                return false;
            }

        }


        /// <summary>
        /// Rank details for the auction in AuctionId. GetAuctionBiddersRankDetailsDutch is the
        /// rfqid-keyed twin.
        /// </summary>
        public DataTable GetAuctionBiddersRankDetails()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionBiddersRankDetails", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }


        public DataTable GetAuctionBiddersRankDetailsDutch()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionBiddersRankDetailsDutch", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }

        /// <summary>
        /// The bidder-facing highest-bid query keyed by AuctionId. The admin version below differs
        /// only in the procedure name.
        /// </summary>
        public DataTable GetHighestBidauctionDetails()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetHighestBidauctionDetailsRA", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }

        public DataTable GetHighestBidauctionDetailsforadmin()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetHighestBidauctionDetailsRAforadmin", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Dutch admin highest-bid query, keyed by rfqid.
        /// </summary>
        public DataTable GetHighestBidauctionDetailsforadminDutch()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetHighestBidauctionDetailsforadminDutch", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }


        /// <summary>
        /// Despite the name, this runs GetAuctionBiddersRankDetailsDutchforBuyer keyed by rfqid.
        /// </summary>
        public DataTable GetHighestBidauctionDetailsforadminDutchforBuyer()
        {
            try
            {
                DataTable dt = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionBiddersRankDetailsDutchforBuyer", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Runs GetNOBRegistered for AuctionId through its own local Dataaccess instead of the
        /// shared field. The three count methods that follow work the same way.
        /// </summary>
        public DataTable GetNOOFARBuyers()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetNOBRegistered", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Same as GetNOOFARBuyers but keyed by rfqid and running the Dutch procedure.
        /// </summary>
        public DataTable GetNOOFARBuyersDutch()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetNOBRegisteredDutch", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }

		/// <summary>
		/// Runs GetNOBONLINE for AuctionId with a fresh local Dataaccess.
		/// </summary>
		public DataTable GetNOOFAONLINEBuyers()
		{
			try
			{
				DataTable dt = new DataTable();
				Dataaccess dataaccess = new Dataaccess();
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionId",AuctionId);
				dt = dataaccess.GetDatatableExecuteStoreProcedure("GetNOBONLINE",htparams);
				return dt;

			}

			catch(Exception Ex)
			{
				return null;
			}

		}


        public DataTable GetNOOFAONLINEBuyersDutch()
        {
            try
            {
                DataTable dt = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetNOBONLINEDutch", htparams);
                return dt;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }



		/// <summary>
		/// Sends both AuctionId and memberid. With memberid never set it sends 0, so the result
		/// depends on how the procedure treats member 0.
		/// </summary>
		public DataTable GetAuctionMessagesforbidder()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionId",AuctionId);
				htparams.Add("@memberid",memberid);				
				dtable = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionMessagesForBidder",htparams);
				
				return dtable;

			}

			catch(Exception Ex)
			{
				return null;
			}

		}

		/// <summary>
		/// Fetches all messages for AuctionId with no member filter, unlike
		/// GetAuctionMessagesforbidder.
		/// </summary>
		public DataTable GetAuctionMessages()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionId",AuctionId);
				
				dtable = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionMessages",htparams);
				
				return dtable;

			}

			catch(Exception Ex)
			{
				return null;
			}

		}

        /// <summary>
        /// Dutch message list keyed by rfqid.
        /// </summary>
        public DataTable GetAuctionDutchMessages()
        {
            try
            {
                DataTable dtable = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);

                dtable = dataaccess.GetDatatableExecuteStoreProcedure("GetDutchAuctionMessages", htparams);

                return dtable;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }

		/// <summary>
		/// Buyer-facing message list for AuctionId from a separate procedure.
		/// </summary>
		public DataTable GetAuctionMessagestobuyer()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionId",AuctionId);
				
				dtable = dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionMessagestobuyer",htparams);
				
				return dtable;

			}

			catch(Exception Ex)
			{
				return null;
			}

		}

		/// <summary>
		/// Timing details for AuctionId. The Dutch version below is keyed by rfqid.
		/// </summary>
		public DataTable GetOnlineBidDateTimeDetails()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionId",AuctionId);
				
				dtable = dataaccess.GetDatatableExecuteStoreProcedure("GetOnlineBidDateTimeDetails",htparams);
				
				return dtable;

			}

			catch(Exception Ex)
			{
				return null;
			}

		}


        public DataTable GetOnlineBidDateTimeDetailsDutch()
        {
            try
            {
                DataTable dtable = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);

                dtable = dataaccess.GetDatatableExecuteStoreProcedure("GetOnlineBidDateTimeDetailsDutch", htparams);

                return dtable;

            }

            catch (Exception Ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Keyed by the public buyerauctionid field rather than AuctionId or rfqid, using a local
        /// Dataaccess.
        /// </summary>
        public DataTable GetBidhistory()
        {
            try
            {
                DataTable dtable = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@buyerauctionid", buyerauctionid);
                dtable = dataaccess.GetDatatableExecuteStoreProcedure("Getbidhistory", htparams);
                return dtable;

            }
            catch (Exception Ex)
            {
                return null;
            }

        }
		/// <summary>
		/// Extends one auction: sends AuctionId with ExtendTime. With ExtendTime left at 0 the call
		/// still runs and returns true.
		/// </summary>
		public bool ExtendOnlineAuctionTime()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionId",AuctionId);
				htparams.Add("@ExtTime",ExtendTime);

				dataaccess.ExecuteStoreProcedure("ExtAuctionEndtime",htparams);
							
				return true;

			}

			catch(Exception Ex)
			{
				return false;
			}

		}

        public bool ExtendOnlineAuctionTimeForAll()
        {
            try
            {
                DataTable dtable = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@ExtTime", ExtendTime);

                dataaccess.ExecuteStoreProcedure("ExtAuctionEndtimeForAll", htparams);

                return true;

            }

            catch (Exception Ex)
            {
                return false;
            }

        }
        
        /// <summary>
        /// Inserts one message for AuctionId. A null Message, MessageTo or MessageFrom is passed
        /// through as is.
        /// </summary>
        public bool InsertOnlineAuctionMessage()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionId",AuctionId);
				htparams.Add("@Message",Message);
				htparams.Add("@MsgTo",MessageTo);
				htparams.Add("@MsgFrom",MessageFrom);
			
				dataaccess.ExecuteStoreProcedure("InsertOnlineAuctionMsg",htparams);
							
				return true;

			}

			catch(Exception Ex)
			{
				return false;
			}

		}

        /// <summary>
        /// Same four values as InsertOnlineAuctionMessage, but keyed by rfqid for a Dutch auction.
        /// </summary>
        public bool InsertOnlineDutchAuctionMessage()
        {
            try
            {
                DataTable dtable = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@rfqid", rfqid);
                htparams.Add("@Message", Message);
                htparams.Add("@MsgTo", MessageTo);
                htparams.Add("@MsgFrom", MessageFrom);

                dataaccess.ExecuteStoreProcedure("InsertOnlineDutchAuctionMsg", htparams);

                return true;

            }

            catch (Exception Ex)
            {
                return false;
            }

        }




        /// <summary>
        /// The message fields are the same as the plain insert; only the procedure differs.
        /// </summary>
        public bool InsertOnlineAuctionMessagefrombuyer()
        {
            try
            {
                DataTable dtable = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                htparams.Add("@Message", Message);
                htparams.Add("@MsgTo", MessageTo);
                htparams.Add("@MsgFrom", MessageFrom);

                dataaccess.ExecuteStoreProcedure("InsertOnlineAuctionMsgfrombuyer", htparams);

                return true;

            }

            catch (Exception Ex)
            {
                return false;
            }

        }
        /// <summary>
        /// Also sends memberid, which is 0 when never set.
        /// </summary>
        public bool InsertOnlineAuctionMessagefromsupplier()
        {
            try
            {
                DataTable dtable = new DataTable();

                System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                htparams.Add("@AuctionId", AuctionId);
                htparams.Add("@Message", Message);
                htparams.Add("@MsgTo", MessageTo);
                htparams.Add("@MsgFrom", MessageFrom);
                htparams.Add("@memberid", memberid);

                dataaccess.ExecuteStoreProcedure("InsertOnlineAuctionMsgfromsupplier", htparams);

                return true;

            }

            catch (Exception Ex)
            {
                return false;
            }

        }
		
		/// <summary>
		/// One call covers a range of auctions. It sends both bounds with the message and
		/// recipient, but no MessageFrom.
		/// </summary>
		public bool InsertOnlineAuctionMessagesRange()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				htparams.Add("@AuctionIdFrom",AuctionIdFrom);
				htparams.Add("@AuctionIdTo",AuctionIdTo);
				htparams.Add("@Message",Message);
				htparams.Add("@MsgTo",MessageTo);
				
				dataaccess.ExecuteStoreProcedure("InsertOnlineAuctionMsgRange",htparams);
							
				return true;

			}

			catch(Exception Ex)
			{
				return false;
			}

		}

		/// <summary>
		/// Passes an empty Hashtable instead of using the name-only overload that GetALLSellers
		/// uses.
		/// </summary>
		public DataTable GetMultiBidAuctionMessages()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
				
				dtable = dataaccess.GetDatatableExecuteStoreProcedure("GetMultiBidAuctionMessages",htparams);
				
				return dtable;

			}

			catch(Exception Ex)
			{
				return null;
			}

		}

        public DataTable GetCommonMessages()
		{
			try
			{
				DataTable dtable = new DataTable();
				
				System.Collections.Hashtable htparams = new System.Collections.Hashtable();
                // buyerid is sent under the name @BuyerID, and 0 when never set.
                htparams.Add("@BuyerID", buyerid);
				dtable = dataaccess.GetDatatableExecuteStoreProcedure("spGetMsgForBuyer",htparams);
				
				return dtable;

			}

			catch(Exception Ex)
			{
				return null;
			}

		}
		
	}
}
