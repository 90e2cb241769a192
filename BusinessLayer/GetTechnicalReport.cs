/*
 * Fetches the technical report rows for one auction. Set AuctionId before calling returnFilePath,
 * which uses the single Dataaccess created with the object.
 */
using System.Data;
using DataLayer;
using System.Collections;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for GetTechnicalReport.
	/// </summary>
	public class GetTechnicalReport
	{
		Dataaccess dataaccess = new Dataaccess();
		string strAuctionId = string.Empty;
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

		public DataTable returnFilePath()
		{
			Hashtable hash=new Hashtable ();
			hash.Add("@AuctionId",AuctionId);
			return dataaccess.GetDatatableExecuteStoreProcedure("GetTechnicalReport",hash);
		}


	}
}
