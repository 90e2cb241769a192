/*
 * Fetches post-auction data as DataTables from stored procedures: online notices, confirmed
 * auctions, confirmed-auction transactions and admin-to-seller mail data. AuctionId is passed
 * where the procedure needs one.
 */
using System.Collections;
using System.Data;
using DataLayer;
namespace BusinessLayer
{
	public class BLPostAuctionOnline
	{
		public BLPostAuctionOnline()
		{
		}

		private string strAuctionId;
		public string AuctionId
		{
			get {return strAuctionId;}
			set {strAuctionId=value;}
		}

		public DataTable SendMailAdminToSeller()
		{
			Dataaccess dat=new Dataaccess();
			Hashtable ht=new Hashtable();
			ht.Add("@aucId" , AuctionId);
			return (dat.GetDatatableExecuteStoreProcedure("SendMailAdminToSeller",ht));
		}
		
		public DataTable GetPostAuctionOnline()
		{
			Dataaccess dat=new Dataaccess();
			DataTable tab=dat.GetDatatableExecuteStoreProcedure("GetPostAuctionNoticeOnline");
			return tab;
		}
		
		public DataTable GetConfirmedAuction()
		{
			Dataaccess dat=new Dataaccess();
			Hashtable ht=new Hashtable();
			ht.Add("@auctionId" , AuctionId);
			return (dat.GetDatatableExecuteStoreProcedure("GetConfirmedAuction",ht));
		}
		
		public DataTable GetConfirmedAuctionsTrans()
		{
			Dataaccess dat=new Dataaccess();
			Hashtable ht=new Hashtable();
			ht.Add("@aucId" , AuctionId);
			return (dat.GetDatatableExecuteStoreProcedure("GetConfirmedAuctionsTrans",ht));
		}
	}	
}
