/*
 * Wraps rows of table T01T, keyed by T01000, and supplies static finders built on
 * DBTableSQLBase.GetTBL. Each finder passes Creator as the row factory, then either casts all rows
 * into an array or returns the single row, and the locking variants require an open transaction.
 * The class adds no column handling of its own; its constructors pass straight to
 * TBLCalendar_Base.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    public class TBLCalendar : TBLCalendar_Base
    {
        public TBLCalendar() : base() { }       

        public TBLCalendar(DBReaderBase inReader) : base(inReader) { }

        public TBLCalendar(string inEncodedObject) : base(inEncodedObject) { }

        public static TBLCalendar[] GetTBLCalendars(string inSelect, DBConnectionBase inConnection)
        {
            return doGetTBLCalendars(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator));
        }
        public static TBLCalendar[] GetTBLCalendars(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLCalendars(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }
        public static TBLCalendar GetTBLCalendar(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Fills c_UniqueSelect with table T01T, key column T01000 and the key quoted by
            // SetDBString. The result is null unless exactly one row returns.
            return doGetTBLCalendar(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "T01T", "T01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLCalendar GetTBLCalendar(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLCalendar(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "T01T", "T01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }
        public static TBLCalendar GetTBLCalendarWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Throws UserException when no transaction is open, before the locking select is
            // formatted or sent.
            if (!inConnection.InTransaction) throw new UserException("Transaction Error");
            return doGetTBLCalendar(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "T01T", "T01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLCalendar GetTBLCalendarWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (!inConnection.InTransaction) throw new UserException("Transaction Error");
            return doGetTBLCalendar(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "T01T", "T01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        public static TBLCalendar[] GetTBLCalendarsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            // The row number and offset go unchanged to GetTBL together with inSelect.
            return doGetTBLCalendars(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
        }
        public static TBLCalendar[] GetTBLCalendarsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLCalendars(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
        }
        private static TBLCalendar[] doGetTBLCalendars(DBTableBase[] inTableBases)
        {
            List<TBLCalendar> lxTBLCalendars =new List<TBLCalendar>();
            // Keeps GetTBL's row order. No rows give an empty array rather than null.
            foreach (var inTableBase in inTableBases) lxTBLCalendars.Add((TBLCalendar) inTableBase);
            return lxTBLCalendars.ToArray();
        }
        private static TBLCalendar doGetTBLCalendar(DBTableBase[] inTableBases)
        {
            // Returns null for zero matches and for more than one, so callers must check for null.
            return inTableBases.Length == 1 ? (TBLCalendar)inTableBases[0] : null;
        }
        private static TBLCalendar Creator(DBReaderBase inReader)
        {
            // Factory for GetTBL: each reader row becomes a TBLCalendar through the reader
            // constructor.
            return new TBLCalendar(inReader);
        }
    }
}
