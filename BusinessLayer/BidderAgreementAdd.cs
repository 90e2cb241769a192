/*
 * Records a member's bidder agreement status together with the caller's IP address by sending them
 * to the InsertBidderAgreement procedure. The constructor creates the data access object, which
 * the insert then uses.
 */
using System;
using System.Collections;
using System.Data;
namespace BusinessLayer
{
    public class BidderAgreementAdd
    {
        private DataLayer.Dataaccess dataaccess;
        private DataTable dtBidder;
        private int intMemberId;
        private string strBidderAgreementStaus;
        private DateTime dtSubmitDate;
        private string stripaddress;
       
        /// <summary>
        /// Creates the Dataaccess here, so it exists before InsertBidderAgreement runs.
        /// </summary>
        public BidderAgreementAdd()
        {
            dataaccess = new DataLayer.Dataaccess();
        }
        public string ipaddress
        {
            get { return stripaddress; }
            set { stripaddress = value; }
        }
        public string BidderAgreementStaus
        {
            get { return strBidderAgreementStaus; }
            set { strBidderAgreementStaus = value; }
        }
        public int MemberId
        {
            get { return intMemberId; }
            set { intMemberId = value; }

        }
        public DateTime SubmitDate
        {
            get { return dtSubmitDate; }
            set { dtSubmitDate = value; }
        }

        /// <summary>
        /// Sends MemberId, BidderAgreementStaus and ipaddress. The fixed confirmation text comes
        /// back whenever the call returns without throwing, so it does not show that a row was
        /// written.
        /// </summary>
        public string InsertBidderAgreement()
        {
            Hashtable htBidderAgree = new Hashtable();
            htBidderAgree.Add("@MemberId", MemberId);
            htBidderAgree.Add("@BidderAgreementStaus", BidderAgreementStaus);
            // The IP address goes under the name @agreementipaddress, not under @ipaddress.
            htBidderAgree.Add("@agreementipaddress", ipaddress);
            dataaccess.ExecuteStoreProcedure("InsertBidderAgreement", htBidderAgree);
            return "BidderAgreement added Successfully";
        }
    }
}
