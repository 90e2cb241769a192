/*
 * Holds one row of a pre-bid sheet for an RFQ and writes it through one of two stored procedures.
 * The caller fills AucId, loop and as many of FLD1..FLD50 as the row has cells, then calls
 * InsertPrebidtableData for the header row or InsertPrebidData for a data row. Both calls send the
 * same parameter set built by PrebidRow, so only the procedure name tells the database which kind
 * of row it is. Each call opens its own connection through a new Dataaccess. The properties keep
 * their values between calls, so a caller reusing one instance must overwrite or clear every FLD
 * left from the previous row.
 */
using System;
using System.Data;
using System.Collections;
using DataLayer;

namespace BusinessLayer
{
    /// <summary>
    /// NewBAL for the pre-bid Excel upload of an RFQ (AucId): one row of up to 50 cells (FLD1..FLD50)
    /// at a time, the sheet's header row first (InsertPrebidtableData), then each data row with its
    /// serial number in loop (InsertPrebidData).
    /// </summary>
    public class NewBal : NewBAL
    {
        public string AucId { get; set; }
        public int loop { get; set; }
        /// <summary>
        /// Cell values in sheet order, FLD1 for the first column. A cell left null reaches the
        /// procedure as SQL NULL, because Dataaccess turns null values into DBNull.
        /// </summary>
        public string FLD1 { get; set; }
        public string FLD2 { get; set; }
        public string FLD3 { get; set; }
        public string FLD4 { get; set; }
        public string FLD5 { get; set; }
        public string FLD6 { get; set; }
        public string FLD7 { get; set; }
        public string FLD8 { get; set; }
        public string FLD9 { get; set; }
        public string FLD10 { get; set; }
        public string FLD11 { get; set; }
        public string FLD12 { get; set; }
        public string FLD13 { get; set; }
        public string FLD14 { get; set; }
        public string FLD15 { get; set; }
        public string FLD16 { get; set; }
        public string FLD17 { get; set; }
        public string FLD18 { get; set; }
        public string FLD19 { get; set; }
        public string FLD20 { get; set; }
        public string FLD21 { get; set; }
        public string FLD22 { get; set; }
        public string FLD23 { get; set; }
        public string FLD24 { get; set; }
        public string FLD25 { get; set; }
        public string FLD26 { get; set; }
        public string FLD27 { get; set; }
        public string FLD28 { get; set; }
        public string FLD29 { get; set; }
        public string FLD30 { get; set; }
        public string FLD31 { get; set; }
        public string FLD32 { get; set; }
        public string FLD33 { get; set; }
        public string FLD34 { get; set; }
        public string FLD35 { get; set; }
        public string FLD36 { get; set; }
        public string FLD37 { get; set; }
        public string FLD38 { get; set; }
        public string FLD39 { get; set; }
        public string FLD40 { get; set; }
        public string FLD41 { get; set; }
        public string FLD42 { get; set; }
        public string FLD43 { get; set; }
        public string FLD44 { get; set; }
        public string FLD45 { get; set; }
        public string FLD46 { get; set; }
        public string FLD47 { get; set; }
        public string FLD48 { get; set; }
        public string FLD49 { get; set; }
        public string FLD50 { get; set; }

        /// <summary>
        /// Writes the current properties as the sheet's header row, with the captions in
        /// FLD1..FLD50 just as data cells are sent.
        /// </summary>
        public void InsertPrebidtableData()
        {
            new Dataaccess().ExecuteStoreProcedure("InsertPrebidtableData", PrebidRow());
        }

        /// <summary>
        /// Writes the current properties as one data row, with loop giving its position.
        /// </summary>
        public void InsertPrebidData()
        {
            new Dataaccess().ExecuteStoreProcedure("InsertPrebidData", PrebidRow());
        }

        /// <summary>
        /// Builds the parameter set shared by both inserts. Keys carry an '@' that Dataaccess
        /// strips before binding, and parameters are matched by name, so the Hashtable's order does
        /// not matter. For example, a three-column sheet sets FLD1..FLD3, while FLD4..FLD50 stay
        /// null and go as NULL, so the procedure always gets all 52 parameters.
        /// </summary>
        private Hashtable PrebidRow()
        {
            Hashtable ht = new Hashtable();
            ht.Add("@AucId", AucId);
            ht.Add("@loop", loop);
            ht.Add("@FLD1", FLD1);
            ht.Add("@FLD2", FLD2);
            ht.Add("@FLD3", FLD3);
            ht.Add("@FLD4", FLD4);
            ht.Add("@FLD5", FLD5);
            ht.Add("@FLD6", FLD6);
            ht.Add("@FLD7", FLD7);
            ht.Add("@FLD8", FLD8);
            ht.Add("@FLD9", FLD9);
            ht.Add("@FLD10", FLD10);
            ht.Add("@FLD11", FLD11);
            ht.Add("@FLD12", FLD12);
            ht.Add("@FLD13", FLD13);
            ht.Add("@FLD14", FLD14);
            ht.Add("@FLD15", FLD15);
            ht.Add("@FLD16", FLD16);
            ht.Add("@FLD17", FLD17);
            ht.Add("@FLD18", FLD18);
            ht.Add("@FLD19", FLD19);
            ht.Add("@FLD20", FLD20);
            ht.Add("@FLD21", FLD21);
            ht.Add("@FLD22", FLD22);
            ht.Add("@FLD23", FLD23);
            ht.Add("@FLD24", FLD24);
            ht.Add("@FLD25", FLD25);
            ht.Add("@FLD26", FLD26);
            ht.Add("@FLD27", FLD27);
            ht.Add("@FLD28", FLD28);
            ht.Add("@FLD29", FLD29);
            ht.Add("@FLD30", FLD30);
            ht.Add("@FLD31", FLD31);
            ht.Add("@FLD32", FLD32);
            ht.Add("@FLD33", FLD33);
            ht.Add("@FLD34", FLD34);
            ht.Add("@FLD35", FLD35);
            ht.Add("@FLD36", FLD36);
            ht.Add("@FLD37", FLD37);
            ht.Add("@FLD38", FLD38);
            ht.Add("@FLD39", FLD39);
            ht.Add("@FLD40", FLD40);
            ht.Add("@FLD41", FLD41);
            ht.Add("@FLD42", FLD42);
            ht.Add("@FLD43", FLD43);
            ht.Add("@FLD44", FLD44);
            ht.Add("@FLD45", FLD45);
            ht.Add("@FLD46", FLD46);
            ht.Add("@FLD47", FLD47);
            ht.Add("@FLD48", FLD48);
            ht.Add("@FLD49", FLD49);
            ht.Add("@FLD50", FLD50);
            return ht;
        }
    }
}
