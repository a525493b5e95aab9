/*
 * Maps one row of table Z22T, which links an owner ID to another ID with a try order, onto an
 * object and reads, inserts, updates and deletes that row through TBLBaseCommon's command
 * builders. The static GetTBLAnotherJunction(s) overloads build a SqlCommand on a plain connection
 * or on a transaction, run it, and turn each result row into an instance through the reader
 * constructor and SetRecord. New rows come from the (owner, another) constructor, which assigns a
 * fresh ID, and are written by Insert. Update and Delete treat the update counter Z22903 as a
 * version check: the row changes only while its stored counter still equals the expected one,
 * otherwise an SQLNonQueryException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 他機能（他ハード・他地区）の、担当者対応付
    /// </summary>
    public class TBLAnotherJunction : TBLBaseCommon
    {
        /// <summary>
        /// Primary key Z22000; set only by ClearRecord or SetRecord, has no setter, and is used in
        /// the WHERE clause of every Update and Delete of this object.
        /// </summary>
        private string  m_AnotherJunctionID;        // 他機能対応付ID(Z22000)（U-Fit用と同じ.例：NewGUID）
        /// <summary>
        /// Read-only after construction; UpdateSQL writes it back unchanged.
        /// </summary>
        private string  m_OwnerID;                  // 機能（地区）ID(Z22001)
        private string  m_AnotherID;                // 機能（地区）後の対象ID(Z22002)

        /// <summary>
        /// The only stored value callers can change through a property (TrySequence); a new record
        /// starts at 0.
        /// </summary>
        private int m_TrySequence;                  // 試行順(Z22101)

        /// <summary>
        /// Holds UTCDateTime.InitialDateTime for a new record until InsertSQL stamps the current
        /// time; UpdateSQL writes it back without changing it.
        /// </summary>
        private UTCDateTime m_CreateTime;           // 作成日時(Z22901)
        private UTCDateTime m_UpdateTime;           // 更新日時(Z22902)
        /// <summary>
        /// Version counter: 0 for a new record, raised by one in UpdateSQL on each update attempt,
        /// and compared with Z22903 in the Update and Delete WHERE clauses.
        /// </summary>
        private int         m_UpdateCount;          // 更新回数(Z22903)

        /// <summary>
        /// {0} receives the key after DBTableSQLBase.SetDBString has turned it into an SQL literal.
        /// </summary>
        private const string c_UniqueSelect
            = "Select * From Z22T Where Z22000 = {0}";

        /// <summary>
        /// UPDLOCK is a SQL Server table hint that takes an update lock on the selected row and
        /// keeps it until the surrounding transaction ends, so only the transaction overloads use
        /// this text.
        /// </summary>
        private const string c_UniqueSelectLock
            = "Select * From Z22T with (UPDLOCK) Where Z22000 = {0}";

        /// <summary>
        /// SELECT
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inUCSDBConnectCommon"></param>
        static public TBLAnotherJunction[] GetTBLAnotherJunctions(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // inSelect is run as given and must return every column SetRecord reads (Z22000,
            // Z22001, Z22002, Z22101, Z22901, Z22902, Z22903); a missing column makes the reader's
            // lookup by name fail.
            return doGetTBLAnotherJunctions(GetSQLCommand(inSelect, inUCSDBConnectCommon));
        }

        /// <summary>
        /// SELECT
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inUCSDBConnectCommon"></param>
        /// <param name="inCommandTimeout"></param>
        static public TBLAnotherJunction[] GetTBLAnotherJunctions(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            return doGetTBLAnotherJunctions(GetSQLCommand(inSelect, inUCSDBConnectCommon, inCommandTimeout));
        }

        /// <summary>
        /// SELECT for transaction
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inUCSDBTransactionCommon"></param>
        static public TBLAnotherJunction[] GetTBLAnotherJunctions(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // The command is enlisted in the caller's transaction, so the rows read include that
            // transaction's own uncommitted changes.
            return doGetTBLAnotherJunctions(GetSQLCommand(inSelect, inUCSDBTransactionCommon));
        }

        /// <summary>
        /// SELECT for transaction
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inUCSDBTransactionCommon"></param>
        /// <param name="inCommandTimeout"></param>
        static public TBLAnotherJunction[] GetTBLAnotherJunctions(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            return doGetTBLAnotherJunctions(GetSQLCommand(inSelect, inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// SELECT　間接処理
        /// </summary>
        /// <param name="incmd"></param>
        static private TBLAnotherJunction[] doGetTBLAnotherJunctions(SqlCommand incmd)
        {
            // Rows are gathered in reader order; a query with no rows gives an empty array, never
            // null.
            List<TBLAnotherJunction> lst = new List<TBLAnotherJunction>();
            // The using block closes the reader before the array is returned, so the connection is
            // free for the next command.
            using (SqlDataReader dr = incmd.ExecuteReader())
            {
                TBLAnotherJunction tmprcd;
                while (dr.Read())
                {
                    tmprcd = new TBLAnotherJunction(dr);
                    lst.Add(tmprcd);
                }
            }
            return lst.ToArray();
        }

        /// <summary>
        /// SELECT（ユニークキー）
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        /// <param name="inPrimaryKey"></param>
        static public TBLAnotherJunction GetTBLAnotherJunction(UCSDBConnectCommon inUCSDBConnectCommon
                                                             , string inPrimaryKey)
        {
            // The result is null when no row has this key.
            return doGetTBLAnotherJunction(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey))
                                                       , inUCSDBConnectCommon));
        }

        /// <summary>
        /// SELECT（ユニークキー）
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        /// <param name="inPrimaryKey"></param>
        /// <param name="inCommandTimeout"></param>
        static public TBLAnotherJunction GetTBLAnotherJunction(UCSDBConnectCommon inUCSDBConnectCommon
                                                             , string inPrimaryKey
                                                             , int inCommandTimeout)
        {
            return doGetTBLAnotherJunction(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey))
                                                       , inUCSDBConnectCommon, inCommandTimeout));
        }

        /// <summary>
        /// SELECT　トランザクション（ユニークキー）
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        /// <param name="inPrimaryKey"></param>
        static public TBLAnotherJunction GetTBLAnotherJunction(UCSDBTransactionCommon inUCSDBTransactionCommon
                                                             , string inPrimaryKey)
        {
            return doGetTBLAnotherJunction(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey))
                                                       , inUCSDBTransactionCommon));
        }

        /// <summary>
        /// SELECT　トランザクション（ユニークキー）
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        /// <param name="inPrimaryKey"></param>
        /// <param name="inCommandTimeout"></param>
        static public TBLAnotherJunction GetTBLAnotherJunction(UCSDBTransactionCommon inUCSDBTransactionCommon
                                                             , string inPrimaryKey
                                                             , int inCommandTimeout)
        {
            return doGetTBLAnotherJunction(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey))
                                                       , inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// SELECT FOR UPDATE　トランザクション（ユニークキー）
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        /// <param name="inPrimaryKey"></param>
        static public TBLAnotherJunction GetTBLAnotherJunctionWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon
                                                                     , string inPrimaryKey)
        {
            // Reading with the lock before Update makes other transactions that lock or update
            // this row wait until this transaction ends, so the counter checked by Update cannot
            // change in between.
            return doGetTBLAnotherJunction(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey))
                                                       , inUCSDBTransactionCommon));
        }

        /// <summary>
        /// SELECT FOR UPDATE　トランザクション（ユニークキー）
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        /// <param name="inPrimaryKey"></param>
        /// <param name="inCommandTimeout"></param>
        static public TBLAnotherJunction GetTBLAnotherJunctionWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon
                                                                     , string inPrimaryKey
                                                                     , int inCommandTimeout)
        {
            return doGetTBLAnotherJunction(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey))
                                                       , inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// 他機能対応付(Z22T)　SELECT　間接処理 when existing record only
        /// </summary>
        /// <param name="incmd"></param>
        static private TBLAnotherJunction doGetTBLAnotherJunction(SqlCommand incmd)
        {
            TBLAnotherJunction tmpa = null;
            using (SqlDataReader dr = incmd.ExecuteReader())
            {
                // No matching row gives null rather than an object.
                if (!dr.HasRows) { return null; }
                // Only the first row is turned into an object; any further rows are ignored.
                if (!dr.Read()) { return null; }
                tmpa = new TBLAnotherJunction(dr);
            }
            return tmpa;
        }

        /// <summary>
        /// レコード登録
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Uses the shared default CommandTimeout from TBLBaseCommon.
            Insert(inUCSDBConnectCommon, CommandTimeout);
        }

        /// <summary>
        /// レコード登録
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        /// <param name="inCommandTimeout"></param>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            // InsertSQL runs first and sets CreateTime and UpdateTime to now, so these fields are
            // stamped even if the insert then fails.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectCommon, inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                // Exactly one row must be inserted; any other count is reported through
                // SQLNonQueryException with the count in the message.
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
                }
            }
        }

        /// <summary>
        /// レコード登録　トランザクション
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            Insert(inUCSDBTransactionCommon, CommandTimeout);
        }

        /// <summary>
        /// レコード登録　トランザクション
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        /// <param name="inCommandTimeout"></param>
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            // Same flow as the connection overload, but the command is bound to the transaction's
            // connection and transaction.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionCommon, inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
                }
            }
        }

        /// <summary>
        /// レコード更新
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            Update(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// レコード更新
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        /// <param name="inCommandTimeout"></param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            // UpdateSQL raises the counter and replaces the update time before the command runs,
            // so both are saved here and restored on failure, leaving the object as it was before
            // the call.
            int        bkupcount = m_UpdateCount;
            UTCDateTime bkuptime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                // Worked case: a record read with counter 3 calls Update(conn), so inUpCount is 3;
                // the SQL sets Z22903 = 4 where Z22903 = 3; if another writer had already moved
                // the row to 4, no row matches, UpCount is 0, and the counter here goes back to 3.
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectCommon, inCommandTimeout))
                {
                    int UpCount = cmd.ExecuteNonQuery();
                    // A count other than 1 means the key no longer exists or the stored counter
                    // differs from inUpCount.
                    if (UpCount != 1)
                    {
                        m_UpdateCount = bkupcount;
                        m_UpdateTime = bkuptime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            }
            catch
            {
                // This catch also receives the SQLNonQueryException thrown above as well as errors
                // from ExecuteNonQuery, so the fields are restored in both cases before the
                // exception is rethrown.
                m_UpdateCount = bkupcount;
                m_UpdateTime = bkuptime;
                throw;
            }
        }

        /// <summary>
        /// レコード更新
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Passes the counter the object holds as the expected stored value; after a successful
            // update it holds the new value, so a second Update on the same object matches the row
            // again.
            Update(inUCSDBConnectCommon, m_UpdateCount);
        }

        /// <summary>
        /// レコード更新　トランザクション
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            Update(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// レコード更新　トランザクション
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        /// <param name="inCommandTimeout"></param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            // Same save-and-restore flow as the connection overload; only the command is bound to
            // the transaction.
            int bkupcount = m_UpdateCount;
            UTCDateTime bkuptime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionCommon, inCommandTimeout))
                {
                    int UpCount = cmd.ExecuteNonQuery();
                    if (UpCount != 1)
                    {
                        m_UpdateCount = bkupcount;
                        m_UpdateTime = bkuptime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = bkupcount;
                m_UpdateTime = bkuptime;
                throw;
            }
        }

        /// <summary>
        /// レコード更新　トランザクション
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Expects the stored counter to equal the one held here, as in the connection
            // overload.
            Update(inUCSDBTransactionCommon, m_UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// レコード削除
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            Delete(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// レコード削除
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        /// <param name="inCommandTimeout"></param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            // The delete matches both the key and the expected counter, so a row whose counter has
            // changed since it was read is not deleted and the count check below throws; this
            // object's fields are not changed either way.
            using (SqlCommand cmd = GetSQLCommand("Delete from Z22T where Z22000 = " + DBTableSQLBase.SetDBString(m_AnotherJunctionID) + " and Z22903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectCommon, inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
                }
            }
        }

        /// <summary>
        /// レコード削除
        /// </summary>
        /// <param name="inUCSDBConnectCommon"></param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Uses the held counter, so a Delete after a successful Update of the same object
            // still matches the row.
            Delete(inUCSDBConnectCommon, m_UpdateCount);
        }

        /// <summary>
        /// レコード削除　トランザクション
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            Delete(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// レコード削除　トランザクション
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        /// <param name="inCommandTimeout"></param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            // Same key-and-counter match as the connection overload, run inside the caller's
            // transaction.
            using (SqlCommand cmd = GetSQLCommand("Delete from Z22T where Z22000 = " + DBTableSQLBase.SetDBString(m_AnotherJunctionID) + " and Z22903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionCommon, inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
                }
            }
        }

        /// <summary>
        /// レコード削除　トランザクション
        /// </summary>
        /// <param name="inUCSDBTransactionCommon"></param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            Delete(inUCSDBTransactionCommon, m_UpdateCount);
        }

        /// <summary>
        /// New record
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <param name="inAnotherID"></param>
        public TBLAnotherJunction(string inOwnerID, string inAnotherID)
        {
            // A new record gets a freshly generated ID, a zero try order and a zero counter;
            // nothing is written until Insert is called.
            ClearRecord(inOwnerID, inAnotherID);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inSqlReader"></param>
        public TBLAnotherJunction(SqlDataReader inSqlReader)
        {
            // Used by the SELECT helpers; the reader must already be positioned on a row.
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// Insert 用 SQL の取得
        /// </summary>
        private string InsertSQL()
        {
            // CreateTime and UpdateTime get the same instant, so a newly inserted row starts with
            // equal creation and update times.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            string InsertSQL;
            InsertSQL = "insert into Z22T";
            InsertSQL += " (Z22000,Z22001,Z22002,Z22101,Z22901,Z22902,Z22903)";
            InsertSQL +=  " values ";
            InsertSQL += "(";
            InsertSQL += DBTableSQLBase.SetDBString(m_AnotherJunctionID) + ",";
            InsertSQL += DBTableSQLBase.SetDBString(m_OwnerID) + ",";
            InsertSQL += DBTableSQLBase.SetDBString(m_AnotherID) + ",";
            InsertSQL += DBTableSQLBase.SetDBInt(m_TrySequence) + ",";
            InsertSQL += DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ",";
            InsertSQL += DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ",";
            // The counter is written as held; for an object from the (owner, another) constructor
            // that is 0.
            InsertSQL += DBTableSQLBase.SetDBInt(m_UpdateCount);
            InsertSQL += ")";
            return InsertSQL;
        }

        /// <summary>
        /// Update 用 SQL の取得
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            // The counter and time are raised before the SQL is built so the new values go into
            // SET, while inUpCount keeps the expected old value for WHERE; Update restores both if
            // the statement does not change exactly one row.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            string UpdateSQL;
            UpdateSQL = "UPDATE Z22T SET ";
            UpdateSQL += "Z22001=" + DBTableSQLBase.SetDBString(m_OwnerID);
            UpdateSQL += ",Z22002=" + DBTableSQLBase.SetDBString(m_AnotherID);
            UpdateSQL += ",Z22101=" + DBTableSQLBase.SetDBInt(m_TrySequence);
            UpdateSQL += ",Z22901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime);
            UpdateSQL += ",Z22902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime);
            UpdateSQL += ",Z22903=" + DBTableSQLBase.SetDBInt(m_UpdateCount);
            UpdateSQL += " WHERE Z22000 = " + DBTableSQLBase.SetDBString(m_AnotherJunctionID);
            // This is the version check: with inUpCount 5 the row is updated only while its stored
            // counter is still 5.
            UpdateSQL += " and   Z22903 = " + DBTableSQLBase.SetDBInt(inUpCount);
            return UpdateSQL;
        }

        /// <summary>
        /// New record ときの初期化
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <param name="inAnotherID"></param>
        private void ClearRecord(string inOwnerID, string inAnotherID)
        {
            // The value from GUID.GetGUID becomes the key used by Insert and by any later Update
            // or Delete of this object.
            m_AnotherJunctionID = GUID.GetGUID();
            m_OwnerID = inOwnerID;
            m_AnotherID = inAnotherID;
            m_TrySequence = 0;
            // Placeholder times, replaced by InsertSQL when the record is inserted.
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }

        /// <summary>
        /// 他機能対応付　レコードセット
        /// </summary>
        /// <param name="inSqlReader"></param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // Columns are looked up by name, so the column order of a caller-supplied SELECT does
            // not matter.
            m_AnotherJunctionID = DBSQLControl.GetDBString(inSqlReader["Z22000"]);
            m_OwnerID = DBSQLControl.GetDBString(inSqlReader["Z22001"]);
            m_AnotherID = DBSQLControl.GetDBString(inSqlReader["Z22002"]);
            m_TrySequence = DBSQLControl.GetDBInt(inSqlReader["Z22101"]);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z22901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z22902"]);
            // Loading the stored counter here is what lets Update and Delete without an explicit
            // count match this row.
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["Z22903"]);
        }

        //// Properties

        // 他機能対応付ID(Z22000)（U-Fit用と同じ.例：NewGUID）
        public string AnotherJunctionID { get { return m_AnotherJunctionID; } }

        // 機能（地区）ID(Z22001)
        public string OwnerID { get { return m_OwnerID; } }

        // 機能（地区）後の対象ID(Z22002)
        public string AnotherID { get { return m_AnotherID; } }

        // 試行順(Z22101)
        public int TrySequence { get { return m_TrySequence; } set { m_TrySequence = value; } }

        // 作成日時(Z22901)
        public UTCDateTime CreateTime { get { return m_CreateTime; } }

        // 更新日時(Z22902)
        public UTCDateTime UpdateTime { get { return m_UpdateTime; } }

        // 更新回数(Z22903)
        public int UpdateCount { get { return m_UpdateCount; } }

    }
}
