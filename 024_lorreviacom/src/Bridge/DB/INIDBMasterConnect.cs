/*
 * Keeps the settings for connecting to a SQL Server master database in static fields read from one
 * INI file, and builds the matching connection string. The static constructor opens the file in
 * the folder that BRGEnvironments gives and loads every value with a built-in default. Each setter
 * marks its value as changed only when the new value differs. Save writes just the marked keys,
 * saves the file and clears the marks. GetSQLConnectionString reads the in-memory values, so
 * unsaved changes already affect it. All state is static and shared by the whole process.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Threading;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    ///====================================================
    /// ClassID : INIDBMasterConnect
    /// <summary>
    /// BRGDBMasterConnect.ini用クラス
    /// </summary>
    public class INIDBMasterConnect
    {
        /// <summary>
        /// BRGDBMasterConnectファイル名（規定値）
        /// </summary>
        private const string c_FileName = "BRGDBMasterConnect.ini";

        /// <summary>
        /// INIファイルのオブジェクト
        /// </summary>
        private static INIFile s_INIFile;

        /// <summary>
        /// INIファイル名
        /// </summary>
        public static string FileName
        {
            get { return INIDBMasterConnect.c_FileName; }
        }

        /// <summary>
        /// INIFile オブジェクト
        /// </summary>
        public static INIFile INIFile
        {
            get { return INIDBMasterConnect.s_INIFile; }
        }

        /// <summary>
        /// ポート番号（規定値）
        /// </summary>
        private const string c_PortNumber = "PortNumber";

        /// <summary>
        /// ポート番号
        /// </summary>
        private static int s_PortNumber;

        /// <summary>
        /// 更新判別
        /// </summary>
        private static bool s_UpdatedPortNumber = false;

        /// <summary>
        /// ポート番号
        /// </summary>
        public static int PortNumber
        {
            get { return INIDBMasterConnect.s_PortNumber; }
            set
            {
                // Assigning the current value leaves the flag unset, so Save does not rewrite the
                // key. The same compare-then-flag pattern guards every setter below.
                if (INIDBMasterConnect.s_PortNumber != value)
                {
                    INIDBMasterConnect.s_PortNumber = value;
                    INIDBMasterConnect.s_UpdatedPortNumber = true;
                }
            }
        }


        /// <summary>
        /// 認証タイプ（規定値）
        /// </summary>
        private const string c_ConnectionType = "ConnectionType";

        /// <summary>
        /// 認証タイプ
        /// </summary>
        public enum ConnectionTypeCode
        {
            /// <summary>
            /// These numbers are what the INI file stores. GetSQLConnectionString tests only for
            /// Windows_Authentication, so any other stored number, such as 0, builds the SQL
            /// authentication string.
            /// </summary>
            Windows_Authentication = 100,

            SQL_Authentication = 200,
        }

        /// <summary>
        /// 認証タイプ
        /// </summary>
        private static ConnectionTypeCode s_ConnectionType;

        /// <summary>
        /// 更新判別
        /// </summary>
        private static bool s_UpdatedConnectionType = false;

        /// <summary>
        /// データベース接続種別
        /// </summary>
        public static ConnectionTypeCode ConnectionType
        {
            get { return INIDBMasterConnect.s_ConnectionType; }
            set
            {
                // A switch to Windows_Authentication changes the format GetSQLConnectionString
                // uses from its next call on, before any Save.
                if (INIDBMasterConnect.s_ConnectionType != value)
                {
                    INIDBMasterConnect.s_ConnectionType = value;
                    INIDBMasterConnect.s_UpdatedConnectionType = true;

                }
            }
        }

        /// <summary>
        /// SQLユーザーID（規定値）
        /// </summary>
        private const string c_SQLUserID = "SQLUserID";

        /// <summary>
        /// SQLユーザーID
        /// </summary>
        private static string s_SQLUserID;

        /// <summary>
        /// 更新判別
        /// </summary>
        private static bool s_UpdatedSQLUserID = false;

        /// <summary>
        /// SQLユーザーID（規定値）
        /// </summary>
        public static string SQLUserID
        {
            get { return INIDBMasterConnect.s_SQLUserID; }
            set
            {
                // Strings are compared by content, so setting an equal copy does not count as a
                // change.
                if (INIDBMasterConnect.s_SQLUserID != value)
                {
                    INIDBMasterConnect.s_SQLUserID = value;
                    INIDBMasterConnect.s_UpdatedSQLUserID = true;
                }
            }
        }


        /// <summary>
        /// SQLユーザーパスワード（規定値）
        /// </summary>
        private const string c_SQLUserPassword = "SQLUserPassword";

        /// <summary>
        /// SQLユーザーパスワード
        /// </summary>
        private static string s_SQLUserPassword;

        /// <summary>
        /// 更新判別
        /// </summary>
        private static bool s_UpdatedSQLUserPassword = false;

        /// <summary>
        /// SQLユーザーパスワード（規定値）
        /// </summary>
        public static string SQLUserPassword
        {
            get { return INIDBMasterConnect.s_SQLUserPassword; }
            set
            {
                if (INIDBMasterConnect.s_SQLUserPassword != value)
                {
                    INIDBMasterConnect.s_SQLUserPassword = value;
                    INIDBMasterConnect.s_UpdatedSQLUserPassword = true;
                }
            }
        }


        /// <summary>
        /// 接続タイムアウト（規定値）
        /// </summary>
        private const string c_ConnectionTimeoutSeconds = "ConnectionTimeoutSeconds";

        /// <summary>
        /// 接続タイムアウト
        /// </summary>
        private static int s_ConnectionTimeoutSeconds;

        /// <summary>
        /// 更新判別
        /// </summary>
        private static bool s_UpdatedConnectionTimeoutSeconds = false;

        /// <summary>
        /// 接続タイムアウト（規定値）
        /// </summary>
        public static int ConnectionTimeoutSeconds
        {
            get { return INIDBMasterConnect.s_ConnectionTimeoutSeconds; }
            set
            {
                // A value of 0 is accepted here; in the connection string, Connection Timeout=0
                // makes SqlClient wait without limit when opening.
                if (INIDBMasterConnect.s_ConnectionTimeoutSeconds != value)
                {
                    INIDBMasterConnect.s_ConnectionTimeoutSeconds = value;
                    INIDBMasterConnect.s_UpdatedConnectionTimeoutSeconds = true;
                }
            }
        }


        /// <summary>
        /// コマンドタイムアウト（規定値）
        /// </summary>
        private const string c_CommandTimeoutSeconds = "CommandTimeoutSeconds";

        /// <summary>
        /// コマンドタイムアウト
        /// </summary>
        private static int s_CommandTimeoutSeconds;

        /// <summary>
        /// 更新判別
        /// </summary>
        private static bool s_UpdatedCommandTimeoutSeconds = false;

        /// <summary>
        /// コマンドタイムアウト（規定値）
        /// </summary>
        public static int CommandTimeoutSeconds
        {
            get { return INIDBMasterConnect.s_CommandTimeoutSeconds; }
            set
            {
                // GetSQLConnectionString does not place this value in the string, because a
                // command timeout applies per SqlCommand.
                if (INIDBMasterConnect.s_CommandTimeoutSeconds != value)
                {
                    INIDBMasterConnect.s_CommandTimeoutSeconds = value;
                    INIDBMasterConnect.s_UpdatedCommandTimeoutSeconds = true;
                }
            }
        }


        /// <summary>
        /// コマンドフェールオーバータイムアウト（規定値）
        /// </summary>
        private const string c_FailoverTimeoutSeconds = "FailoverTimeoutSeconds";

        /// <summary>
        /// コマンドフェールオーバータイムアウト
        /// </summary>
        private static Int32 s_FailoverTimeoutSeconds;

        /// <summary>
        /// 更新判別
        /// </summary>
        private static Boolean s_UpdatedFailoverTimeoutSeconds = false;

        /// <summary>
        /// コマンドフェールオーバータイムアウト（規定値）
        /// </summary>
        public static Int32 FailoverTimeoutSeconds
        {
            get { return INIDBMasterConnect.s_FailoverTimeoutSeconds; }
            set
            {
                if (INIDBMasterConnect.s_FailoverTimeoutSeconds != value)
                {
                    INIDBMasterConnect.s_FailoverTimeoutSeconds = value;
                    INIDBMasterConnect.s_UpdatedFailoverTimeoutSeconds = true;
                }
            }
        }

        /// <summary>
        /// static コンストラクタ。
        /// </summary>
        static INIDBMasterConnect()
        {
            // Runs once, on the first use of the class. If it throws, the exception is wrapped in
            // TypeInitializationException, and every later use of the class fails for the rest of
            // the process.
            INIDBMasterConnect.s_INIFile = new INIFile((new BRGEnvironments(BRGEnvironments.BridgeSystemCD)).INIFileFolderPath, INIDBMasterConnect.c_FileName, false, false);
            INIDBMasterConnect.doLoad();
        }

        /// <summary>
        /// INIファイルから読込
        /// </summary>
        private static void doLoad()
        {
            // Each key is read with the default passed to the getter: port 1433, SQL
            // authentication, user sa, connection timeout 30 s, command timeout 60 s and failover
            // timeout 15 s.
            INIDBMasterConnect.s_PortNumber =
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_PortNumber].GetIntSingleValue(1433);

            // The stored integer is cast to ConnectionTypeCode without a range check, so unknown
            // numbers are kept as they are.
            INIDBMasterConnect.s_ConnectionType =
                (ConnectionTypeCode)INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_ConnectionType].GetIntSingleValue((int)ConnectionTypeCode.SQL_Authentication);

            INIDBMasterConnect.s_SQLUserID =
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_SQLUserID].GetStringSingleValue("sa");

            INIDBMasterConnect.s_SQLUserPassword =
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_SQLUserPassword].GetStringSingleValue(string.Empty);

            INIDBMasterConnect.s_ConnectionTimeoutSeconds =
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_ConnectionTimeoutSeconds].GetIntSingleValue(30);

            INIDBMasterConnect.s_CommandTimeoutSeconds =
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_CommandTimeoutSeconds].GetIntSingleValue(60);

            INIDBMasterConnect.s_FailoverTimeoutSeconds =
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_FailoverTimeoutSeconds].GetIntSingleValue(15);

        }

        /// <summary>
        /// 初期化
        /// </summary>
        public static void Reload()
        {
            // Values are read again from the same INIFile object. The update flags are not
            // cleared, so a later Save still writes any key that was set earlier, now holding the
            // reloaded value.
            INIDBMasterConnect.doLoad();
        }

        /// <summary>
        /// INIファイルに保存
        /// </summary>
        public static void Save()
        {
            // Only keys whose setter saw a new value are written into the INIFile object; keys
            // left untouched are not written.
            if (INIDBMasterConnect.s_UpdatedPortNumber)
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_PortNumber].SetIntSingleValue(
                    INIDBMasterConnect.s_PortNumber);

            if (INIDBMasterConnect.s_UpdatedConnectionType)
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_ConnectionType].SetIntSingleValue(
                    (int)INIDBMasterConnect.s_ConnectionType);

            if (INIDBMasterConnect.s_UpdatedSQLUserID)
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_SQLUserID].SetStringSingleValue(
                    INIDBMasterConnect.s_SQLUserID);

            if (INIDBMasterConnect.s_UpdatedSQLUserPassword)
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_SQLUserPassword].SetStringSingleValue(
                    INIDBMasterConnect.s_SQLUserPassword);

            if (INIDBMasterConnect.s_UpdatedConnectionTimeoutSeconds)
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_ConnectionTimeoutSeconds].SetIntSingleValue(
                    INIDBMasterConnect.s_ConnectionTimeoutSeconds);

            if (INIDBMasterConnect.s_UpdatedCommandTimeoutSeconds)
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_CommandTimeoutSeconds].SetIntSingleValue(
                    INIDBMasterConnect.s_CommandTimeoutSeconds);

            if (INIDBMasterConnect.s_UpdatedFailoverTimeoutSeconds)
                INIDBMasterConnect.s_INIFile[INIDBMasterConnect.c_FailoverTimeoutSeconds].SetIntSingleValue(
                    INIDBMasterConnect.s_FailoverTimeoutSeconds);

            // The file is saved once after all changed keys are set. The flags are cleared only
            // afterwards, so if Save throws they stay set and a retry writes the same keys again.
            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);

            INIDBMasterConnect.s_UpdatedPortNumber = false;
            INIDBMasterConnect.s_UpdatedConnectionType = false;
            INIDBMasterConnect.s_UpdatedSQLUserID = false;
            INIDBMasterConnect.s_UpdatedSQLUserPassword = false;
            INIDBMasterConnect.s_UpdatedConnectionTimeoutSeconds = false;
            INIDBMasterConnect.s_UpdatedCommandTimeoutSeconds = false;
            INIDBMasterConnect.s_UpdatedFailoverTimeoutSeconds = false;
        }

        /// <summary>
        /// SQLConnection 用の connectString 作成
        /// </summary>
        /// <param name="inAppName">クライアント側での処理の詳細を記録するために付与する文字列(アプリケーション名)。</param>
        /// <param name="inFQDN">DBサーバFQDN</param>
        /// <returns></returns>
        /// <remarks>
        /// master でのフェールオーバークラスタではmasterの切り替え手順で master は常に稼働状態にあるため、
        /// フェールオーバークラスタ用の接続文字列を使用すると実際SQLServer が停止しているタイミングで接続エラーが発生してしまう。
        /// </remarks>
        public static string GetSQLConnectionString(string inAppName, string inFQDN)
        {
            string connectString;

            // Windows authentication uses the process identity through SSPI and a plain Server
            // entry. This format never refers to {2}, {3} or {4}, so port, user and password play
            // no part in it.
            if (INIDBMasterConnect.s_ConnectionType == ConnectionTypeCode.Windows_Authentication)
            {
                connectString =
                "Application Name={0};" +
                "Server={1};" +
                "Database=master;" +
                "Connection Timeout={5};" +
                "Integrated Security=SSPI";
            }
            else
            {

                // Placeholder {2} appends the port after a comma, e.g. host "db1" and port 1433
                // give "Data Source=tcp:db1,1433" ("tcp:" chooses TCP/IP; Mono's SqlClient
                // refuses the "Network Library" keyword).
                connectString =
                "Application Name={0};" +
                "Data Source=tcp:{1},{2};" +
                "Database=master;" +
                "Connection Timeout={5};" +
                "Persist Security Info=true;" +
                "User ID={3};" +
                "Password={4}";
            }

            // Arguments by index: {0} application name, {1} host, {2} port, {3} user, {4}
            // password, {5} connection timeout in seconds. All of them are inserted as plain text
            // with no escaping.
            return string.Format(
                connectString,
                inAppName,
                inFQDN,
                INIDBMasterConnect.s_PortNumber.ToString(),
                INIDBMasterConnect.s_SQLUserID,
                INIDBMasterConnect.s_SQLUserPassword,
                INIDBMasterConnect.s_ConnectionTimeoutSeconds.ToString()
                );
        }
    }
}
