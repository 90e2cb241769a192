/*
 * Fetches the GetAddedRecords result through a new Dataaccess, passing no parameters.
 */
using System.Data;

namespace BusinessLayer
{
    public class GetAddedRecords
    {
        DataLayer.Dataaccess dataaccess;
        public DataTable getAddedRecords()
        {
            dataaccess = new DataLayer.Dataaccess();
            return dataaccess.GetDatatableExecuteStoreProcedure("GetAddedRecords");

        }
    }
}
