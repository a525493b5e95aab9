/*
 * Creates the common manager database, its login and its tables on a SQL Server instance from
 * three SQL scripts embedded in the assembly. GetSQL reads a script line by line as Shift_JIS and
 * drops blank, GO and // lines. It fills placeholders {0} to {6} with the database name, data file
 * path, data size, log file path, log size, user and password. CreateDB builds all three scripts
 * first, then runs them in order on one connection opened with INICommonDB's create connection
 * string. The file sizes come from two static settings that must be set before CreateDB.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 共通マネージャ用データベースを作成するクラスです。
    /// </summary>
    public class BCLDBCreateClass
    {
        /// <summary>
        /// Static and process-wide: a change affects every later CreateDB call.
        /// </summary>
        private static int s_DBSizeMB = 1024;   // データベースファイルの作成サイズをメガバイトで保持します。既定は1024MBです。
        private static int s_DBLogSizeMB = 512; // ログファイルの作成サイズをメガバイトで保持します。既定は512MBです。

        /// <summary>
        /// データベースファイルの作成サイズをメガバイトで取得/設定します。
        /// </summary>
        public static int DBSizeMB
        {
            get
            {
                return s_DBSizeMB;
            }
            set
            {
                s_DBSizeMB = value;
            }
        }

        /// <summary>
        /// ログファイルの作成サイズをメガバイトで取得/設定します。
        /// </summary>
        public static int DBLosSizeMB
        {
            get
            {
                return s_DBLogSizeMB;
            }
            set
            {
                s_DBLogSizeMB = value;
            }
        }

        /// <summary>
        /// データベースを作成します。
        /// </summary>
        /// <param name="inFolderPath">データファイルを格納するフォルダ</param>
        /// <remarks>
        /// 指定したフォルダにDBファイル(mdf)およびログファイル(ldf)を作成し、データベースを作成します。
        /// </remarks>
        public static void CreateDB(string inFolderPath)
        {
            // With folder D:\Data, the data file is D:\Data\ followed by DBName and .mdf, and the
            // log file uses DBName plus _log.ldf.
            string mDBPath = Path.Combine(inFolderPath, INIBCLDB.DBName + ".mdf");
            string mLOGPath = Path.Combine(inFolderPath, INIBCLDB.DBName + "_log.ldf");

            // All three scripts get the same seven values, so each placeholder index means the
            // same thing in every script.
            var mCreateDBSQL = GetSQL(
                "lorrevia.com.BCL.DB.CreateDB.sql",
                INIBCLDB.DBName,
                mDBPath,
                s_DBSizeMB.ToString(), // DB Size
                mLOGPath,
                s_DBLogSizeMB.ToString(),  // Log Size
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword);

            var mCreateUserSQL = GetSQL(
                "lorrevia.com.BCL.DB.CreateUser.sql",
                INIBCLDB.DBName,
                mDBPath,
                s_DBSizeMB.ToString(), // DB Size
                mLOGPath,
                s_DBLogSizeMB.ToString(),  // Log Size
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword);

            var mCreateTBLSQL = GetSQL(
                "lorrevia.com.BCL.DB.CreateTBL.sql",
                INIBCLDB.DBName,
                mDBPath,
                s_DBSizeMB.ToString(), // DB Size
                mLOGPath,
                s_DBLogSizeMB.ToString(),  // Log Size
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword);

            var mINI = new INICommonDB();

            // Connects with INICommonDB's create connection string for the configured server and
            // port, not through BCLDBConnect.
            using (var mConnect = new SqlConnection(mINI.GetDBCreateConnectString("BCLDBCreateClass", INIBCLDB.DBFQDN, INIBCLDB.DBPort)))
            {
                mConnect.Open();

                // Order is database, then user, then tables. If one command throws, the later ones
                // do not run, and nothing already executed is undone here.
                using (var mCommand = new SqlCommand(mCreateDBSQL.ToString(), mConnect))
                {
                    mCommand.ExecuteNonQuery();
                }
                using (var mCommand = new SqlCommand(mCreateUserSQL.ToString(), mConnect))
                {
                    mCommand.ExecuteNonQuery();
                }
                using (var mCommand = new SqlCommand(mCreateTBLSQL.ToString(), mConnect))
                {
                    mCommand.ExecuteNonQuery();
                }

            }

        }

        private static StringBuilder GetSQL(string inResource, string inDBName, string inDBPath, string inDBSize, string inLogPath, string inLogSize, string inUserName, string inPassword)
        {
            var mCreateDBSQL = new StringBuilder();
            // The script text is decoded as Shift_JIS, so non-ASCII characters read correctly only
            // if the resource is saved in that encoding.
            using (var mTextReader = new Bridge.Common.TextReader(Assembly.GetExecutingAssembly(), inResource, TextEncode.Shift_JIS))
            {
                while (mTextReader.Read() == true)
                {
                    // Lines are trimmed before the checks, so an indented GO is still dropped.
                    var mSQL = mTextReader.Line.Trim();
                    if (CheckSql(mSQL) == true)
                    {
                        // Every kept line goes through string.Format, so literal braces in a
                        // script must be doubled or Format throws. The kept lines are joined with
                        // newlines into one command text.
                        mCreateDBSQL.Append(string.Format(mSQL, inDBName, inDBPath, inDBSize, inLogPath, inLogSize, inUserName, inPassword) + Environment.NewLine);
                    }
                }

            }

            return mCreateDBSQL;
        }

        // 空文字, GO, //で始まるSQLはスキップ
        private static bool CheckSql(string inSQL)
        {
            if (inSQL.Length == 0)
            {
                return false;
            }

            // Only an exact upper-case GO is dropped. GO is a batch separator for client tools,
            // not T-SQL, so each script is sent as one batch; a lower-case go would stay in the
            // text.
            if (inSQL == "GO")
            {
                return false;
            }

            // Lines starting with -- are kept; only // lines are skipped here.
            if (inSQL.StartsWith("//") == true)
            {
                return false;
            }
            
            return true;
        }

    }
}
