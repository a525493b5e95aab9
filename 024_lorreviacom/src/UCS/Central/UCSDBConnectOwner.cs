using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
// Routine Class Library(Add) --->
using lorrevia.com.UCS.Common;
// <--- Routine Class Library(Add)

namespace lorrevia.com.UCS.Central {
    /// <summary>
    /// センターサーバDB接続（企業DB）クラス
    /// </summary>
    public class UCSDBConnectOwner : DisposeBase
    {
        /// <summary>
        /// Set only by the TBLOwner constructor and by ChangeOwner; stays null when the connection
        /// was built from a shared-database record or raw parameters, and ChangeOwner then refuses
        /// to switch.
        /// </summary>
        private TBLOwner m_TBLOwner;
        private string m_OwnerCD;
        private bool m_IsSharedOwnerDB;
        private System.Data.SqlClient.SqlConnection m_SQLConnection;
        public TBLSharedDB TBLSharedDB { get; private set; }    // M3001-125 追加

        #region プロパティ定義 =====
        /// <summary>
        /// センターDB接続 テーブル固有のレコード（TBLOwner）
        /// 接続確認後にセットしていますので補償してください
        /// </summary>
        public TBLOwner TBLOwner { get { return m_TBLOwner; } }
        /// <summary>
        /// 企業コード
        /// </summary>
        public string OwnerCD { get { return m_OwnerCD; } }
        /// <summary>
        /// 共用DB利用フラグ
        /// </summary>
        public bool IsSharedOwnerDB { get { return m_IsSharedOwnerDB; } }
        /// <summary>
        /// SQLConnectクラス
        /// </summary>
        public System.Data.SqlClient.SqlConnection SQLConnection { get { return m_SQLConnection; } }
        #endregion

        /// <summary>
        /// DB変更
        /// </summary>
        /// <param name="inNewTBLOwner"></param>
        public void ChangeOwner(TBLOwner inNewTBLOwner)
        {
            // A switch only reuses the open connection, so the new owner must live in a shared
            // database; a dedicated owner database would need a new connection.
            if (inNewTBLOwner.IsSharedOwnerDB == false) {
                throw new DBUserException("Not Shared DB/UCSDBConnectOwner.ChangeTBLOwner");
            }
            // An instance built from a TBLSharedDB record or raw parameters has no current owner
            // record to compare against, so switching is refused.
            // A connection opened for a dedicated owner database cannot be switched either.
            if (m_TBLOwner == null || m_IsSharedOwnerDB == false) {
                throw new DBUserException("Not Shared DB/UCSDBConnectOwner.ChangeTBLOwner");
            }
            // Only the server FQDN is compared; owners on the same server are accepted even if
            // their database name, port or credentials differ from the open connection.
            if (inNewTBLOwner.OwnerDB_FQDN != m_TBLOwner.OwnerDB_FQDN) {
                throw new DBUserException("DB FQDN Not Equal/UCSDBConnectOwner.ChangeTBLOwner");
            }
            // m_IsSharedOwnerDB is left as it was, because the check above already guarantees the
            // new owner is shared.
            m_TBLOwner = inNewTBLOwner;
            m_OwnerCD = inNewTBLOwner.OwnerCD;
        }

        #region コンストラクタ ====
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inAPPName">アプリケーション名</param>
        /// <param name="inTBLOwner">センターDB接続FQDNテーブルのレコード</param>
        public UCSDBConnectOwner(string inAPPName, TBLOwner inTBLOwner) :
            this(inAPPName,
            inTBLOwner.OwnerDB_FQDN, inTBLOwner.OwnerDB_Port,
            inTBLOwner.OwnerDB_DBName, inTBLOwner.OwnerDB_UserCD, inTBLOwner.OwnerDB_Password) {
            // These are set after the chained constructor opened the connection, overwriting the
            // null and empty values it put in place; if opening fails, the exception leaves before
            // this point.
            this.m_TBLOwner = inTBLOwner;
            this.m_OwnerCD = inTBLOwner.OwnerCD;
            this.m_IsSharedOwnerDB = inTBLOwner.IsSharedOwnerDB;
        }
        // M3001-125 共用DB情報の指定のコンストラクタを追加 >>>>>> 
        /// <summary>
        /// コンストラクタ（共用DB情報の指定のコンストラクタ） 
        /// </summary>
        /// <param name="inAPPName"></param>
        /// <param name="inTBLSharedDB"></param>
        public UCSDBConnectOwner(string inAPPName, TBLSharedDB inTBLSharedDB) :
            this(inAPPName, inTBLSharedDB.FQDN, inTBLSharedDB.Port.ToString(), inTBLSharedDB.DBName, inTBLSharedDB.UserCD, inTBLSharedDB.Password) {
            // TBLOwner stays null and IsSharedOwnerDB stays false here, so code that needs an
            // owner code must call ChangeOwner only on instances built from a TBLOwner record.
            this.TBLSharedDB = inTBLSharedDB;
        }
        // M3001-125 共用DB情報の指定のコンストラクタを追加 <<<<<< 

