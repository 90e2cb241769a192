/*
 * Returns the table from one parameterless procedure call, creating a new Dataaccess each time.
 */
using System.Data;
using DataLayer;

namespace BusinessLayer
{
	/// <summary>
	/// Summary description for GetBuyerLoginDetails.
	/// </summary>
	public class GetBuyerLoginDetails
	{
		Dataaccess dataaccess;
		#region Methods
		public DataTable getBuyerDetaiils()
		{
			dataaccess=new Dataaccess();
			return dataaccess.GetDatatableExecuteStoreProcedure("GetBuyerUsernamePassword");
		}
		#endregion
	}
}
