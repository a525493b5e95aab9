/*
 * Opens and owns one SQL Server connection per instance and keeps at most one transaction at a
 * time in m_Transaction. The constructor stores the connection settings and builds the connection
 * string through GetDBConnectString, which resolves the server from INIDBEnvironments. It then
 * opens the connection at once. Release, registered through AddRelease, rolls back an unfinished
 * transaction and closes everything. Begin, commit and rollback keep the InTransaction,
 * IsCommitedTransaction and IsRollBackedTransaction flags in step, and Release and the command
 * builders read them. Static helpers also derive login passwords from INICommonDB settings and
 * login prefixes.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBConnectionSQL
    /// <summary>
    /// DBConnection Class for SQL Server
    /// </summary>
    public class DBConnectionSQL : DBConnectionBase
    {
        #region 出荷時DBPort番号

        /// <summary>
        /// Port used by the five-argument constructor.
        /// </summary>
        private const string c_DB_Port = "1433";		// 出荷時DBPort番号

        #endregion

        #region 接続パスワード取得

        /// <summary>
        /// Logins listed in INICommonDB get their configured password, and the checks run in order,
        /// so a login equal to two entries takes the first. Logins with one of the two UCS prefixes
        /// get a derived password. Any other login gets the default password with
        /// outDefaultPassword set true. A null login that reaches the prefix checks throws on
        /// StartsWith.
        /// </summary>
        public static string GetSQLPassword(string inLogin, out bool outDefaultPassword)
        {
            INICommonDB conINI = new INICommonDB();
            outDefaultPassword = false;

            // 制御系
            if (inLogin == conINI.BRGDB_User)
                return conINI.BRGDB_Password;
            
            if( inLogin == conINI.UCSCommonDB_User)
                return conINI.UCSCommonDB_Password;

			if( inLogin == conINI.BCLDB_User)
                return conINI.BCLDB_Password;
            
            // 運用系
            // 共用
            if (inLogin.StartsWith("UCSUserSharedOwner_"))
                return GetUCSPassword(inLogin, "UCSUserSharedOwner_".Length, out outDefaultPassword);
            
			// 個別運用系
            if (inLogin.StartsWith("UCSUserOwner_"))
               return  GetUCSPassword(inLogin, "UCSUserOwner_".Length, out outDefaultPassword);

            // OEM対策
            outDefaultPassword = true;
            return GetDefaultPassword( inLogin);
       }

       private static string GetUCSPassword( string inLogin, int inPrefixLength, out bool outDefaultPassword)
        {
            // The login must carry text after the prefix: "UCSUserOwner_A1" yields the fixed text
            // plus "A1" with outDefaultPassword false. A bare "UCSUserOwner_" falls through to the
            // default password.
            if (inLogin.Length > inPrefixLength)
            {
                outDefaultPassword = false;
                return "UCS_PASSWORD_PREFIX_PLACEHOLDER_" + inLogin.Substring(inPrefixLength);
            }

            // 初期パスワードチェック用.
            outDefaultPassword = true;
            return GetDefaultPassword( inLogin);
        }

       // 初期パスワード生成
       private static string GetDefaultPassword( string inLogin)
       {
           // The default is the first three characters of the login plus a fixed suffix. Logins
           // shorter than three characters, such as "ab", are returned unchanged as their own
           // password.
           if( inLogin.Length >= 3)
                return inLogin.Substring( 0,3) + "DEFAULT_PASSWORD_PLACEHOLDER";
           else
                return inLogin;
       }

        #endregion

        #region テーブル名の変換

        /// <summary>
        /// Returns the SQL unchanged. GetCommand passes every statement it builds through this
        /// virtual method, so a subclass can rewrite table names before execution.
        /// </summary>
        public virtual string ConvertTableName( string inSQL)
        {
            return inSQL;
        }

        #endregion

		#region new（前のバージョン"new DBConnectionSQL()"とのカプセル化）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inAPPName">APP名</param>
        /// <param name="inDB_FQDN">DB-FQDN</param>
        /// <param name="inDB_DBName">DB-名</param>
        /// <param name="inDB_UserCD">DB-ユーザID</param>
        /// <param name="inDB_Password">DB-パスワード</param>
        public DBConnectionSQL(
					string inAPPName,
					string inDB_FQDN, 
					string inDB_DBName, 
					string inDB_UserCD,
					string inDB_Password)
			: this(
					inAPPName,
					inDB_FQDN,
					c_DB_Port,
					inDB_DBName,
					INICommonDB_AccessInfo.INICommonDB.ConnectionTimeoutSeconds,
					INICommonDB_AccessInfo.INICommonDB.MaxPoolSize,
					inDB_UserCD,
					inDB_Password)
        {
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inAPPName">APP名</param>
        /// <param name="inDB_FQDN">DB-FQDN</param>
        /// <param name="inDB_Port">DB-ポート</param>
        /// <param name="inDB_DBName">DB-名</param>
        /// <param name="inDB_UserCD">DB-ユーザID</param>
        /// <param name="inDB_Password">DB-パスワード</param>
        /// <param name="inConnectionTimeoutSeconds">移行先候補(単一 or Mirror がある場合プライマリ)のタイムアウト秒, 各移行先ごとの Connection Timeout ではない。</param>
        public DBConnectionSQL(
                                string inAPPName,
                                string inDB_FQDN,
                                string inDB_Port,
                                string inDB_DBName,
                                int inConnectionTimeoutSeconds,
                                int inMaxPoolSize,
                                string inDB_UserCD,
                                string inDB_Password)
        {
            try
            {
                // Release is registered before the connection opens. If opening fails, the catch
                // below disposes the half-built connection and rethrows, because the caller never
                // receives the instance to release it.
                AddRelease(new ReleaseMethod(Release));

                // メンバに設定
                m_APPName = inAPPName;
                m_DB_FQDN = inDB_FQDN;
                m_DB_Port = inDB_Port;
                m_DB_DBName = inDB_DBName;
				m_ConnectionTimeoutSeconds = inConnectionTimeoutSeconds;
				m_DB_UserCD = inDB_UserCD;
                m_DB_Password = inDB_Password;
                m_MaxPoolSize = inMaxPoolSize;

				// コネクションオブジェクトを生成
                m_Connection = new SqlConnection(DBConnectString);
                // Opening happens in the constructor, so a failed login or an unreachable server
                // surfaces as the exception thrown by Open.
                m_Connection.Open();
            }
            catch
            {
                if (m_Connection != null)
                {
                    m_Connection.Dispose();
                    m_Connection = null;
                }

                throw;
            }
        }

		/// <summary>
		/// SQLServer への接続文字列
		/// </summary>
		public string DBConnectString
		{
            get {
                // The string is rebuilt on each read, so a change in INIDBEnvironments between
                // reads can give a different server. The password is part of the returned text.
                return GetDBConnectString(m_APPName, m_DB_FQDN, m_DB_Port, m_DB_DBName, m_ConnectionTimeoutSeconds, m_MaxPoolSize, m_DB_UserCD, m_DB_Password); }
            }

        /// <summary>
        /// DBへのConnectionを返却
        /// </summary>
        public SqlConnection Connection
        {
            get
            {
                return m_Connection;
            }
        }

        /// <summary>
        /// Transactionを返却
        /// </summary>
        public SqlTransaction Transaction
        {
            get
            {
                return m_Transaction;
            }
        }

        /// <summary>
        /// APP名
        /// </summary>
        public string APPName
        {
            get { return m_APPName; }
        }

        /// <summary>
        /// 接続先（FQDN）
        /// </summary>
        public string DB_FQDN
        {
            get { return m_DB_FQDN; }
        }

        /// <summary>
        /// 登録されている接続先の情報
        /// </summary>
        public static string GetConnectServer(string inDBName, string inKey, string inPortString)
        {
            // CacheAccessCore 対応処理追加.
            INIDBEnvironments.Refresh();

            // The registered server whose key matches supplies the data source for the port. With
            // no match, INIDBEnvironments_Server.GetConnectionSource builds it from the key and
            // port given.
            string conKey = GetServerKey(inDBName, inKey);

            foreach (INIDBEnvironments_Server item in INIDBEnvironments.Servers)
                if (item.ServerKey == conKey)
                    return item.GetDBConnectSource(inPortString);

            return INIDBEnvironments_Server.GetConnectionSource( inKey, inPortString);
        }

        private static string GetServerKey(string inDBName, string inKey)
        {
            // The database name is lowered before a case-sensitive comparison with each registered
            // DBName, so only entries stored in lower case can match; "Sales" matches an entry
            // "sales". Without a match, the lowered inKey is the server key.
            string conDBName = inDBName.ToLower();
            foreach( INIDBEnvironments_Database db in INIDBEnvironments.Databases)
                if( db.DBName == conDBName)
                    return db.ServerKey;

            return inKey.ToLower();
        }

        /// <summary>
        /// 接続文字列取得.
        /// </summary>
        /// <param name="inFQDN">登録されている接続先のServerKey.</param>
        /// <returns></returns>
        public static string GetDBConnectString(string inAppName, string inFQDN, string inPort, string inDBName, int inConnectionTimeoutSeconds, int inMaxPoolSize, string inUserCD, string inUserPassword)
        {
            // Values are inserted unescaped; the Data Source may include a failover partner from
            // the registered server entry. TCP/IP is chosen by the "tcp:" prefix of the server
            // (Mono's SqlClient refuses the "Network Library" keyword).
            return string.Format(
                  "Application Name={0};" +
                  "Data Source=tcp:{1};" +
                  "Database={2};" +
                  "Persist Security Info=true;" +
                  "Connection Timeout={3};" +
                  "User ID={4};" +
                  "Password={5};" +
                  "Max Pool Size={6}",
 
                  inAppName,
                  GetConnectServerWithFailoverPartner( inDBName, inFQDN, inPort),
                  inDBName,
                  inConnectionTimeoutSeconds.ToString(),
                  inUserCD,
                  inUserPassword,
                  inMaxPoolSize.ToString());
        }

        public static string GetConnectServerWithFailoverPartner(string inDBName, string inKey, string inPortString)
        {
            // Same lookup as GetConnectServer, except that a matching registered server returns
            // its data source with the failover partner attached; the fallback path has no
            // partner.
            INIDBEnvironments.Refresh();

            string conKey = GetServerKey(inDBName, inKey); 

            foreach (INIDBEnvironments_Server item in INIDBEnvironments.Servers)
                if (item.ServerKey == conKey)
                    return item.GetDBConnectSourceWithFailoverPartner(inPortString);

            return INIDBEnvironments_Server.GetConnectionSource( inKey, inPortString);
        }
		
		/// <summary>
        /// DB-ポート
        /// </summary>
        public string DB_Port
        {
            get { return m_DB_Port; }
        }

		/// <summary>
        /// DB-名
        /// </summary>
        public string DB_DBName
        {
            get { return m_DB_DBName; }
        }

        private static int DefaultConnectionTimeoutSeconds2
        {
            get
            {
                if( s_DefaultConnectionTimeoutSeconds == null)
                    s_DefaultConnectionTimeoutSeconds = INICommonDB_AccessInfo.INICommonDB.ConnectionTimeoutSeconds;
                return s_DefaultConnectionTimeoutSeconds.Value;
            }
        }

        public int ConnectionTimeoutSeconds
        {
            get { return m_ConnectionTimeoutSeconds; }
        }

        /// <summary>
        /// DB-ユーザID
        /// </summary>
        public string DB_UserCD
        {
            get { return m_DB_UserCD; }
        }

        /// <summary>
        /// DB-パスワード
        /// </summary>
        public string DB_Password
        {
            get { return m_DB_Password; }
        }

        #region トランザクション

        /// <summary>
        /// トランザクションを開始
        /// </summary>
        public override void BeginTransaction()
        {
            InTransaction = true;
            // The flags of an earlier transaction on this connection are cleared, so Release
            // rolls back this one if it is left unfinished.
            IsCommitedTransaction = false;
            IsRollBackedTransaction = false;
            // Uses read committed isolation. Commands built while InTransaction is true get this
            // transaction attached, which SqlClient requires for commands on a connection with a
            // pending local transaction.
            m_Transaction = m_Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// トランザクション: コミット
        /// </summary>
        public override void CommitTransaction()
        {
            // The committed flag is set even when no transaction is active, so Release skips its
            // automatic rollback. The commit itself runs only while InTransaction is true.
            IsCommitedTransaction = true;
            if (InTransaction)
            {
                m_Transaction.Commit();
                InTransaction = false;
            }
        }

        /// <summary>
        /// トランザクション: ロールバック
        /// </summary>
        public override void RollbackTransaction()
        {
            // As with commit, the flag is set first. A second call after InTransaction has become
            // false does nothing further.
            IsRollBackedTransaction = true;

            if (InTransaction)
            {
                try
                {
                    // An InvalidOperationException, which arises when the transaction has already
                    // completed or the connection is broken, is swallowed so the flags still end
                    // in the rolled-back state. Other exceptions propagate and leave InTransaction
                    // true.
                    m_Transaction.Rollback();
                }
                catch (System.InvalidOperationException)            // 接続障害に対する防御
                {
                    //OK
                }
                catch
                {
                    throw;
                }

                InTransaction = false;
            }
        }
        #endregion

        /// <summary>
        /// リリース
        /// </summary>
        private void Release()
        {
			// トランザクションが実行されていた場合は強制的にロールバック
            if (m_Transaction != null)
            {
                // A transaction that was neither committed nor rolled back is rolled back here,
                // while the connection is still open and before the transaction object is
                // disposed.
                if (!(IsCommitedTransaction || IsRollBackedTransaction))
                    RollbackTransaction();

                try
                {
                    m_Transaction.Dispose();
                }
                catch (System.InvalidOperationException)        // 接続障害に対する防御
                {
                    //OK
                }
                catch
                {
                    throw;
                }

                m_Transaction = null;
            }

            if (m_Connection == null)
                return;

            // The connection is closed last, after the transaction is gone, and set to null so a
            // second Release returns early.
            m_Connection.Close();
            m_Connection.Dispose();
            m_Connection = null;
        }

        /// <summary>
        /// APP名
        /// </summary>
        private string m_APPName;

        /// <summary>
        /// DB-FQDN
        /// </summary>
        private string m_DB_FQDN;

        /// <summary>
        /// DB-ポート
        /// </summary>
        private string m_DB_Port;

        /// <summary>
        /// DB-データベース名
        /// </summary>
        private string m_DB_DBName;

        /// <summary>
        /// DB-ユーザID
        /// </summary>
        private string m_DB_UserCD;

        /// <summary>
        /// DB-パスワード
        /// </summary>
        private string m_DB_Password;

        /// <summary>
        /// 接続タイムアウト秒
        /// </summary>
        private int m_ConnectionTimeoutSeconds;

        /// <summary>
        /// Written into Max Pool Size of the connection string, which caps the SqlClient pool for
        /// this exact connection string.
        /// </summary>
        private int m_MaxPoolSize;

        private static int? s_DefaultConnectionTimeoutSeconds = null;

        /// <summary>
        /// DBへのコネクションオブジェクト
        /// </summary>
        private SqlConnection m_Connection;

        /// <summary>
        /// Transaction
        /// </summary>
        private SqlTransaction m_Transaction;

    }
}
