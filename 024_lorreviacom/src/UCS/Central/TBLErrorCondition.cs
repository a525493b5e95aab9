/*
 * Maps rows of table A11T to error-condition objects and writes them back. On reads, column A11101
 * picks which derived type is built. Reads can run on a connection owner or a transaction owner,
 * with an optional timeout. Insert, update and delete need a transaction owner and require exactly
 * one affected row; update and delete also match on the A11903 counter so a stale copy changes
 * nothing. Before building insert or update SQL or encoding, the object calls a callback set
 * through SetCallBack so that the condition value is current. The NodeID and SelectTags setters
 * remember earlier values, so that after a write TBLDefineUp.UpdateDefineUp can be called for both
 * the old and the new node and tags.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Relies on the base class for GetSQLCommand, CommandTimeout, SelectTags and
    /// SelectTag_DBString. All SQL here is built as text through the DBTableSQLBase helpers.
    /// </summary>
    public class TBLErrorCondition : TBLBaseOwner_SelectTags
    {
        #region SQL
        /// <summary>
        /// Single-row lookup by key column A11000; {0} is filled with the key passed through
        /// DBTableSQLBase.SetDBString.
        /// </summary>
        private const string c_UniqueSelect = "Select * From A11T Where A11000 = {0}";

        /// <summary>
        /// Same lookup with an UPDLOCK hint, so the row stays locked until the surrounding
        /// transaction ends; it is used only by the transaction-owner overloads.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From A11T with (UPDLOCK) Where A11000 = {0}";

        #endregion SQL

        #region Table

        /// <summary>
        /// Set only through SetCallBack and invoked with no null check by InsertSQL, UpdateSQL and
        /// the EncodeString getter, so it must be set before any of them run or the call throws
        /// NullReferenceException.
        /// </summary>
        private CallBackMethod m_GetErrorConditionValue;
        private string m_ErrorConditionID;
        private string m_NodeID;
        private bool m_IsEnable;
        private ErrorConditionTypeCode m_ErrorConditionType;
        private string m_ErrorConditionValue;
        private bool m_IsStartupRecord;
        /// <summary>
        /// Start and end of the service window, set at minute precision by the setters further
        /// down; the end defaults to UTCDateTime.MaxDateTime.
        /// </summary>
        private UTCDateTime m_ServiceStartTime;
        private UTCDateTime m_ServiceEndTime;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Optimistic concurrency counter stored in A11903: UpdateSQL raises it by one, and Update
        /// and Delete match the row on the expected value.
        /// </summary>
        private int m_UpdateCount;

        /// <summary>
        /// The caller supplies the whole SELECT text; its result must contain every column read by
        /// DB2Object and the constructors of the derived types.
        /// </summary>
        public static TBLErrorCondition[] GetTBLErrorConditions(
                string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLErrorConditions(GetSQLCommand(
                        inSelect, inUCSDBConnectOwner));
        }

        public static TBLErrorCondition[] GetTBLErrorConditions(
                string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLErrorConditions(GetSQLCommand(
                        inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLErrorCondition[] GetTBLErrorConditions(
                string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLErrorConditions(GetSQLCommand(
                        inSelect, inUCSDBTransactionOwner));
        }

        public static TBLErrorCondition[] GetTBLErrorConditions(
                string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLErrorConditions(GetSQLCommand(
                        inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Builds one object per row in reader order. An empty result gives an empty array, not
        /// null. The reader is disposed when the loop ends or throws.
        /// </summary>
        private static TBLErrorCondition[] doGetTBLErrorConditions(SqlCommand incmd)
        {
            List<TBLErrorCondition> tbls = new List<TBLErrorCondition>();
            TBLErrorCondition tbl;

            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    tbl = DB2Object(reader);
                    tbls.Add(tbl);
                }
            }

            return tbls.ToArray();
        }

        /// <summary>
        /// Reads A11101 first to pick the concrete type, then hands the same reader row to that
        /// type's constructor. For example, a row whose A11101 holds the Http code becomes a
        /// TBLErrorCondition_Http.
        /// </summary>
        private static TBLErrorCondition DB2Object(SqlDataReader inSqlReader)
        {
            ErrorConditionTypeCode errorconditiontype =
                    (ErrorConditionTypeCode)DBSQLControl.GetDBInt(
                        inSqlReader["A11101"]);

            switch (errorconditiontype)
            {
                case ErrorConditionTypeCode.Ping:
                    return new TBLErrorCondition_Ping(inSqlReader);

                case ErrorConditionTypeCode.Http:
                    return new TBLErrorCondition_Http(inSqlReader);

                case ErrorConditionTypeCode.TCPPort:
                    return new TBLErrorCondition_TCPPort(inSqlReader);

                case ErrorConditionTypeCode.EventLog:
                    return new TBLErrorCondition_EventLog(inSqlReader);

                case ErrorConditionTypeCode.TextLog:
                    return new TBLErrorCondition_TextLog(inSqlReader);

                case ErrorConditionTypeCode.Process:
                    return new TBLErrorCondition_Process(inSqlReader);

                case ErrorConditionTypeCode.CPUBusy:
                    return new TBLErrorCondition_CPUBusy(inSqlReader);

                case ErrorConditionTypeCode.PhysicalMemory:
                    return new TBLErrorCondition_PhysicalMemory(inSqlReader);

                case ErrorConditionTypeCode.VirtualMemory:
                    return new TBLErrorCondition_VirtualMemory(inSqlReader);

                case ErrorConditionTypeCode.DiskBusy:
                    return new TBLErrorCondition_DiskBusy(inSqlReader);

                case ErrorConditionTypeCode.DiskSpace:
                    return new TBLErrorCondition_DiskSpace(inSqlReader);

                case ErrorConditionTypeCode.DBSpace:
                    return new TBLErrorCondition_DBSpace(inSqlReader);

                case ErrorConditionTypeCode.Custom:
                    return new TBLErrorCondition_Custom(inSqlReader);
            }

            // Reached for any A11101 value that matches none of the cases above, so one such row
            // makes a whole multi-row read fail.
            throw new DBUserException("TBLErrorCondition ErrorConditionType Error");
        }

        /// <summary>
        /// Returns null when no row has this key rather than throwing.
        /// </summary>
        public static TBLErrorCondition GetTBLErrorCondition(
                UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLErrorCondition(GetSQLCommand(
                        String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                        inUCSDBConnectOwner));
        }

        public static TBLErrorCondition GetTBLErrorCondition(
                UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLErrorCondition(GetSQLCommand(
                        String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                        inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLErrorCondition GetTBLErrorCondition(
                UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLErrorCondition(GetSQLCommand(
                        String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                        inUCSDBTransactionOwner));
        }

        public static TBLErrorCondition GetTBLErrorCondition(
                UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLErrorCondition(GetSQLCommand(
                        String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                        inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Offered only with a transaction owner because the UPDLOCK lasts only as long as the
        /// transaction holding it.
        /// </summary>
        public static TBLErrorCondition GetTBLErrorConditionWithLock(
                UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLErrorCondition(GetSQLCommand(
                        String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
                        inUCSDBTransactionOwner));
        }

        public static TBLErrorCondition GetTBLErrorConditionWithLock(
                UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLErrorCondition(GetSQLCommand(
                        String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
                        inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads at most the first row. Both the HasRows and the Read check lead to null on an
        /// empty result.
        /// </summary>
        private static TBLErrorCondition doGetTBLErrorCondition(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                if (!reader.HasRows) return null;
                if (!reader.Read()) return null;

                return DB2Object(reader);
            }
        }

        /// <summary>
        /// Uses the base CommandTimeout as the default.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// The define-up call runs only after the insert has affected exactly one row, inside the
        /// same transaction. The before-values are cleared afterwards because a new row has no
        /// earlier node or tags to report.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upcount = cmd.ExecuteNonQuery();

                // Any count other than 1 throws here, so TBLDefineUp is not touched.
                if (upcount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString());
                }
            }

            //  DefineUp
            TBLDefineUp.UpdateDefineUp(
                    NodeID, SelectTags,
                    inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorCondition);

            doClearBefore();
        }

        /// <summary>
        /// Runs the callback first so m_ErrorConditionValue is current, then sets the create and
        /// update times to the same instant. m_UpdateCount is written as it stands, which is 0 for
        /// objects from the constructors here.
        /// </summary>
        private string InsertSQL()
        {
            //  CallBack
            m_GetErrorConditionValue();

            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;

            return "insert into A11T " +
                        "(A11000,A11001,A11002,A11101,A11201,A11301,A11802,A11803,A11851,A11901,A11902,A11903) values (" +
                        DBTableSQLBase.SetDBString(m_ErrorConditionID) + "," +
                        DBTableSQLBase.SetDBString(m_NodeID) + "," +
                        DBTableSQLBase.SetDBBoolString(m_IsEnable) + "," +
                        ((int)m_ErrorConditionType).ToString() + "," +
                        DBTableSQLBase.SetDBString(m_ErrorConditionValue) + "," +
                        DBTableSQLBase.SetDBBoolString(m_IsStartupRecord) + "," +
                        DBTableSQLBase.SetDBUTCDateTime(m_ServiceStartTime) + "," +
                        DBTableSQLBase.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                        DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) + "," +
                        DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                        DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                        DBTableSQLBase.SetDBInt(m_UpdateCount) +
                    ")";
        }

        /// <summary>
        /// Uses the in-memory m_UpdateCount as the expected counter, so this succeeds only if no
        /// one else has updated the row since it was read.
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
        /// UpdateSQL changes m_UpdateCount and m_UpdateTime before the SQL runs. Both are saved
        /// first and put back on every failure path, so the object still matches the stored row and
        /// can be retried. Example: the count is 4, UpdateSQL makes it 5 and filters on A11903 = 4;
        /// if another writer already moved the row to 5, zero rows change, the count returns to 4
        /// and SQLNonQueryException is thrown.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int   backupcount = m_UpdateCount;
            // The backup is a separate UTCDateTime built from the current DateTime, so replacing
            // m_UpdateTime in UpdateSQL does not alter it.
            UTCDateTime backuptime = new UTCDateTime(m_UpdateTime.DateTime);

            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int upcount = cmd.ExecuteNonQuery();

                    if (upcount != 1)
                    {
                        // Restored here before throwing. The catch below would restore the same
                        // values again.
                        m_UpdateCount = backupcount;
                        m_UpdateTime = backuptime;

                        throw new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString());
                    }
                }

                //  DefineUp
                if (doCheckBeforeUpdate())
                {
                    // If only one of node or tags changed, the missing before-value is filled from
                    // the current one. Example: NodeID changed from N1 to N2 with tags unchanged;
                    // define-up runs for N1 with the current tags, then below for N2 with the same
                    // tags.
                    if (m_BeforeNodeID == null) m_BeforeNodeID = NodeID;
                    if (m_BeforeSelectTags == null) m_BeforeSelectTags = SelectTags;

                    TBLDefineUp.UpdateDefineUp(
                            m_BeforeNodeID, m_BeforeSelectTags,
                            inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorCondition);

                    // Cleared so that a later Update does not report the old node or tags again.
                    doClearBefore();
                }

                //  DefineUp
                TBLDefineUp.UpdateDefineUp(
                        NodeID, SelectTags,
                        inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorCondition);
            }
            catch
            {
                // Also covers failures raised by ExecuteNonQuery or TBLDefineUp after the SQL was
                // built, not only the zero-row case.
                m_UpdateCount = backupcount;
                m_UpdateTime = backuptime;

                throw;
            }
        }

        /// <summary>
        /// Sets every column except the key A11000. The WHERE clause pairs the key with the
        /// expected counter inUpCount, while the SET writes the counter already raised by one.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            //  CallBack
            m_GetErrorConditionValue();

            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE A11T SET " +
                        "A11001=" + DBTableSQLBase.SetDBString(m_NodeID) + "," +
                        "A11002=" + DBTableSQLBase.SetDBBoolString(m_IsEnable) + "," +
                        "A11101=" + ((int)m_ErrorConditionType).ToString() + "," +
                        "A11201=" + DBTableSQLBase.SetDBString(m_ErrorConditionValue) + "," +
                        "A11301=" + DBTableSQLBase.SetDBBoolString(m_IsStartupRecord) + "," +
                        "A11802=" + DBTableSQLBase.SetDBUTCDateTime(m_ServiceStartTime) + "," +
                        "A11803=" + DBTableSQLBase.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                        "A11851=" + DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) + "," +
                        "A11901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                        "A11902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                        "A11903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
                    " WHERE " +
                        "A11000 = " + DBTableSQLBase.SetDBString(m_ErrorConditionID) + " and " +
                        "A11903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        /// <summary>
        /// Defaults the expected counter to the in-memory m_UpdateCount, as Update does. Delete
        /// does not run the callback.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Deletes only when key and counter both match and exactly one row goes. Define-up then
        /// runs for the current NodeID and SelectTags only, not for recorded before-values, and
        /// those values are then cleared.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            string sql = "Delete from A11T WHERE " +
                    "A11000 = " + DBTableSQLBase.SetDBString(m_ErrorConditionID) + " and " +
                    "A11903 = " + DBTableSQLBase.SetDBInt(inUpCount);

            using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upcount = cmd.ExecuteNonQuery();

                if (upcount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString());
                }
            }

            //  DefineUp
            TBLDefineUp.UpdateDefineUp(
                    NodeID, SelectTags,
                    inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorCondition);

            doClearBefore();
        }

        /// <summary>
        /// Leaves the ID empty and the type CPUBusy, and sets no callback, so the callback must be
        /// set before Insert, Update or reading EncodeString.
        /// </summary>
        public TBLErrorCondition()
        {
            m_ErrorConditionID = string.Empty;
            m_NodeID = string.Empty;
            m_IsEnable = true;
            m_ErrorConditionType = ErrorConditionTypeCode.CPUBusy;
            m_ErrorConditionValue = string.Empty;
            m_IsStartupRecord = false;
            // The start is the current local time cut to the minute; the end is the maximum value,
            // which EditServiceEndTime shows as Unlimited.
            SetServiceStartTime(UTCDateTime.NowLocalDateTime.DateTime);
            SetServiceEndTimeMaximum();
            SelectTag_DBString = null;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor, except that a new GUID becomes the ID
        /// and the type is taken from the argument.
        /// </summary>
        public TBLErrorCondition(ErrorConditionTypeCode inErrorConditionType)
        {
            ClearRecord(inErrorConditionType);
        }

        /// <summary>
        /// Loads every column from the current reader row; the before-values stay null, so no
        /// change is recorded yet.
        /// </summary>
        public TBLErrorCondition(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// Restores the 11 fields of EncodeString. SelectTags are not part of that string.
        /// </summary>
        public TBLErrorCondition(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }

        private void ClearRecord(ErrorConditionTypeCode inErrorConditionType)
        {
            m_ErrorConditionID = GUID.GetGUID();
            m_NodeID = string.Empty;
            m_IsEnable = true;
            m_ErrorConditionType = inErrorConditionType;
            m_ErrorConditionValue = string.Empty;
            m_IsStartupRecord = false;
            SetServiceStartTime(UTCDateTime.NowLocalDateTime.DateTime);
            SetServiceEndTimeMaximum();
            SelectTag_DBString = null;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }

        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_ErrorConditionID = DBSQLControl.GetDBString(inSqlReader["A11000"]);
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["A11001"]);
            m_IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["A11002"]);
            m_ErrorConditionType = (ErrorConditionTypeCode)DBSQLControl.GetDBInt(inSqlReader["A11101"]);
            m_ErrorConditionValue = DBSQLControl.GetDBString(inSqlReader["A11201"]);
            m_IsStartupRecord = DBSQLControl.GetDBBoolString(inSqlReader["A11301"]);
            m_ServiceStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A11802"]);
            m_ServiceEndTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A11803"]);
            // A11851 holds the select tags. The second argument is the value used when the column
            // is empty or null.
            SelectTag_DBString = DBSQLControl.GetDBBase64ExtensionString_Null(inSqlReader["A11851"], null);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A11901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A11902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["A11903"]);
        }

        /// <summary>
        /// Callers set this to a method that refreshes ErrorConditionValue before it is written or
        /// encoded.
        /// </summary>
        protected void SetCallBack(CallBackMethod inGetErrorConditionValue)
        {
            m_GetErrorConditionValue = inGetErrorConditionValue;
        }

        /// <summary>
        /// Positional format of 11 slots. The setter must read the slots in the same order the
        /// getter writes them. bool.Parse and Int32.Parse throw FormatException on bad text;
        /// bool.ToString writes True or False, which bool.Parse accepts back.
        /// </summary>
        public string EncodeString
        {
            set
            {
                BSTRX bastring = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

                m_ErrorConditionID = bastring[0];
                m_NodeID = bastring[1];
                m_IsEnable = bool.Parse(bastring[2]);
                m_ErrorConditionType = (ErrorConditionTypeCode)Int32.Parse(bastring[3]);
                m_ErrorConditionValue = bastring[4];
                m_IsStartupRecord = bool.Parse(bastring[5]);
                m_ServiceStartTime = new UTCDateTime(bastring[6]);
                m_ServiceEndTime = new UTCDateTime(bastring[7]);
                m_CreateTime = new UTCDateTime(bastring[8]);
                m_UpdateTime = new UTCDateTime(bastring[9]);
                m_UpdateCount = Int32.Parse(bastring[10]);
            }

            get
            {
                //  CallBack
                m_GetErrorConditionValue();

                // Slot count matches indexes 0 to 10 below. The times are saved with milliseconds
                // so a decoded copy keeps them.
                BSTRX bastring = new BSTRX(11);

                bastring[0] = m_ErrorConditionID;
                bastring[1] = m_NodeID;
                bastring[2] = m_IsEnable.ToString();
                bastring[3] = ((int)m_ErrorConditionType).ToString();
                bastring[4] = m_ErrorConditionValue;
                bastring[5] = m_IsStartupRecord.ToString();
                bastring[6] = m_ServiceStartTime.SaveDateTimeWithMillisec;
                bastring[7] = m_ServiceEndTime.SaveDateTimeWithMillisec;
                bastring[8] = m_CreateTime.SaveDateTimeWithMillisec;
                bastring[9] = m_UpdateTime.SaveDateTimeWithMillisec;
                bastring[10] = m_UpdateCount.ToString();

                return bastring.Base64Extension;
            }
        }

        public string ErrorConditionID
        {
            set { m_ErrorConditionID = value; }
            get { return m_ErrorConditionID; }
        }

        #region DefineUp Node SelectTag

        /// <summary>
        /// Null means no change since the last clear. A non-null value holds the node or tags as
        /// they were before the first change.
        /// </summary>
        private string m_BeforeNodeID;
        private string[] m_BeforeSelectTags;

        private void doClearBefore()
        {
            m_BeforeNodeID = null;
            m_BeforeSelectTags = null;
        }

        /// <summary>
        /// True when either the node or the tags changed since the last clear, which tells Update
        /// to also report the old combination.
        /// </summary>
        private bool doCheckBeforeUpdate()
        {
            if (m_BeforeNodeID != null) return true;
            if (m_BeforeSelectTags != null) return true;

            return false;
        }

        public string NodeID
        {
            set
            {
                // Only the first change is recorded. Example: setting A to B and then to C leaves
                // m_BeforeNodeID at A. Setting the same value records nothing.
                if (m_BeforeNodeID == null)
                {
                    if (m_NodeID != value) m_BeforeNodeID = m_NodeID;
                }

                m_NodeID = value;
            }

            get { return m_NodeID; }
        }

        public override string[] SelectTags
        {
            set
            {
                // Taken before the base setter runs, because the comparison below reads SelectTags
                // back after the assignment.
                string[] beforetags = SelectTags;

                base.SelectTags = value;

                if (m_BeforeSelectTags == null)
                {
                    // Compares against the value the base getter returns after storing, so the
                    // recorded old tags reflect what the base actually holds.
                    if (!CheckMethod.CompareStrings(beforetags, SelectTags, false))
                    {
                        m_BeforeSelectTags = beforetags;
                    }
                }
            }

            get { return base.SelectTags; }
        }

        #endregion DefineUp Node SelectTag

        public virtual bool IsEnable
        {
            set { m_IsEnable = value; }
            get { return m_IsEnable; }
        }

        public ErrorConditionTypeCode ErrorConditionType
        {
            get { return m_ErrorConditionType; }
        }

        protected string ErrorConditionValue
        {
            set { m_ErrorConditionValue = value; }
            get { return m_ErrorConditionValue; }
        }

        public bool IsStartupRecord
        {
            set { m_IsStartupRecord = value; }
            get { return m_IsStartupRecord; }
        }

        public UTCDateTime ServiceStartTime
        {
            get { return m_ServiceStartTime; }
        }

        /// <summary>
        /// Only year through minute of the input are used, so seconds and finer parts of the input
        /// are dropped. The true argument, per the trailing comment, marks the text as local time.
        /// </summary>
        public void SetServiceStartTime(DateTime inLocalDateTime)
        {
            m_ServiceStartTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000") +
                                                 inLocalDateTime.Month.ToString("00") +
                                                 inLocalDateTime.Day.ToString("00") +
                                                 inLocalDateTime.Hour.ToString("00") +
                                                 inLocalDateTime.Minute.ToString("00") +
                                                 "00000", true);   // Local              
        }

        public string EditServiceStartTime()
        {
            return m_ServiceStartTime.ToDisplayLocalDateTime();
        }

        public UTCDateTime ServiceEndTime
        {
            get { return m_ServiceEndTime; }
        }

        /// <summary>
        /// Same minute cut as SetServiceStartTime but with suffix 59999 instead of 00000, so for
        /// the same minute the end text sorts after the start text.
        /// </summary>
        public void SetServiceEndTime(DateTime inLocalDateTime)
        {
            m_ServiceEndTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000") +
                                               inLocalDateTime.Month.ToString("00") +
                                               inLocalDateTime.Day.ToString("00") +
                                               inLocalDateTime.Hour.ToString("00") +
                                               inLocalDateTime.Minute.ToString("00") +
                                               "59999", true);   // Local              
        }

        public void SetServiceEndTimeMaximum()
        {
            m_ServiceEndTime = UTCDateTime.MaxDateTime;
        }

        /// <summary>
        /// Compares DateTime values with UTCDateTime.MaxDateTime, so an end set through
        /// SetServiceEndTimeMaximum displays as Unlimited.
        /// </summary>
        public string EditServiceEndTime()
        {
            if (m_ServiceEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
            {
                return "Unlimited";
            }
            else
            {
                return m_ServiceEndTime.ToDisplayLocalDateTime();
            }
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

        #endregion Table

        public ErrorConditionLevelCode ErrorConditionLevel
        {
            get { return doGetErrorConditionLevel(NodeID, SelectTags); }
        }

        /// <summary>
        /// A non-empty node always gives Node, whatever the tags. With no node, an empty tag array
        /// gives Owner and any tags give Tag.
        /// </summary>
        private static ErrorConditionLevelCode doGetErrorConditionLevel(string inNodeID, string[] inSelectTags)
        {
            if (String.IsNullOrEmpty(inNodeID))
            {
                if (inSelectTags.Length == 0)
                {
                    return ErrorConditionLevelCode.Owner;
                }
                else
                {
                    return ErrorConditionLevelCode.Tag;
                }
            }
            else
            {
                return ErrorConditionLevelCode.Node;
            }
        }

        #region 入れ子Class

        public enum ErrorConditionLevelCode
        {
            Node = 100,

            Tag = 200,

            Owner = 900
        }

        #endregion 入れ子Class

        /// <summary>
        /// Takes no arguments and returns nothing; the callback reports its result by setting
        /// ErrorConditionValue.
        /// </summary>
        protected delegate void CallBackMethod();
    }
}
