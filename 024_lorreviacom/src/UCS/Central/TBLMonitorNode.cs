/*
 * Maps one row of table B02T, joined to A01T on the node ID, to an in-memory record and writes it
 * back with insert, update and delete statements built as SQL text. Static getters run a select
 * through GetSQLCommand on either a connection owner or a transaction owner, and build one record
 * per row with the SqlDataReader constructor, which also builds the joined TBLNode from the same
 * row. Updates and deletes treat B02903 as a version counter: the row must still hold the expected
 * count, or the call throws SQLNonQueryException. Heartbeat setters derive HeartBeatTimeout from
 * the settings of the held TBLNode, so that node must be set before any heartbeat value is
 * assigned. HostName and OSVersion travel together in column B02800 through the private
 * Information property.
 */
using System;
using System.Collections.Generic;

using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
    // Class data definitions ///////////////////////////////////////////////
    public class TBLMonitorNode : TBLBaseOwner
	{
        /// <summary>
        /// {0} receives the key already formatted by DBTableSQLBase.SetDBString; because of the
        /// join, a B02T row with no matching A01T row is not returned.
        /// </summary>
        private const string c_UniqueSelect = "Select * From B02T, A01T Where B02000 = {0} and B02000 = A01000";
        /// <summary>
        /// Same select with the TABLOCKX hint, which in SQL Server takes an exclusive lock on all
        /// of B02T for the rest of the transaction; only the transaction-owner overloads use it.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From B02T with (TABLOCKX), A01T Where B02000 = {0} and B02000 = A01000";
        private string m_NodeID;
        private lorrevia.com.UCS.Central.NodeStatusTypeCode m_NodeStatusType;
        private UTCDateTime m_HeartBeatTime;
        private UTCDateTime m_HeartBeatErrorTime;
        private UTCDateTime m_HeartBeatTimeout;
        private UTCDateTime m_HeartBeat1stTime;
        private string m_OSVersion;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Version counter stored in B02903; UpdateSQL raises it by one, and the update and delete
        /// statements match on its expected value.
        /// </summary>
        private int m_UpdateCount;
        private string m_WatcherVersion;
        /// <summary>
        /// Source of the heartbeat settings used by the setters below (watch and repeat switches,
        /// interval and repeat minutes, PutMessageEndTime); filled by ClearRecord or SetRecord.
        /// </summary>
        private TBLNode m_TBLNode;
        // Get methods ///////////////////////////////////////////////
        public static TBLMonitorNode[] GetTBLMonitorNodes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
		{
            return doGetTBLMonitorNodes(GetSQLCommand(inSelect, inUCSDBConnectOwner));
		}
        public static TBLMonitorNode[] GetTBLMonitorNodes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
            return doGetTBLMonitorNodes(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}
        public static TBLMonitorNode[] GetTBLMonitorNodes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
            return doGetTBLMonitorNodes(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}
        public static TBLMonitorNode[] GetTBLMonitorNodes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
            return doGetTBLMonitorNodes(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}
        /// <summary>
        /// Reads every row of the result into a new record, in reader order; an empty result gives
        /// an empty array, not null.
        /// </summary>
        private static TBLMonitorNode[] doGetTBLMonitorNodes(System.Data.SqlClient.SqlCommand incmd)
		{
			List<TBLMonitorNode> svReturns = new List<TBLMonitorNode>();
			TBLMonitorNode svRecord;
            using (System.Data.SqlClient.SqlDataReader svSqlReader = incmd.ExecuteReader())
            {
                while (svSqlReader.Read())
                {
                    svRecord = new TBLMonitorNode(svSqlReader);
                    svReturns.Add(svRecord);
                }
            }
            return svReturns.ToArray();
		}
        /// <summary>
        /// The key goes through SetDBString before it is placed in the select; like every
        /// single-record getter here, this returns null when no row matches.
        /// </summary>
        public static TBLMonitorNode GetTBLMonitorNode(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		}

		public static TBLMonitorNode GetTBLMonitorNode(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		}
        public static TBLMonitorNode GetTBLMonitorNode(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}
		public static TBLMonitorNode GetTBLMonitorNode(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}
        public static TBLMonitorNode GetTBLMonitorNodeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}
		public static TBLMonitorNode GetTBLMonitorNodeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}
        /// <summary>
        /// Returns null when the select finds no row; when several rows match, only the first is
        /// turned into a record.
        /// </summary>
        private static TBLMonitorNode doGetTBLMonitorNode(System.Data.SqlClient.SqlCommand incmd)
		{
            using (System.Data.SqlClient.SqlDataReader inSqlReader = incmd.ExecuteReader())
            {
                if (inSqlReader.HasRows == false) return null;
                if (!(inSqlReader.Read())) return null;
                return new TBLMonitorNode(inSqlReader);
            }
		}
        // Insert methods ///////////////////////////////////////////////
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
		{
            Insert(inUCSDBConnectOwner, CommandTimeout);
		}
        /// <summary>
        /// Runs InsertSQL, which stamps the create and update times; the insert must report exactly
        /// one affected row, or SQLNonQueryException is thrown. The update count is written as it
        /// stands, which is 0 for a record built by ClearRecord.
        /// </summary>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
            using (System.Data.SqlClient.SqlCommand svCmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int svUpCount;
                svUpCount = svCmd.ExecuteNonQuery();
                if (svUpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + svUpCount.ToString());
                }
            }
		}
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
            Insert(inUCSDBTransactionOwner, CommandTimeout);
		}
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
            using (System.Data.SqlClient.SqlCommand svCmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int svUpCount;
                    svUpCount = svCmd.ExecuteNonQuery();
                if (svUpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + svUpCount.ToString());
                }
            }
		}
        // Update methods ///////////////////////////////////////////////
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
            Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}
		/// <summary>
		/// Optimistic update: the row changes only if B02903 still equals inUpCount. The count and
		/// update time are saved first because UpdateSQL changes them before the statement runs.
		/// Example: a record read with count 3 sends SET B02903=4 WHERE B02903=3. If another writer
		/// has already moved the row to 4, zero rows match, the fields go back to 3 and the old
		/// time, and the exception is thrown.
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			int svSavUpCount;
			UTCDateTime svSavUpTime;
            svSavUpCount = m_UpdateCount;
			svSavUpTime = new UTCDateTime(m_UpdateTime.DateTime);
			try
			{
                using (System.Data.SqlClient.SqlCommand svCmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int svUpCount;
                        svUpCount = svCmd.ExecuteNonQuery();
                    if (svUpCount != 1)
                    {
                        m_UpdateCount = svSavUpCount;
                        m_UpdateTime = svSavUpTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + svUpCount.ToString());
                    }
                }
			}
			catch
			{
				// Also covers failures raised by the command itself, so after a failed call the
				// in-memory count is never left ahead of the database.
				m_UpdateCount = svSavUpCount;
				m_UpdateTime = svSavUpTime;
				throw;
			}
		}
        /// <summary>
        /// Uses as the expected value the count that was read from the database or left by the last
        /// successful update.
        /// </summary>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
		{
            Update(inUCSDBConnectOwner, m_UpdateCount);
		}
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}
		/// <summary>
		/// Same expected-count check and rollback as the connection-owner overload, run inside the
		/// caller's transaction.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			int svSavUpCount;
			UTCDateTime svSavUpTime;

            svSavUpCount = m_UpdateCount;
			svSavUpTime = new UTCDateTime(m_UpdateTime.DateTime);
			try
			{
                using (System.Data.SqlClient.SqlCommand svCmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int svUpCount;
                        svUpCount = svCmd.ExecuteNonQuery();
                    if (svUpCount != 1)
                    {
                        m_UpdateCount = svSavUpCount;
                        m_UpdateTime = svSavUpTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + svUpCount.ToString());
                    }
                }
            }
			catch
			{
				m_UpdateCount = svSavUpCount;
				m_UpdateTime = svSavUpTime;
				throw;
			}
		}
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
		}
        // Delete methods ///////////////////////////////////////////////
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
            Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}
        /// <summary>
        /// Deletes only the B02T row, and only when B02903 equals inUpCount; a stale count or a
        /// missing row gives zero affected rows and throws. The joined A01T row is left in place.
        /// </summary>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
            using (System.Data.SqlClient.SqlCommand svCmd = GetSQLCommand("Delete from B02T where B02000 = " + DBTableSQLBase.SetDBString(m_NodeID) + " and B02903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                int svUpCount;
                    svUpCount = svCmd.ExecuteNonQuery();
                if (svUpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + svUpCount.ToString());
                }
            }
		}
        /// <summary>
        /// Expects the row to be unchanged since this record last read or wrote it.
        /// </summary>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
		{
            Delete(inUCSDBConnectOwner, m_UpdateCount);
		}
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
            using (System.Data.SqlClient.SqlCommand svCmd = GetSQLCommand("Delete from B02T where B02000 = " + DBTableSQLBase.SetDBString(m_NodeID) + " and B02903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int svUpCount;
                    svUpCount = svCmd.ExecuteNonQuery();
                if (svUpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + svUpCount.ToString());
                }
            }
		}
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
		}
		// Constructor methods ///////////////////////////////////////////////
        internal TBLMonitorNode(TBLNode inTBLNode)
        {
            // Builds a new, unsaved record for inTBLNode; inTBLNode must not be null, because its
            // NodeID is read at once.
            ClearRecord(inTBLNode);
        }
        /// <summary>
        /// Loads a record from the current row of a reader whose select returned the joined B02T
        /// and node columns, as c_UniqueSelect does.
        /// </summary>
        public TBLMonitorNode(SqlDataReader inSqlReader)
		{
			SetRecord(inSqlReader);
		}
		/// <summary>
		/// Sets CreateTime to now and copies it into UpdateTime before building the text, so both
		/// columns get the same instant. OS version data goes out twice: m_OSVersion to B02301, and
		/// the OSVersion property inside the packed B02800 value.
		/// </summary>
		private string InsertSQL()
		{
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime = m_CreateTime.DateTime;
			return "insert into B02T (B02000,B02101,B02201,B02202,B02203,B02204,B02301,B02302,B02800,B02901,B02902,B02903) values (" +
                DBTableSQLBase.SetDBString(m_NodeID) + "," + 
                ((int)m_NodeStatusType).ToString() + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatErrorTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTimeout) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_HeartBeat1stTime) + "," +
                DBTableSQLBase.SetDBString(m_OSVersion) + "," +
                DBTableSQLBase.SetDBString(m_WatcherVersion) + "," +
                DBTableSQLBase.SetDBString(this.Information) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
		}
		/// <summary>
		/// Raises m_UpdateCount and sets UpdateTime to now, then writes the new count while the
		/// WHERE clause still matches the old one passed in inUpCount. Callers must restore both
		/// fields if the statement fails, as the Update methods do.
		/// </summary>
		private string UpdateSQL(int inUpCount)
		{
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			return "UPDATE B02T SET " +
                "B02101=" + ((int)m_NodeStatusType).ToString() +
                ",B02201=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime) +
                ",B02202=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatErrorTime) +
                ",B02203=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTimeout) +
                ",B02204=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeat1stTime) +
                ",B02301=" + DBTableSQLBase.SetDBString(m_OSVersion) +
                ",B02302=" + DBTableSQLBase.SetDBString(m_WatcherVersion) +
                ",B02800=" + DBTableSQLBase.SetDBString(this.Information) +
                ",B02901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
                ",B02902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
                ",B02903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
                " WHERE B02000 = " + DBTableSQLBase.SetDBString(m_NodeID) +
                " and   B02903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}
        private void ClearRecord(TBLNode inTBLNode)
        {
            m_TBLNode = inTBLNode;
            m_NodeID = m_TBLNode.NodeID;
            m_NodeStatusType = NodeStatusTypeCode.Unknown;
            // The timeout starts at MaxDateTime, while the other heartbeat times start at
            // InitialDateTime, which IsStartedWatching and the Edit methods read as not yet
            // occurred.
            m_HeartBeatTime = UTCDateTime.InitialDateTime;
            m_HeartBeatErrorTime = UTCDateTime.InitialDateTime;
            m_HeartBeatTimeout = UTCDateTime.MaxDateTime;
            m_HeartBeat1stTime = UTCDateTime.InitialDateTime;
            m_OSVersion = string.Empty;
            m_WatcherVersion = string.Empty;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;

            // Empties the HostName and OSVersion properties, which are separate from the
            // m_OSVersion field.
            ClearInformation();
        }
		private void SetRecord(SqlDataReader inSqlReader)
		{
			m_NodeID = DBSQLControl.GetDBString(inSqlReader["B02000"]);
			m_NodeStatusType = (NodeStatusTypeCode)DBSQLControl.GetDBInt(inSqlReader["B02101"]);
			m_HeartBeatTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02201"]);
            m_HeartBeatErrorTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02202"]);
            m_HeartBeatTimeout = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02203"]);
            // Only the first-heartbeat time is read with the null-tolerant getter, so a NULL in
            // B02204 does not fail the load.
            m_HeartBeat1stTime = DBSQLControl.GetDBUTCDateTime_Null(inSqlReader["B02204"]);
            m_OSVersion = DBSQLControl.GetDBString(inSqlReader["B02301"]);
            m_WatcherVersion = DBSQLControl.GetDBString(inSqlReader["B02302"]);
            // Must come after the read of m_OSVersion: when B02800 is NULL or empty, the
            // Information setter copies m_OSVersion into the OSVersion property.
            this.Information = DBSQLControl.GetDBString_Null(inSqlReader["B02800"], string.Empty);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["B02903"]);
            // The node record is built from the same joined reader row, so no second query is
            // made.
            m_TBLNode = new TBLNode(inSqlReader);
        }
        // Propaties methods ///////////////////////////////////////////////
        public string NodeID
        {
            get { return m_NodeID; }
        }
        public NodeStatusTypeCode NodeStatusType
        {
            get { return m_NodeStatusType; }
            set { m_NodeStatusType = value; }
        }
        public UTCDateTime HeartBeatTime
        {
            get { return m_HeartBeatTime; }
            // Setting MaxDateTime acts as a reset: the timeout goes to MaxDateTime and the
            // first-heartbeat time goes back to InitialDateTime. Any other value is stored. With
            // heartbeat watch on, the timeout becomes that time plus HeartBeatIntervalMinutes
            // (10:00 with a 5-minute interval gives 10:05); with it off, the timeout is
            // MaxDateTime.
            set
            {
                if (value.DateTime == (UTCDateTime.MaxDateTime).DateTime)
                {
                    m_HeartBeatTime = UTCDateTime.MaxDateTime;
                    this.HeartBeatTimeout = UTCDateTime.MaxDateTime;
                    m_HeartBeat1stTime = UTCDateTime.InitialDateTime;
                }
                else
                {
                    m_HeartBeatTime = value;
                    if (m_TBLNode.UseHeartBeatWatch) this.HeartBeatTimeout = new UTCDateTime(m_HeartBeatTime.DateTime.AddMinutes(m_TBLNode.HeartBeatIntervalMinutes));
                    else this.HeartBeatTimeout = UTCDateTime.MaxDateTime;
                    // Records the first heartbeat only once; it stays until a MaxDateTime reset
                    // clears it.
                    if (m_HeartBeat1stTime.DateTime == UTCDateTime.InitialDateTime.DateTime) m_HeartBeat1stTime = new UTCDateTime(m_HeartBeatTime.DateTime);
                }
            }
        }
        /// <summary>
        /// False only while the heartbeat time still holds InitialDateTime; a record reset with
        /// MaxDateTime counts as started.
        /// </summary>
        public bool IsStartedWatching
        {
            get
            {
                if (m_HeartBeatTime.DateTime == UTCDateTime.InitialDateTime.DateTime) return false;

                return true;
            }
        }
        /// <summary>
        /// Formats the time for display in local time, or returns "not occurred" while no heartbeat
        /// has been set.
        /// </summary>
        public string EditHeartBeatTime()
        {
            if (m_HeartBeatTime.DateTime == UTCDateTime.InitialDateTime.DateTime) return "not occurred";
            return m_HeartBeatTime.ToDisplayLocalDateTime();
        }
        public UTCDateTime HeartBeatErrorTime
        {
            get { return m_HeartBeatErrorTime; }
            // An error time later than the node's PutMessageEndTime is not stored; only the
            // timeout is set to MaxDateTime. Otherwise the error time is stored. With repeat on
            // and HeartBeatRepeatMinutes of at least 1, the timeout becomes the error time plus
            // those minutes (10:00 plus 15 gives 10:15); with repeat off or under 1 minute, it is
            // MaxDateTime.
            set
            {
                if (value.DateTime > m_TBLNode.PutMessageEndTime.DateTime)
                {
                    this.HeartBeatTimeout = UTCDateTime.MaxDateTime;
                }
                else
                {
                    m_HeartBeatErrorTime = value;
                    if (m_TBLNode.UseHeartBeatRepeat)
                    {
                        if (m_TBLNode.HeartBeatRepeatMinutes < 1) this.HeartBeatTimeout = UTCDateTime.MaxDateTime;
                        else this.HeartBeatTimeout = new UTCDateTime(m_HeartBeatErrorTime.DateTime.AddMinutes(m_TBLNode.HeartBeatRepeatMinutes));
                    }
                    else this.HeartBeatTimeout = UTCDateTime.MaxDateTime;
                }
            }
        }
        public string EditHeartBeatErrorTime()
        {
            if (m_HeartBeatErrorTime.DateTime == UTCDateTime.InitialDateTime.DateTime) return "not occurred";
            return m_HeartBeatErrorTime.ToDisplayLocalDateTime();
        }
        public UTCDateTime HeartBeatTimeout
        {
            get { return m_HeartBeatTimeout; }
            // Every computed timeout passes through here, and a value after PutMessageEndTime is
            // replaced by MaxDateTime, so no timeout is kept past that end time. The setter is
            // private, so callers change the timeout only through the heartbeat setters.
            private set
            {
                if (value.DateTime > m_TBLNode.PutMessageEndTime.DateTime)
                {
                    m_HeartBeatTimeout = UTCDateTime.MaxDateTime;
                }
                else
                {
                    m_HeartBeatTimeout = value;
                }
            }
        }
        /// <summary>
        /// Only InitialDateTime shows as "not occurred"; a MaxDateTime timeout is formatted like
        /// any other time.
        /// </summary>
        public string EditHeartBeatTimeout()
        {
            if (m_HeartBeatTimeout.DateTime == UTCDateTime.InitialDateTime.DateTime) return "not occurred";
            return m_HeartBeatTimeout.ToDisplayLocalDateTime();
        }
        public UTCDateTime HeartBeat1stTime
        {
            get { return m_HeartBeat1stTime; }
        }
        public string EditHeartBeat1stTime()
        {
            if (m_HeartBeat1stTime.DateTime == UTCDateTime.InitialDateTime.DateTime) return "not occurred";
            return m_HeartBeat1stTime.ToDisplayLocalDateTime();
        }
        public string WatcherVersion
        {
            get { return m_WatcherVersion; }
            set { m_WatcherVersion = value; }
        }
        public bool ReadyAzureDeploymentID
        {
            get { return CheckReadyAzureDeploymentID(m_WatcherVersion); }
        }
        /// <summary>
        /// True only for an eight-character string that parses as an int of at least 1060100.
        /// "01060100" passes; "01060099" fails on value, and "1060100" fails on length.
        /// </summary>
        internal static bool CheckReadyAzureDeploymentID(string inWatcherVersion)
        {
            if (inWatcherVersion.Length != 8) return false;
            int ReadInt;
            if (!(int.TryParse(inWatcherVersion, out ReadInt))) return false;
            if (ReadInt < 1060100) return false;

            return true;
        }
        public string EditWatcherVersion
        {
            get { return GetEditWatcherVersion("Agent Version:", m_WatcherVersion); }
        }
        internal static string GetEditWatcherVersion(string inPrefixString, string inWatcherVersion)
        {
            if (inWatcherVersion.Length != 8) return string.Empty;
            int Version1;
            int Version2;
            int Version3;
            int Version4;
            if (!(int.TryParse(inWatcherVersion.Substring(0, 2), out Version1))) return string.Empty;
            if (!(int.TryParse(inWatcherVersion.Substring(2, 2), out Version2))) return string.Empty;
            if (!(int.TryParse(inWatcherVersion.Substring(4, 2), out Version3))) return string.Empty;
            if (!(int.TryParse(inWatcherVersion.Substring(6, 2), out Version4))) return string.Empty;

            return inPrefixString +
                Version1.ToString() + "." +
                Version2.ToString() + "." +
                Version3.ToString() + "." +
                Version4.ToString();
        }
        public UTCDateTime CreateTime
        {
            get { return m_CreateTime; }
        }
        public UTCDateTime UpdateTime
        {
            get { return m_UpdateTime; }
        }
        public int UpdateCount
        {
            get { return m_UpdateCount; }
        }
        public TBLNode TBLNode
        {
            get { return m_TBLNode; }
        }
		// Others ///////////////////////////////////////////////
        public void TBLNode_Refresh_WithLock(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Replaces the held node with one read under a lock in the caller's transaction, so
			// later heartbeat setters use its current settings.
			m_TBLNode = TBLNode.GetTBLNodeWithLock(inUCSDBTransactionOwner,m_TBLNode.NodeID);
		}
		public static TBLMonitorNode[] GetTBLMonitorNodePage(string inSelect,int inRowNumber,int inOffset,UCSDBConnectOwner inUCSDBConnectOwner)
		{
			return GetTBLMonitorNodePage(inSelect,inRowNumber,inOffset,inUCSDBConnectOwner,CommandTimeout);
		}
		/// <summary>
		/// Wraps inSelect with PageControl.GetPageControlSelectString, using inRowNumber and
		/// inOffset, and returns the records read in order.
		/// </summary>
		public static TBLMonitorNode[] GetTBLMonitorNodePage(string inSelect,int inRowNumber,int inOffset,UCSDBConnectOwner inUCSDBConnectOwner,int inCommandTimeout)
		{
			List<TBLMonitorNode> svReturns = new List<TBLMonitorNode>();
            using (System.Data.SqlClient.SqlCommand svCmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect,inRowNumber,inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (System.Data.SqlClient.SqlDataReader svSqlReader = svCmd.ExecuteReader())
                {
                    while (svSqlReader.Read())
                    {
                        svReturns.Add(new TBLMonitorNode(svSqlReader));
                        svSqlReader.NextResult();
                    }
                }
            }

			return svReturns.ToArray();
        }
        /// <summary>
        /// Reads the B03T rows for inNodeID with B03401 equal to 200, and returns the
        /// NodeInstanceID of the first whose Azure_DeploymentID matches exactly, or null when none
        /// does.
        /// </summary>
        public static string GetNodeInstanceID(UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, string inAzureDeploymentID)
        {
            foreach (TBLMonitorInstance svWork in TBLMonitorInstance.GetTBLMonitorInstances(string.Format("Select * From B03T Where B03001 = {0} and B03401 = 200", DBTableSQLBase.SetDBString(inNodeID)), inUCSDBTransactionOwner))
            {
                if (svWork.Azure_DeploymentID == inAzureDeploymentID) return svWork.NodeInstanceID;
            }
            return null;
        }
        /// <summary>
        /// Within one transaction, locks the monitor node row and copies status, heartbeat and OS
        /// version from the matching instance, itself read with a lock. With no matching instance
        /// it resets the record instead: status Unknown, and HeartBeatTime set to MaxDateTime,
        /// which also clears the timeout and first heartbeat. The B02T row for inNodeID must exist,
        /// because the locked read's result is used without a null check. The record is then saved
        /// with the count just read, so the update expects the row unchanged since that read.
        /// </summary>
        public static void RefreshTBLMonitorTBLNode(UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, string inAzureDeploymentID)
        {
            TBLMonitorNode svTBLMonitorNode = TBLMonitorNode.GetTBLMonitorNodeWithLock(inUCSDBTransactionOwner, inNodeID);
            string svNodeInstanceID = TBLMonitorNode.GetNodeInstanceID(inUCSDBTransactionOwner, inNodeID, inAzureDeploymentID);
            if (svNodeInstanceID == null)
            {
                svTBLMonitorNode.NodeStatusType = NodeStatusTypeCode.Unknown;
                svTBLMonitorNode.HeartBeatTime = UTCDateTime.MaxDateTime;
                // Sets the OSVersion property, which is packed into B02800, not m_OSVersion, which
                // is written to B02301.
                svTBLMonitorNode.OSVersion = string.Empty;
            }
            else
            {
                TBLMonitorInstance svTBLMonitorInstance = TBLMonitorInstance.GetTBLMonitorInstanceWithLock(inUCSDBTransactionOwner, svNodeInstanceID);
                svTBLMonitorNode.NodeStatusType = svTBLMonitorInstance.NodeStatusType;
                svTBLMonitorNode.HeartBeatTime = svTBLMonitorInstance.HeartBeatTime;
                svTBLMonitorNode.OSVersion = svTBLMonitorInstance.OSVersion;
            }
            svTBLMonitorNode.Update(inUCSDBTransactionOwner);
        }

        /// <summary>
        /// Packs HostName into slot 0 and OSVersion into slot 1 of a two-slot BSTRX and returns its
        /// Base64Extension text for B02800; the setter unpacks the same two slots.
        /// </summary>
        private string Information
        {
            get
            {
                BSTRX svBSTRX = new BSTRX(2);
                svBSTRX[0] = this.HostName;
                svBSTRX[1] = this.OSVersion;
                return svBSTRX.Base64Extension;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.HostName = string.Empty;
                    this.OSVersion = m_OSVersion;
                }
                else
                {
                    BSTRX svBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                    this.HostName = svBSTRX[0];
                    this.OSVersion = svBSTRX[1];
                }
            }
        }
        private void ClearInformation()
        {
            this.HostName = string.Empty;
            this.OSVersion = string.Empty;
        }
        /// <summary>
        /// HostName and OSVersion are kept only in memory and in the packed B02800 value; OSVersion
        /// here is separate from the m_OSVersion field.
        /// </summary>
        public string HostName { get; set; }
        public string OSVersion { get; set; }
    }
}
