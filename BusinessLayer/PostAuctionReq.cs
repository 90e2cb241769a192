/*
 * Collects the fields of a buyer's requirement as string properties and hands them to the data
 * layer as named stored-procedure parameters. A caller sets the properties and then calls
 * insertPostReqDetails, which creates a new Dataaccess, copies each property into a Hashtable
 * keyed by parameter name and runs the stored procedure "InsInactiveRequirement". No value is
 * checked, trimmed or converted here. Any property left unset is still null when it is added to
 * the table.
 */
using System.Collections;






namespace BusinessLayer
{
    public class PostAuctionReq
    {
        /// <summary>
        /// Replaced on every call to insertPostReqDetails, so it only ever holds the instance used
        /// by the latest call.
        /// </summary>
        DataLayer.Dataaccess dataaccess;

        private string strOperation;
        public string Operation
        {
            get
            {
                return strOperation;
            }
            set
            {
                strOperation = value;
            }
        }
        private string strMemberid;
        public string Memberid
        {
            get
            {
                return strMemberid;
            }
            set
            {
                strMemberid = value;
            }
        }
        private string strCategoryId;
        public string CategoryId
        {
            get
            {
                return strCategoryId;
            }
            set
            {
                strCategoryId = value;
            }
        }
        private string strRequirementCd;
        public string RequirementCd
        {
            get
            {
                return strRequirementCd;
            }
            set
            {
                strRequirementCd = value;
            }
        }


        private string strRequirement;
        public string Requirement
        {
            get
            {
                return strRequirement;
            }
            set
            {
                strRequirement = value;
            }
        }
         private string strMake;
        public string Make
        {
            get
            {
                return strMake;
            }
            set
            {
                strMake = value;
            }
        }
        private string strCapacity;
        public string Capacity
        {
            get
            {
                return strCapacity;
            }
            set
            {
                strCapacity = value;
            }
        }
        private string strQuantity;
        public string Quantity
        {
            get
            {
                return strQuantity;
            }
            set
            {
                strQuantity = value;
            }
        }
        private string strEvaluedBit;
        public string Evalued
        {
            get
            {
                return strEvaluedBit;
            }
            set
            {
                strEvaluedBit = value;
            }
        }
        private string strPreferredCondition;
        public string PreferredCondition
        {
            get
            {
                return strPreferredCondition;
            }
            set
            {
                strPreferredCondition = value;
            }
        }
        private string strLocation;
        public string Location
        {
            get
            {
                return strLocation;
            }
            set
            {
                strLocation = value;
            }
        }
        /// <summary>
        /// Kept as text. No date parsing happens here, so the string reaches the procedure in
        /// whatever format the caller gave it.
        /// </summary>
        private string strLastDate;
        public string LastDate
        {
            get
            {
                return strLastDate;
            }
            set
            {
                strLastDate = value;
            }
        }
        private string strExtraInformation;
        public string ExtraInformation
        {
            get
            {
                return strExtraInformation;
            }
            set
            {
                strExtraInformation = value;
            }
        }
        private string strKeyword;
        public string Keyword
        {
            get
            {

                return strKeyword;
            }
            set
            {
                strKeyword = value;
            }
        }

        /// <summary>
        /// Builds one parameter per property and runs the insert procedure, returning nothing.
        /// Success or failure is whatever the data layer does with the call.
        /// </summary>
        public void insertPostReqDetails()
        {
            dataaccess=new DataLayer.Dataaccess();
            // Keys must be unique because Hashtable.Add throws ArgumentException on a duplicate
            // key. Adding a parameter with a name already used would fail before the procedure
            // runs.
            Hashtable htparams = new Hashtable();
            htparams.Add("@Operation", Operation);
            htparams.Add("@AccountCd", Memberid);
            htparams.Add("@catcd", CategoryId);
            htparams.Add("@RequirementCd", RequirementCd);
            htparams.Add("@Requirement", Requirement);
            htparams.Add("@Make", Make);
            htparams.Add("@Capacity", Capacity);
            htparams.Add("@Quantity", Quantity);
            htparams.Add("@Evalued", Evalued);
            htparams.Add("@PreferredCondition", PreferredCondition);
            htparams.Add("@Location", Location);
            htparams.Add("@LastDate ", LastDate);
            htparams.Add("@ExtraInformation", ExtraInformation);
            htparams.Add("@Keyword",Keyword);
            // All fourteen parameters go in a single call. The parameter-name spelling in the keys
            // above is what the data layer receives.
            dataaccess.ExecuteStoreProcedure("InsInactiveRequirement", htparams);
        }


        
    }
}
