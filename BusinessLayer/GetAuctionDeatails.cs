/*
 * Holds an auction id, member id, opinion, counter amount and remark. It sends these to the
 * opinion, counter-offer and email procedures, or reads the buyer auction DataSet. One Dataaccess
 * is created with each instance and reused by every method except getemaild, which creates its
 * own. Values can be set through the public fields or the matching properties, which read and
 * write the same storage.
 */
using System.Data;
using System.Collections;

namespace BusinessLayer
{
    public class GetAuctionDeatails
    {
        DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
        public string strAuctionId, strOpinion;
        public int strmemberid;
        public string strremark;

        public decimal strcounteramt;
        public string AuctionId
        {
            get { return this.strAuctionId; }
            set { this.strAuctionId = value; }
        }
        public string Opinion
        {
            get { return this.strOpinion; }
            set { this.strOpinion = value; }
        }
        public decimal CounterAmt
        {
            get { return this.strcounteramt; }
            set { this.strcounteramt = value; }
        }
        public string Remark
        {
            get { return this.strremark; }
            set { this.strremark = value; }
        }
        public int Memberid
        {
            get { return this.strmemberid; }
            set { this.strmemberid = value; }
        }
        /// <summary>
        /// Looks up by Memberid alone and returns the first cell of the first row as text. An unset
        /// Memberid is sent as 0, and an empty result throws IndexOutOfRangeException.
        /// </summary>
        public string getemaild()
        {
            DataLayer.Dataaccess dataaccess = new DataLayer.Dataaccess();
            DataTable dt = new DataTable();
            Hashtable htauc = new Hashtable();
            htauc.Add("@memberid", this.Memberid);
            return dataaccess.GetDatatableExecuteStoreProcedure("getemailid", htauc).Rows[0][0].ToString();
        }
        /// <summary>
        /// Uses the instance's shared dataaccess and sends only AuctionId, which is null until set.
        /// </summary>
        public DataSet GetAuctionDetails()
        {
            DataSet ds = new DataSet();
            Hashtable htauc = new Hashtable();
            htauc.Add("@AuctionId", this.AuctionId);
            return dataaccess.GetDatasetExecuteStoreProcedure("GetBuyerAuctionDetailsra", htauc);
        }
        public void InsertOpinion()
        {
            Hashtable htauc = new Hashtable();
            htauc.Add("@AuctionId", this.AuctionId);
            htauc.Add("@opinion", this.Opinion);
            htauc.Add("@bidderid", this.Memberid);
            dataaccess.ExecuteStoreProcedure("InsertOpinion", htauc);
        }
        public void Insertcounteroffer()
        {
            Hashtable htauc = new Hashtable();
            htauc.Add("@AuctionId", this.AuctionId);
            htauc.Add("@opinion", this.Opinion);
            htauc.Add("@counterval", this.CounterAmt);
            htauc.Add("@remark", this.Remark);
            htauc.Add("@bidderid", this.Memberid);
            dataaccess.ExecuteStoreProcedure("Insertcounteroffer", htauc);
        }
        public void InsertOpinionAdmin()
        {
            Hashtable htauc = new Hashtable();
            htauc.Add("@AuctionId", this.AuctionId);
            htauc.Add("@opinion", this.Opinion);
            dataaccess.ExecuteStoreProcedure("InsertOpinionAdmin", htauc);
        }
    }
}
