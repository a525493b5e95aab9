/*
 * Maps rows of table S21T to TBLNodePriceJunction objects and writes them back with SQL text built
 * by string concatenation. Each statement is created through GetSQLCommand, inherited from
 * TBLBaseOwner, and most operations have overloads for a connection owner and for a transaction
 * owner. Reads end in doGetTBLNodePriceJunctions or doGetTBLNodePriceJunction, which fill each
 * object from the reader's current row through SetRecord. Most settings have no column of their
 * own: the Information property packs them into one Base64Extension string in S21003 and unpacks
 * them on load. Update and Delete rely on the counter in S21903: the row must still carry the
 * expected counter, and any result other than exactly one affected row throws
 * SQLNonQueryException.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class TBLNodePriceJunction : TBLBaseOwner
    {
        /// <summary>
        /// The {0} slot receives the key after DBControl.SetDBString has formatted it, so the
        /// template puts nothing around the placeholder itself.
        /// </summary>
        private const string c_UniqueSelect = "Select * From S21T Where S21000 = {0}";

        /// <summary>
        /// UPDLOCK keeps an update lock on the row until the enclosing transaction ends, which is
        /// why only the transaction-owner overloads use this text.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From S21T with (UPDLOCK) Where S21000 = {0}";

        /// <summary>
        /// Primary key S21000. A new object gets a value from GUID.GetGUID in ClearRecord, and
        /// there is no setter, so it changes only when a row is loaded.
        /// </summary>
        private string m_NodePriceJunctionID;
        private string m_NodeID;
        /// <summary>
        /// This field and the next two have no column of their own; they are stored inside the
        /// Information string in S21003.
        /// </summary>
        private Int32 m_StatisticsLimitDays;
        private Int32 m_EndpointWatchMaxNumber;
        private Boolean m_AllowAPIWatch;
        private UTCDateTime m_ServiceStartTime;
        private UTCDateTime m_ServiceEndTime;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Counter stored in S21903. UpdateSQL increments it before the statement runs, and the
        /// Update and Delete overloads that take no counter pass this value as the one the row must
        /// still hold.
        /// </summary>
        private Int32 m_UpdateCount;

        /// <summary>
        /// inSelect is run exactly as given, so its result must contain every S21 column that
        /// SetRecord reads, or indexing the reader throws. When no rows match, an empty array is
        /// returned.
        /// </summary>
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLNodePriceJunctions(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
        {
            return doGetTBLNodePriceJunctions(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLNodePriceJunctions(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inCommandTimeout)
        {
            return doGetTBLNodePriceJunctions(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads the result to its end and builds one object per row, keeping the order the query
        /// returns; the reader is disposed when the loop finishes or throws.
        /// </summary>
        private static TBLNodePriceJunction[] doGetTBLNodePriceJunctions(SqlCommand incmd)
        {
            List<TBLNodePriceJunction> list = new List<TBLNodePriceJunction>();
            using (SqlDataReader reader = incmd.ExecuteReader())
                while (reader.Read())
                    list.Add(new TBLNodePriceJunction(reader));
            return list.ToArray();
        }

        /// <summary>
        /// Looks a row up by primary key and returns null when no row matches.
        /// </summary>
        public static TBLNodePriceJunction GetTBLNodePriceJunction(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLNodePriceJunction(GetSQLCommand(String.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLNodePriceJunction GetTBLNodePriceJunction(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, Int32 inCommandTimeout)
        {
            return doGetTBLNodePriceJunction(GetSQLCommand(String.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLNodePriceJunction GetTBLNodePriceJunction(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNodePriceJunction(GetSQLCommand(String.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLNodePriceJunction GetTBLNodePriceJunction(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, Int32 inCommandTimeout)
        {
            return doGetTBLNodePriceJunction(GetSQLCommand(String.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Locking lookup, offered only for a transaction owner because the UPDLOCK lasts only as
        /// long as that transaction. Reading through this and then calling Update in the same
        /// transaction keeps other writers from changing the row in between.
        /// </summary>
        public static TBLNodePriceJunction GetTBLNodePriceJunctionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNodePriceJunction(GetSQLCommand(String.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLNodePriceJunction GetTBLNodePriceJunctionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, Int32 inCommandTimeout)
        {
            return doGetTBLNodePriceJunction(GetSQLCommand(String.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// An empty result returns null through the HasRows check. If several rows came back, only
        /// the first one is used.
        /// </summary>
        private static TBLNodePriceJunction doGetTBLNodePriceJunction(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                if (!reader.HasRows)
                    return null;
                if (!reader.Read())
                    return null;
                return new TBLNodePriceJunction(reader);
            }
        }

        /// <summary>
        /// Uses the inherited CommandTimeout default.
        /// </summary>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner) { Insert(inUCSDBConnectOwner, CommandTimeout); }
        /// <summary>
        /// InsertSQL sets the create and update times to now before the text is built. Those values
        /// stay on the object even when the row count is not exactly one and SQLNonQueryException
        /// is thrown.
        /// </summary>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int resulteffect = cmd.ExecuteNonQuery();
                if (resulteffect != 1)
                    throw new SQLNonQueryException("Insert Error : UpCount=" + resulteffect.ToString());
            }
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner) { Insert(inUCSDBTransactionOwner, CommandTimeout); }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int resulteffect = cmd.ExecuteNonQuery();
                if (resulteffect != 1)
                    throw new SQLNonQueryException("Insert Error : UpCount=" + resulteffect.ToString());
            }
        }

        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount) { Update(inUCSDBConnectOwner, inUpCount, CommandTimeout); }
        /// <summary>
        /// The counter and update time are saved before UpdateSQL changes them, so a failed write
        /// leaves the object as it was. Example: the object was loaded with counter 4, UpdateSQL
        /// moves it to 5 and writes WHERE S21903 = 4. If another writer has already moved the row
        /// to 5, no row is affected, the counter goes back to 4 and the exception is raised.
        /// </summary>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            Int32 UpCountBackup = m_UpdateCount;
            // The backup is a new UTCDateTime built from the current value, not the reference held
            // in m_UpdateTime.
            UTCDateTime UpdateTimeBackup = new UTCDateTime(m_UpdateTime.DateTime);

            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    Int32 resulteffect = cmd.ExecuteNonQuery();
                    if (resulteffect != 1)
                    {
                        m_UpdateCount = UpCountBackup;
                        m_UpdateTime = UpdateTimeBackup;
                        throw new SQLNonQueryException("Update Error : UpCount=" + resulteffect.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = UpCountBackup;
                m_UpdateTime = UpdateTimeBackup;
                throw;
            }
        }
        /// <summary>
        /// Expects the row to still hold the counter this object carries, which is the one it was
        /// loaded with or last wrote successfully.
        /// </summary>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner) { Update(inUCSDBConnectOwner, m_UpdateCount); }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount) { Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout); }
        /// <summary>
        /// Same steps as the connection version, but the statement runs inside the caller's
        /// transaction. If that transaction is later rolled back, the incremented counter and new
        /// update time on the object are not reverted.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            Int32 UpCountBackup = m_UpdateCount;
            UTCDateTime UpdateTimeBackup = new UTCDateTime(m_UpdateTime.DateTime);

            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    Int32 resulteffect = cmd.ExecuteNonQuery();
                    if (resulteffect != 1)
                    {
                        m_UpdateCount = UpCountBackup;
                        m_UpdateTime = UpdateTimeBackup;
                        throw new SQLNonQueryException("Update Error : UpCount=" + resulteffect.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = UpCountBackup;
                m_UpdateTime = UpdateTimeBackup;
                throw;
            }
        }
        /// <summary>
        /// Uses the held counter as the expected value and the inherited CommandTimeout.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner) { Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout); }

        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount) { Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout); }
        /// <summary>
        /// Deletes only when both the key and the counter match, so a row changed since it was read
        /// is left in place and the zero row count raises SQLNonQueryException. The object's fields
        /// are not changed.
        /// </summary>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand("Delete from S21T where S21000 = " + DBControl.SetDBString(m_NodePriceJunctionID) + " and S21903 = " + DBControl.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                Int32 resulteffect = cmd.ExecuteNonQuery();
                if (resulteffect != 1)
                    throw new SQLNonQueryException("Delete Error : UpCount=" + resulteffect.ToString());
            }
        }
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner) { Delete(inUCSDBConnectOwner, m_UpdateCount); }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount) { Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout); }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand("Delete from S21T where S21000 = " + DBControl.SetDBString(m_NodePriceJunctionID) + " and S21903 = " + DBControl.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                Int32 resulteffect = cmd.ExecuteNonQuery();
                if (resulteffect != 1)
                    throw new SQLNonQueryException("Delete Error : UpCount=" + resulteffect.ToString());
            }
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner) { Delete(inUCSDBTransactionOwner, m_UpdateCount); }

        /// <summary>
        /// A new record has a fresh key, default settings and an open service window.
        /// </summary>
        public TBLNodePriceJunction() { ClearRecord(); }
        /// <summary>
        /// Builds the object from the reader's current row, so the caller must already have
        /// advanced the reader with Read.
        /// </summary>
        public TBLNodePriceJunction(SqlDataReader inSqlReader) { SetRecord(inSqlReader); }

        /// <summary>
        /// Sets m_CreateTime to now and copies the same instant into m_UpdateTime, so both columns
        /// of a new row start equal. The counter is written as held, which is 0 for an object built
        /// by the parameterless constructor.
        /// </summary>
        private string InsertSQL()
        {
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;

            return "insert into S21T (S21000,S21001,S21003,S21101,S21102,S21901,S21902,S21903) values (" +
                DBControl.SetDBString(m_NodePriceJunctionID) + "," + DBControl.SetDBString(m_NodeID) + "," + DBControl.SetDBString(Information) + "," +
                DBControl.SetDBUTCDateTime(m_ServiceStartTime) + "," + DBControl.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                DBControl.SetDBUTCDateTime(m_CreateTime) + "," + DBControl.SetDBUTCDateTime(m_UpdateTime) + "," + DBControl.SetDBInt(m_UpdateCount) + ")";
        }

        /// <summary>
        /// Increments the counter and stamps the update time before the text is built. SET writes
        /// the new counter while WHERE checks inUpCount. Example: with counter 7 and inUpCount 7,
        /// the text has S21903=8 ... WHERE ... S21903 = 7. S21901 is rewritten with the create time
        /// the object holds.
        /// </summary>
        private string UpdateSQL(Int32 inUpCount)
        {
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;

            //10.60 追加
            return "UPDATE S21T SET " +
                "S21001=" + DBControl.SetDBString(m_NodeID) + "," +
                "S21003=" + DBControl.SetDBString(Information) + "," +
                "S21101=" + DBControl.SetDBUTCDateTime(m_ServiceStartTime) + "," +
                "S21102=" + DBControl.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                "S21901=" + DBControl.SetDBUTCDateTime(m_CreateTime) + "," +
                "S21902=" + DBControl.SetDBUTCDateTime(m_UpdateTime) + "," +
                "S21903=" + DBControl.SetDBInt(m_UpdateCount) +
                " WHERE S21000 = " + DBControl.SetDBString(m_NodePriceJunctionID) +
                " and   S21903 = " + DBControl.SetDBInt(inUpCount);
        }

        /// <summary>
        /// Defaults for a new record.
        /// </summary>
        private void ClearRecord()
        {
            m_NodePriceJunctionID = GUID.GetGUID();
            m_NodeID = String.Empty;
            m_StatisticsLimitDays = 0;
            m_EndpointWatchMaxNumber = 0;
            m_AllowAPIWatch = false;
            AllowAgentResource = true;                          //10.94
            AllowAgentProcess = true;                           //10.94
            AllowAgentLog = true;                               //10.94
            // EndpointWatchMaxNumber was set to 0 two lines above, so the ping, HTTP and TCP port
            // limits also start at 0.
            PingWatchMaxNumber = EndpointWatchMaxNumber;        //10.94
            HttpWatchMaxNumber = EndpointWatchMaxNumber;        //10.94
            TCPPortWatchMaxNumber = m_EndpointWatchMaxNumber;
            AllowPhoneCall = true;                              //10.94
            // The service window runs from UTCDateTime.MinDateTime to UTCDateTime.MaxDateTime
            // until a caller narrows it.
            m_ServiceStartTime = UTCDateTime.MinDateTime;
            m_ServiceEndTime = UTCDateTime.MaxDateTime;
            // Both timestamps hold InitialDateTime until the object is inserted or loaded.
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }
        /// <summary>
        /// S21003 goes through the Information setter rather than a field, so the packed settings
        /// are unpacked into their separate properties during the load.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_NodePriceJunctionID = DBControl.GetDBString(inSqlReader["S21000"]);
            m_NodeID = DBControl.GetDBString(inSqlReader["S21001"]);
            this.Information = DBControl.GetDBString(inSqlReader["S21003"]);
            m_ServiceStartTime = DBControl.GetDBUTCDateTime(inSqlReader["S21101"]);
            m_ServiceEndTime = DBControl.GetDBUTCDateTime(inSqlReader["S21102"]);
            m_CreateTime = DBControl.GetDBUTCDateTime(inSqlReader["S21901"]);
            m_UpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["S21902"]);
            m_UpdateCount = DBControl.GetDBInt(inSqlReader["S21903"]);
        }

        public string NodePriceJunctionID { get { return m_NodePriceJunctionID; } }
        public string NodeID
        {
            get { return m_NodeID; }
            set { m_NodeID = value; }
        }
        /// <summary>
        /// Packs the settings into an eleven-slot BSTRX. Slot 0 is always empty, and slots 1 to 10
        /// must stay in the order the setter reads them. Boolean values are written as True or
        /// False, which Boolean.Parse reads back.
        /// </summary>
        private string Information
        {
            get
            {
                BSTRX bstr = new BSTRX(11);
                bstr[0] = String.Empty;
                bstr[1] = m_StatisticsLimitDays.ToString();
                bstr[2] = m_EndpointWatchMaxNumber.ToString();
                bstr[3] = m_AllowAPIWatch.ToString();
                bstr[4] = AllowAgentResource.ToString();
                bstr[5] = AllowAgentProcess.ToString();
                bstr[6] = AllowAgentLog.ToString();
                bstr[7] = PingWatchMaxNumber.ToString();
                bstr[8] = HttpWatchMaxNumber.ToString();
                bstr[9] = TCPPortWatchMaxNumber.ToString();
                bstr[10] = AllowPhoneCall.ToString();

                return bstr.Base64Extension;
            }
            // Unpacks the string that the getter packs.
            set
            {
                //LimitDaysとMaxNumberぐらいならいいかなーと思って。クラス１個作るほどでもないし
                if (value.Length == 0)
                {
                    // An empty stored value gives the same defaults as ClearRecord, including the
                    // three per-type limits of 0.
                    m_StatisticsLimitDays = 0;
                    m_EndpointWatchMaxNumber = 0;
                    m_AllowAPIWatch = false;
                    AllowAgentResource = true;                          //10.94
                    AllowAgentProcess = true;                           //10.94
                    AllowAgentLog = true;                               //10.94
                    PingWatchMaxNumber = EndpointWatchMaxNumber;        //10.94
                    HttpWatchMaxNumber = EndpointWatchMaxNumber;        //10.94
                    TCPPortWatchMaxNumber = m_EndpointWatchMaxNumber;
                    AllowPhoneCall = true;                              //10.94
                    return;
                }

                // Int32.Parse and Boolean.Parse throw FormatException on malformed slot text, so a
                // bad S21003 value makes loading that row fail.
                BSTRX bstr = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

                m_StatisticsLimitDays = Int32.Parse(bstr[1]);
                m_EndpointWatchMaxNumber = Int32.Parse(bstr[2]);
                m_AllowAPIWatch = Boolean.Parse(bstr[3]);
                // A stored value of four slots or fewer predates the per-type settings. The else
                // branch fills them with defaults and copies the endpoint limit just parsed into
                // the three per-type limits. Example: four slots with an endpoint limit of 5 give
                // Ping, Http and TCPPort limits of 5 each.
                if (bstr.Items.Length > 4)      //10.94
                {
                    AllowAgentResource = Boolean.Parse(bstr[4]);
                    AllowAgentProcess = Boolean.Parse(bstr[5]);
                    AllowAgentLog = Boolean.Parse(bstr[6]);
                    PingWatchMaxNumber = Int32.Parse(bstr[7]);
                    HttpWatchMaxNumber = Int32.Parse(bstr[8]);
                    TCPPortWatchMaxNumber = Int32.Parse(bstr[9]);
                    AllowPhoneCall = Boolean.Parse(bstr[10]);
                }
                else
                {
                    AllowAgentResource = true;
                    AllowAgentProcess = true;
                    AllowAgentLog = true;
                    PingWatchMaxNumber = EndpointWatchMaxNumber;
                    HttpWatchMaxNumber = EndpointWatchMaxNumber;
                    TCPPortWatchMaxNumber = m_EndpointWatchMaxNumber;
                    AllowPhoneCall = true;
                }
            }
        }
        public Int32 StatisticsLimitDays
        {
            get { return m_StatisticsLimitDays; }
            set { m_StatisticsLimitDays = value; }
        }
        public Int32 EndpointWatchMaxNumber
        {
            get { return m_EndpointWatchMaxNumber; }
            set { m_EndpointWatchMaxNumber = value; }
        }
        public Boolean AllowAPIWatch
        {
            get { return m_AllowAPIWatch; }
            set { m_AllowAPIWatch = value; }
        }
        /// <summary>
        /// These auto-properties have no column; they are saved only through Information, so a
        /// change reaches the table only on the next Insert or Update.
        /// </summary>
        public Boolean AllowAgentResource { get; set; } //10.94 
        public Boolean AllowAgentProcess { get; set; }  //10.94 
        public Boolean AllowAgentLog { get; set; }      //10.94 
        public Int32 PingWatchMaxNumber { get; set; }   //10.94 
        public Int32 HttpWatchMaxNumber { get; set; }   //10.94 
        public Int32 TCPPortWatchMaxNumber { get; set; }//10.94 
        public Boolean AllowPhoneCall { get; set; }     //10.94 

        public UTCDateTime ServiceStartTime
        {
            get { return m_ServiceStartTime; }
            set { m_ServiceStartTime = value; }
        }
        public UTCDateTime ServiceEndTime
        {
            get { return m_ServiceEndTime; }
            set { m_ServiceEndTime = value; }
        }
        /// <summary>
        /// Read-only to callers. These values change only on load, in InsertSQL and UpdateSQL, or
        /// through the restore in Update.
        /// </summary>
        public UTCDateTime CreateTime { get { return m_CreateTime; } }
        public UTCDateTime UpdateTime { get { return m_UpdateTime; } }
        public Int32 UpdateCount { get { return m_UpdateCount; } }

        /// <summary>
        /// Uses the inherited CommandTimeout default.
        /// </summary>
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctionPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return GetTBLNodePriceJunctionPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }

        /// <summary>
        /// inSelect, inRowNumber and inOffset are passed to PageControl.GetPageControlSelectString,
        /// and the text it returns is run as is. Each row read becomes one object through the
        /// reader constructor.
        /// </summary>
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctionPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
        {
            List<TBLNodePriceJunction> list = new List<TBLNodePriceJunction>();
            using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(new TBLNodePriceJunction(reader));
                    reader.NextResult();
                }
            }
            return list.ToArray();
        }
    }
}
