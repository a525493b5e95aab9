/*
 * Defines three monitor-status records that keep their own fields packed into the MonitorKey and
 * MonitorData strings of the base TBLMonitorStatus, plus a row class for table A31T that holds one
 * node's INI file lines. Each monitor class unpacks those strings in its constructors through
 * SetMonitorKeyAndData and hands GetMonitorKeyAndData to the base as a callback, which repacks the
 * fields into the same strings. TBLNodeINIFile loads rows through a SqlDataReader and writes them
 * back with SQL text built by concatenation. Its A31903 update counter acts as an optimistic
 * concurrency check: update and delete only match a row whose counter equals the value passed, and
 * any affected-row count other than one raises SQLNonQueryException.
 */
namespace lorrevia.com.UCS.Central
{
    using lorrevia.com.Bridge;
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.Bridge.DB;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Net.Http;

    /// <summary>
    /// HTTP monitor status; the two endpoints and five counters live in MonitorKey and MonitorData
    /// rather than in columns of their own.
    /// </summary>
    public class TBLMonitorStatus_Http : TBLMonitorStatus
    {
        /// <summary>
        /// Endpoint text kept for showing; it is also the source of the third sort key.
        /// </summary>
        private string m_ForDisplayEndpoint;
        /// <summary>
        /// Endpoint text kept for calling; in the layout GetMonitorKeyAndData writes it travels in
        /// MonitorData, not in the key.
        /// </summary>
        private string m_ForUseEndpoint;
        private long m_MaximumResponseTimeMilliSeconds;
        private long m_MinimumResponseTimeMilliSeconds;
        private long m_AverageResponseTimeMilliSeconds; 
        private int m_FailureCount;
        private int m_SuccessCount;

        public string ForDisplayEndpoint
        {
            get
            {
                return this.m_ForDisplayEndpoint;
            }
            set
            {
                this.m_ForDisplayEndpoint = value;
            }
        }

        public string ForUseEndpoint
        {
            get
            {
                return this.m_ForUseEndpoint;
            }
            set
            {
                this.m_ForUseEndpoint = value;
            }
        }

        public int FailCount
        {
            get
            {
                return this.m_FailureCount;
            }
            set
            {
                this.m_FailureCount = value;
            }
        }

        public long MaximumResponseTimeMilliSeconds
        {
            get
            {
                return this.m_MaximumResponseTimeMilliSeconds;
            }
            set
            {
                this.m_MaximumResponseTimeMilliSeconds = value;
            }
        }

        public long MinimumResponseTimeMilliSeconds
        {
            get
            {
                return this.m_MinimumResponseTimeMilliSeconds;
            }
            set
            {
                this.m_MinimumResponseTimeMilliSeconds = value;
            }
        }

        public long AverageResponseTimeMilliSeconds
        {
            get
            {
                return this.m_AverageResponseTimeMilliSeconds;
            }
            set
            {
                this.m_AverageResponseTimeMilliSeconds = value;
            }
        }

        public int SuccessCount
        {
            get
            {
                return this.m_SuccessCount;
            }
            set
            {
                this.m_SuccessCount = value;
            }
        }

