/*
 * Wraps two stored procedures: one returns a table filtered by SubcatId, the other sends
 * RequirementCode and returns nothing. Each call creates a fresh Dataaccess, so the instance keeps
 * no connection state between calls.
 */
using DataLayer;
using System.Collections;
using System.Data;


namespace BusinessLayer
{
    public class SearchAuctionReq
    {
        private Dataaccess dataaccess;
        private string strSubcatId;
        private string strRequirementCode;
        public string RequirementCode
        {
            get { return strRequirementCode; }
            set { strRequirementCode = value; }
        }
        public string SubcatId
        {
            get { return strSubcatId; }
            set { strSubcatId = value; }
        }
        public DataTable getSearchAuctionDetails()
        {
            dataaccess = new Dataaccess();
            Hashtable htparam = new Hashtable();
            htparam.Add("@SubCatId", SubcatId);

            return dataaccess.GetDatatableExecuteStoreProcedure("GetAuctionAdvertisement", htparam);

        }

        /// <summary>
        /// Runs "UpdateRequirementCode" through ExecuteStoreProcedure and ignores any result, so
        /// the caller gets no confirmation that the update happened.
        /// </summary>
        public void updateRequirementInfo()
        {
            dataaccess = new Dataaccess();
            Hashtable htparam = new Hashtable();
            htparam.Add("@requirementCd", RequirementCode);
              dataaccess.ExecuteStoreProcedure("UpdateRequirementCode", htparam);

        }

    }
}
