/*
 * Reads the payment-contract status list through a parameterless stored procedure and updates the
 * status for the auction in AuctionId, creating a new Dataaccess for each call.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DataLayer;

namespace BusinessLayer
{
	public class BLPaymentContractStatus
	{
		public BLPaymentContractStatus()
		{
		}
		private string strauctionid;
		public string AuctionId
		{
			get{return strauctionid;}
			set {strauctionid=value;}
		}

		
		public  DataTable GetPaymentContractStaus()
		{
			Dataaccess dat=new Dataaccess();
			DataTable tab=dat.GetDatatableExecuteStoreProcedure("GetPaymentContractStatus");
			 return tab;
		}

		public void  UpdateContractStatus()
		{
			Dataaccess dat=new Dataaccess();
			Hashtable ht=new Hashtable();
			ht.Add("@auctionId" ,AuctionId);
			dat.ExecuteStoreProcedure("UpdateContractStaus",ht);
		}
		
	}
}
