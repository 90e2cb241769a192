/*
 * Holds the details of one auction or RFQ and reads and writes them through the data layer.
 * Callers set properties such as Memberid, Rfqid, AuctionId or the timing and fee values, then
 * call a method that copies the ones it needs into a Hashtable keyed by '@'-prefixed names and
 * passes it, with a procedure name, to Dataaccess. Each method builds a new Dataaccess, so no
 * Dataaccess object is reused between calls. Results come back as a DataTable, or as the first
 * cell of the first row for the string-returning methods. Nothing is checked before a call, so any
 * property a method reads must be set first.
 */
using System;
using System.Data;
using DataLayer;
using System.Collections;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for GetAuctionDetails.
	/// </summary>
	public class GetAuctionDetails
	{
		public string Memberid {get; set;}

		public string ipaddress {get; set; }
         		
		/// <summary>
		/// Read only by the two seller methods that filter by purchasing group.
		/// </summary>
		public string PurchasinggroupId { get; set; }
	 
		/// <summary>
		/// Most methods overwrite this field with a new instance. The four catalogue methods
		/// declare a local of the same name instead, which leaves this field unchanged.
		/// </summary>
		Dataaccess dataaccess;
		string strAuctionId = string.Empty;
		string strSellerName=string.Empty;
		string strContactPerson=string.Empty;
		string strDesignation=string.Empty;
		string strAddress=string.Empty;
		string strCity=string.Empty;
		string strPin=string.Empty;
		string strState=string.Empty;
		string strPhoneNumber=string.Empty;
		string strFaxNumber=string.Empty;
		string strEmail=string.Empty;
		string strAuctionDate=string.Empty;
		string strAuctionItemDescription=string.Empty;
		string strBiddersDeposit=string.Empty;
		int strAuctionType;
		/// <summary>
		/// The DateTime fields start as DateTime.MinValue and the decimals as 0. Updateaucitemdet
		/// sends these defaults for any value the caller has not set.
		/// </summary>
		DateTime dtStartTime;
		DateTime dtEndTime;
		DateTime dtBuyerRegCutOffDate;
		DateTime dtForumCutOffDate;
		Decimal decTotalSDPayable;
		Decimal decEMD;
		DateTime dtSDPaymentLastDate;
		Decimal decTransactionFee;
		string strHotDeal=string.Empty;
		string strSDPayment=string.Empty;
		/// <summary>
		/// Unlike most string fields, this one and strOverRideBid start as null rather than
		/// string.Empty, so Updateaucitemdet passes null for them unless they are set.
		/// </summary>
		string strOnSiteInspectionDetails;
		string strOverRideBid;
		string strOnSiteVisit=string.Empty;
		string strPreBidAllowedUpto=string.Empty;
		string strAuctionForum=string.Empty;
		string strBuyerOutbidHimself=string.Empty;
		string strFilepath=string.Empty;
		string StrAuctionTypename;
		DateTime dtPrebidCutofftime;
		int intParVar;
		string strfilename;
        /// <summary>
        /// Read by the RFQ, currency and catalogue methods, so set it before calling any of them.
        /// </summary>
        public string  Rfqid
        {
            get;
            set;
        }
        /// <summary>
        /// Read only by the two currency update methods.
        /// </summary>
        public string CurrencyId
        {
            get;
            set;
        }
        #region Methods

  
        /// <summary>
        /// Sends the member, RFQ and currency ids and returns the first cell of the first row as
        /// text. A DBNull cell gives an empty string. An empty result makes Rows[0] throw, and that
        /// exception reaches the caller.
        /// </summary>
        public string insUpdateCurrency()
        {
            DataTable dt = new DataTable();
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@Memberid", Memberid);
            hash.Add("@Rfqid",Rfqid);
            hash.Add("@CurrencyId", CurrencyId);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("insUpdateCurrency", hash);
            return dt.Rows[0][0].ToString();
        }
        public DataTable GetRFQDescription()
        {
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@rfqid", Rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getrfqdetailbyrfqid", hash);
        }
        /// <summary>
        /// Runs the insert for Rfqid, Memberid and ipaddress, discards the returned table and
        /// returns "1" whatever the procedure produced. Only an exception from the data layer
        /// signals failure, and that exception propagates.
        /// </summary>
        public string InsertAuctionnDetailsForrfqid()
        {

                   DataTable dt = new DataTable();
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@Rfqid", Rfqid);
            hash.Add("@memberid", Memberid);
            hash.Add("@IPAddress", ipaddress);
             dataaccess.GetDatatableExecuteStoreProcedure("InsertAuctionnDetailsForrfqid", hash);
            return "1";
        }

        /// <summary>
        /// Stores the name held in the filename property against Rfqid. Any exception is caught and
        /// turned into a null return, so callers must check for null before using the table.
        /// </summary>
        public DataTable InsertCatalogue()
        {
            DataTable dt = new DataTable();
            try
            {
                Dataaccess dataaccess = new Dataaccess();
                Hashtable hash = new Hashtable();
                hash.Add("@rfqid", Rfqid);
                hash.Add("@cataloguename", filename);
                return  dataaccess.GetDatatableExecuteStoreProcedure("insertcatalogue", hash);
            }
            catch (Exception ex)
            {
               return null;
            }
           
        }

        /// <summary>
        /// Looks up the catalogue for Rfqid and Memberid and returns null on any exception.
        /// </summary>
        public DataTable DisplayCatalogue()
        {
            DataTable dt = new DataTable();
            try
            {
                Dataaccess dataaccess = new Dataaccess();
                Hashtable hash = new Hashtable();
                hash.Add("@rfqid", Rfqid);
                hash.Add("@memberid", Memberid);
                return dataaccess.GetDatatableExecuteStoreProcedure("getcataloguename", hash);
            }
            catch (Exception ex)
            {
                return null;
            }
           
        }

        /// <summary>
        /// Records Memberid against the catalogue named by filename for Rfqid and returns null on
        /// any exception.
        /// </summary>
        public DataTable InsertCatalogueStatus()
        {
            DataTable dt = new DataTable();
            try
            {
                Dataaccess dataaccess = new Dataaccess();
                Hashtable hash = new Hashtable();
                hash.Add("@rfqid", Rfqid);
                hash.Add("@memberid", Memberid);
                hash.Add("@cataloguename", filename);
                return dataaccess.GetDatatableExecuteStoreProcedure("insertcatalogueacceptance", hash);
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Calls the same procedure as DisplayCatalogue but returns only the first cell as text.
        /// Any exception, including IndexOutOfRangeException when no row comes back, yields "1", so
        /// a returned "1" can come from either the data or a failure.
        /// </summary>
        public string CheckCatalogueAcceptStatus()
        {
            DataTable dt = new DataTable();
            try
            {
                Dataaccess dataaccess = new Dataaccess();
                Hashtable hash = new Hashtable();
                hash.Add("@Rfqid", Rfqid);
                hash.Add("@MemberID", Memberid);
                return dataaccess.GetDatatableExecuteStoreProcedure("getcataloguename", hash).Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                return "1";
            }
        }
  
        
        /// <summary>
        /// Works like insUpdateCurrency but sends only Rfqid and CurrencyId, without Memberid. An
        /// empty result makes Rows[0] throw.
        /// </summary>
        public string insUpdateCurrencyforallsupplier()
        {
            DataTable dt = new DataTable();
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@Rfqid", Rfqid);
            hash.Add("@CurrencyId", CurrencyId);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("insUpdateCurrencyforallsupplier", hash);
            return dt.Rows[0][0].ToString();
        }
        /// <summary>
        /// Returns the first cell of the result for Rfqid as text. An empty result throws at
        /// Rows[0].
        /// </summary>
        public string isrfqexist()
        {
            DataTable dt = new DataTable();
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@Rfqid", Rfqid);
            dt = dataaccess.GetDatatableExecuteStoreProcedure("isrfqexist", hash);
            return dt.Rows[0][0].ToString();
        }

        public int ParVar
		{
			get
			{
				return intParVar;
			}
			set
			{
				intParVar = value;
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
				strAuctionId=value;
			}
		}

		#region Methods

		/// <summary>
		/// Sends only Memberid to the procedure with the close suffix, while
		/// getAuctionRFQDetailsonline calls the one without that suffix.
		/// </summary>
		public DataTable getAuctionRFQDetails()
		{
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@Memberid", Memberid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getAuctionRFQDetailsclose", hash);
		}

		public DataTable getAuctionRFQDetailsonline()
		{
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@Memberid", Memberid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getAuctionRFQDetails", hash);
		}
		
		/// <summary>
		/// Filters by both Memberid and PurchasinggroupId, so both must be set.
		/// </summary>
		public DataTable getAuctionRFQDetailsSeller()
		{
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@Memberid", Memberid);
            hash.Add("@PurchasinggroupId", PurchasinggroupId);
            return dataaccess.GetDatatableExecuteStoreProcedure("getAuctionRFQDetailsSeller", hash);
        }
		
		public DataTable getAuctionRFQDetailsSellercloseauction()
		{
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@Memberid", Memberid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getAuctionRFQDetailsSellerauctionend", hash);
        }

		/// <summary>
		/// Uses the same procedure as the method above and adds PurchasinggroupId to the
		/// parameters.
		/// </summary>
		public DataTable getAuctionRFQDetailsSelleraftercloseauction()
		{
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@Memberid", Memberid);
            hash.Add("@PurchasinggroupId", PurchasinggroupId);
            return dataaccess.GetDatatableExecuteStoreProcedure("getAuctionRFQDetailsSellerauctionend", hash);
        }
		
		public DateTime StartTime
		{
			get 
			{
				return dtStartTime;
			}
			set
			{
				dtStartTime=value;
			}
		}
		public DateTime PrebidCutofftime
		{
			get 
			{
				return dtPrebidCutofftime;
			}
			set
			{
				dtPrebidCutofftime=value;
			}
		}

		public DateTime EndTime
		{
			get 
			{
				return dtEndTime;
			}
			set
			{
				dtEndTime = value;
			}
		}

        public DataTable GetBidderCurrency()
        {
            dataaccess = new Dataaccess();
            Hashtable hash = new Hashtable();
            hash.Add("@BidderID", Memberid);
            hash.Add("@RfqId", Rfqid);
            return dataaccess.GetDatatableExecuteStoreProcedure("GetBidderCurrency", hash);
        }

		public int AuctionType
		{
			get 
			{
				return strAuctionType;
			}
			set
			{
				strAuctionType=value;
			}
		}

		public string SellerName
		{
			get 
			{
				return strSellerName;
			}
			set
			{
				strSellerName=value;
			}
		}

		public string ContactPerson
		{
			get 
			{
				return strContactPerson;
			}
			set
			{
				strContactPerson=value;
			}
		}

		public string Designation
		{
			get 
			{
				return strDesignation;
			}
			set
			{
				strDesignation=value;
			}
		}

		public string Address
		{
			get 
			{
				return strAddress;
			}
			set
			{
				strAddress=value;
			}
		}
 
		public string City
		{
			get 
			{
				return strCity;
			}
			set
			{
				strCity=value;
			}
		}
		public string Pin
		{
			get 
			{
				return strPin;
			}
			set
			{
				strPin=value;
			}
		}
		public string State
		{
			get 
			{
				return strState;
			}
			set
			{
				strState=value;
			}
		}
		public string PhoneNumber
		{
			get 
			{
				return strPhoneNumber;
			}
			set
			{
				strPhoneNumber=value;
			}
		}
		public string FaxNumber
		{
			get 
			{
				return strFaxNumber;
			}
			set
			{
				strFaxNumber=value;
			}
		}
		public string Email
		{
			get 
			{
				return strEmail;
			}
			set
			{
				strEmail=value;
			}
		}
		public string AuctionDate
		{
			get 
			{
				return strAuctionDate;
			}
			set
			{
				strAuctionDate=value;
			}
		}
		public string AuctionItemDescription
		{
			get 
			{
				return strAuctionItemDescription;
			}
			set
			{
				strAuctionItemDescription=value;
			}
		}
		public string BiddersDeposit
		{
			get 
			{
				return strBiddersDeposit;
			}
			set
			{
				strBiddersDeposit=value;
			}
		}

		/// <summary>
		/// Starts as null, unlike most of the string properties around it.
		/// </summary>
		public string OnSiteInspectionDetails
		{
			get 
			{
				return strOnSiteInspectionDetails;
			}
			set
			{
				strOnSiteInspectionDetails=value;
			}
		}
		public DateTime SDPaymentLastDate
		{
			get 
			{
				return dtSDPaymentLastDate;
			}
			set
			{
				dtSDPaymentLastDate = value;
			}
		}
		public DateTime BuyerRegCutOffDate
		{
			get 
			{
				return dtBuyerRegCutOffDate;
			}
			set
			{
				dtBuyerRegCutOffDate = value;
			}
		}
		/// <summary>
		/// Read by both updateEmd and Updateaucitemdet.
		/// </summary>
		public Decimal EMD
		{
			get 
			{
				return decEMD;
			}
			set
			{
				decEMD = value;
			}
		}
		public Decimal TransactionFee
		{
			get 
			{
				return decTransactionFee;
			}
			set
			{
				decTransactionFee = value;
			}
		}
		public Decimal TotalSDPayable
		{
			get 
			{
				return decTotalSDPayable;
			}
			set
			{
				decTotalSDPayable = value;
			}
		}
		public DateTime ForumCutOffDate
		{
			get 
			{
				return dtForumCutOffDate;
			}
			set
			{
				dtForumCutOffDate = value;
			}
		}
		public string OverRideBid
		{
			get 
			{
				return strOverRideBid;
			}
			set
			{
				strOverRideBid=value;
			}
		}
		public string HotDeal
		{
			get 
			{
				return strHotDeal;
			}
			set
			{
				strHotDeal=value;
			}
		}
		public string SDPayment
		{
			get 
			{
				return strSDPayment;
			}
			set
			{
				strSDPayment=value;
			}
		}
		public string OnSiteVisit
		{
			get 
			{
				return strOnSiteVisit;
			}
			set
			{
				strOnSiteVisit=value;
			}
		}

		public string PreBidAllowedUpto
		{
			get 
			{
				return strPreBidAllowedUpto;
			}
			set
			{
				strPreBidAllowedUpto=value;
			}
		}

		public string AuctionForum
		{
			get 
			{
				return strAuctionForum;
			}
			set
			{
				strAuctionForum=value;
			}
		}

		public string BuyerOutbidHimself
		{
			get 
			{
				return strBuyerOutbidHimself;
			}
			set
			{
				strBuyerOutbidHimself=value;
			}
		}

		public string Filepath
		{
			get 
			{
				return strFilepath;
			}
			set
			{
				strFilepath=value;
			}
		}

		public DataTable getAuctionitemDetails()
		{
			dataaccess=new Dataaccess();
			Hashtable hash=new Hashtable();
			hash.Add("@var",intParVar);
			return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionItemDetails",hash);
		}

		/// <summary>
		/// Takes no parameters and uses the overload without a Hashtable.
		/// </summary>
		public DataTable getOfflineAuctionDetails()
		{
			dataaccess=new Dataaccess();
			return dataaccess.GetDatatableExecuteStoreProcedure("GetOfflineAuctionDetails");
		}

		/// <summary>
		/// Uses its arguments rather than the AuctionId property, so it can attach a file to any
		/// auction id. An empty description is replaced by a single space before the call. A null
		/// strDesc makes strDesc.ToString() throw NullReferenceException. Goes through
		/// ExecuteStoreProcedure, so nothing is returned.
		/// </summary>
		public void insertFilePath(string strAuctionId,string strUploadFileId,string strFilename,string strDesc)
		{
			dataaccess=new Dataaccess();
			Hashtable hash=new Hashtable();
			hash.Add("@AuctionId",strAuctionId);
			hash.Add("@UploadFileId",strUploadFileId);
			hash.Add("@FileName",strFilename);
			if(strDesc.ToString()!=string.Empty)
				hash.Add("@Description",strDesc);
			else
				hash.Add("@Description"," ");
			dataaccess.ExecuteStoreProcedure("InsertAttachments",hash);
		}

		public DataTable updateEmd()
		{
			dataaccess=new Dataaccess();
			Hashtable hash=new Hashtable();
			hash.Add("@AuctionId",strAuctionId);
			hash.Add("@emd",decEMD);
			return dataaccess.GetDatatableExecuteStoreProcedure("updateemd",hash);
		}

		public DataTable getHideDetails()
		{
			Hashtable hash=new Hashtable();
			dataaccess=new Dataaccess();
			hash.Add("@AuctionId",strAuctionId);
			return dataaccess.GetDatatableExecuteStoreProcedure("getsellerHidedetails",hash);
		}
		public DataTable getAuctionEmd()
		{
			Hashtable hash=new Hashtable();
			dataaccess=new Dataaccess();
			hash.Add("@AuctionId",strAuctionId);
			return dataaccess.GetDatatableExecuteStoreProcedure("getAuctionEmd",hash);
		}
	
		public DataTable DeleteHideDetails()
		{
			Hashtable hash=new Hashtable();
			dataaccess=new Dataaccess();
			hash.Add("@AuctionId",strAuctionId);
			return dataaccess.GetDatatableExecuteStoreProcedure("deletesellerHidedetails",hash);
		}
		
		public DataTable insertHideDetails()
		{
			Hashtable hash=new Hashtable();
			dataaccess=new Dataaccess();
			hash.Add("@AuctionId",strAuctionId);
			return dataaccess.GetDatatableExecuteStoreProcedure("insertsellerHidedetails",hash);
		}

		/// <summary>
		/// Looks up by AuctionTypename. The backing field has no initializer, so it is sent as null
		/// if the property was never set.
		/// </summary>
		public DataTable getauctiontype()
		{
			Hashtable hash=new Hashtable();
			dataaccess=new Dataaccess();
			hash.Add("@auctypename",StrAuctionTypename);
			return dataaccess.GetDatatableExecuteStoreProcedure("getauctiontypeId",hash);
		}
		
		public DataTable Getaucitemdet(int Check)
		{
			Hashtable hash=new Hashtable();
			dataaccess=new Dataaccess();
			hash.Add("@aucId",strAuctionId);
			if(Check==1)
			{
				return dataaccess.GetDatatableExecuteStoreProcedure("GetAucitemDet",hash);
			}
			else
			{
				return dataaccess.GetDatatableExecuteStoreProcedure("GetAucitemDetOFF",hash);
			}
		}
		public string AuctionTypename
		{
			get 
			{
				return StrAuctionTypename;
			}
			set
			{
				StrAuctionTypename=value;
			}
		}
		public string filename
		{
			get 
			{
				return strfilename;
			}
			set
			{
				strfilename=value;
			}
		}

		/// <summary>
		/// Gathers fourteen values from the properties into one Hashtable without checking any of
		/// them. Unset DateTimes go as DateTime.MinValue, unset decimals as 0, and the two
		/// null-initialised strings as null. For example, setting only AuctionId and EMD still
		/// sends StartTime and EndTime as DateTime.MinValue.
		/// </summary>
		public DataTable Updateaucitemdet()
		{
			dataaccess=new Dataaccess();
			Hashtable hash=new Hashtable();
			hash.Add("@aucId",AuctionId);
			hash.Add("@AuctionTypeId",AuctionType);
			hash.Add("@StartTime",StartTime);
			hash.Add("@EndTime",EndTime);			
			hash.Add("@BuyerRegCutOffDate",BuyerRegCutOffDate);			
			hash.Add("@ForumCutOffDate",ForumCutOffDate);			
			hash.Add("@TotalSDPayable",TotalSDPayable);			
			hash.Add("@EMD",EMD);			
			hash.Add("@SDPaymentLastDate",SDPaymentLastDate);			
			hash.Add("@TransactionFee",TransactionFee);			
			hash.Add("@HotDeals",HotDeal);
			hash.Add("@OnsiteInspectionDetails",OnSiteInspectionDetails);
			hash.Add("@OverRideBid",OverRideBid);
			hash.Add("@PrebidcutoffTime",PrebidCutofftime);
			return dataaccess.GetDatatableExecuteStoreProcedure("UpdateAucItemDet",hash);

		}
		#endregion

		#endregion
	}
}
