/*
 * Maps rows of table C13T to objects and back. It offers static selects on a connection or
 * transaction owner, a locked single-row select, and Insert, Update and Delete that treat any
 * affected-row count other than one as a failure. Update and Delete use column C13903 as an
 * optimistic concurrency counter. MailAddress, MailDestination and Remarks have no columns of
 * their own: the private Information property packs them into the single C13101 value with BSTRX
 * when writing, and unpacks them when a row is loaded. A sorted variant of the multi-row select
 * orders the results by destination and then by address.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// MailNotificationOnDemandテーブルを扱います。
    /// </summary>
    public class TBLMailNotificationOnDemand : TBLBaseOwner
    {
        /// <summary>
        /// 単一レコードを取得する固有の抽出条件文です。
        /// </summary>
        private const string c_UniqueSelect = "Select * From C13T Where C13000 = {0}";

        /// <summary>
        /// 単一レコードを取得する固有の抽出条件文です。(ロック付き)
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From C13T with (UPDLOCK) Where C13000 = {0}";

        //========================================================================
        // SQL抽出
        //========================================================================

        #region SQL抽出

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを取得します。
        /// </summary>
        /// <param name="inSelect">複数レコードを取得するSQL文を設定します。</param>
        /// <param name="inUCSDBConnectOwner">UTCDBConnectOwner</param>
        /// <returns>MailNotificationOnDemand列</returns>
        public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The select must return every column SetRecord reads, C13000 to C13903. C13101 must
            // also hold text that the Information setter can unpack, or loading throws.
            return doGetTBLMailNotificationOnDemands(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを取得します。
        /// </summary>
        /// <param name="inSelect">複数レコードを取得するSQL文を設定します。</param>
        /// <param name="inUCSDBConnectOwner">UTCDBConnectOwner</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationOnDemand列</returns>
        public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // Same as above, with the command timeout passed on to GetSQLCommand.
            return doGetTBLMailNotificationOnDemands(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを取得します。 (トランザクション)
        /// </summary>
        /// <param name="inSelect">複数レコードを取得するSQL文を設定します。</param>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <returns>MailNotificationOnDemand列</returns>
        public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Builds the command through GetSQLCommand's transaction-owner overload.
            return doGetTBLMailNotificationOnDemands(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを取得します。 (トランザクション)
        /// </summary>
        /// <param name="inSelect">複数レコードを取得するSQL文を設定します。</param>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationOnDemand列</returns>
        public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // Transaction-owner variant with an explicit command timeout.
            return doGetTBLMailNotificationOnDemands(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// SqlCommandからMailNotificationOnDemandテーブルのデータを取得します。
        /// </summary>
        /// <param name="incmd"> SqlCommand</param>
        /// <returns> MailNotificationOnDemand列</returns>
        private static TBLMailNotificationOnDemand[] doGetTBLMailNotificationOnDemands(SqlCommand incmd)
        {
            var TBLMailNotificationOnDemands = new System.Collections.Generic.List<TBLMailNotificationOnDemand>();

            // The using block disposes the reader after the last row, or when a row's constructor
            // throws.
            using (var sqlreader = incmd.ExecuteReader())
            {
                // Every row becomes a new instance. An empty result yields an empty array, not
                // null.
                while (sqlreader.Read())
                {
                    var _TBLMailNotificationOnDemand = new TBLMailNotificationOnDemand(sqlreader);
                    TBLMailNotificationOnDemands.Add(_TBLMailNotificationOnDemand);
                }
            }
            return TBLMailNotificationOnDemands.ToArray();
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを取得します。
        /// </summary>
        /// <param name="inSelect">複数レコードを取得するSQL文を設定します。</param>
        /// <param name="inUCSDBConnectOwner">UTCDBConnectOwner</param>
        /// <returns>MailNotificationOnDemand列</returns>
        public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands_Sort(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Loads rows the same way as doGetTBLMailNotificationOnDemands, but only through a
            // connection owner with the default timeout, and then sorts them in memory.
            var TBLMailNotificationOnDemands = new System.Collections.Generic.List<TBLMailNotificationOnDemand>();

            using (var sqlreader = GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader())
            {
                while (sqlreader.Read())
                {
                    var _TBLMailNotificationOnDemand = new TBLMailNotificationOnDemand(sqlreader);
                    TBLMailNotificationOnDemands.Add(_TBLMailNotificationOnDemand);
                }
            }

            // The sort runs after all rows are read, so Compare decides the final order whatever
            // ORDER BY inSelect has. List.Sort is not stable, so entries that Compare treats as
            // equal can come out in any order.
            TBLMailNotificationOnDemands.Sort(Compare);

            return TBLMailNotificationOnDemands.ToArray();
        }

        /// <summary>
        /// ソート並び順を提供します。
        /// </summary>
        /// <param name="inX">TBLMailNotificationOnDemand</param>
        /// <param name="inY">TBLMailNotificationOnDemand</param>
        /// <returns>並び順</returns>
        public static int Compare(TBLMailNotificationOnDemand inX, TBLMailNotificationOnDemand inY)
        {
            // Orders first by the integer value of MailDestination, ascending. Example:
            // destinations with values 0 and 2 give 0 - 2 = -2, so the value-0 entry comes first.
            if (inX.MailDestination != inY.MailDestination) return ((int)inX.MailDestination - (int)inY.MailDestination);
            // Within one destination, addresses are compared with ignoreCase true. "Abc" and "abc"
            // compare equal, and "abd" sorts after both.
            return (string.Compare(inX.MailAddress, inY.MailAddress, true));
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを1件だけ取得します。
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UTCDBConnectOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <returns>MailNotificationOnDemand</returns>
        public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemand(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // The key is formatted by DBTableSQLBase.SetDBString, as InsertSQL does for C13000, so
            // lookups match stored keys. The result is null when no row matches.
            return (doGetTBLMailNotificationOnDemand(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner)));
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを1件だけ取得します。
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UTCDBConnectOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationOnDemand</returns>
        public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemand(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            // Same lookup with an explicit command timeout.
            return (doGetTBLMailNotificationOnDemand(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout)));
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを1件だけ取得します。 (トランザクション)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <returns>MailNotificationOnDemand</returns>
        public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemand(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            // Same lookup, run through the transaction owner.
            return (doGetTBLMailNotificationOnDemand(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)));
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを1件だけ取得します。 (トランザクション)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationOnDemand</returns>
        public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemand(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            // Transaction-owner lookup with an explicit command timeout.
            return (doGetTBLMailNotificationOnDemand(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)));
        }



        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを1件だけ取得します。 (トランザクション/ ロック付き)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <returns>MailNotificationOnDemand</returns>
        public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemandWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            // UPDLOCK makes SQL Server take an update lock on the read row and keep it until the
            // caller's transaction ends. Another transaction requesting that lock waits in the
            // meantime.
            return (doGetTBLMailNotificationOnDemand(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)));
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルのデータを1件だけ取得します。 (トランザクション/ ロック付き)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationOnDemand</returns>
        public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemandWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            // Locked read with an explicit command timeout.
            return (doGetTBLMailNotificationOnDemand(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)));
        }

        /// <summary>
        /// SqlCommandからMailNotificationOnDemandテーブルのデータを1件だけ取得します。
        /// </summary>
        /// <param name="incmd"> SqlCommand</param>
        /// <returns>MailNotificationOnDemand</returns>
        private static TBLMailNotificationOnDemand doGetTBLMailNotificationOnDemand(SqlCommand incmd)
        {
            using (var sqlreader = incmd.ExecuteReader())
            {
                // An empty result returns null before Read. With several matching rows only the
                // first is turned into an object.
                if (sqlreader.HasRows == false) return (null);

                if (sqlreader.Read() == false) return (null);

                return new TBLMailNotificationOnDemand(sqlreader);
            }
        }

        #endregion SQL抽出

        #region SQL更新

        /// <summary>
        /// MailNotificationOnDemandテーブルにデータを書き込みます。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Falls back to the inherited CommandTimeout.
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルにデータを書き込みます。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // Building the text stamps the times on this object and reads Information, which packs
            // the current MailAddress, MailDestination and Remarks. The stamps stay even if the
            // insert fails.
            using (var cmdUpdate = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                var count = cmdUpdate.ExecuteNonQuery();
                // Any count other than 1 raises SQLNonQueryException, with the count in its
                // message.
                if (count != 1)
                    throw (new SQLNonQueryException("Insert Error : UpCount=" + count.ToString()));
            }
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルに書き込むSQL文を生成します。
        /// </summary>
        /// <returns>INSERT SQL文</returns>
        private string InsertSQL()
        {
            // CreateTime gets the current time and UpdateTime is given the same DateTime, so both
            // columns hold one instant on a new row.
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;

            // Values must follow the column order: C13000 key, C13001 MailNotificationID, C13002
            // IsEnable via SetDBBoolString, C13101 the packed Information text, C13901 and C13902
            // the times, and C13903 the counter.
            return ("insert into C13T (" +
             "C13000" +
             ",C13001" +
             ",C13002" +
             ",C13101" +
             ",C13901" +
             ",C13902" +
             ",C13903" +
             ") values (" +
             DBTableSQLBase.SetDBString(MailNotificationOnDemandID) +
             "," + DBTableSQLBase.SetDBString(MailNotificationID) +
             "," + DBTableSQLBase.SetDBBoolString(IsEnable) +
             "," + DBTableSQLBase.SetDBString(Information) +
             "," + DBTableSQLBase.SetDBUTCDateTime(CreateTime) +
             "," + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) +
             "," + DBTableSQLBase.SetDBInt(UpdateCount) +
             ")");
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルを更新します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Expects the stored C13903 to equal this object's own counter.
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルを更新します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inUpCount">更新カウンタにします。</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            // Lets the caller supply the expected counter. The new value written is still
            // UpdateCount plus one.
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルを更新します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inUpCount">更新カウンタにします。</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Saves the counter and a separate copy of the update time, because UpdateSQL changes
            // both before the command executes.
            int wkUpdateCount = UpdateCount;
            UTCDateTime wkUpdateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                // UpdateSQL runs while the command is created, so the counter is already one
                // higher when ExecuteNonQuery runs.
                using (var cmdUpdate = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int count = cmdUpdate.ExecuteNonQuery();
                    // Zero rows means the key is gone or C13903 has moved on. Example: two copies
                    // of a row loaded with counter 0, where one updates it to 1. The other copy's
                    // WHERE C13903 = 0 then matches nothing, so it is reset to 0 and throws.
                    if (count != 1)
                    {
                        UpdateCount = wkUpdateCount;     // 今回更新で進めてしまったカウンタを戻す。
                        UpdateTime = wkUpdateTime;
                        throw (new SQLNonQueryException("Update Error : UpCount=" + count.ToString()));
                    }
                }
            }
            catch
            {
                // Every exception path, including the throw just above, puts the saved counter and
                // time back before rethrowing. The caller can then reload, or retry with the same
                // object.
                UpdateCount = wkUpdateCount;     // 今回更新で進めてしまったカウンタを戻す。
                UpdateTime = wkUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルを更新する文を生成します。
        /// </summary>
        /// <param name="inUpCount">更新カウンタ</param>
        /// <returns>UPDATE SQL文</returns>
        private string UpdateSQL(int inUpCount)
        {
            // Increments before the text is built, so the SET carries the new counter and the
            // WHERE the expected one. Example: UpdateCount 2 and inUpCount 2 produce C13903=3 in
            // the SET and C13903 = 2 in the WHERE.
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;

            // Information is packed again from the three current properties on every update.
            // C13000 is not in the SET, so the key never changes.
            return ("UPDATE C13T SET C13001"
                + "=" + DBTableSQLBase.SetDBString(MailNotificationID) + ",C13002"
                + "=" + DBTableSQLBase.SetDBBoolString(IsEnable) + ",C13101"
                + "=" + DBTableSQLBase.SetDBString(Information) + ",C13901"
                + "=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + ",C13902"
                + "=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + ",C13903"
                + "=" + DBTableSQLBase.SetDBInt(UpdateCount)
                + " WHERE C13000 = " + DBTableSQLBase.SetDBString(MailNotificationOnDemandID)
                + " and   C13903 = " + DBTableSQLBase.SetDBInt(inUpCount));
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルを削除します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the current UpdateCount as the expected stored counter.
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルを削除します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inUpCount">更新カウンタにします。</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// MailNotificationOnDemandテーブルを削除します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inUpCount">更新カウンタにします。</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Removes the row only when the key and the counter both match. Nothing on the object
            // is changed, whatever the outcome.
            using (var cmdUpdate = GetSQLCommand("Delete from C13T" +
                 " WHERE C13000 = " + DBTableSQLBase.SetDBString(MailNotificationOnDemandID) +
                 " and C13903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int count = cmdUpdate.ExecuteNonQuery();
                // A stale counter or a missing row gives 0 and throws.
                if (count != 1) throw (new SQLNonQueryException("Delete Error : UpCount=" + count.ToString()));
            }
        }

        #endregion SQL更新

        //========================================================================
        // メソッド
        //========================================================================

        #region メソッド

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public TBLMailNotificationOnDemand()
        {
            // A fresh object gets a new GUID key, so its Insert adds a new row.
            ClearRecord();
        }

        /// <summary>
        /// SqlDataReaderのレコードを読み込みコンストラクタです。
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLMailNotificationOnDemand(SqlDataReader inSqlReader)
        {
            // The reader has to be on a row already. The private readers call Read first.
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// クラスを初期化します。
        /// </summary>
        private void ClearRecord()
        {
            // The key has a private setter, so after this only SetRecord can replace it.
            MailNotificationOnDemandID = GUID.GetGUID();
            MailNotificationID = string.Empty;
            // The three packed values are set directly, not through Information. IsEnable starts
            // true and the destination starts at To.
            IsEnable = true;
            MailAddress = string.Empty;
            MailDestination = OnDemandDestinationCode.To;
            Remarks = string.Empty;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }

        /// <summary>
        /// SqlDataReaderのレコードを設定します。
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            MailNotificationOnDemandID = DBSQLControl.GetDBString(inSqlReader["C13000"]);
            MailNotificationID = DBSQLControl.GetDBString(inSqlReader["C13001"]);
            // GetDBBoolString is the reading counterpart of the SetDBBoolString used on write.
            IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["C13002"]);
            // Assigning Information runs its setter, which fills MailAddress, MailDestination and
            // Remarks. A C13101 value whose second part int.Parse cannot read makes loading throw.
            Information = DBSQLControl.GetDBString(inSqlReader["C13101"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C13901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C13902"]);
            // Becomes the expected counter for the next parameterless Update or Delete.
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C13903"]);
        }

        #endregion メソッド

        //========================================================================
        // プロパティ
        //========================================================================

        #region プロパティ

        /// <summary>
        /// MailNotificationOnDemandIDを取得、設定します。
        /// </summary>
        public string MailNotificationOnDemandID
        {
            get;
            // Set only by ClearRecord and SetRecord, and used as the key in the Update and Delete
            // WHERE clauses.
            private set;
        }

        /// <summary>
        /// MailNotificationIDを取得、設定します。
        /// </summary>
        public string MailNotificationID
        {
            get;
            set;
        }

        /// <summary>
        /// IsEnableを取得、設定します。
        /// </summary>
        public bool IsEnable
        {
            get;
            set;
        }

        /// <summary>
        /// CreateTimeを取得、設定します。
        /// </summary>
        public UTCDateTime CreateTime
        {
            get;
            // Stamped by InsertSQL or filled by loading and clearing.
            private set;
        }

        /// <summary>
        /// UpdateTimeを取得、設定します。
        /// </summary>
        public UTCDateTime UpdateTime
        {
            get;
            // Moved forward by UpdateSQL and put back by Update when the write fails.
            private set;
        }

        /// <summary>
        /// UpdateCountを取得、設定します。
        /// </summary>
        public int UpdateCount
        {
            get;
            // Incremented by UpdateSQL, restored on failure, and compared with C13903 by Update
            // and Delete.
            private set;
        }

        /// <summary>
        /// Informationを取得、設定します。
        /// </summary>
        private string Information
        {
            get
            {
                // Packs three values into one BSTRX: slot 0 the address, slot 1 the destination as
                // integer text, and slot 2 the remarks. Example: a destination whose integer value
                // is 1 is stored as "1" in slot 1.
                var wkbstr = new BSTRX(3);
                wkbstr[0] = MailAddress;
                wkbstr[1] = ((int)MailDestination).ToString();
                wkbstr[2] = Remarks;
                return (wkbstr.Base64Extension);
            }
            set
            {
                // Reverses the getter by reading the value in the Base64Extension style. The slot
                // order here and in the getter must match, or fields load into the wrong
                // properties.
                var wkbstr = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                MailAddress = wkbstr[0];
                // The integer is cast to OnDemandDestinationCode with no range check.
                MailDestination = (OnDemandDestinationCode)(int.Parse(wkbstr[1]));
                Remarks = wkbstr[2];
            }
        }

        /// <summary>
        /// MailAddressを取得、設定します。
        /// </summary>
        public string MailAddress
        {
            // Not a column of its own: stored inside C13101 through Information, and used by
            // Compare as the second sort key.
            get;
            set;
        }

        /// <summary>
        /// MailDestinationを取得、設定します。
        /// </summary>
        public OnDemandDestinationCode MailDestination
        {
            // Stored in slot 1 of C13101. Its integer value is the first sort key in Compare.
            get;
            set;
        }

        /// <summary>
        /// Remarksを取得、設定します。
        /// </summary>
        public string Remarks
        {
            // Stored in slot 2 of C13101.
            get;
            set;
        }

        #endregion プロパティ
    }
}