        public TBLMonitorStatus_Http(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.Http)
        {

            // SetMonitorKeyAndData reads MonitorKey.Length and may read MonitorData, so the base
            // constructor must leave both non-null before this runs.
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        public TBLMonitorStatus_Http(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

       
        /// <summary>
        /// Picks the layout from MonitorKey: an empty key resets every field to empty or zero; a
        /// one-item key holds the use endpoint and puts the display endpoint in data item 0; any
        /// other key takes its display endpoint from item 1 and the use endpoint from data item 0.
        /// In both non-empty cases data items 1 to 5 are success count, failure count, then
        /// minimum, maximum and average response time, and a non-numeric item makes Parse throw.
        /// </summary>
        private void SetMonitorKeyAndData()
        {
            if (MonitorKey.Length == 0)
            {
                m_ForDisplayEndpoint = string.Empty;
                
                m_ForUseEndpoint = string.Empty;
                m_SuccessCount = 0;
                m_FailureCount = 0;
                m_MinimumResponseTimeMilliSeconds = 0;
                m_MaximumResponseTimeMilliSeconds = 0;
                m_AverageResponseTimeMilliSeconds = 0;
            }
            else
            {
                // The key is decoded first because only its item count decides which of the two
                // layouts MonitorData follows.
                BSTRX bstr1 = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);
                if (bstr1.Items.Length == 1)
                {
                    m_ForUseEndpoint = bstr1[0];

                    BSTRX bstr2 = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                    m_ForDisplayEndpoint = bstr2[0];
                    m_SuccessCount = int.Parse(bstr2[1]);
                    m_FailureCount = int.Parse(bstr2[2]);
                    m_MinimumResponseTimeMilliSeconds = long.Parse(bstr2[3]);
                    m_MaximumResponseTimeMilliSeconds = long.Parse(bstr2[4]);
                    m_AverageResponseTimeMilliSeconds = long.Parse(bstr2[5]);
                }
                else
                {
                    // Item 0 of this layout is the version marker and is not checked, so any key
                    // with more than one item lands here; for example key items "010700","shop"
                    // give a display endpoint of "shop".
                    m_ForDisplayEndpoint = bstr1[1];

                    BSTRX bstr3 = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                    m_ForUseEndpoint = bstr3[0];
                    m_SuccessCount = int.Parse(bstr3[1]);
                    m_FailureCount = int.Parse(bstr3[2]);
                    m_MinimumResponseTimeMilliSeconds = long.Parse(bstr3[3]);
                    m_MaximumResponseTimeMilliSeconds = long.Parse(bstr3[4]);
                    m_AverageResponseTimeMilliSeconds = long.Parse(bstr3[5]);
                }

            }
        }

        /// <summary>
        /// Version marker written as item 0 of every key GetMonitorKeyAndData builds, giving the
        /// key two items so a later read takes the second branch of SetMonitorKeyAndData.
        /// </summary>
        public static string KeyVersion_010700
        {
            get
            {
                return "010700";
            }
        }

        /// <summary>
        /// Always writes the two-item key layout, so a record read from a one-item key is rewritten
        /// in that layout: the display endpoint moves into key item 1 and the use endpoint into
        /// data item 0. Because the display endpoint is part of the key, changing
        /// ForDisplayEndpoint changes MonitorKey.
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX bstr1 = new BSTRX(2);
            bstr1[0] = KeyVersion_010700;
            bstr1[1] = m_ForDisplayEndpoint;
            MonitorKey = bstr1.Base64Extension;

            // Item order here must match the indexes SetMonitorKeyAndData parses: 0 endpoint, 1
            // successes, 2 failures, 3 minimum, 4 maximum, 5 average.
            BSTRX bstr2 = new BSTRX(6);
            bstr2[0] = m_ForUseEndpoint;
            bstr2[1] = m_SuccessCount.ToString();
            bstr2[2] = m_FailureCount.ToString();
            bstr2[3] = m_MinimumResponseTimeMilliSeconds.ToString();
            bstr2[4] = m_MaximumResponseTimeMilliSeconds.ToString();
            bstr2[5] = m_AverageResponseTimeMilliSeconds.ToString();
            MonitorData = bstr2.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return SortKey2;
        }

        /// <summary>
        /// Fixed second sort value for HTTP monitors, exposed statically so it can be read without
        /// an instance; the VM watch classes use 4200 and 4100.
        /// </summary>
        public static int SortKey2
        {
            get
            {
                return 3100;
            }
        }

        /// <summary>
        /// Third sort key is the display endpoint turned into a hex string by
        /// ConvertMethod.String2HexString.
        /// </summary>
        protected override string GetSortKey3()
        {
            return ConvertMethod.String2HexString(ForDisplayEndpoint);
        }
    }

    /// <summary>
    /// VM watch status for the Amazon monitor type; the only state is one status string kept as the
    /// single item of MonitorData.
    /// </summary>
    public class TBLMonitorStatus_VMWatch_Amazon : TBLMonitorStatus
    {
        private string m_StuatusString;

        public string StatusString
        {
            get
            {
                return this.m_StuatusString;
            }
            set
            {
                this.m_StuatusString = value;
            }
        }

