using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionSellerSelect.
	/// </summary>
	public class AuctionSellerSelect
	{
		#region methods
		/// <summary>
		/// Method to get the currently online auctions
		/// </summary>
		/// <returns>returns table of currently online auctions</returns>
		public DataTable GetOnlineAuctionData()
		{
			// Has no catch, so exceptions reach the caller.
			return new Dataaccess().GetDatatableExecuteStoreProcedure("GetCurrentlyOnlineAuctions");
		
		}

		#endregion
	}
}
