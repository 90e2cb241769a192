/*
 * Loads the rating report through the parameterless procedure "GetRateAuctionReportData", using
 * one Dataaccess per object.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Net.Mail;

using DataLayer;


namespace BusinessLayer
{
    public class RateAuctionReport
    {
        private Dataaccess dataaccess = new Dataaccess();


        public DataTable BindRateAuctionReportData()
        {
            // Any exception is caught and null is returned, so callers must check for null before
            // using the table.
            try
            {
                DataTable dt = new DataTable();
                dt = dataaccess.GetDatatableExecuteStoreProcedure("GetRateAuctionReportData");

                return dt;

            }
            catch (Exception) { return null; }

        }


    }
}
