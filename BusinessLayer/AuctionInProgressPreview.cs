/*
 * A set of auction queries. The caller fills properties; each method picks the properties it
 * needs, places them in a Hashtable under procedure parameter names, and returns the DataTable
 * from a stored procedure run through a Dataaccess created inside that call. No state is kept
 * besides the properties, so any property a method reads must be set before calling it. Only
 * GetSearchKeyWord has a try block, and it rethrows, so data-layer exceptions reach the caller
 * from every method.
 */
using System;

using System.Data;
using System.Collections;
using DataLayer;
using System.Data.OleDb;


namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionInProgressPreview.
	/// </summary>
	public class AuctionInProgressPreview
	{
		#region private variables

		/// <summary>
		/// Backing fields for the properties below. StrAccountCd holds an int; the other fields
		/// hold strings.
		/// </summary>
		private string StrPurchasingGroupId;
		private string toAuctiondate1;
		private string Strrfqid;
		private int StrAccountCd;
		private string fromAucID ;
		private string toAucID;
		private string strauctionno;
		#endregion
		#region PublicVariable
		public string PurchasingGroupId
		{
			get {return StrPurchasingGroupId;}
			set {StrPurchasingGroupId=value;}
		}
		public string Auctiondate1
		{
			get {return toAuctiondate1;}
			set {toAuctiondate1=value;}
		}
		public string rfqid
		{
			get {return Strrfqid;}
			set {Strrfqid=value;}
		}
		public int AccountCd
		{
			get {return StrAccountCd;}
			set {StrAccountCd=value;}
		}
		public string FromAucID 
		{
			get {return fromAucID;}
			set {fromAucID=value;}
		}
		public string ToAucID
		{
			get {return toAucID;}
			set {toAucID=value;}
		}
		public string AuctionNo
		{
			get {return strauctionno;}
			set {strauctionno=value;}
		}
		public string BuyerRegforsinglegraphId
		{
			get;
			set;
		}
		public string AuctionforsinglegraphId
		{
			get;
			set;
		}
		public string Auctionid
		{
			get;
			set;
		}
		#endregion
		#region function to include search key word


        public DataTable select_active_users_detailssearch()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            htParam.Add("@accountcd", this.AccountCd);
            htParam.Add("@auctiondate", this.Auctiondate1);
            // AuctionNo is sent as @searchkeyword here, alongside AccountCd and Auctiondate1.
            // GeTAuctionsDetails_ADMIN_Detailwithauctiono sends the same value as @auctiono.
            htParam.Add("@searchkeyword", this.AuctionNo);
            return Dataccess.GetDatatableExecuteStoreProcedure("select_active_users_detailssearch", htParam);
        }



        #endregion
		#region function to get No Bid


        public DataTable GetNoBidCounterOfferDetails()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            htParam.Add("@accountcd", this.AccountCd);
            htParam.Add("@PurchasingGroupId", this.PurchasingGroupId);
            htParam.Add("@rfqid", this.rfqid); 
            return Dataccess.GetDatatableExecuteStoreProcedure("GetClosedAuctionsDetailsbuyernobid", htParam);
        }
        #endregion
		#region function to auction search key word
		public DataTable GetSearchKeyWord()
		{  
			
			try
			{
				Dataaccess dataaccess=new Dataaccess();

				DataTable Sdata =new DataTable();
				Hashtable htParam = new Hashtable();
				htParam.Add("@auctiondate",this.Auctiondate1);
				// AccountCd is passed under the name @seller for this procedure.
				htParam.Add("@seller",this.AccountCd);
				Sdata = dataaccess.GetDatatableExecuteStoreProcedure("getauctiono",htParam);
				return Sdata;	
			}
			catch(Exception ex)
			{
				// The bare throw rethrows the original exception with its stack trace, so callers
				// see the same failure as if there were no try block.
				throw;
			}
		}


		#endregion


		#region function to Get auctiondetails

        public DataTable GeTAuctionsDetails_ADMIN_Detailwithauctiono()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            htParam.Add("@accountcd", this.AccountCd);
            htParam.Add("@auctiondate", this.Auctiondate1);
            htParam.Add("@auctiono", this.AuctionNo);
            return Dataccess.GetDatatableExecuteStoreProcedure("GeTAuctionsDetails_ADMIN_Detailwithauctiono", htParam);
        }
        #endregion
		#region function to getauctiondetails

        public DataTable GetRegisteredAuctionDetailsSupplierMultibid()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            htParam.Add("@accountcd", this.AccountCd);
            // PurchasingGroupId must be non-null before calling, because Trim runs here before the
            // procedure call and would throw NullReferenceException. Surrounding spaces are
            // removed, e.g. " 12 " is sent as "12". ToString on the trimmed string returns that
            // same string.
            htParam.Add("@PurchasingGroupId", this.PurchasingGroupId.Trim().ToString());
            htParam.Add("@rfqid", this.rfqid); 
            return Dataccess.GetDatatableExecuteStoreProcedure("GetRegisteredAuctionsDetailsSupplierMulibidra", htParam);
        }


        public DataTable selvarobuyerview()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            htParam.Add("@accountcd", this.AccountCd);
            // selvarobuyerview applies the same trim, and the same non-null requirement, to
            // PurchasingGroupId.
            htParam.Add("@PurchasingGroupId", this.PurchasingGroupId.Trim().ToString());
            htParam.Add("@rfqid", this.rfqid); 
            return Dataccess.GetDatatableExecuteStoreProcedure("selvarobuyerview", htParam);
        }

        public DataTable GetRegisteredAuctionDetailsSupplier()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            htParam.Add("@accountcd", this.AccountCd);
            // Only AccountCd is sent; PurchasingGroupId and rfqid play no part in this query.
            return Dataccess.GetDatatableExecuteStoreProcedure("GetRegisteredAuctionsDetailsSupplier", htParam);
        }

        public DataTable getbidderlist()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            // The auction ID here comes from AuctionforsinglegraphId, not from Auctionid or
            // AuctionNo, so that property must be set first.
            htParam.Add("@auctionId", this.AuctionforsinglegraphId);
            return Dataccess.GetDatatableExecuteStoreProcedure("getbidderlistforauctiongraph", htParam);
        }
        #endregion
		#region function to getauctiondetails

        public DataTable DutchGetClosedAuctionsDetailsSupplier()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            htParam.Add("@accountcd", this.AccountCd);
            // PurchasingGroupId is passed untrimmed here and in GetClosedAuctionsDetailsSupplier,
            // unlike in the multibid and selvarobuyerview methods.
            htParam.Add("@PurchasingGroupId", this.PurchasingGroupId);
            return Dataccess.GetDatatableExecuteStoreProcedure("GetClosedAuctionsDetailsSupplierraDutch", htParam);
        }

        public DataTable GetClosedAuctionsDetailsSupplier()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            htParam.Add("@accountcd", this.AccountCd);
            htParam.Add("@PurchasingGroupId", this.PurchasingGroupId);
            htParam.Add("@rfqid", this.rfqid); 
            return Dataccess.GetDatatableExecuteStoreProcedure("GetClosedAuctionsDetailsSupplierranew", htParam);
        }

        public DataTable getSinglelinesuppliergraph()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            // Passes AuctionforsinglegraphId as @auctionId and BuyerRegforsinglegraphId as
            // @BuyerRegId, so both must be set before calling.
            htParam.Add("@auctionId", this.AuctionforsinglegraphId);
            htParam.Add("@BuyerRegId", this.BuyerRegforsinglegraphId);
            return Dataccess.GetDatatableExecuteStoreProcedure("getSinglelinesuppliergraph", htParam);
        }
        #endregion
		#region function to get all bidders bid

        public DataTable Getdetailofbidderbid()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            // Reads the Auctionid auto-property, which is separate from AuctionNo and from the
            // graph ID properties.
            htParam.Add("@Auctionid", this.Auctionid);
            return Dataccess.GetDatatableExecuteStoreProcedure("Getallbidderhighestbid", htParam);
        }


        #endregion
		#region function for getting buyers registered auction details

        public DataTable GetRegisteredAuctionDetails()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            htParam.Add("@accountcd", this.AccountCd);
            return Dataccess.GetDatatableExecuteStoreProcedure("GetRegisteredAuctionsDetails", htParam);
        }
        #endregion
		#region function for getting supplier which he is bidded for auction details

        public DataTable GetBidderEmailID()
        {


            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            // AccountCd is sent under the name @memberid for this lookup.
            htParam.Add("@memberid", this.AccountCd);
            return Dataccess.GetDatatableExecuteStoreProcedure("getemailid", htParam);
        }
        #endregion
		#region function for getting closed auctions

        public DataTable GetClosedAuctionsDetailsAdmin()
        {
            Dataaccess Dataccess = new Dataaccess();
            Hashtable htParam = new Hashtable();
            // FromAucID and ToAucID are passed as strings under @From and @To. How they bound the
            // result is decided by the procedure.
            htParam.Add("@From", this.FromAucID);
            htParam.Add("@To", this.ToAucID);
            return Dataccess.GetDatatableExecuteStoreProcedure("GetClosedAuctionsDetailsAdmin", htParam);
        }

        #endregion
	}
}
