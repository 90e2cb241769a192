/*
 * Carries one rating of an auction and stores it with insertRate through the stored procedure
 * "InsertintoRating". The rating covers answers about registration, missing information, queries
 * and technical difficulties, plus a rating and feedback. Unlike the classes that create a
 * Dataaccess per call, this one is created once per object and reused by every insertRate call.
 * Both the backing fields and the properties are public, so a value set through either one is read
 * by both.
 */
using System.Collections;
using System.Web.UI.WebControls;
using System.Net.Mail;

using DataLayer;

namespace BusinessLayer
{
    public class RateAuction
    {
        /// <summary>
        /// Created when the object is constructed, so repeated insertRate calls on one object share
        /// this instance.
        /// </summary>
        private Dataaccess dataaccess = new Dataaccess();

        public string strAuctionid;
        public string Auctionid
        {
            get { return strAuctionid; }
            set { strAuctionid = value; }
        }
        public string strBuyerSellerid;
        public string BuyerSellerid
        {
            get { return strBuyerSellerid; }
            set { strBuyerSellerid = value; }
        }
        public string strRegProcess;
        public string RegProcess
        {
            get { return strRegProcess; }
            set { strRegProcess = value; }
        }
        /// <summary>
        /// The detail fields, MissingInfodet and TechDiffdet, go out as separate parameters.
        /// Nothing here requires a detail to be set when its matching answer is.
        /// </summary>
        public string strMissingInfo;
        public string MissingInfo
        {
            get { return strMissingInfo; }
            set { strMissingInfo = value; }
        }
        public string strMissingInfodet;
        public string MissingInfodet
        {
            get { return strMissingInfodet; }
            set { strMissingInfodet = value; }
        }
        public string strQueriesAns;
        public string QueriesAns
        {
            get { return strQueriesAns; }
            set { strQueriesAns = value; }
        }
        public string strTechDiff;
        public string TechDiff
        {
            get { return strTechDiff; }
            set { strTechDiff = value; }
        }
        public string strTechDiffdet;
        public string TechDiffdet
        {
            get { return strTechDiffdet; }
            set { strTechDiffdet = value; }
        }
        public string strRating;
        public string Rating
        {
            get { return strRating; }
            set { strRating = value; }
        }
        public string strFeedback;
        public string Feedback
        {
            get { return strFeedback; }
            set { strFeedback = value; }
        }


        /// <summary>
        /// Sends all ten values as named parameters in one call. Unset properties are still null
        /// when added.
        /// </summary>
        public void insertRate()
        {

            Hashtable htparams = new Hashtable();
            htparams.Add("@Auctionid", Auctionid);
            htparams.Add("@BuyerSellerid", BuyerSellerid);
            htparams.Add("@RegProcess", RegProcess);
            htparams.Add("@MissingInfo", MissingInfo);
            htparams.Add("@MissingInfodet", MissingInfodet);
            htparams.Add("@QueriesAns", QueriesAns);
            htparams.Add("@TechDiff", TechDiff);
            htparams.Add("@TechDiffdet", TechDiffdet);
            htparams.Add("@Rating", Rating);
            htparams.Add("@Feedback", Feedback);
            dataaccess.ExecuteStoreProcedure("InsertintoRating", htparams);

        }

    }
}
