/*
 * Maps one row of table J99T: one node or node instance and one month of hourly activity flags,
 * stored as a packed byte array, with create and update times and an update counter. Static
 * readers run caller-built or fixed SELECT text through GetSQLCommand on a connection owner or a
 * transaction owner, and build one instance per data-reader row. GetHourlyInstanceCount adds a
 * node's month of rows into a HourlyCount. Insert and Update pack the bool flags back into bytes
 * before writing. Update and Delete match only the row whose counter J99903 equals the expected
 * value and throw SQLNonQueryException unless exactly one row changes. Flags are laid out day by
 * day, at index (day-1)*24 + hour.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class TBLNodeActive : TBLBaseOwner
    {
        /// <summary>
        /// {0} receives a key already formatted by SetDBString, so it carries its own SQL quoting.
        /// </summary>
        private const string c_UniqueSelect =
            "Select * From J99T Where J99000 = {0}";
        /// <summary>
        /// The UPDLOCK hint makes SQL Server keep an update lock on the row read. Only the
        /// transaction-owner overloads below use this text.
        /// </summary>
        private const string c_UniqueSelectLock =
            "Select * From J99T with (UPDLOCK) Where J99000 = {0}";

        private string m_NodeActiveID;
        private string m_NodeID;
        private string m_NodeInstanceID;
        private int m_Year;                    //記録単位(年)
        private int m_Month;                   //記録単位(月)
        /// <summary>
        /// Packed form written to J99201: 8 hours per byte, 3 bytes per day, highest bit first.
        /// </summary>
        private byte[] m_ActiveBitBase;
        /// <summary>
        /// One flag per hour of the month; this is the form callers read and change.
        /// </summary>
        private bool[] m_ActiveBitOn;
        private UTCDateTime m_CreateTime;      //レコード生成時ローカル時刻
        private UTCDateTime m_UpdateTime;      //最終更新時ローカル時刻
        /// <summary>
        /// Written to J99903 and used in the WHERE clause of Update and Delete, so a row changed by
        /// another writer since it was read is not overwritten.
        /// </summary>
        private int m_UpdateCount;             //更新モニタカウンタ

        //***********************
        //■SQLコマンド追加処理
        //***********************
        #region public GetUniqueXXX

            public static HourlyCount GetHourlyInstanceCount(TBLNode inTBLNode, int inYYYY, int inMM, UCSDBConnectOwner inUCSDBConnectOwner)
            {
                // Reads every record of the node for the given year and month, across all its
                // instances, then hands them to the shared counting step.
                TBLNodeActive[] ary = GetTBLNodeActives
                    (string.Format("Select * From J99T Where J99001 = {0} and J99101 = {1} and J99102 = {2}",
                        DBControl.SetDBString(inTBLNode.NodeID),
                        DBControl.SetDBInt(inYYYY),
                        DBControl.SetDBInt(inMM)),
                    inUCSDBConnectOwner);

                return doGetHourlyInstanceCount(inTBLNode, inYYYY, inMM, ary);
            }

            private static HourlyCount doGetHourlyInstanceCount(TBLNode inTBLNode, int inYYYY, int inMM, TBLNodeActive[] inTBLNodeActives)
            {
                HourlyCount rtn = new HourlyCount(inYYYY, inMM);

                // Each remaining record adds its whole month of hourly flags to the result.
                foreach (TBLNodeActive item in inTBLNodeActives)
                {
                    // For a multi-instance node, records with an empty instance ID are skipped, so
                    // only per-instance records are counted.
                    if (inTBLNode.IsMultiInstanceNode && (item.NodeInstanceID.Length == 0)) continue;
                    rtn.AddRecord(item.ActiveBitOn);
                }

                return rtn;
            }

            public static HourlyCount GetHourlyInstanceCount(TBLNode inTBLNode, int inYYYY, int inMM, UCSDBTransactionOwner inUCSDBTransactionOwner)
            {
                TBLNodeActive[] ary = GetTBLNodeActives
                    (string.Format("Select * From J99T Where J99001 = {0} and J99101 = {1} and J99102 = {2}",
                        DBControl.SetDBString(inTBLNode.NodeID),
                        DBControl.SetDBInt(inYYYY),
                        DBControl.SetDBInt(inMM)),
                    inUCSDBTransactionOwner);

                return doGetHourlyInstanceCount(inTBLNode, inYYYY, inMM, ary);
            }

            /// <summary>
            /// The SELECT text runs as given; callers build and quote its conditions themselves.
            /// </summary>
            public static TBLNodeActive[] GetTBLNodeActives(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
            { return doGetTBLNodeActives(GetSQLCommand(inSelect, inUCSDBConnectOwner)); }

            public static TBLNodeActive[] GetTBLNodeActives(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
            { return doGetTBLNodeActives(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout)); }

            public static TBLNodeActive[] GetTBLNodeActives(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
            { return doGetTBLNodeActives(GetSQLCommand(inSelect, inUCSDBTransactionOwner)); }

            public static TBLNodeActive[] GetTBLNodeActives(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
            { return doGetTBLNodeActives(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout)); }

            private static TBLNodeActive[] doGetTBLNodeActives(SqlCommand incmd)
            {
                List<TBLNodeActive> list = new List<TBLNodeActive>();
                // All rows are read into the list before the reader is disposed, so the returned
                // array does not depend on the open reader.
                using (SqlDataReader drd = incmd.ExecuteReader())
                {
                    TBLNodeActive tblNode;
                    while (drd.Read())
                    {
                        tblNode = new TBLNodeActive(drd);
                        list.Add(tblNode);
                    }
                }
                return list.ToArray();
            }

            public static TBLNodeActive GetTBLNodeActive(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
            { return doGetTBLNodeActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner)); }

            public static TBLNodeActive GetTBLNodeActive(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
            { return doGetTBLNodeActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout)); }

            public static TBLNodeActive GetTBLNodeActive(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
            { return doGetTBLNodeActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)); }

            public static TBLNodeActive GetTBLNodeActive(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
            { return doGetTBLNodeActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)); }

            public static TBLNodeActive GetTBLNodeActiveWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
            { return doGetTBLNodeActive(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)); }

            public static TBLNodeActive GetTBLNodeActiveWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
            { return doGetTBLNodeActive(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)); }

            /// <summary>
            /// Returns null when the key matches no row; only the first row is used.
            /// </summary>
            private static TBLNodeActive doGetTBLNodeActive(SqlCommand incmd)
            {
                using (SqlDataReader drd = incmd.ExecuteReader())
                {
                    if (!drd.HasRows) return null;
                    if (!drd.Read()) return null;
                    return new TBLNodeActive(drd);
                }
            }

            /// <summary>
            /// The reader is returned open and is not disposed here, so the caller must close it.
            /// </summary>
            public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect)
            { return GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader(); }

            public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout)
            { return GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout).ExecuteReader(); }

            public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect)
            { return GetSQLCommand(inSelect, inUCSDBTransactionOwner).ExecuteReader(); }

            public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout)
            { return GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout).ExecuteReader(); }

        #endregion public GetUniqueXXX

        #region public Insert,Update,Delete

            public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
            { Insert(inUCSDBConnectOwner, CommandTimeout); }
            /// <summary>
            /// InsertSQL stamps the create and update times before the command runs, and any row
            /// count other than 1 raises SQLNonQueryException.
            /// </summary>
            public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
            {
                using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int iCount = cmd.ExecuteNonQuery();
                    if (iCount != 1) throw new Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + iCount.ToString());
                }
            }

            public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
            { Insert(inUCSDBTransactionOwner, CommandTimeout); }
            public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
            {
                using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int iCount = cmd.ExecuteNonQuery();
                    if (iCount != 1) throw new Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + iCount.ToString());
                }
            }

            public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
            { Update(inUCSDBConnectOwner, inUpCount, CommandTimeout); }
            /// <summary>
            /// UpdateSQL bumps m_UpdateCount and m_UpdateTime as it builds the text. Both are saved
            /// first and put back on any failure, so a failed call leaves the object as it was. For
            /// example, a row read with counter 5 sends SET J99903=6 WHERE J99903=5. If another
            /// writer already made it 6, no row matches, the counter returns to 5 and the exception
            /// is rethrown.
            /// </summary>
            public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
            {
                int workUpdateCount = m_UpdateCount;
                // A new UTCDateTime is built from the DateTime, so the saved value does not share
                // the object held in m_UpdateTime.
                UTCDateTime workUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);

                try
                {
                    using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                    {
                        int iCount = cmd.ExecuteNonQuery();
                        if (iCount != 1)
                        {
                            m_UpdateCount = workUpdateCount;
                            m_UpdateTime = workUpdateTime;
                            throw new Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + iCount.ToString());
                        }
                    }
                }
                catch
                {
                    m_UpdateCount = workUpdateCount;
                    m_UpdateTime = workUpdateTime;
                    throw;
                }
            }
            /// <summary>
            /// Uses the counter read with the row, so it succeeds only if the row has not been
            /// updated since.
            /// </summary>
            public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
            { Update(inUCSDBConnectOwner, m_UpdateCount); }

            public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
            { Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout); }
            public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
            {
                int workUpdateCount = m_UpdateCount;
                UTCDateTime workUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);

                try
                {
                    using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                    {
                        int iCount = cmd.ExecuteNonQuery();
                        if (iCount != 1)
                        {
                            m_UpdateCount = workUpdateCount;
                            m_UpdateTime = workUpdateTime;
                            throw new Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + iCount.ToString());
                        }
                    }
                }
                catch
                {
                    m_UpdateCount = workUpdateCount;
                    m_UpdateTime = workUpdateTime;
                    throw;
                }
            }
            public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
            { Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout); }

            public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
            { Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout); }
            /// <summary>
            /// Deletes by primary key only while J99903 still equals inUpCount; no local field is
            /// changed.
            /// </summary>
            public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
            {
                string sql =
                    "Delete from J99T where " +
                        "J99000 = " + DBTableSQLBase.SetDBString(m_NodeActiveID) + " and " +
                        "J99903 = " + DBTableSQLBase.SetDBInt(inUpCount);

                using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBConnectOwner, inCommandTimeout))
                {
                    int iCount = cmd.ExecuteNonQuery();
                    if (iCount != 1) throw new Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + iCount.ToString());
                }
            }
            /// <summary>
            /// Passes the counter this object holds, so a row changed elsewhere is not deleted and
            /// the call throws.
            /// </summary>
            public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
            { Delete(inUCSDBConnectOwner, m_UpdateCount); }

            public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
            { Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout); }
            public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
            {
                string sql =
                    "Delete from J99T where " +
                        "J99000 = " + DBTableSQLBase.SetDBString(m_NodeActiveID) + " and " +
                        "J99903 = " + DBTableSQLBase.SetDBInt(inUpCount);

                using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int iCount = cmd.ExecuteNonQuery();
                    if (iCount != 1) throw new Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + iCount.ToString());
                }
            }
            public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
            { Delete(inUCSDBTransactionOwner, m_UpdateCount); }

        #endregion public Insert,Update,Delete

        /// <summary>
        /// Creates a new, unsaved record with a fresh key for the month of the given time; Insert
        /// writes it.
        /// </summary>
        public TBLNodeActive(
            string inNodeID,
            string inNodeInstanceID,
            UTCDateTime inActionLocalTime) { ClearRecord(inNodeID, inNodeInstanceID, inActionLocalTime); }
        /// <summary>
        /// Builds the object from the current row of an already-advanced reader.
        /// </summary>
        public TBLNodeActive(SqlDataReader inSqlReader) { SetRecord(inSqlReader); }

        private string InsertSQL()
        {
            // The flags are packed first, so the byte array written reflects any change made
            // through the indexers.
            doBool2Bit();

            m_CreateTime = UTCDateTime.NowDateTime;
            // The update time is set to the same instant as the create time by changing the
            // existing UTCDateTime object in place.
            m_UpdateTime.DateTime = m_CreateTime.DateTime;

            return "insert into J99T " +
                "(J99000,J99001,J99002,J99101,J99102,J99201,J99901,J99902,J99903) " +
                "values (" +
                DBTableSQLBase.SetDBString(m_NodeActiveID) + "," +
                DBTableSQLBase.SetDBString(m_NodeID) + "," +
                DBTableSQLBase.SetDBString(m_NodeInstanceID) + "," +
                DBTableSQLBase.SetDBInt(m_Year) + "," +
                DBTableSQLBase.SetDBInt(m_Month) + "," +
                DBTableSQLBase.SetDBBinary(m_ActiveBitBase) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                DBTableSQLBase.SetDBInt(m_UpdateCount) +
                ")";
        }

        /// <summary>
        /// The counter is incremented before the text is built. The SET clause writes the new value
        /// while the WHERE clause checks inUpCount, the expected old value.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            doBool2Bit();

            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;

            return
                "UPDATE J99T SET " +
                "J99001=" + DBTableSQLBase.SetDBString(m_NodeID) + "," +
                "J99002=" + DBTableSQLBase.SetDBString(m_NodeInstanceID) + "," +
                "J99101=" + DBTableSQLBase.SetDBInt(m_Year) + "," +
                "J99102=" + DBTableSQLBase.SetDBInt(m_Month) + "," +
                "J99201=" + DBTableSQLBase.SetDBBinary(m_ActiveBitBase) + "," +
                "J99902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                "J99903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
                " WHERE " +
                "J99000 = " + DBTableSQLBase.SetDBString(m_NodeActiveID) + " and   " +
                "J99903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        //***********************
        //■ロジック
        //***********************

        private void ClearRecord(string inNodeID, string inNodeInstanceID, UTCDateTime inActionLocalTime)
        {
            // The GUID becomes the primary key J99000.
            m_NodeActiveID = GUID.GetGUID();
            m_NodeID = inNodeID;
            m_NodeInstanceID = inNodeInstanceID;
            m_Year = inActionLocalTime.DateTime.Year;
            m_Month = inActionLocalTime.DateTime.Month;

            // For a 30-day month this gives 90 bytes and 720 flags. Since 90*8 = 720, every flag
            // has one bit when packed.
            int days = DateTime.DaysInMonth(inActionLocalTime.DateTime.Year, inActionLocalTime.DateTime.Month);
            m_ActiveBitBase = new byte[days * 3];
            m_ActiveBitOn = new bool[days * 24];
            for (int JL = 0; JL < m_ActiveBitOn.Length; JL++) m_ActiveBitOn[JL] = false;

            // The initial date-time marks both times as not yet written; InsertSQL sets them.
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }

        private void SetRecord(SqlDataReader inSqlReader)
        {

            m_NodeActiveID = DBSQLControl.GetDBString(inSqlReader["J99000"]);
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["J99001"]);
            m_NodeInstanceID = DBSQLControl.GetDBString(inSqlReader["J99002"]);
            m_Year = DBSQLControl.GetDBInt(inSqlReader["J99101"]);
            m_Month = DBSQLControl.GetDBInt(inSqlReader["J99102"]);
            m_ActiveBitBase = DBSQLControl.GetDBBinary(inSqlReader["J99201"]);
            // The flag array is sized from the stored bytes, so MonthDay follows the saved length:
            // 90 bytes give 720 flags, which is 30 days.
            m_ActiveBitOn = new bool[m_ActiveBitBase.Length * 8];
            doBit2Bool();
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["J99901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["J99902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["J99903"]);

        }

        /// <summary>
        /// Unpacks each byte from its highest bit down. For example, byte 0 equal to 0xC0 turns on
        /// hours 0 and 1 of day 1 and leaves hours 2 to 7 off.
        /// </summary>
        private void doBit2Bool()
        {
            for (int JL = 0; JL < m_ActiveBitBase.Length; JL++)
            {
                int jCnt = JL * 8;
                m_ActiveBitOn[jCnt + 0] = doCheckBitOn(m_ActiveBitBase[JL], 0x80);
                m_ActiveBitOn[jCnt + 1] = doCheckBitOn(m_ActiveBitBase[JL], 0x40);
                m_ActiveBitOn[jCnt + 2] = doCheckBitOn(m_ActiveBitBase[JL], 0x20);
                m_ActiveBitOn[jCnt + 3] = doCheckBitOn(m_ActiveBitBase[JL], 0x10);
                m_ActiveBitOn[jCnt + 4] = doCheckBitOn(m_ActiveBitBase[JL], 0x08);
                m_ActiveBitOn[jCnt + 5] = doCheckBitOn(m_ActiveBitBase[JL], 0x04);
                m_ActiveBitOn[jCnt + 6] = doCheckBitOn(m_ActiveBitBase[JL], 0x02);
                m_ActiveBitOn[jCnt + 7] = doCheckBitOn(m_ActiveBitBase[JL], 0x01);
            }
        }

        private bool doCheckBitOn(byte inByte, byte inMask)
        {
            if ((inByte & inMask) == 0) return false; //Bitは0

            return true; //Bit On
        }

        /// <summary>
        /// Reverse of doBit2Bool with the same bit order. It needs at least 8 flags per byte, which
        /// both the constructor and SetRecord provide.
        /// </summary>
        private void doBool2Bit()
        {
            for (int i = 0; i < m_ActiveBitBase.Length; i++)
            {
                int value = 0;
                int jCnt = i * 8;
                if (m_ActiveBitOn[jCnt + 0]) value |= 0x80;
                if (m_ActiveBitOn[jCnt + 1]) value |= 0x40;
                if (m_ActiveBitOn[jCnt + 2]) value |= 0x20;
                if (m_ActiveBitOn[jCnt + 3]) value |= 0x10;
                if (m_ActiveBitOn[jCnt + 4]) value |= 0x08;
                if (m_ActiveBitOn[jCnt + 5]) value |= 0x04;
                if (m_ActiveBitOn[jCnt + 6]) value |= 0x02;
                if (m_ActiveBitOn[jCnt + 7]) value |= 0x01;
                m_ActiveBitBase[i] = (byte)value;
            }
        }

        public string NodeActiveID { get { return m_NodeActiveID; } }
        public string NodeID { get { return m_NodeID; } }
        public string NodeInstanceID { get { return m_NodeInstanceID; } }
        public int Year { get { return m_Year; } }
        public int Month { get { return m_Month; } }
        /// <summary>
        /// Returns the array itself, not a copy, so changes made through it are written by the next
        /// Insert or Update.
        /// </summary>
        public bool[] ActiveBitOn { get { return m_ActiveBitOn; } }
        /// <summary>
        /// Flat index from 0 to days*24-1; out-of-range values throw from the array access.
        /// </summary>
        public bool this[int inIndex]
        {
            get { return m_ActiveBitOn[inIndex]; }
            set { m_ActiveBitOn[inIndex] = value; }
        }
        public int MonthDay { get { return m_ActiveBitOn.Length / 24; } }
        /// <summary>
        /// Day is counted from 1 and hour from 0. For example, day 3, hour 5 maps to (3-1)*24 + 5 =
        /// 53.
        /// </summary>
        public bool this[int inDayCount, int inHourCount]
        {
            get { return m_ActiveBitOn[GetIndex(inDayCount, inHourCount)]; }
            set { m_ActiveBitOn[GetIndex(inDayCount, inHourCount)] = value; }
        }
        private int GetIndex(int inDayCount, int inHourCount)
        { return ((inDayCount - 1) * 24) + inHourCount; }
        public UTCDateTime CreateTime { get { return m_CreateTime; } }
        public UTCDateTime UpdateTime { get { return m_UpdateTime; } }
        public int UpdateCount { get { return m_UpdateCount; } }

    }

}
