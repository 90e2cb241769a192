/*
 * Records a best bid for an auction and fetches an auction's item description through stored
 * procedures, using values set on its public fields or properties. Unlike
 * AuctionViewOnlinePreview, neither method catches exceptions, so failures reach the caller.
 */
using System.Web;
using System.Data;
using DataLayer;


namespace BusinessLayer
{
	public class bestbidData
	{
		/// <summary>
		/// Shared by both methods and created once per instance.
		/// </summary>
		private Dataaccess dataaccess = new Dataaccess();

		public string strAuctionid;
		public string strIebidderName;
		public string intBuyerregid;
		public string strBestBid;
		public decimal decBidAmount;

		public string AuctionId
		{	
			get
			{
					return strAuctionid;
			}
			set
			{
				strAuctionid = value;
			}
		}//--close of AuctionId

		public string IebidderName
		{	
			get
			{
				return strIebidderName;
			}
			set
			{
				strIebidderName = value;
			}
		}//--close of iebidderName

		public string Buyerregid
		{	
			get
			{
				return intBuyerregid;
			}
			set
			{
				intBuyerregid = value;
			}
		}//--close of Buyerregid

		public string BestBid
		{	
			get
			{
				return strBestBid;
			}
			set
			{
				strBestBid = value;
			}
		}//--close of BestBid

		public decimal BidAmount
		{	
			get
			{
				return decBidAmount;
			}
			set
			{
				decBidAmount = value;
			}
		}//--close of BidAmount

		//---Methods

		public void insertbestbid()
		{
			
			System.Collections.Hashtable htparams = new System.Collections.Hashtable();
			htparams.Add("@AuctionId",AuctionId);
			htparams.Add("@Buyerregid",Buyerregid);
			htparams.Add("@BestBid",BestBid);
            // BestBid is sent as a string, while BidAmount is sent as a decimal that defaults to
            // 0m.
            htparams.Add("@BidAmount", BidAmount);
            

			dataaccess.ExecuteStoreProcedure("Insertintobestbid",htparams);
			 

		}
		public string getItemDescrition()
		{
			DataTable dataTable = new DataTable();
			System.Collections.Hashtable htparams = new System.Collections.Hashtable();
			htparams.Add("@AuctionId",AuctionId);
		    dataTable = dataaccess.GetDatatableExecuteStoreProcedure("getItemDescrition",htparams);
			// Returns the first column of the first row. With no rows, Rows[0] throws, and nothing
			// here catches it.
			return dataTable.Rows[0][0].ToString();
			
		}



	}//--close of Class
}//---close of NameSpace
