/*
 * Models one post-auction analysis report and moves it to and from the database through stored
 * procedures keyed by AuctionId. Reads return DataTables, AddPostAnaReport writes every property
 * as a parameter, and DeletePostAucAnaReport also goes through the table-returning call. Each
 * method builds its own Dataaccess, so the object keeps no connection state between calls.
 */
using System.Collections;
using System.Data;
using DataLayer;
namespace BusinessLayer
{	
	public class BLPostAucAnaReport
	{
		public BLPostAucAnaReport()
		{
		}

		/// <summary>
		/// All report figures, prices and counts included, are held as strings and sent as they
		/// are, with no parsing or range checks here.
		/// </summary>
		private string strAuctionId;
		private string strDescription;
		private string strReservePrice;
		private string strOpeningPrice;
		private string strBidIncrement;
		private string strNoOfBids;
		private string strNoOfBidders;
		private string strMaxBidAmount;
		private string strHighBidvsRP;
		private string strBidderName1;
		private string strsecondHighBid;
		private string strbidderName2;

		public string AuctionId
		{
			get {return strAuctionId;}
			set {strAuctionId=value;}
		}		
		public string Description
		{
			get {return strDescription;}
			set {strDescription=value;}
		}		
		public string OpeningPrice
		{
			get {return strOpeningPrice;}
			set {strOpeningPrice=value;}
		}		
		public string ReservePrice
		{
			get {return strReservePrice;}
			set {strReservePrice=value;}
		}		
		public string BidIncrement
		{
			get {return strBidIncrement;}
			set {strBidIncrement=value;}
		}		
		public string NoOfBids
		{
			get {return strNoOfBids;}
			set {strNoOfBids=value;}
		}		
		public string NoOfBidders
		{
			get {return strNoOfBidders;}
			set {strNoOfBidders=value;}
		}		
		public string MaxBidAmount
		{
			get {return strMaxBidAmount;}
			set {strMaxBidAmount=value;}
		}		
		public string HighBidvsRP
		{
			get {return strHighBidvsRP;}
			set {strHighBidvsRP=value;}
		}		
		public string BidderName1
		{
			get {return strBidderName1;}
			set {strBidderName1=value;}
		}		

		public string SecondHighBid
		{
			get {return strsecondHighBid;}
			set {strsecondHighBid=value;}
		}

		public string bidderName2
		{
			get {return strbidderName2;}
			set {strbidderName2=value;}
		}


		public DataTable GetPostaucanaReport()
		{
			Hashtable ht=new Hashtable();
			ht.Add("@aucId" , AuctionId);
			Dataaccess ob=new Dataaccess();
			return ob.GetDatatableExecuteStoreProcedure("GetPostAucAnaReport",ht);
		}

		public DataTable GetPostaucanareport1()
		{
			Hashtable ht=new Hashtable();
			ht.Add("@aucid",AuctionId);
			Dataaccess dat=new Dataaccess();
			return dat.GetDatatableExecuteStoreProcedure("GetPostaucanareport1",ht);
		}


		/// <summary>
		/// The first eight properties are sent even when null. The last four get a substitute: any
		/// null among them is replaced by the integer 0. For example, leaving SecondHighBid and
		/// bidderName2 unset sends 0 for both, while an unset Description is sent as null.
		/// </summary>
		public void AddPostAnaReport()
		{
			Hashtable ht=new Hashtable();
			Dataaccess ob=new Dataaccess();
			ht.Add("@aucid" , AuctionId);
			ht.Add("@description" , Description);
			ht.Add("@reservePrice" , ReservePrice);
			ht.Add("@openingPrice" , OpeningPrice);
			ht.Add("@bidIncrement" , BidIncrement);
			ht.Add("@noOfBids" , NoOfBids);
			ht.Add("@noOfBidders" , NoOfBidders);
			ht.Add("@maxBidAmount" , MaxBidAmount);
			if(HighBidvsRP==null)
			{
				ht.Add("@highBidvsRP" , 0);
			}
			else
			{
				ht.Add("@highBidvsRP" , HighBidvsRP);
			}
			if(BidderName1==null)
			{
				ht.Add("@bidderName1" , 0);
			}
			else
			{
				ht.Add("@bidderName1" , BidderName1);
			}
			if(SecondHighBid==null)
			{
				ht.Add("@secondHighBid" , 0);
			}
			else
			{
				ht.Add("@secondHighBid" , SecondHighBid);
			}
			if(bidderName2==null)
			{
				ht.Add("@bidderName2" , 0);
			}
			else
			{
				ht.Add("@bidderName2" , bidderName2);
			}
			ob.ExecuteStoreProcedure("AddPostAnaReport",ht);

		}
		
		/// <summary>
		/// Takes no parameters and does not read AuctionId.
		/// </summary>
		public DataTable GetAucPaarReport()
		{
			Dataaccess dat=new Dataaccess();
			DataTable tab=dat.GetDatatableExecuteStoreProcedure("GetAucPaarReport");
			return tab;

		}
		/// <summary>
		/// Returns the table produced by the delete procedure rather than a count or flag, so its
		/// contents depend on what that procedure selects.
		/// </summary>
		public DataTable DeletePostAucAnaReport()
		{
			Hashtable ht=new Hashtable();
			Dataaccess ob=new Dataaccess();
			ht.Add("@aucId" , AuctionId);
			return (ob.GetDatatableExecuteStoreProcedure("DeletePostaucanaReport",ht));

		}
			
	}
	
}