        // Routine Class Library(Add) --->
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inAPPName">アプリケーション名</param>
        /// <param name="inFQDN">SQLServer名／FQDN</param>
        /// <param name="inPort">SQLServer接続ポート番号</param>
        /// <param name="inDBName">データベース名</param>
        /// <param name="inDBUser">データベースアクセスユーザコード</param>
        /// <param name="inDBPassword">データベースアクセスパスワード</param>
        public UCSDBConnectOwner
            (string inAPPName,
            string inFQDN, string inPort,
            string inDBName, string inDBUser, string inDBPassword)
        {
            // The release callback is registered before the connection exists so disposal works at
            // any point; Release tolerates a null connection.
            SetRelease();

            try
            {
                m_TBLOwner = null;
                m_OwnerCD = string.Empty;
                m_IsSharedOwnerDB = false;
                // The host name is resolved to an IPv4 address first, and that address, not the
                // FQDN, goes into the connection string.
                string tIP = IPEnvironments.GetIPAddr4Access(inFQDN);
                m_SQLConnection = new System.Data.SqlClient.SqlConnection(GetSQLConnectString(inAPPName, tIP, inPort, inDBName, inDBUser, inDBPassword));
                m_SQLConnection.Open();
            }
            catch
            {
                // DBエラーだった時に解放
                if (m_SQLConnection != null)
                {
                    // A failed Open leaves a constructed but unopened connection; it is disposed
                    // here because the caller never receives the object and cannot dispose it.
                    m_SQLConnection.Dispose();
                    m_SQLConnection = null;
                }
                // The bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// センターDB接続 パラメータ文字列の取得
        /// </summary>
        /// <param name="inAPPName">アプリケーション名</param>
        /// <param name="inFQDN">SQLServer名／FQDN</param>
        /// <param name="inPort">SQLServer接続ポート番号</param>
        /// <param name="inDBName">データベース名</param>
        /// <param name="inDBUser">データベースアクセスユーザコード</param>
        /// <param name="inDBPassword">データベースアクセスパスワード</param>
        public static string GetSQLConnectString(string inAPPName, string inFQDN, string inPort, string inDBName, string inDBUser, string inDBPassword)
        {
            // Connection timeout and maximum pool size come from shared central settings, so every
            // connection built here uses the same pool limits.
            return DBConnectionSQL.GetDBConnectString(inAPPName, inFQDN, inPort, inDBName,
                UCSDBConnectCommon.INICentralENV_AccessInfo.ConnectionTimeoutSeconds, UCSDBConnectCommon.INICentralENV_AccessInfo.MaxPoolSize,
                inDBUser, inDBPassword
                );

        }

        /// <summary>  リリースメソッドを追加する
        /// </summary>
        private void SetRelease()
        {
            base.SetRelease(new ReleaseMethod(this.Release));  
        }

        /// <summary>
        /// Disposeメソッドを呼び出して終了させる
        ///   ※親クラスも同時にDisposeされます
        /// </summary>
        private void Release()
        {
            // Release can run after a failed constructor or a second dispose, so a null connection
            // is simply skipped.
            if (m_SQLConnection == null) { return; }

            m_SQLConnection.Dispose();
            m_SQLConnection = null;
        }
    }
}
