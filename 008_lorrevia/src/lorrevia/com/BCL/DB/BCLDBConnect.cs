/*
 * Opens SQL Server connections to the common manager database through DBConnectionSQL, taking
 * server, port, database name, timeouts, pool size and login from INIBCLDB unless server and port
 * are passed in.
 */
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 共通マネージャデータベース接続クラスです。
    /// </summary>
    /// <remarks>
    /// SqlConnectionクラスを提供します。
    /// </remarks>
    public class BCLDBConnect : DBConnectionSQL
    {
        /// <summary>
        /// 共通マネージャデータベース接続クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="inAPPName">アプリケーション名</param>
        /// <remarks>
        /// INIファイルからDBFQDN, DBPort, ConnectionTimeoutSeconds, MaxPoolSize, DBUser, DBPasswordを取得して、各プロパティに格納します。
        /// </remarks>
        public BCLDBConnect(string inAPPName)
            : base(
                inAPPName,
                INIBCLDB.DBFQDN,
                INIBCLDB.DBPort.ToString(),
                INIBCLDB.DBName,
                INIBCLDB.ConnectionTimeoutSeconds,
                INIBCLDB.MaxPoolSize,
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword)
        {
            // Set after the base constructor, because the command timeout is not among the base
            // constructor's arguments.
            CommandTimeout = INIBCLDB.CommandTimeoutSeconds;
        }

        /// <summary>
        /// 共通マネージャデータベース接続クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="inAPPName">アプリケーション名</param>
        /// <param name="inDBFQDN">DBサーバーネームまたはIPアドレス</param>
        /// <param name="inDBPort">DBサーバポート</param>
        public BCLDBConnect(string inAPPName, string inDBFQDN, int inDBPort)
            : base(
                inAPPName,
                inDBFQDN,
                inDBPort.ToString(),
                INIBCLDB.DBName,
                INIBCLDB.ConnectionTimeoutSeconds,
                INIBCLDB.MaxPoolSize,
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword)
        {
            // Only the server and port differ from the first constructor; database name, login,
            // pooling and both timeouts still come from INIBCLDB.
            CommandTimeout = INIBCLDB.CommandTimeoutSeconds;
        }
    }
}
