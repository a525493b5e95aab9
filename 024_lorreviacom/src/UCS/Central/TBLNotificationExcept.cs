/*
 * Maps rows of table A22T to objects and writes them back. The static Get methods run either a
 * caller-supplied select or a key lookup, and build one instance per reader row through SetRecord.
 * Insert, Update and Delete build SQL text from values formatted by the SetDB* extension methods,
 * and throw SQLNonQueryException unless exactly one row is affected. Update and Delete use
 * UpdateCount (column A22903) as an optimistic concurrency token in their WHERE clause. Column
 * A22101 has no property of its own: the Information property packs the name, the two flags and
 * the fields handled by SetToBSTRX/GetFromBSTRX into one Base64Extension string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary> 
    /// 通知エラー定義テーブル
    /// </summary>
    /// <param name="NotificationExceptID">通知エラー定義ID</param>
    /// <param name="NotificationExceptCD">通知エラー定義コード</param>
    /// <param name="IsEnable">有効</param>
    /// <param name="NotificationExceptName">通知先要件名称</param>
    /// <param name="CreateNotification">発生通知</param>
    /// <param name="SelectTag_DBString">選択対象情報</param>
    /// <param name="CreateTime">作成日時</param>
    /// <param name="UpdateTime">更新日時</param>
    /// <param name="UpdateCount">更新回数</param>
    public class TBLNotificationExcept : TBLNotificationBase
    {
        /// <summary>
        /// Key lookup on A22000. The {0} placeholder receives the key already formatted by
        /// SetDBString.
        /// </summary>
        private const string c_UniqueSelect =
            "Select * From A22T Where A22000 = {0}";

        /// <summary>
        /// UPDLOCK keeps an update lock on the row until the enclosing transaction ends, so only
        /// the transaction-owner overloads use this query.
        /// </summary>
        private const string c_UniqueSelectLock =
            "Select * From A22T with (UPDLOCK) Where A22000 = {0}";

        #region Select
        /// <summary>
        /// SetRecord reads every A22T column by name, so the caller's select must return all of
        /// them. The result is an empty array when nothing matches.
        /// </summary>
        public static TBLNotificationExcept[] GetTBLNotificationExcepts(
            string inSelect,
            UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLNotificationExcepts(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLNotificationExcept[] GetTBLNotificationExcepts(
            string inSelect,
            UCSDBConnectOwner inUCSDBConnectOwner,
            int inCommandTimeout)
        {
            return doGetTBLNotificationExcepts(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLNotificationExcept[] GetTBLNotificationExcepts(
            string inSelect,
            UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLNotificationExcepts(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLNotificationExcept[] GetTBLNotificationExcepts(
            string inSelect,
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            int inCommandTimeout)
        {
            return doGetTBLNotificationExcepts(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Reads every row into a list and returns it as an array. The using block closes the
        /// reader before the array is returned.
        /// </summary>
        private static TBLNotificationExcept[] doGetTBLNotificationExcepts(SqlCommand incmd)
        {
            List<TBLNotificationExcept> list =
                new List<TBLNotificationExcept>();
            using (SqlDataReader sr = incmd.ExecuteReader())
            {
                while (sr.Read())
                {
                    TBLNotificationExcept wT = new TBLNotificationExcept(sr);
                    list.Add(wT);
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Returns null when no row has the given key.
        /// </summary>
        public static TBLNotificationExcept GetTBLNotificationExcept(
            UCSDBConnectOwner inUCSDBConnectOwner,
            string inPrimaryKey)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(
                c_UniqueSelect, inPrimaryKey.SetDBString()), inUCSDBConnectOwner));
        }
        public static TBLNotificationExcept GetTBLNotificationExcept(
            UCSDBConnectOwner inUCSDBConnectOwner,
            string inPrimaryKey,
            int inCommandTimeout)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(
                c_UniqueSelect, inPrimaryKey.SetDBString()), inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLNotificationExcept GetTBLNotificationExcept(
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            string inPrimaryKey)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(
                c_UniqueSelect, inPrimaryKey.SetDBString()), inUCSDBTransactionOwner));
        }
        public static TBLNotificationExcept GetTBLNotificationExcept(
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            string inPrimaryKey,
            int inCommandTimeout)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(
                c_UniqueSelect, inPrimaryKey.SetDBString()), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Same lookup as GetTBLNotificationExcept, but the row stays locked for the rest of the
        /// transaction, so a following Update in that transaction sees no competing writer.
        /// </summary>
        public static TBLNotificationExcept GetTBLNotificationExceptWithLock(
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            string inPrimaryKey)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(
                c_UniqueSelectLock, inPrimaryKey.SetDBString()), inUCSDBTransactionOwner));
        }
        public static TBLNotificationExcept GetTBLNotificationExceptWithLock(
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            string inPrimaryKey,
            int inCommandTimeout)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(
                c_UniqueSelectLock, inPrimaryKey.SetDBString()), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Reads only the first row. Since A22000 is matched by equality, a key lookup is expected
        /// to return at most one row.
        /// </summary>
        private static TBLNotificationExcept doGetTBLNotificationExcept(SqlCommand incmd)
        {
            using (SqlDataReader sr = incmd.ExecuteReader())
            {
                // If either the row check or the first Read fails, the method returns null rather
                // than throwing.
                if (!sr.HasRows) return null;
                if (!sr.Read()) return null;
                TBLNotificationExcept wT = new TBLNotificationExcept(sr);
                return wT;
            }
        }
        #endregion
        #region Insert, Update, Delete
        /// <summary>
        /// Uses the shared default TBLBaseOwner.CommandTimeout.
        /// </summary>
        public void Insert(
            UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout);
        }
        public void Insert(
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            int inCommandTimeout)
        {
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                // Any count other than 1 is treated as failure. For example, a 0 from the database
                // raises "Insert Error : UpCount=0".
                int weffectcount = cmd.ExecuteNonQuery();
                if (weffectcount != 1)
                    throw new SQLNonQueryException(
                        "Insert Error : UpCount=" + weffectcount.ToString());
            }
        }
        /// <summary>
        /// Side effect: CreateTime and UpdateTime are set to the current time before the SQL text
        /// is built. These new values stay on the object even if the insert later fails.
        /// UpdateCount is inserted as it stands, which is 0 for an object made by the parameterless
        /// constructor.
        /// </summary>
        private string InsertSQL()
        {
            CreateTime = UTCDateTime.NowDateTime;
            // UTCDateTime must be a reference type for this assignment through a property to
            // compile. The line changes the value inside the existing UpdateTime object so that
            // both stored timestamps are the same instant.
            UpdateTime.DateTime = CreateTime.DateTime;
            return "insert into A22T (" +
                "A22000," +
                "A22001," +
                "A22002," +
                "A22101," +
                "A22801," +
                "A22802," +
                "A22803," +
                "A22851," +
                "A22901," +
                "A22902," +
                "A22903) values (" +
                NotificationExceptID.SetDBString() + "," +
                NotificationExceptCD.SetDBString() + "," +
                IsEnable.SetDBBoolString() + "," +
                Information.SetDBString() + "," +
                UseServiceEndTime.SetDBBoolString() + "," +
                ServiceStartTime.SetDBUTCDateTime() + "," +
                ServiceEndTime.SetDBUTCDateTime() + "," +
                SelectTag_DBString.SetDBBase64ExtensionString_Null() + "," +
                CreateTime.SetDBUTCDateTime() + "," +
                UpdateTime.SetDBUTCDateTime() + "," +
                UpdateCount.SetDBInt() + ")";
        }
        /// <summary>
        /// Expects the row to still carry this object's current UpdateCount.
        /// </summary>
        public void Update(
            UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, UpdateCount, TBLBaseOwner.CommandTimeout);
        }
        public void Update(
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }
        /// <summary>
        /// Example: an object read with UpdateCount 3 is written with A22903=4 WHERE A22903 = 3. If
        /// another writer has already moved the row to 4, no row matches, the exception is thrown,
        /// and UpdateCount goes back to 3.
        /// </summary>
        public void Update(
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            int inUpCount,
            int inCommandTimeout)
        {
            // Snapshot taken before UpdateSQL increments the count and replaces the time, so that
            // a failed update leaves the object as it was.
            int wUpdatecount = UpdateCount;
            // A separate UTCDateTime instance, so the value kept for restoring does not follow
            // later changes to the object held in UpdateTime.
            UTCDateTime wUpdateTime = new UTCDateTime(UpdateTime.DateTime);
            try
            {
                using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int weffectcount = cmd.ExecuteNonQuery();
                    if (weffectcount != 1)
                    {
                        UpdateCount = wUpdatecount;
                        UpdateTime = wUpdateTime;
                        throw new SQLNonQueryException(
                            "Update Error : UpCount=" + weffectcount.ToString());
                    }
                }
            }
            catch
            {
                // Also covers errors raised by GetSQLCommand or ExecuteNonQuery. The bare throw
                // rethrows the original exception.
                UpdateCount = wUpdatecount;
                UpdateTime = wUpdateTime;
                throw;
            }
        }
        /// <summary>
        /// Increments UpdateCount and stamps UpdateTime before building the text, so the new values
        /// are what gets written. The WHERE clause still matches the old count through inUpCount.
        /// CreateTime is written back unchanged.
        /// </summary>
        private string UpdateSQL(
            int inUpCount)
        {
            UpdateCount += 1;
            UpdateTime = UTCDateTime.NowDateTime;
            return "UPDATE A22T SET " +
                "A22001=" + NotificationExceptCD.SetDBString() + "," +
                "A22002=" + IsEnable.SetDBBoolString() + "," +
                "A22101=" + Information.SetDBString() + "," +
                "A22801=" + UseServiceEndTime.SetDBBoolString() + "," +
                "A22802=" + ServiceStartTime.SetDBUTCDateTime() + "," +
                "A22803=" + ServiceEndTime.SetDBUTCDateTime() + "," +
                "A22851=" + SelectTag_DBString.SetDBBase64ExtensionString_Null() + "," +
                "A22901=" + CreateTime.SetDBUTCDateTime() + "," +
                "A22902=" + UpdateTime.SetDBUTCDateTime() + "," +
                "A22903=" + UpdateCount.SetDBInt() +
                " WHERE A22000 = " + NotificationExceptID.SetDBString() +
                " and   A22903 = " + inUpCount.SetDBInt();
        }
        /// <summary>
        /// Removes the row only if its A22903 still equals this object's UpdateCount. The object's
        /// own fields are not changed.
        /// </summary>
        public void Delete(
            UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }
        public void Delete(
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }
        public void Delete(
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            int inUpCount,
            int inCommandTimeout)
        {
            using (
                SqlCommand cmd = TBLBaseOwner.GetSQLCommand(
                    "Delete from A22T WHERE A22000 = " + NotificationExceptID.SetDBString() +
                    " and A22903 = " + inUpCount.SetDBInt(),
                    inUCSDBTransactionOwner, inCommandTimeout))
            {
                // A 0 here means the id is gone or the count has changed since the row was read.
                int weffectcount = cmd.ExecuteNonQuery();
                if (weffectcount != 1)
                    throw new SQLNonQueryException(
                        "Delete Error : UpCount=" + weffectcount.ToString());
            }
        }
        #endregion
        /// <summary>
        /// A new record gets a fresh GUID as its key, so Insert can be called without setting an
        /// id.
        /// </summary>
        public TBLNotificationExcept()
        {
            ClearRecord();
        }
        public TBLNotificationExcept(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }
        #region DBControl
        /// <summary>
        /// Defaults for a record not yet stored: enabled, CreateNotification true, no select tag,
        /// initial timestamps and count 0.
        /// </summary>
        private void ClearRecord()
        {
            NotificationExceptID = GUID.GetGUID();
            NotificationExceptCD = string.Empty;
            IsEnable = true;
            NotificationExceptName = string.Empty;
            CreateNotification = true;
            SelectTag_DBString = null;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // Each field is read by column name. A22101 goes through the Information setter, which
            // unpacks the name and flags.
            NotificationExceptID = inSqlReader["A22000"].GetDBString();
            NotificationExceptCD = inSqlReader["A22001"].GetDBString();
            IsEnable = inSqlReader["A22002"].GetDBBoolString();
            Information = inSqlReader["A22101"].GetDBString();
            UseServiceEndTime = inSqlReader["A22801"].GetDBBoolString();
            ServiceStartTime = inSqlReader["A22802"].GetDBUTCDateTime();
            ServiceEndTime = inSqlReader["A22803"].GetDBUTCDateTime();
            SelectTag_DBString = inSqlReader["A22851"].GetDBBase64ExtensionString_Null(null);
            CreateTime = inSqlReader["A22901"].GetDBUTCDateTime();
            UpdateTime = inSqlReader["A22902"].GetDBUTCDateTime();
            UpdateCount = inSqlReader["A22903"].GetDBInt();
        }
        #endregion
        #region Property
        /// <summary>
        /// The private setter means the key changes only in ClearRecord or SetRecord. Update and
        /// Delete use it to find the row.
        /// </summary>
        public string NotificationExceptID { get; private set; }
        public string NotificationExceptCD { get; set; }
        public bool IsEnable { get; set; }
        public UTCDateTime CreateTime { get; private set; }
        public UTCDateTime UpdateTime { get; private set; }
        /// <summary>
        /// Concurrency token: Update raises it by one, and Update and Delete compare it against
        /// A22903.
        /// </summary>
        public int UpdateCount { get; private set; }
        #endregion
        #region Extension
        /// <summary>
        /// Builds a 35-slot BSTRX: slot 0 holds the name, SetToBSTRX fills its own slots, slot 33
        /// holds BodySlimText and slot 34 holds CreateNotification. The whole thing is encoded as
        /// one Base64Extension string for column A22101.
        /// </summary>
        private string Information
        {
            get
            {
                BSTRX bstrX = new BSTRX(35);
                bstrX[0] = NotificationExceptName;
                SetToBSTRX(bstrX);
                // bool.ToString yields "True" or "False", which bool.Parse in the setter reads
                // back.
                bstrX[33] = BodySlimText.ToString();
                bstrX[34] = CreateNotification.ToString();
                return bstrX.Base64Extension;
            }
            set
            {
                // Decodes a stored string into its items. Slots that are absent fall back to
                // defaults below.
                BSTRX bstrX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                NotificationExceptName = bstrX[0];
                GetFromBSTRX(bstrX);
                // Length above 33 means index 33 exists. With only 33 items, BodySlimText becomes
                // false and CreateNotification becomes true. bool.Parse throws on text that is
                // neither true nor false.
                if (bstrX.Items.Length > 33)
                    BodySlimText = bool.Parse(bstrX[33]);
                else
                    BodySlimText = false;
                if (bstrX.Items.Length > 34)
                    CreateNotification = bool.Parse(bstrX[34]);
                else
                    CreateNotification = true;
            }
        }
        /// <summary>
        /// Kept in slot 0 of the packed Information column, not in a column of its own.
        /// </summary>
        public string NotificationExceptName { get; set; }
        /// <summary>
        /// Kept in slot 34 of the packed Information string. It defaults to true when that slot is
        /// absent.
        /// </summary>
        public bool CreateNotification { get; set; }
        #endregion
    }
}
