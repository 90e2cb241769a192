using System;
using System.Data;

using DataLayer;
using System.Data.OleDb;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for AuctionPrebidStatus.
	/// </summary>
	public class AuctionPrebidStatus
	{
		#region Object declaration
		Dataaccess dataaccess=new Dataaccess();
		#endregion

		#region methods
		/// <summary>
		/// Method to bind pre bid status
		/// </summary>
		/// <returns></returns>
		public DataTable BindAuctionPreBidGrid()
		{
			try
			{
				DataTable DT=new DataTable();
				Dataaccess dataaccess=new Dataaccess();
				// Runs with no parameters; null is returned on failure.
				DT=dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionPreBidDetails");
				return DT;

			}
			catch(Exception ex)
			{
				return null;
			}

		}

		#endregion
	}
}
