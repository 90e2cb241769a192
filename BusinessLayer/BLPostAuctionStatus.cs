/*
 * Holds an auction's identifiers and post-auction status values as string properties and turns
 * them into stored-procedure calls. Callers set AuctionId (or Rfqid for the Dutch lookup) and, for
 * an update, the status properties, then call a method. Each method builds a fresh Hashtable of
 * named parameters, creates its own Dataaccess and returns the DataTable from
 * GetDatatableExecuteStoreProcedure, so nothing but the properties carries over between calls.
 */
using System.Collections;
using System.Data;
using DataLayer;
namespace BusinessLayer
{
	/// <summary>
	/// Post-auction status tracking; the status fields are written together by UpdatePostStatus.
	/// </summary>
	public class BLPostAuctionStatus
	{
		public BLPostAuctionStatus()
		{
		}

		private string strauctionId;
		/// <summary>
		/// Read only by GetPostAuctionStatusDtch; every other method keys on strauctionId.
		/// </summary>
		private string strrfqid;
		private string strsellerAccepted;
		private string strEmailStatus;
		private string strPurchasOrderStatus;
		private string strOrderAcknowledged;
		private string strTransactionFeeStatus;
		private string strRepostAuction;

		public string SellerAccepted
		{
			get{return strsellerAccepted;}
			set{strsellerAccepted=value;}
		}
        
		public string EmailStatus
		{
			get{return strEmailStatus;}
			set{strEmailStatus=value;}
			
		}
        
		public string PurchasOrderStatus
		{
			get{return strPurchasOrderStatus;}
			set{strPurchasOrderStatus=value;}
			
		}
        
		public string OrderAcknowledged
		{
			get{return strOrderAcknowledged;}
			set{strOrderAcknowledged=value;}
			
		}
        
		public string TransactionFeeStatus
		{
			get{return strTransactionFeeStatus;}
			set{strTransactionFeeStatus=value;}
			
		}
        
		public string RepostAuction
		{
			get{return strRepostAuction;}
			set{strRepostAuction=value;}
		}
	

		public string AuctionId
		{
			get {return strauctionId;}
			set {strauctionId=value;}
		}

		public string Rfqid
		{
			get {return strrfqid;}
			set {strrfqid=value;}
		}

		public DataTable GetPostAuctionStatusDtch()
		{
			Hashtable ht=new Hashtable();
			// The parameter keeps the name @aucid but carries Rfqid, so Rfqid, not AuctionId, must
			// be set before this call.
			ht.Add("@aucid" , Rfqid);
			Dataaccess dat=new Dataaccess();
			return (dat.GetDatatableExecuteStoreProcedure("GetPostAuctionStatusDutch",ht));
		}


		public DataTable GetPostAuctionStatus()
		{
			Hashtable ht=new Hashtable();
			// AuctionId goes in as it stands; Hashtable accepts a null value, so an unset id is
			// passed on rather than rejected here.
			ht.Add("@aucid" , AuctionId);
			Dataaccess dat=new Dataaccess();
			DataTable tab=dat.GetDatatableExecuteStoreProcedure("GetPostAuctionStatus",ht);
			return tab;
		}
		
		public DataTable GetPostAuctionStatusMulti()
		{
			Hashtable ht=new Hashtable();
			ht.Add("@aucid" , AuctionId);
			Dataaccess dat=new Dataaccess();
			return (dat.GetDatatableExecuteStoreProcedure("GetPostAuctionStatusMulti",ht));
		}

		public DataTable GetBidRank()
		{
			Hashtable ht=new Hashtable();
			ht.Add("@aucid" , AuctionId);
			Dataaccess dat=new Dataaccess();
			return (dat.GetDatatableExecuteStoreProcedure("GetBidRank",ht));
		}

		/// <summary>
		/// Returns the result of GetPostStatus for AuctionId. The empty table created first is
		/// replaced by that result.
		/// </summary>
		public DataTable GetPostStatus()
		{
			Hashtable ht=new Hashtable();
			ht.Add("@aucid" , AuctionId);
			Dataaccess dat=new Dataaccess();
			DataTable dt=new DataTable();
			dt=dat.GetDatatableExecuteStoreProcedure("GetPostStatus",ht);
			return dt;

		}
		
		/// <summary>
		/// Writes all five status fields in one call, so any that are unset go as null.
		/// SellerAccepted is never sent.
		/// </summary>
		public DataTable UpdatePostStatus()
		{
			// A new Hashtable per call means Add never meets a duplicate key, which would throw.
			Hashtable ht=new Hashtable();
			Dataaccess dat=new Dataaccess();
			DataTable dt=new DataTable();
			ht.Add("@aucId" , AuctionId); 
			ht.Add("@EmailStatus" , EmailStatus); 
			ht.Add("@PurchasOrderStatus" , PurchasOrderStatus); 
			ht.Add("@orderAcknowledged" , OrderAcknowledged); 
			ht.Add("@transactionFeeStatus" , TransactionFeeStatus); 
			ht.Add("@RepostAuction" , RepostAuction);  
			// The procedure's table is returned as is; the status properties are not refreshed
			// from it.
			dt=dat.GetDatatableExecuteStoreProcedure("UpdatePostStatus",ht);
			return dt;
		}

	}
}
