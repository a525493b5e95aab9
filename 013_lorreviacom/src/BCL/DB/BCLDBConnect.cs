/*
 * Opens connections to the BCL database by passing INIBCLDB settings to the DBConnectionSQL base
 * constructor. One constructor takes the host and port from INIBCLDB. The other lets the caller
 * choose host and port, while the database name, credentials, timeouts and pool size still come
 * from INIBCLDB.
 */
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// BCL用DB接続
    /// </summary>
    public class BCLDBConnect : DBConnectionSQL
    {
        #region コンストラクタ

        /// <summary>
        /// BCL用DB接続を生成します。
        /// </summary>
        /// <param name="inAPPName">アプリケーション名。</param>
        public BCLDBConnect(string inAPPName) :
            base(
                inAPPName,
                INIBCLDB.DBFQDN,
                INIBCLDB.DBPort.ToString(),
                INIBCLDB.DBName,
                INIBCLDB.ConnectionTimeoutSeconds,
                INIBCLDB.MaxPoolSize,
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword)
        {
            // Set after the base constructor runs, so INIBCLDB.CommandTimeoutSeconds replaces
            // whatever timeout the base set.
            CommandTimeout = INIBCLDB.CommandTimeoutSeconds;
        }

        /// <summary>
        /// BCL用DB接続を生成します。
        /// </summary>
        /// <param name="inAPPName">アプリケーション名。</param>
        /// <param name="inDBFQDN">DB FQDN</param>
        /// <param name="inDBPort">DB Port番号</param>
        public BCLDBConnect(string inAPPName,string inDBFQDN,int inDBPort) :
            base(
                inAPPName,
                inDBFQDN,
                inDBPort.ToString(),
                INIBCLDB.DBName,
                INIBCLDB.ConnectionTimeoutSeconds,
                INIBCLDB.MaxPoolSize,
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword)
        {
            // Uses the same command timeout as the INI-based constructor, so the two overloads
            // differ only in host and port.
            CommandTimeout = INIBCLDB.CommandTimeoutSeconds;
        }
        #endregion
    }
}