        public TBLMonitorStatus_VMWatch_Amazon(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.VMWatch_Amazon)
        {

            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        public TBLMonitorStatus_VMWatch_Amazon(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        private void SetMonitorKeyAndData()
        {
            // Tests MonitorData rather than MonitorKey because GetMonitorKeyAndData always leaves
            // the key empty.
            if (MonitorData.Length == 0)
            {
                m_StuatusString = string.Empty;
            }
            else
            {

                BSTRX bstr2 = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                // Only item 0 is read; any further items in the stored data are ignored.
                m_StuatusString = bstr2[0];
            }
        }

        private void GetMonitorKeyAndData()
        {
            // The key is cleared on every repack, so this type never stores anything in
            // MonitorKey.
            MonitorKey = string.Empty;
            BSTRX bstr2 = new BSTRX(1);
            bstr2[0] = m_StuatusString;
            MonitorData = bstr2.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return 4200;
        }

        /// <summary>
        /// No third sort key; records of this type order only by the fixed second key 4200.
        /// </summary>
        protected override string GetSortKey3()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Same one-item MonitorData layout as the Amazon class; it differs only in its type code and
    /// its second sort value 4100.
    /// </summary>
    public class TBLMonitorStatus_VMWatch_Azure : TBLMonitorStatus
    {
        private string m_StuatusString;

        public string StatusString
        {
            get
            {
                return this.m_StuatusString;
            }
            set
            {
                this.m_StuatusString = value;
            }
        }

        public TBLMonitorStatus_VMWatch_Azure(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.VMWatch_Azure)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        public TBLMonitorStatus_VMWatch_Azure(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        private void SetMonitorKeyAndData()
        {
            // An empty MonitorData means a new record, so the status starts as an empty string
            // instead of being decoded.
            if (MonitorData.Length == 0)
            {
                m_StuatusString = string.Empty;
            }
            else
            {
                BSTRX bstr2 = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                m_StuatusString = bstr2[0];
            }
        }

        private void GetMonitorKeyAndData()
        {
            // The key is always written empty, matching the check on MonitorData in
            // SetMonitorKeyAndData.
            MonitorKey = string.Empty;
            BSTRX bstr2 = new BSTRX(1);
            bstr2[0] = m_StuatusString;
            MonitorData = bstr2.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return 4100;
        }

        protected override string GetSortKey3()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// One row of A31T: A31000 node ID and key, A31201 joined INI text, A31202 upload time, A31203
    /// upload number, A31901 create time, A31902 update time, A31903 update counter.
    /// </summary>
    public class TBLNodeINIFile : TBLBaseOwner
    {
        /// <summary>
        /// {0} receives the output of DBTableSQLBase.SetDBString for the primary key.
        /// </summary>
        private const string c_UniqueSelect = "Select * From A31T Where A31000 = {0}";
        /// <summary>
        /// UPDLOCK keeps an update lock on the row until the enclosing transaction ends, which is
        /// why the lock getters take only a transaction owner.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From A31T with (UPDLOCK) Where A31000 = {0}";


        private string m_NodeID;
        private string[] m_INIFileStrins;
        private UTCDateTime m_UploadTime;
        private int m_UploadNumber;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        private int m_UpdateCount;

        /// <summary>
        /// inSelect is complete query text; its result must include every A31 column SetRecord
        /// reads.
        /// </summary>
        public static TBLNodeINIFile[] GetTBLNodeINIFiles(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLNodeINIFiles(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        public static TBLNodeINIFile[] GetTBLNodeINIFiles(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLNodeINIFiles(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLNodeINIFile[] GetTBLNodeINIFiles(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLNodeINIFiles(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLNodeINIFile[] GetTBLNodeINIFiles(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLNodeINIFiles(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads every row before returning and disposes the reader first; an empty result gives an
        /// empty array, not null.
        /// </summary>
        static private TBLNodeINIFile[] doGetTBLNodeINIFiles(SqlCommand incmd)
        {
            List<TBLNodeINIFile> mList = new List<TBLNodeINIFile>();

            using (SqlDataReader objReader = incmd.ExecuteReader())
            {
                while (objReader.Read())
                {
                    mList.Add(new TBLNodeINIFile(objReader));
                }
            }
            return mList.ToArray();
        }

        public static TBLNodeINIFile GetTBLNodeINIFile(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        public static TBLNodeINIFile GetTBLNodeINIFile(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLNodeINIFile GetTBLNodeINIFile(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLNodeINIFile GetTBLNodeINIFile(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        
        public static TBLNodeINIFile GetTBLNodeINIFileWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLNodeINIFile GetTBLNodeINIFileWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        
        /// <summary>
        /// Returns null when nothing matches; if several rows come back only the first is used.
        /// </summary>
        static private TBLNodeINIFile doGetTBLNodeINIFile(SqlCommand incmd)
        {
            using (SqlDataReader objReader = incmd.ExecuteReader())
            {
                if (!objReader.HasRows) return null;
                if (!objReader.Read()) return null;
                return new TBLNodeINIFile(objReader);
            }
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// Requires exactly one affected row; any other count throws, and the timestamps InsertSQL
        /// set stay on the object.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand objCommand = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int mUpCount = objCommand.ExecuteNonQuery();
                if (mUpCount == 1) return;
                throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + mUpCount.ToString());
            }
        }

        /// <summary>
        /// Stamps the create time with the current instant and copies it into the update time, so a
        /// fresh insert carries equal create and update times; the counter is written as held,
        /// which is 0 for a record built with the default constructor.
        /// </summary>
        private string InsertSQL()
        {
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            
            return "insert into A31T (A31000,A31201,A31202,A31203,A31901,A31902,A31903) values ("
            + DBTableSQLBase.SetDBString(m_NodeID) + ","
            + DBTableSQLBase.SetDBString(INIFileInfo) + ","
            + DBTableSQLBase.SetDBUTCDateTime(m_UploadTime) + ","
            + DBTableSQLBase.SetDBInt(m_UploadNumber) + ","
            + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
            + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ","
            + DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }

        /// <summary>
        /// Uses the held counter as the expected database value, so the row must not have changed
        /// since this object was read.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Snapshots the counter and update time because UpdateSQL changes both before the command
        /// runs; on a mismatch or any exception they are restored so the object still matches the
        /// stored row. For example, with a counter of 4 the SQL sets A31903 to 5 where A31903 = 4;
        /// if another writer already made it 5, no row matches, the object goes back to 4 and the
        /// exception is thrown.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int mWorkUpdateCount = m_UpdateCount;
            // A separate copy is kept so the restore does not depend on the object m_UpdateTime
            // refers to.
            UTCDateTime mWorkUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand objCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int mUpCount = objCommand.ExecuteNonQuery();
                    if (mUpCount != 1)
                    {
                        m_UpdateCount = mWorkUpdateCount;
                        m_UpdateTime = mWorkUpdateTime;
                        throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + mUpCount.ToString());

                    }
                }
            }
            catch
            {
                // The catch also sees the exception thrown just above; it restores the same values
                // again and rethrows.
                m_UpdateCount = mWorkUpdateCount;
                m_UpdateTime = mWorkUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// Increments the counter and refreshes the update time before building the text, so SET
        /// writes the new counter while WHERE tests the caller's inUpCount; the create time is
        /// rewritten with the held value.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
        
            return "UPDATE A31T SET A31201=" + DBTableSQLBase.SetDBString(INIFileInfo) + ",A31202=" + DBTableSQLBase.SetDBUTCDateTime(m_UploadTime) + ",A31203=" + DBTableSQLBase.SetDBInt(m_UploadNumber) + ",A31901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ",A31902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ",A31903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + " WHERE A31000 = " + DBTableSQLBase.SetDBString(m_NodeID) + " and   A31903 = " + DBTableSQLBase.SetDBInt(inUpCount) + "";
        }

        /// <summary>
        /// Deletes only if the stored counter still equals the held one; no field of this object
        /// changes.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // A counter mismatch or a missing node ID yields zero affected rows, which throws
            // below.
            using (SqlCommand objCommand = GetSQLCommand("Delete from A31T WHERE A31000 = " + DBTableSQLBase.SetDBString(m_NodeID) + " and A31903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int mUpCount = objCommand.ExecuteNonQuery();
                if (mUpCount == 1) return;
                throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + mUpCount.ToString());
            }
        }

        /// <summary>
        /// Rebuilds a record from text produced by the EncodeString getter.
        /// </summary>
        public TBLNodeINIFile(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }

        public TBLNodeINIFile()
        {
            ClearRecord();
        }
        public TBLNodeINIFile(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// INIFileInfo is set through its property, so the line array becomes whatever a
        /// Plain-style BSTRX yields for an empty string.
        /// </summary>
        private void ClearRecord()
        {
            m_NodeID = string.Empty;
            INIFileInfo = string.Empty;
            m_UploadTime = UTCDateTime.InitialDateTime;
            m_UploadNumber = 0;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }

        /// <summary>
        /// Column names must match the table; each value goes through a DBSQLControl converter
        /// rather than a direct cast.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_NodeID = lorrevia.com.Bridge.DB.DBSQLControl.GetDBString(inSqlReader["A31000"]);
            INIFileInfo = lorrevia.com.Bridge.DB.DBSQLControl.GetDBString(inSqlReader["A31201"]);
            m_UploadTime = lorrevia.com.Bridge.DB.DBSQLControl.GetDBUTCDateTime(inSqlReader["A31202"]);
            m_UploadNumber = lorrevia.com.Bridge.DB.DBSQLControl.GetDBInt(inSqlReader["A31203"]);
            m_CreateTime = lorrevia.com.Bridge.DB.DBSQLControl.GetDBUTCDateTime(inSqlReader["A31901"]);
            m_UpdateTime = lorrevia.com.Bridge.DB.DBSQLControl.GetDBUTCDateTime(inSqlReader["A31902"]);
            m_UpdateCount = lorrevia.com.Bridge.DB.DBSQLControl.GetDBInt(inSqlReader["A31903"]);
        }


        /// <summary>
        /// Seven-item encoding of every field, counter and timestamps included, so a decoded record
        /// can later pass the counter check in Update or Delete. Item order must match between
        /// getter and setter.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX objString = new BSTRX(7);
                objString.Items[0] = m_NodeID;
                objString.Items[1] = INIFileInfo;
                objString.Items[2] = m_UploadTime.SaveDateTimeWithMillisec;
                objString.Items[3] = m_UploadNumber.ToString();
                objString.Items[4] = m_CreateTime.SaveDateTimeWithMillisec;
                objString.Items[5] = m_UpdateTime.SaveDateTimeWithMillisec;
                objString.Items[6] = m_UpdateCount.ToString();
                return objString.Base64Extension;
            }
            set
            {
                BSTRX objBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

                m_NodeID = objBSTRX.Items[0];
                INIFileInfo = objBSTRX.Items[1];
                m_UploadTime = new UTCDateTime(objBSTRX.Items[2]);
                // Upload number and counter go through int.Parse, so a malformed string throws
                // FormatException here.
                m_UploadNumber = int.Parse(objBSTRX.Items[3]);
                m_CreateTime = UTCDateTime.Parse(objBSTRX.Items[4]);
                m_UpdateTime = UTCDateTime.Parse(objBSTRX.Items[5]);
                m_UpdateCount = int.Parse(objBSTRX.Items[6]);
            }
        }

        public string NodeID
        {
            get
            {
                return this.m_NodeID;
            }
            set
            {
                this.m_NodeID = value;
            }
        }

        /// <summary>
        /// Joins the INI lines into the single Plain-style string stored in A31201 and splits it
        /// back on set; it is private, so callers work with INIFileStrings.
        /// </summary>
        private string INIFileInfo
        {
            get
            {
                BSTRX objString = new BSTRX(m_INIFileStrins);
                return objString.Plain;
            }
            set
            {
                BSTRX objString = new BSTRX(value, BSTRX.StringStyle.Plain);
                m_INIFileStrins = objString.Items;
            }
        }

        public string[] INIFileStrings
        {
            get
            {
                // Hands out the stored array itself, so changes the caller makes to its elements
                // alter this record.
                return m_INIFileStrins;
            }
            set
            {
                m_INIFileStrins = value;
            }
        }

        public lorrevia.com.Bridge.Common.UTCDateTime UploadTime
        {
            get
            {
                return this.m_UploadTime;
            }
            set
            {
                this.m_UploadTime = value;
            }
        }

        public int UploadNumber
        {
            get
            {
                return this.m_UploadNumber;
            }
            set
            {
                this.m_UploadNumber = value;
            }
        }

        /// <summary>
        /// No setter; this value changes only through a database read, decoding, InsertSQL or
        /// UpdateSQL.
        /// </summary>
        public UTCDateTime CreateTime
        {
            get
            {
                return this.m_CreateTime;
            }
        }

        public UTCDateTime UpdateTime
        {
            get
            {
                return this.m_UpdateTime;
            }
        }

        /// <summary>
        /// The optimistic concurrency value matched against A31903 by the default Update and Delete
        /// overloads.
        /// </summary>
        public int UpdateCount
        {
            get
            {
                return this.m_UpdateCount;
            }
        }
    }
}
