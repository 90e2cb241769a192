/*
 * Fetches the GetMARQDATA table with a new Dataaccess and returns it, or null when any exception
 * is thrown, so callers must check for null before reading rows.
 */
using System;
using DataLayer;
using System.Data;

namespace BusinessLayer
{
    public class BLHomePageInformation
    {
             
        public DataTable GetUpcomingAuctionsData()
        {
            DataTable DT_MARQData;
            try
            {
               
                DT_MARQData = new DataTable();
                Dataaccess dataaccess = new Dataaccess();
               
                DT_MARQData = dataaccess.GetDatatableExecuteStoreProcedure("GetMARQDATA");

                return DT_MARQData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
