/*
 * Maps rows of table Z41T to objects and writes them back. The static getters build a SqlCommand
 * through the base class's GetSQLCommand, from either a connection object or a transaction object,
 * and pass it to doGetTBLMORelays or doGetTBLMORelay. Those read rows into instances through
 * SetRecord. Insert, Update and Delete build SQL text from the instance's properties and throw
 * SQLNonQueryException unless exactly one row is affected. Update and Delete match both the key
 * column Z41000 and the update-count column Z41903, so a row whose count has moved on since it was
 * read is left alone. Update raises UpdateCount and refreshes UpdateTime in memory before
 * executing, and puts both back if the statement fails.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System.Data.SqlClient;


namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Z41T(MO中継テーブル)へINSERT/UPDATE/DELETEするためのクラスです。
    /// </summary>
    public class TBLMORelay : TBLBaseCommon
    {
        /// <summary>
        /// Single-row lookup by the key column Z41000; {0} receives the key as returned by
        /// DBTableSQLBase.SetDBString, and the template adds no quotes around it.
        /// </summary>
        private const string c_UniqueSelect = "Select * From Z41T Where Z41000 = {0}";
        /// <summary>
        /// Same lookup with the SQL Server UPDLOCK hint, so the row read takes an update lock that
        /// lasts until the surrounding transaction ends. Only the GetTBLMORelayWithLock overloads,
        /// which take a transaction object, use it.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From Z41T with (UPDLOCK) Where Z41000 = {0}";

        #region スタティック・メソッド

        /// <summary>
        /// DBから「MO中継テーブル」のレコードを取得するSelect文から、新しい TBLMORelay クラスインスタンス配列を作成します。
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        /// <returns>TBLMORelay クラスインスタンス配列</returns>
        public static TBLMORelay[] GetTBLMORelays(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Runs the caller's Select text unchanged. Each returned row must contain every column
            // SetRecord reads (Z41000, Z41101, Z41201, Z41901, Z41902, Z41903), or reading that
            // column by name fails while the instance is built.
            return doGetTBLMORelays(GetSQLCommand(inSelect, inUCSDBConnectCommon));
        }

        /// <summary>
        /// DBから「MO中継テーブル」のレコードを取得するSelect文から、新しい TBLMORelay クラスインスタンス配列を作成します。
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        /// <returns>TBLMORelay クラスインスタンス配列</returns>
        public static TBLMORelay[] GetTBLMORelays(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            // Same as the overload above, with the timeout in seconds handed to GetSQLCommand
            // instead of the default.
            return doGetTBLMORelays(GetSQLCommand(inSelect, inUCSDBConnectCommon, inCommandTimeout));
        }

        /// <summary>
        /// DBアクセスのトランザクション処理のロジックを利用して、DBから「MO中継テーブル」のレコードを取得するSelect文から、
        /// 新しい TBLMORelay クラスインスタンス配列を作成します。
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <returns>TBLMORelay クラスインスタンス配列</returns>
        public static TBLMORelay[] GetTBLMORelays(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Builds the command from the transaction object rather than a connection; the rest of
            // the path through doGetTBLMORelays is identical.
            return doGetTBLMORelays(GetSQLCommand(inSelect, inUCSDBTransactionCommon));
        }

        /// <summary>
        /// DBアクセスのトランザクション処理のロジックを利用して、DBから「MO中継テーブル」のレコードを取得するSelect文から、
        /// 新しい TBLMORelay クラスインスタンス配列を作成します。
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        /// <returns>TBLMORelay クラスインスタンス配列</returns>
        public static TBLMORelay[] GetTBLMORelays(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            return doGetTBLMORelays(GetSQLCommand(inSelect, inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// Shared by all four GetTBLMORelays overloads. It builds one instance per row in the order
        /// the reader delivers them. A query with no rows gives an empty array, never null.
        /// </summary>
        private static TBLMORelay[] doGetTBLMORelays(SqlCommand incmd)
        {
            List<TBLMORelay> tblmorelaylist = new List<TBLMORelay>();
            // The using block disposes the reader once all rows are copied, even if building an
            // instance throws partway through.
            using (SqlDataReader rdr = incmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    // The constructor copies the current row's values into properties at once, so
                    // each instance stays usable after the reader advances and closes.
                    TBLMORelay tblmorelay = new TBLMORelay(rdr);
                    tblmorelaylist.Add(tblmorelay);
                }
            }

            // The list only collects rows while their count is unknown; callers receive a
            // fixed-size array.
            return tblmorelaylist.ToArray();
        }


        /// <summary>
        /// DBから「MO中継テーブル」のレコードを取得し、新しい TBLMORelay クラスインスタンスを作成します。
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <returns>TBLMORelay クラスのインスタンス</returns>
        public static TBLMORelay GetTBLMORelay(UCSDBConnectCommon inUCSDBConnectCommon,
                                        string inPrimaryKey)
        {
            // The key is formatted into c_UniqueSelect; if no row matches, doGetTBLMORelay returns
            // null rather than throwing.
            return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectCommon));
        }

        /// <summary>
        /// DBから「MO中継テーブル」のレコードを取得し、新しい TBLMORelay クラスインスタンスを作成します。
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        /// <returns>TBLMORelay クラスのインスタンス</returns>
        public static TBLMORelay GetTBLMORelay(UCSDBConnectCommon inUCSDBConnectCommon,
                                        string inPrimaryKey, int inCommandTimeout)
        {
            // Identical to the lookup above except for the explicit command timeout.
            return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectCommon, inCommandTimeout));
        }

        /// <summary>
        /// DBから「MO中継テーブル」のレコードを取得し、新しい TBLMORelay クラスインスタンスを作成します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <returns>TBLMORelay クラスのインスタンス</returns>
        public static TBLMORelay GetTBLMORelay(UCSDBTransactionCommon inUCSDBTransactionCommon,
                                        string inPrimaryKey)
        {
            // Plain read through the transaction object, without the lock hint; compare
            // GetTBLMORelayWithLock.
            return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon));
        }

        /// <summary>
        /// DBアクセスのトランザクション処理のロジックを利用して、DBから「MO中継テーブル」のレコードを取得し、
        /// 新しい TBLMORelay クラスインスタンスを作成します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        /// <returns>TBLMORelay クラスのインスタンス</returns>
        public static TBLMORelay GetTBLMORelay(UCSDBTransactionCommon inUCSDBTransactionCommon,
                                        string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// DBから「MO中継テーブル」のレコードを取得し、新しい TBLMORelay クラスインスタンスを作成します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <returns>TBLMORelay クラスのインスタンス</returns>
        public static TBLMORelay GetTBLMORelayWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon,
                                        string inPrimaryKey)
        {
            // Uses the UPDLOCK template. Reading through this method and then calling Update or
            // Delete on the same transaction keeps other sessions from taking an update lock on
            // that row in between.
            return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon));
        }

        /// <summary>
        /// DBアクセスのトランザクション処理のロジックを利用して、DBから「MO中継テーブル」のレコードを取得し、
        /// 新しい TBLMORelay クラスインスタンスを作成します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        /// <returns>TBLMORelay クラスのインスタンス</returns>
        public static TBLMORelay GetTBLMORelayWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon,
                                        string inPrimaryKey, int inCommandTimeout)
        {
            // Same locked read with an explicit command timeout in seconds.
            return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// Returns the first row as an instance, or null when the query yields nothing; any further
        /// rows are ignored. Under the key templates at most one row is expected.
        /// </summary>
        private static TBLMORelay doGetTBLMORelay(SqlCommand incmd)
        {
            using (SqlDataReader sqlreader = incmd.ExecuteReader())
            {
                // An empty result returns null here; Read would also return false in that case,
                // giving the same null.
                if (!sqlreader.HasRows)
                    return null;

                if (!sqlreader.Read())
                    return null;

                // Returning inside the using block still disposes the reader, after the
                // constructor has copied the row.
                return new TBLMORelay(sqlreader);
            }
        }

        #endregion

        #region パブリック・メソッド(Insert/Update/Delete)

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのInsert文を発行します。
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Falls back to the inherited CommandTimeout value.
            Insert(inUCSDBConnectCommon, CommandTimeout);
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのInsert文を発行します。
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            // InsertSQL is evaluated before the command runs and stamps CreateTime and UpdateTime
            // on this instance as a side effect. Those stamps stay in place even when the insert
            // then fails.
            using (SqlCommand sqlCommand = GetSQLCommand(InsertSQL(), inUCSDBConnectCommon, inCommandTimeout))
            {
                
                // Any affected-row count other than 1 is a failure; for example, 0 raises
                // SQLNonQueryException with the message "Insert Error : UpCount=0". Errors raised
                // by the database itself come out of ExecuteNonQuery as exceptions before this
                // check.
                int upCnt = sqlCommand.ExecuteNonQuery();
                if (upCnt != 1)
                    throw new SQLNonQueryException("Insert Error : UpCount=" + upCnt.ToString());
            }
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのInsert文を発行します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Falls back to the inherited CommandTimeout value.
            Insert(inUCSDBTransactionCommon, CommandTimeout);
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのInsert文を発行します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            // Same insert as the connection overload, executed through the transaction object.
            using (SqlCommand sqlCommand = GetSQLCommand(InsertSQL(), inUCSDBTransactionCommon, inCommandTimeout))
            {

                int upCnt = sqlCommand.ExecuteNonQuery();
                if (upCnt != 1)
                    throw new SQLNonQueryException("Insert Error : UpCount=" + upCnt.ToString());
            }
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのUpdate文を発行します。
        /// <para>同時アクセス対策として、更新前にUpCountのチェックを行います。</para>
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        /// <param name="inUpCount">同時アクセス対策に指定するアップカウント値</param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            // Passes the caller's expected count through; the row changes only if its Z41903 still
            // equals inUpCount.
            Update(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのUpdate文を発行します。
        /// <para>同時アクセス対策として、更新前にUpCountのチェックを行います。</para>
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        /// <param name="inUpCount">同時アクセス対策に指定するアップカウント値</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            // Snapshot taken before UpdateSQL alters UpdateCount and UpdateTime, so the instance
            // can be put back if the row is not updated. UpdateTime is copied into a new
            // UTCDateTime rather than kept as a reference, so an in-place change to the original
            // object (as InsertSQL makes through UpdateTime.DateTime) cannot alter the snapshot.
            int orgUpCount = UpdateCount;
            UTCDateTime orgUpTime = new UTCDateTime(UpdateTime.DateTime);
            try
            {
                // UpdateSQL runs here, adding one to UpdateCount and setting UpdateTime to now.
                // Example: a row read with count 3 and inUpCount 3 gives SET Z41903=4 WHERE Z41903
                // = 3. If another writer has already made it 4, nothing matches.
                using (SqlCommand sqlCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectCommon, inCommandTimeout))
                {
                    int upCnt = sqlCommand.ExecuteNonQuery();
                    // Zero rows means the key no longer exists or its stored count differs from
                    // inUpCount.
                    if (upCnt != 1)
                    {
                        // Puts the instance back to the values it had before UpdateSQL, so it
                        // still matches the unchanged row and a retry sends the original count.
                        UpdateCount = orgUpCount;
                        UpdateTime = orgUpTime;

                        throw new SQLNonQueryException("Update Error : UpCount=" + upCnt.ToString());
                    }
                }
            }
            catch
            {
                // Restores the snapshot on any exception, including a database error or timeout
                // from ExecuteNonQuery and the SQLNonQueryException above. The bare throw then
                // rethrows it with its original stack.
                UpdateCount = orgUpCount;
                UpdateTime = orgUpTime;
                throw;
            }
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのUpdate文を発行します。
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Uses the count held by this instance: the value read from the row, or the one left
            // by the last successful Update.
            Update(inUCSDBConnectCommon, UpdateCount);
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのUpdate文を発行します。
        /// <para>同時アクセス対策として、更新前にUpCountのチェックを行います。</para>
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inUpCount">同時アクセス対策に指定するアップカウント値</param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            // Falls back to the inherited CommandTimeout value.
            Update(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのUpdate文を発行します。
        /// <para>同時アクセス対策として、更新前にUpCountのチェックを行います。</para>
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inUpCount">同時アクセス対策に指定するアップカウント値</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            // Snapshot for rollback of the in-memory values, as in the connection overload.
            int orgUpCount = UpdateCount;
            UTCDateTime orgUpTime = new UTCDateTime(UpdateTime.DateTime);
            try
            {
                // UpdateSQL increments UpdateCount and stamps UpdateTime before the command is
                // built, so the snapshot above is what failure restores.
                using (SqlCommand sqlCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionCommon, inCommandTimeout))
                {
                    int upCnt = sqlCommand.ExecuteNonQuery();
                    // A row count other than 1 means the key is gone or the count in Z41903 has
                    // moved on.
                    if (upCnt != 1)
                    {
                        // Restores the instance so it matches the unchanged row.
                        UpdateCount = orgUpCount;
                        UpdateTime = orgUpTime;

                        throw new SQLNonQueryException("Update Error : UpCount=" + upCnt.ToString());
                    }
                }
            }
            catch
            {
                // Restores on every exception before rethrowing, so no failed Update leaves the
                // instance advanced.
                UpdateCount = orgUpCount;
                UpdateTime = orgUpTime;
                throw;
            }
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのUpdate文を発行します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Calls the three-argument overload directly with this instance's UpdateCount and the
            // default timeout.
            Update(inUCSDBTransactionCommon, UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのDelete文を発行します。
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        /// <param name="inUpCount">SQLのWhere句に指定するアップカウント値</param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            // Falls back to the inherited CommandTimeout value.
            Delete(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのDelete文を発行します。
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        /// <param name="inUpCount">SQLのWhere句に指定するアップカウント値</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            // Deletes only when both the key and the update count match. Unlike Update, it does
            // not change UpdateCount or UpdateTime on the instance. For example, an inUpCount of 2
            // against a stored 3 deletes nothing and throws.
            using (SqlCommand sqlCommand = GetSQLCommand("Delete from Z41T where Z41000 = " +
                                                DBTableSQLBase.SetDBString(MOKeyword) + " and Z41903 = " +
                                                DBTableSQLBase.SetDBInt(inUpCount)
                                                , inUCSDBConnectCommon, inCommandTimeout))
            {
                // Exactly one row must be removed; 0 covers both a missing key and a count
                // mismatch, which this check cannot tell apart.
                int deleteCnt = sqlCommand.ExecuteNonQuery();
                if (deleteCnt != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + deleteCnt.ToString());
                }
            }
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのDelete文を発行します。
        /// <para>同時アクセス対策として、WHERE句にはアップカウントの値をチェックする条件も指定します。</para>
        /// </summary>
        /// <param name="inUCSDBConnectCommon">データベースへの接続ロジック</param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Uses the instance's own UpdateCount, so the delete fails if the row was updated
            // elsewhere after this instance was read or last updated.
            Delete(inUCSDBConnectCommon, UpdateCount);
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのDelete文を発行します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inUpCount">SQLのWhere句に指定するアップカウント値</param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            // Falls back to the inherited CommandTimeout value.
            Delete(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのDelete文を発行します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        /// <param name="inUpCount">SQLのWhere句に指定するアップカウント値</param>
        /// <param name="inCommandTimeout">DBアクセスのタイムアウト時間として設定する秒数</param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            // Same conditional delete as the connection overload, run through the transaction
            // object.
            using (SqlCommand sqlCommand = GetSQLCommand("Delete from Z41T where Z41000 = " +
                                                DBTableSQLBase.SetDBString(MOKeyword) + " and Z41903 = " +
                                                DBTableSQLBase.SetDBInt(inUpCount)
                                                , inUCSDBTransactionCommon, inCommandTimeout))
            {
                // Any count other than 1 raises SQLNonQueryException and leaves the instance
                // unchanged.
                int deleteCnt = sqlCommand.ExecuteNonQuery();
                if (deleteCnt != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + deleteCnt.ToString());
                }
            }
        }

        /// <summary>
        /// 「MO中継テーブル」に対して、SQLのDelete文を発行します。
        /// <para>同時アクセス対策として、WHERE句にはアップカウントの値をチェックする条件も指定します。</para>
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBアクセスのトランザクション処理を行うロジック</param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Uses the instance's own UpdateCount as the expected value in the WHERE clause.
            Delete(inUCSDBTransactionCommon, UpdateCount);
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しい TBLMORelay クラスのインスタンスを初期化します。
        /// </summary>
        public TBLMORelay()
        {
            // Sets every column property to an empty string, InitialDateTime or 0. m_OwnerID stays
            // null, so OwnerID is looked up on first access.
            ClearRecord();
        }

        /// <summary>
        /// SqlDataReaderクラスを指定して、新しい TBLMORelay クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader クラス</param>
        public TBLMORelay(SqlDataReader inSqlReader)
        {
            // Reads the reader's current row, so the caller must already have called Read and had
            // it return true.
            SetRecord(inSqlReader);
        }

        #endregion

        #region プライベート・メソッド

        /// <summary>
        /// Stamps CreateTime with the current time and copies its DateTime into the existing
        /// UpdateTime object, so both columns get the same instant. UpdateCount is written as it
        /// stands, so a newly constructed instance inserts 0.
        /// </summary>
        private string InsertSQL()
        {
            CreateTime = UTCDateTime.NowDateTime;
            // Assigns through UpdateTime's own object instead of pointing it at CreateTime's, so
            // the two properties remain separate objects.
            UpdateTime.DateTime = CreateTime.DateTime;

            return "insert into Z41T (Z41000,Z41101,Z41201,Z41901,Z41902,Z41903) values (" +
                DBTableSQLBase.SetDBString(MOKeyword) + "," +
                DBTableSQLBase.SetDBString(OwnerCD) + "," +
                DBTableSQLBase.SetDBString(NodeID) + "," +
                DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                DBTableSQLBase.SetDBInt(UpdateCount) + ")";
        }

        /// <summary>
        /// Increments UpdateCount and sets UpdateTime before building the text, so the SET clause
        /// carries the new count and the WHERE clause carries inUpCount. The key Z41000 is never
        /// part of the SET list, and CreateTime is written back with its current value.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            UpdateCount += 1;
            UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE Z41T SET " +
                "Z41101=" + DBTableSQLBase.SetDBString(OwnerCD) + "," +
                "Z41201=" + DBTableSQLBase.SetDBString(NodeID) + "," +
                "Z41901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                "Z41902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                "Z41903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
                " WHERE Z41000 = " + DBTableSQLBase.SetDBString(MOKeyword) +
                " and   Z41903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        /// <summary>
        /// Default values for a record not yet read from or written to the table.
        /// </summary>
        private void ClearRecord()
        {
            MOKeyword = string.Empty;
            OwnerCD = string.Empty;
            NodeID = string.Empty;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }

        /// <summary>
        /// Column names here must match those in InsertSQL, UpdateSQL and the Delete statements.
        /// Each value passes through a DBSQLControl converter rather than a direct cast.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            MOKeyword = DBSQLControl.GetDBString(inSqlReader["Z41000"]);
            OwnerCD = DBSQLControl.GetDBString(inSqlReader["Z41101"]);
            NodeID = DBSQLControl.GetDBString(inSqlReader["Z41201"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z41901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z41902"]);
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["Z41903"]);
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// Z41000「MOキーワード」の値を取得または設定します。
        /// </summary>
        public string MOKeyword { get; set; }

        /// <summary>
        /// Cache for OwnerID; null means it has not been looked up yet.
        /// </summary>
        private string m_OwnerID;
        /// <summary>
        /// Z41 「オーナID」の値を取得します。
        /// </summary>
        public string OwnerID
        {
            get
            {
                // Resolved once from OwnerCD through Code_OwnerCD.GetID and then cached, so later
                // changes to OwnerCD do not change OwnerID. If GetID returns null, the lookup
                // repeats on the next access.
                if (m_OwnerID == null)
                    m_OwnerID = Code_OwnerCD.GetID(OwnerCD);

                return m_OwnerID;
            }
        }

        /// <summary>
        /// Z41101「オーナー区分名称」の値を取得または設定します。
        /// </summary>
        public string OwnerCD { get; set; }

        /// <summary>
        /// Z41201「ノードID」の値を取得または設定します。
        /// </summary>
        public string NodeID { get; set; }

        /// <summary>
        /// Z41901「作成年月日」の値を取得します。
        /// </summary>
        public UTCDateTime CreateTime { get; private set; }

        /// <summary>
        /// Z41902「更新年月日」の値を取得します。
        /// </summary>
        public UTCDateTime UpdateTime { get; private set; }

        /// <summary>
        /// Z41903「更新回数」の値を取得します。
        /// </summary>
        public int UpdateCount { get; private set; }
        #endregion
    }
}
