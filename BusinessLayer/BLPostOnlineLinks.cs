/*
 * Backs the post-auction link pages. Parameterless reads return closed-auction status lists for
 * several auction kinds, and reads keyed by AucId return the best-bid report, purchase order and
 * time stamp. UpdateBidderdetails sends the bidder contact properties for that auction. Each
 * method creates its own Dataaccess, and the properties are plain holders that must be filled
 * before a keyed call.
 */
using System.Collections;
using System.Data;
using DataLayer;
namespace BusinessLayer
{
	public class BLPostOnlineLinks
	{
		public BLPostOnlineLinks()
		{
		}

		private string strAucId;
		private string strIebidderName;
		private string strName;
		private string strAddress;
		private string strCity;
		private string strPin;
		private string strPhone;
		private string strFax;
		private string strEmail;


		public string AucId
		{
			get{return strAucId;}
			set {strAucId=value;}
		}
		public string IebidderName
		{
			get{return strIebidderName;}
			set {strIebidderName=value;}
		}
		public string Name
		{
			get{return strName;}
			set {strName=value;}
		}
		public string Address
		{
			get{return strAddress;}
			set {strAddress=value;}
		}
		public string City
		{
			get{return strCity;}
			set {strCity=value;}
		}
		
		/// <summary>
		/// The status-list methods differ only in the stored procedure they name; none of them
		/// reads the object's properties.
		/// </summary>
		public DataTable GetStatusOfAuctionClosedDutch()
		{
			Dataaccess dat=new Dataaccess();
			DataTable tab=dat.GetDatatableExecuteStoreProcedure("StatusOfAuctionClosedDutch");
			return tab;

		}

		public DataTable GetStatusOfAuctionClosedrajapanases()
		{
			Dataaccess dat=new Dataaccess();
			DataTable tab=dat.GetDatatableExecuteStoreProcedure("StatusOfAuctionClosedrajapanese");
			return tab;
		}
		public string Pin
		{
			get{return strPin;}
			set {strPin=value;}
		}
		public string Phone
		{
			get{return strPhone;}
			set {strPhone=value;}
		}
		public string Fax
		{
			get{return strFax;}
			set {strFax=value;}
		}
		public string Email
		{
			get{return strEmail;}
			set {strEmail=value;}
		}

		public DataTable GetStatusOfAuctionClosed()
		{
			Dataaccess dat=new Dataaccess();
			DataTable tab=dat.GetDatatableExecuteStoreProcedure("StatusOfAuctionClosed");
			return tab;

		}
		public DataTable GetStatusOfAuctionClosedSelvaro()
		{
			Dataaccess dat=new Dataaccess();
			DataTable tab=dat.GetDatatableExecuteStoreProcedure("StatusOfyankeeclosed");
			return tab;

		}
		public DataTable GetStatusOfAuctionClosedMulti()
		{
			Dataaccess dat=new Dataaccess();
			DataTable tab=dat.GetDatatableExecuteStoreProcedure("StatusOfMultiAuctionClosed");
			return tab;
		}

		public DataTable notiesrfqwise()
		{
			Dataaccess dat=new Dataaccess();
			return (dat.GetDatatableExecuteStoreProcedure("notiesrfqwise"));
		}

		public DataTable GetBestBidreport()
		{
			Hashtable ht=new Hashtable();
			ht.Add("@aucId" , AucId);
			Dataaccess dat=new Dataaccess();
			return (dat.GetDatatableExecuteStoreProcedure("GetBestBidReport",ht));
		}
		
		/// <summary>
		/// Sends nine string parameters, AucId plus eight contact fields, with any unset one passed
		/// as null. It returns the procedure's result table, so the caller can read back whatever
		/// rows the procedure selects after the update.
		/// </summary>
		public DataTable UpdateBidderdetails()
		{
			Hashtable ht=new Hashtable();
			ht.Add("@aucId" , AucId);
			ht.Add("@IeBidderName" , IebidderName);
			ht.Add("@Address" , Address);
			ht.Add("@City" , City);
			ht.Add("@Pin" , Pin);
			ht.Add("@Phone" , Phone);
			ht.Add("@Fax" , Fax);
			ht.Add("@Email" , Email);
			ht.Add("@Name" , Name);
			Dataaccess dat=new Dataaccess();
			return (dat.GetDatatableExecuteStoreProcedure("UpdateBidderdetails",ht));
		}
		
		public DataTable GetPurchaseOrder()
		{
			Hashtable ht=new Hashtable();
			ht.Add("@aucid" , AucId);
			Dataaccess dat=new Dataaccess();
			return (dat.GetDatatableExecuteStoreProcedure("GetPurchaseOrder",ht));
		}
        
		public DataTable GetTimeStamp()
		{
			Hashtable ht=new Hashtable();
			ht.Add("@aucid" , AucId);
			Dataaccess dat=new Dataaccess();
			return (dat.GetDatatableExecuteStoreProcedure("GetTimeStamp",ht));
		}

	}
}
