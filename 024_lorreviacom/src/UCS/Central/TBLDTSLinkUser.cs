using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// UCS Central : TBLDTSLinkUser ( UCS Dataset User ( E01T + E04T ) )
    /// </summary>
    public class TBLDTSLinkUser : TBLBaseOwner
    {
        /// <summary>
        /// DatasetID (E04001) and UserID (E04002) together select the row. The placeholders take
        /// SQL literals already built by SetDBString, so no quotes belong in the format string. The
        /// single-record getters map only the first row returned.
        /// </summary>
        private const string c_UniqueSelect = "Select * From E04T Where E04001 = {0} and E04002 = {1}" ;

        /// <summary>
        /// Same lookup with TABLOCKX. SQL Server then holds an exclusive lock on all of E04T until
        /// the surrounding transaction ends, so this form is offered only through the
        /// transaction-owner overloads.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From E04T with (TABLOCKX) Where E04001 = {0} and E04002 = {1}" ;

        #region Select()
        /// <summary>
        /// Select SQL でE04T テーブルから複数の TBLDTSLinkUser データを取得
        /// </summary>
        /// <param name="inSelect">Select SQL</param>
        /// <param name="inUCSDBConnectOwner">UCS Central DB Connect Object</param>
        /// <returns>TBLDTSLinkUser Array</returns>
        public static TBLDTSLinkUser[] GetTBLDTSLinkUsers(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // inSelect runs as given. It must return every column SetRecord reads (E04001, E04002,
            // E04100, E04110, E04900 to E04903), or the reader indexer throws for the missing
            // name.
            return doGetTBLDTSLinkUsers(GetSQLCommand(inSelect, inUCSDBConnectOwner)) ;
        }
        /// <summary>
        /// Select SQL でE04T テーブルから複数の TBLDTSLinkUser データを取得
        /// </summary>
        /// <param name="inSelect">Select SQL</param>
        /// <param name="inUCSDBConnectOwner">UCS Central DB Connect Object</param>
        /// <param name="inCommandTimeout">Command Timeout(sec.)</param>
        /// <returns>TBLDTSLinkUser Array</returns>
        public static TBLDTSLinkUser[] GetTBLDTSLinkUsers(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLDTSLinkUsers(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout)) ;
        }
        /// <summary>
        /// Select SQL でE04T テーブルから複数の TBLDTSLinkUser データを取得
        /// </summary>
        /// <param name="inSelect">Select SQL</param>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <returns>TBLDTSLinkUser Array</returns>
        public static TBLDTSLinkUser[] GetTBLDTSLinkUsers(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLDTSLinkUsers(GetSQLCommand(inSelect, inUCSDBTransactionOwner)) ;
        }
        /// <summary>
        /// Select SQL でE04T テーブルから複数の TBLDTSLinkUser データを取得
        /// </summary>
        /// <param name="inSelect">Select SQL</param>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <param name="inCommandTimeout">Command Timeout(sec.)</param>
        /// <returns>TBLDTSLinkUser　Array</returns>
        public static TBLDTSLinkUser[] GetTBLDTSLinkUsers(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLDTSLinkUsers(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout)) ;
        }
        /// <summary>
        /// E04T テーブルから複数の TBLDTSLinkUser データを取得 (Sub Routine)
        /// </summary>
        /// <param name="incmd">SqlCommand Object</param>
        /// <returns>TBLDTSLinkUser　Array</returns>
        private static TBLDTSLinkUser[] doGetTBLDTSLinkUsers(SqlCommand incmd)
        {
            // The whole result is copied into the list before the reader closes. No matching rows
            // gives an empty array, never null.
            List<TBLDTSLinkUser> li = new List<TBLDTSLinkUser>() ;
            using (SqlDataReader sqlReader = incmd.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    TBLDTSLinkUser tmpRecord = new TBLDTSLinkUser(sqlReader) ;
                    li.Add(tmpRecord) ;
                }
            }
            return li.ToArray() ;
        }
        /// <summary>
        /// E04T テーブルから１レコードを取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCS Central DB Connect Object</param>
        /// <param name="inDatasetID">DatasetID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <returns>TBLDTSLinkUser Object or null</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUser(UCSDBConnectOwner inUCSDBConnectOwner, 
            string inDatasetID, string inUserID)
        {
            // Callers get null when no row matches and must check for it before use.
            return doGetTBLDTSLinkUser(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inDatasetID), DBTableSQLBase.SetDBString(inUserID)), 
                inUCSDBConnectOwner)) ;
        }
        /// <summary>
        /// E04T テーブルから１レコードを取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCS Central DB Connect Object</param>
        /// <param name="inDatasetID">DatasetID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <param name="inCommandTimeout">Command Timeout(sec.)</param>
        /// <returns>TBLDTSLinkUser Object or null</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUser(UCSDBConnectOwner inUCSDBConnectOwner, 
            string inDatasetID, string inUserID, int inCommandTimeout)
        {
            return doGetTBLDTSLinkUser(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inDatasetID), DBTableSQLBase.SetDBString(inUserID)), 
                inUCSDBConnectOwner, inCommandTimeout)) ;
        }
        /// <summary>
        /// E04T テーブルから１レコードを取得
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <param name="inDatasetID">DatasetID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <returns>TBLDTSLinkUser Object or null</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUser(UCSDBTransactionOwner inUCSDBTransactionOwner, 
            string inDatasetID, string inUserID)
        {
            return doGetTBLDTSLinkUser(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inDatasetID), DBTableSQLBase.SetDBString(inUserID)), 
                inUCSDBTransactionOwner)) ;
        }
        /// <summary>
        /// E04T テーブルから１レコードを取得
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <param name="inDatasetID">DatasetID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <param name="inCommandTimeout">Command Timeout(sec.)</param>
        /// <returns>TBLDTSLinkUser Object or null</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUser(UCSDBTransactionOwner inUCSDBTransactionOwner, 
            string inDatasetID, string inUserID, int inCommandTimeout)
        {
            return doGetTBLDTSLinkUser(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inDatasetID), DBTableSQLBase.SetDBString(inUserID)), 
                inUCSDBTransactionOwner, inCommandTimeout)) ;
        }
        /// <summary>
        /// E04T テーブルから１レコードを取得 with TABLOCKX
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <param name="inDatasetID">DatasetID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <returns>TBLDTSLinkUser Object or null</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUserWithTabLockX(UCSDBTransactionOwner inUCSDBTransactionOwner, 
            string inDatasetID, string inUserID)
        {
            return doGetTBLDTSLinkUser(GetSQLCommand(
                string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inDatasetID), DBTableSQLBase.SetDBString(inUserID)), 
                inUCSDBTransactionOwner)) ;
        }
        /// <summary>
        /// E04T テーブルから１レコードを取得 with TABLOCKX
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <param name="inDatasetID">DatasetID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <param name="inCommandTimeout">Command Timeout(sec.)</param>
        /// <returns>TBLDTSLinkUser Object or null</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUserWithTabLockX(UCSDBTransactionOwner inUCSDBTransactionOwner, 
            string inDatasetID, string inUserID, int inCommandTimeout)
        {
            return doGetTBLDTSLinkUser(GetSQLCommand(
                string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inDatasetID), DBTableSQLBase.SetDBString(inUserID)), 
                inUCSDBTransactionOwner, inCommandTimeout)) ;
        }
        /// <summary>
        /// SQLCommand を実行してE04T テーブルから１レコードを取得 (Sub Routine)
        /// </summary>
        /// <param name="incmd">SqlCommand Object</param>
        /// <returns>TBLDTSLinkUser Object or null</returns>
        private static TBLDTSLinkUser doGetTBLDTSLinkUser(SqlCommand incmd)
        {
            using (SqlDataReader sqlReader = incmd.ExecuteReader())
            {
                // An empty result returns null rather than an object cleared to blank values.
                if (!sqlReader.HasRows)
                    return null ;
                if (!sqlReader.Read())
                    return null ;

                // Only the first row is mapped. Any further rows are dropped when the reader is
                // disposed.
                return new TBLDTSLinkUser(sqlReader) ;
            }
        }
        #endregion

        #region Insert/Update/Delete Method
        /// <summary>
        /// E04T テーブルへInsert
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout) ;
        }
        /// <summary>
        /// E04T テーブルへInsert
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Owner</param>
        /// <param name="inCommandTimeout">Command Timeout(sec.)</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // InsertSQL stamps CreateTime and UpdateTime on this object while the text is built.
            // They stay set even if the insert below fails.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upCount = cmd.ExecuteNonQuery() ;
                // Anything other than exactly one affected row is raised as an exception, so the
                // caller can roll back the transaction.
                if (upCount != 1)
                    throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString()) ;
            }
        }
        /// <summary>
        /// Insert 文作成
        /// </summary>
        private string InsertSQL()
        {
            // Both times get the same instant, so a new row starts with CreateTime equal to
            // UpdateTime. UpdateCount is inserted as held: 0 for an object from the parameterless
            // constructor. That value is the version that Update and Delete must match later.
            CreateTime = UTCDateTime.NowDateTime ;
            UpdateTime.DateTime = CreateTime.DateTime ;

            string strWork ;
            strWork = $@"insert into E04T (E04001,E04002,E04100,E04110,E04900,E04901,E04902,E04903) values ({
                DBTableSQLBase.SetDBString(DatasetID)}," +
                $@"{DBTableSQLBase.SetDBString(UserID)},{
                DBTableSQLBase.SetDBBoolString(AllowUpload)},{
                DBTableSQLBase.SetDBBoolString(AllowDownload)},{
                DBTableSQLBase.SetDBString(Information)},{
                DBTableSQLBase.SetDBUTCDateTime(CreateTime)}," +
                $@"{DBTableSQLBase.SetDBUTCDateTime(UpdateTime)},{DBTableSQLBase.SetDBInt(UpdateCount)})" ;
            return strWork ;
        }
        /// <summary>
        /// E04T テーブルへUpdate
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Without an explicit version, the count this object last read or wrote is used as the
            // expected value in the WHERE clause.
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout) ;
        }
        /// <summary>
        /// E04T テーブルへUpdate
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <param name="inUpCount">排他コントロール用 Current UpdateCount</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout) ;
        }
        /// <summary>
        /// E04T テーブルへUpdate
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <param name="inUpCount">排他コントロール用 Current UpdateCount</param>
        /// <param name="inCommandTimeout">Command Timeout(sec.)</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // UpdateSQL increments UpdateCount and restamps UpdateTime before the statement runs.
            // These copies let both be put back on failure, so the object still matches the stored
            // row and a retry sends the same version.
            int bakUpdateCount = UpdateCount ;
            UTCDateTime bakUpdateTime = new UTCDateTime(UpdateTime.DateTime) ;
            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int upCount = cmd.ExecuteNonQuery() ;
                    // Zero rows means the row is gone or its E04903 no longer equals inUpCount.
                    // Example: this object read count 5, another writer has already moved it to 6,
                    // and "E04903 = 5" matches nothing.
                    if (upCount != 1)
                    {
                        UpdateCount = bakUpdateCount ;
                        UpdateTime = bakUpdateTime ;

                        throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString()) ;
                    }
                }
            }
            catch
            {
                // Also reached by the exception thrown above. Restoring a second time leaves the
                // same values.
                UpdateCount = bakUpdateCount ;
                UpdateTime = bakUpdateTime ;
                throw ;
            }
        }
        /// <summary>
        /// Update 文作成
        /// </summary>
        /// <param name="inUpCount">排他コントロール用 Current UpdateCount</param>
        private string UpdateSQL(int inUpCount)
        {
            // The new values must be set before the text is built because they go into the SET
            // clause. Example: held count 5 and inUpCount 5 gives "SET E04903=6 ... WHERE E04903 =
            // 5". At int.MaxValue the increment wraps to int.MinValue under C#'s default unchecked
            // arithmetic.
            UpdateCount ++ ;
            UpdateTime = UTCDateTime.NowDateTime ;

            string strWork ;
            // CreateTime is rewritten with the value this object holds. DatasetID and UserID
            // appear only in WHERE, so the key cannot be changed by Update.
            strWork = $@"UPDATE E04T SET E04100={DBTableSQLBase.SetDBBoolString(AllowUpload)},E04110={
                DBTableSQLBase.SetDBBoolString(AllowDownload)},E04900={DBTableSQLBase.SetDBString(Information)}," +
                $@"E04901={DBTableSQLBase.SetDBUTCDateTime(CreateTime)},E04902={DBTableSQLBase.SetDBUTCDateTime(UpdateTime)}," +
                $@"E04903={DBTableSQLBase.SetDBInt(UpdateCount)} WHERE E04001 = {DBTableSQLBase.SetDBString(DatasetID)} and " +
                $@"  E04002 = {DBTableSQLBase.SetDBString(UserID)} and " +
                $@"  E04903 = {DBTableSQLBase.SetDBInt(inUpCount)}" ;
            return  strWork ;
        }
        /// <summary>
        /// E04T テーブルの Delete
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the held UpdateCount as the expected version. A row changed since it was read
            // is not deleted.
            Delete(inUCSDBTransactionOwner, UpdateCount) ;
        }
        /// <summary>
        /// E04T テーブルの Delete
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <param name="inUpCount">排他コントロール用 Current UpdateCount</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout) ;
        }
        /// <summary>
        /// E04T テーブルの Delete
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCS Central DB Transaction Object</param>
        /// <param name="inUpCount">排他コントロール用 Current UpdateCount</param>
        /// <param name="inCommandTimeout">Command Timeout(sec.)</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(
                $@"Delete from E04T WHERE E04001 = {DBTableSQLBase.SetDBString(DatasetID)} and " +
                $@"E04002 = {DBTableSQLBase.SetDBString(UserID)} and " +
                $@"E04903 = {DBTableSQLBase.SetDBInt(inUpCount)}",
                inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upCount = cmd.ExecuteNonQuery() ;
                // Zero rows means a version mismatch or an already deleted row. This object is
                // left unchanged either way.
                if (upCount != 1)
                    throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString()) ;
            }
        }
        #endregion

        #region コンストラクター
        /// <summary>
        /// TBLDTSLinkUser コンストラクター
        /// </summary>
        public TBLDTSLinkUser()
        {
            // Information is not assigned here. Its value is derived from UserCD and UserName,
            // which ClearRecord empties.
            this.ClearRecord() ;
        }
        /// <summary>
        /// TBLDTSLinkUser コンストラクター ( inSqlReader から値をセット )
        /// </summary>
        public TBLDTSLinkUser(SqlDataReader inSqlReader)
        {
            // The reader must already be positioned on a row by Read().
            this.SetRecord(inSqlReader) ;
        }
        #endregion

        /// <summary>
        /// 項目をブランク（ダミーデータ）にセットする
        /// </summary>
        private void ClearRecord()
        {
            DatasetID              = string.Empty ;
            UserID                 = string.Empty ;
            AllowUpload            = false ;
            AllowDownload          = false ;
            CreateTime             = UTCDateTime.InitialDateTime ;
            UpdateTime             = UTCDateTime.InitialDateTime ;
            UpdateCount            = 0 ;
            UserCD                 = string.Empty ;
            UserName               = string.Empty ;
        }
        /// <summary>
        /// 項目にinSQLReader から値をセットする
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            DatasetID              = DBSQLControl.GetDBString(inSqlReader["E04001"]) ;
            UserID                 = DBSQLControl.GetDBString(inSqlReader["E04002"]) ;
            AllowUpload            = DBSQLControl.GetDBBoolString(inSqlReader["E04100"]) ;
            AllowDownload          = DBSQLControl.GetDBBoolString(inSqlReader["E04110"]) ;
            // The Information setter splits E04900 into UserCD and UserName. Neither has a column
            // of its own in E04T.
            Information            = DBSQLControl.GetDBString(inSqlReader["E04900"]) ;
            CreateTime             = DBSQLControl.GetDBUTCDateTime(inSqlReader["E04901"]) ;
            UpdateTime             = DBSQLControl.GetDBUTCDateTime(inSqlReader["E04902"]) ;
            UpdateCount            = DBSQLControl.GetDBInt(inSqlReader["E04903"]) ;
        }

        #region Base64Extension Encode/Decode
        /// <summary>
        /// E04900 : UserCD / UserName
        /// </summary>
        private string Information
        {
            get
            {
                BSTRX tmpBSTRX = new BSTRX(2) ;
                tmpBSTRX[0] = UserCD ;
                tmpBSTRX[1] = UserName ;
                return tmpBSTRX.Base64Extension ;
            }
            set
            {
                BSTRX tmpBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension) ;
                UserCD    = tmpBSTRX[0] ;
                UserName  = tmpBSTRX[1] ;
            }
        }
        #endregion
        
        #region Public Properties
        /// <summary>
        /// UCS Dataset ID : PK
        /// </summary>
        public string DatasetID { get; set ; }
        /// <summary>
        /// ユーザーID : PK
        /// </summary>
        public string UserID { get; set ; }
        /// <summary>
        /// Upload 許可
        /// </summary>
        public bool AllowUpload { get; set ; }
        /// <summary>
        /// Download 許可
        /// </summary>
        public bool AllowDownload { get; set ; }
        /// <summary>
        /// 作成日時
        /// </summary>
        public UTCDateTime CreateTime { get ; private set ; }
        /// <summary>
        /// 更新日時
        /// </summary>
        public UTCDateTime UpdateTime { get ; private set ; }
        /// <summary>
        /// 更新完了カウンター（排他処理用）
        /// </summary>
        public int UpdateCount { get ; private set ; }
        /// <summary>
        /// UCS ユーザコード
        /// </summary>
        public string UserCD { get; set ; }
        /// <summary>
        /// ユーザー名称
        /// </summary>
        public string UserName { get; set ; }
        #endregion
    }
}
