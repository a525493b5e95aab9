/*
 * Maps rows of table C12T to objects and back, covering selects, insert, update and delete through
 * SQL text built by string concatenation and formatting. The static Get methods build a SqlCommand
 * with the inherited GetSQLCommand, on either a connection owner or a transaction owner, and pass
 * it to one of two private readers. Those readers turn each row into an instance through the
 * SqlDataReader constructor. Insert, Update and Delete are instance methods that need a
 * transaction owner and treat any affected-row count other than one as a failure. Update and
 * Delete use column C12903 as an optimistic concurrency counter. CreateTime, UpdateTime and
 * UpdateCount have private setters and are changed by loading, clearing and the write methods.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// MailNotificationLinkテーブルを扱います。
    /// </summary>
    public class TBLMailNotificationLink : TBLBaseOwner
    {
        /// <summary>
        /// 単一レコードを取得する固有の抽出条件文です。
        /// </summary>
        private const string c_UniqueSelect = "Select * From C12T Where C12000 = {0}";

        /// <summary>
        /// 単一レコードを取得する固有の抽出条件文です。(ロック付き)
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From C12T with (UPDLOCK) Where C12000 = {0}";

        //========================================================================
        // SQL抽出
        //========================================================================

        #region SQL抽出

        /// <summary>
        /// MailNotificationLinkテーブルのデータを取得します。
        /// </summary>
        /// <param name="inSelect">複数レコードを取得するSQL文を設定します。</param>
        /// <param name="inUCSDBConnectOwner">UTCDBConnectOwner</param>
        /// <returns>MailNotificationLink列</returns>
        public static TBLMailNotificationLink[] GetTBLMailNotificationLinks(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The caller supplies the whole SELECT text. SetRecord reads every row by the column
            // names C12000 to C12903, so the select must return all of them or loading throws.
            return doGetTBLMailNotificationLinks(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        /// <summary>
        /// MailNotificationLinkテーブルのデータを取得します。
        /// </summary>
        /// <param name="inSelect">複数レコードを取得するSQL文を設定します。</param>
        /// <param name="inUCSDBConnectOwner">UTCDBConnectOwner</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationLink列</returns>
        public static TBLMailNotificationLink[] GetTBLMailNotificationLinks(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // Same as the overload above, with an explicit command timeout passed on to
            // GetSQLCommand.
            return doGetTBLMailNotificationLinks(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// MailNotificationLinkテーブルのデータを取得します。 (トランザクション)
        /// </summary>
        /// <param name="inSelect">複数レコードを取得するSQL文を設定します。</param>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <returns>MailNotificationLink列</returns>
        public static TBLMailNotificationLink[] GetTBLMailNotificationLinks(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Builds the command through GetSQLCommand's transaction-owner overload and otherwise
            // behaves like the connection version.
            return doGetTBLMailNotificationLinks(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        /// <summary>
        /// MailNotificationLinkテーブルのデータを取得します。 (トランザクション)
        /// </summary>
        /// <param name="inSelect">複数レコードを取得するSQL文を設定します。</param>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationLink列</returns>
        public static TBLMailNotificationLink[] GetTBLMailNotificationLinks(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // Transaction-owner variant with an explicit command timeout.
            return doGetTBLMailNotificationLinks(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// SqlCommandからMailNotificationLinkテーブルのデータを取得します。
        /// </summary>
        /// <param name="incmd"> SqlCommand</param>
        /// <returns> MailNotificationLink列</returns>
        private static TBLMailNotificationLink[] doGetTBLMailNotificationLinks(SqlCommand incmd)
        {
            var TBLMailNotificationLinks = new System.Collections.Generic.List<TBLMailNotificationLink>();

            // The using block disposes the reader after the last row, or when a row fails to load
            // in the constructor.
            using (var sqlreader = incmd.ExecuteReader())
            {
                // Every row becomes a new instance. An empty result gives an empty array, never
                // null.
                while (sqlreader.Read())
                {
                    var _TBLMailNotificationLink = new TBLMailNotificationLink(sqlreader);
                    TBLMailNotificationLinks.Add(_TBLMailNotificationLink);
                }
            }
            return TBLMailNotificationLinks.ToArray();
        }

        /// <summary>
        /// MailNotificationLinkテーブルのデータを1件だけ取得します。
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UTCDBConnectOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <returns>MailNotificationLink</returns>
        public static TBLMailNotificationLink GetTBLMailNotificationLink(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // The key goes through DBTableSQLBase.SetDBString, the same helper InsertSQL uses for
            // C12000, so a lookup matches what Insert wrote. The result is null when no row
            // matches.
            return (doGetTBLMailNotificationLink(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner)));
        }

        /// <summary>
        /// MailNotificationLinkテーブルのデータを1件だけ取得します。
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UTCDBConnectOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationLink</returns>
        public static TBLMailNotificationLink GetTBLMailNotificationLink(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            // Same lookup with an explicit command timeout.
            return (doGetTBLMailNotificationLink(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout)));
        }

        /// <summary>
        /// MailNotificationLinkテーブルのデータを1件だけ取得します。 (トランザクション)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <returns>MailNotificationLink</returns>
        public static TBLMailNotificationLink GetTBLMailNotificationLink(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            // Same lookup, run through the transaction owner.
            return (doGetTBLMailNotificationLink(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)));
        }

        /// <summary>
        /// MailNotificationLinkテーブルのデータを1件だけ取得します。 (トランザクション)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationLink</returns>
        public static TBLMailNotificationLink GetTBLMailNotificationLink(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            // Transaction-owner lookup with an explicit command timeout.
            return (doGetTBLMailNotificationLink(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)));
        }



        /// <summary>
        /// MailNotificationLinkテーブルのデータを1件だけ取得します。 (トランザクション/ ロック付き)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <returns>MailNotificationLink</returns>
        public static TBLMailNotificationLink GetTBLMailNotificationLinkWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            // The UPDLOCK hint makes SQL Server take update locks on the row it reads and hold
            // them to the end of the caller's transaction. Another transaction asking for the same
            // lock waits until then. Locked reads exist only in transaction-owner overloads.
            return (doGetTBLMailNotificationLink(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)));
        }

        /// <summary>
        /// MailNotificationLinkテーブルのデータを1件だけ取得します。 (トランザクション/ ロック付き)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inPrimaryKey">Primary Key</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        /// <returns>MailNotificationLink</returns>
        public static TBLMailNotificationLink GetTBLMailNotificationLinkWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            // Locked read with an explicit command timeout.
            return (doGetTBLMailNotificationLink(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)));
        }

        /// <summary>
        /// SqlCommandからMailNotificationLinkテーブルのデータを1件だけ取得します。
        /// </summary>
        /// <param name="incmd"> SqlCommand</param>
        /// <returns>MailNotificationLink</returns>
        private static TBLMailNotificationLink doGetTBLMailNotificationLink(SqlCommand incmd)
        {
            using (var sqlreader = incmd.ExecuteReader())
            {
                // HasRows catches an empty result before Read is called. If several rows match,
                // only the first becomes an object, and the rest are dropped when the reader is
                // disposed.
                if (sqlreader.HasRows == false) return (null);

                if (sqlreader.Read() == false) return (null);

                return new TBLMailNotificationLink(sqlreader);
            }
        }

        #endregion SQL抽出

        #region SQL更新

        /// <summary>
        /// MailNotificationLinkテーブルにデータを書き込みます。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the inherited CommandTimeout as the default timeout.
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// MailNotificationLinkテーブルにデータを書き込みます。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // InsertSQL runs while the command is built, and it stamps CreateTime and UpdateTime
            // on this object. Those stamps remain even if the insert then fails.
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
        /// MailNotificationLinkテーブルに書き込むSQL文を生成します。
        /// </summary>
        /// <returns>INSERT SQL文</returns>
        private string InsertSQL()
        {
            // CreateTime gets the current time. UpdateTime's DateTime is set to the same value, so
            // both columns store the same instant. UpdateCount is written unchanged, which is 0
            // for an object created with the default constructor.
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;

            // Column order and value order must stay aligned. The columns are C12000 key, C12001
            // MailNotificationID, C12002 UserID, C12101 MailDestination as its integer, C12901 and
            // C12902 the two times, and C12903 the counter.
            return ("insert into C12T (" +
             "C12000" +
             ",C12001" +
             ",C12002" +
             ",C12101" +
             ",C12901" +
             ",C12902" +
             ",C12903" +
             ") values (" +
             DBTableSQLBase.SetDBString(MailNotificationLinkID) +
             "," + DBTableSQLBase.SetDBString(MailNotificationID) +
             "," + DBTableSQLBase.SetDBString(UserID) +
             "," + DBTableSQLBase.SetDBInt((int)MailDestination) +
             "," + DBTableSQLBase.SetDBUTCDateTime(CreateTime) +
             "," + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) +
             "," + DBTableSQLBase.SetDBInt(UpdateCount) +
             ")");
        }

        /// <summary>
        /// MailNotificationLinkテーブルを更新します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Expects the stored counter to still equal the value this object last loaded or
            // wrote.
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// MailNotificationLinkテーブルを更新します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inUpCount">更新カウンタにします。</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            // Lets the caller name the expected counter, for example one kept from an earlier
            // read. The value written is still this object's UpdateCount plus one.
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// MailNotificationLinkテーブルを更新します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inUpCount">更新カウンタにします。</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Keeps the counter and a separate UTCDateTime copy of the update time. UpdateSQL
            // advances both before the command runs, so these copies are what a failure restores.
            int wkUpdateCount = UpdateCount;
            UTCDateTime wkUpdateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                // UpdateSQL is called while the command is built, so the counter is already
                // incremented when ExecuteNonQuery runs.
                using (var cmdUpdate = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int count = cmdUpdate.ExecuteNonQuery();
                    // Zero rows means the row is gone or its C12903 no longer equals inUpCount.
                    // Example: an object loaded with counter 5 while another writer already moved
                    // the row to 6. WHERE C12903 = 5 matches nothing, so the object goes back to 5
                    // and the exception is thrown.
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
                // Any failure, including the SQLNonQueryException thrown just above, restores the
                // saved values before rethrowing. A failed Update therefore leaves the object as
                // it was before the call.
                UpdateCount = wkUpdateCount;     // 今回更新で進めてしまったカウンタを戻す。
                UpdateTime = wkUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// MailNotificationLinkテーブルを更新する文を生成します。
        /// </summary>
        /// <param name="inUpCount">更新カウンタ</param>
        /// <returns>UPDATE SQL文</returns>
        private string UpdateSQL(int inUpCount)
        {
            // Advances the counter and stamps the time before the text is built. The SET writes
            // the new counter while the WHERE checks the expected one. Example: UpdateCount 5 and
            // inUpCount 5 give C12903=6 in the SET and C12903 = 5 in the WHERE.
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;

            // C12000 is not in the SET list, so an existing row's key never changes. CreateTime is
            // written back with its current value.
            return ("UPDATE C12T SET C12001"
                + "=" + DBTableSQLBase.SetDBString(MailNotificationID) + ",C12002"
                + "=" + DBTableSQLBase.SetDBString(UserID) + ",C12101"
                + "=" + DBTableSQLBase.SetDBInt((int)MailDestination) + ",C12901"
                + "=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + ",C12902"
                + "=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + ",C12903"
                + "=" + DBTableSQLBase.SetDBInt(UpdateCount)
                + " WHERE C12000 = " + DBTableSQLBase.SetDBString(MailNotificationLinkID)
                + " and   C12903 = " + DBTableSQLBase.SetDBInt(inUpCount));
        }

        /// <summary>
        /// MailNotificationLinkテーブルを削除します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Expects the stored counter to equal this object's current UpdateCount.
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        /// <summary>
        /// MailNotificationLinkテーブルを削除します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inUpCount">更新カウンタにします。</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// MailNotificationLinkテーブルを削除します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UTCDBTransactionOwner</param>
        /// <param name="inUpCount">更新カウンタにします。</param>
        /// <param name="inCommandTimeout">inTimeout</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Deletes only when both the key and the counter match, the same check Update uses.
            // The object's fields are left unchanged whether the delete succeeds or fails.
            using (var cmdUpdate = GetSQLCommand("Delete from C12T" +
                 " WHERE C12000 = " + DBTableSQLBase.SetDBString(MailNotificationLinkID) +
                 " and C12903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int count = cmdUpdate.ExecuteNonQuery();
                // A count of 0, from a changed counter or an already deleted row, throws.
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
        public TBLMailNotificationLink()
        {
            // A new object gets a fresh GUID key, so Insert on it creates a new row rather than
            // touching an existing one.
            ClearRecord();
        }

        /// <summary>
        /// SqlDataReaderのレコードを読み込みコンストラクタです。
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLMailNotificationLink(SqlDataReader inSqlReader)
        {
            // The reader must already be positioned on a row. Both private readers call Read
            // before this constructor.
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// クラスを初期化します。
        /// </summary>
        private void ClearRecord()
        {
            // The key comes from GUID.GetGUID and has a private setter, so afterwards only loading
            // a row can replace it.
            MailNotificationLinkID = GUID.GetGUID();
            MailNotificationID = string.Empty;
            UserID = string.Empty;
            // These defaults are what Insert writes for any field the caller leaves unset.
            MailDestination = MailDestinationCode.To;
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
            MailNotificationLinkID = DBSQLControl.GetDBString(inSqlReader["C12000"]);
            MailNotificationID = DBSQLControl.GetDBString(inSqlReader["C12001"]);
            UserID = DBSQLControl.GetDBString(inSqlReader["C12002"]);
            // C12101 is read as text and parsed with int.Parse, so a value that is not an integer
            // string throws here. The number is then cast to MailDestinationCode with no range
            // check.
            MailDestination = ((MailDestinationCode)int.Parse(DBSQLControl.GetDBString(inSqlReader["C12101"])));
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C12901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C12902"]);
            // This counter becomes the expected value for the next parameterless Update or Delete.
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C12903"]);
        }

        #endregion メソッド

        //========================================================================
        // プロパティ
        //========================================================================

        #region プロパティ

        /// <summary>
        /// MailNotificationLinkIDを取得、設定します。
        /// </summary>
        public string MailNotificationLinkID
        {
            get;
            // Set only by ClearRecord and SetRecord, and used as the WHERE key in Update and
            // Delete.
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
        /// UserIDを取得、設定します。
        /// </summary>
        public string UserID
        {
            get;
            set;
        }

        /// <summary>
        /// MailDestinationを取得、設定します。
        /// </summary>
        public MailDestinationCode MailDestination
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
            // Stamped by InsertSQL and otherwise set only by loading or clearing.
            private set;
        }

        /// <summary>
        /// UpdateTimeを取得、設定します。
        /// </summary>
        public UTCDateTime UpdateTime
        {
            get;
            // Advanced by UpdateSQL and restored by Update when the write fails.
            private set;
        }

        /// <summary>
        /// UpdateCountを取得、設定します。
        /// </summary>
        public int UpdateCount
        {
            get;
            // Incremented by UpdateSQL, restored on a failed Update, and compared against C12903
            // by Update and Delete.
            private set;
        }

        #endregion プロパティ
    }
}
