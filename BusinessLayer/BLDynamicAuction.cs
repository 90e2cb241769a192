/*
 * Records a dynamic auction request and fetches two related tables. A caller sets the seven
 * properties and calls InsertdynamicauctionDetails, which sends them all to one stored procedure.
 * GetAuctionType and GetSendmailtoMember read tables without needing any property. Each method
 * creates its own Dataaccess, and the class keeps none between calls.
 */
using System;
using System.Collections;
using System.Data;

namespace BusinessLayer
{
    public class BLDynamicAuction
    {
        int intAccountcd;
        string strItemDescription;
        string strCategory;
        DateTime dtTentativeDate;
        DateTime dtContactDateTime;
        int intCityId;
        int intAuctionTypeId;




        public int Accountcd
        {
            get { return intAccountcd; }
            set { intAccountcd = value; }
        }

        

        public string ItemDescription
        {
            get { return strItemDescription; }
            set { strItemDescription = value; }
        }

        

        public string Category
        {
            get { return strCategory; }
            set { strCategory = value; }
        }

        

        public DateTime TentativeDate
        {
            get { return dtTentativeDate; }
            set { dtTentativeDate = value; }
        }

        

        public DateTime ContactDateTime
        {
            get { return dtContactDateTime; }
            set { dtContactDateTime = value; }
        }

        

        public int CityId
        {
            get { return intCityId; }
            set { intCityId = value; }
        }

        

        public int AuctionTypeId
        {
            get { return intAuctionTypeId; }
            set { intAuctionTypeId = value; }
        }

        /// <summary>
        /// Unset DateTime properties go out as DateTime.MinValue and unset ints as 0, because the
        /// fields are never initialized. Nothing is caught or returned here, so any exception from
        /// the call reaches the caller.
        /// </summary>
        public void InsertdynamicauctionDetails()
        {
            Hashtable HT_interms = new Hashtable();
            HT_interms.Add("@accountcd", Accountcd);
            HT_interms.Add("@itemdescription", ItemDescription);
            HT_interms.Add("@category", Category);
            HT_interms.Add("@tentativedate", TentativeDate);
            HT_interms.Add("@contactdatetime", ContactDateTime);
            HT_interms.Add("@cityId", CityId);
            HT_interms.Add("@auctiontypeId", AuctionTypeId);
            new DataLayer.Dataaccess().ExecuteStoreProcedure("InsertDynamicAuctionDetails", HT_interms);
        }
        #region Public Methods

        /// <summary>
        /// Returns the first table of the dataset; Tables[0] throws if the procedure yields no
        /// result set.
        /// </summary>
        public DataTable GetAuctionType()
        {
            DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
            DataSet ds = new DataSet();
            ds = dataaccess.GetDatasetExecuteStoreProcedure("GetAuctionType");

            return ds.Tables[0];
        }
        /// <summary>
        /// Takes no parameters and returns the SendMailToMember table directly, without going
        /// through a DataSet.
        /// </summary>
        public DataTable GetSendmailtoMember()
        {
            DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
            DataTable ds = new DataTable();

            return dataaccess.GetDatatableExecuteStoreProcedure("SendMailToMember");
        }

        #endregion
    }
}
