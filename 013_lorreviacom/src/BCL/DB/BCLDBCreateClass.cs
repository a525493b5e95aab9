/*
 * Creates the BCL database, its login user and its tables by running three SQL scripts embedded in
 * the assembly. GetSQL loads each script as Shift_JIS text and drops blank, GO and // lines. It
 * fills placeholders {0} to {6} with the database name, data file path and size, log file path and
 * size, user and password. CreateDB then runs the three scripts in order over one connection built
 * from INICommonDB's database-creation connection string. The static size settings are read when
 * CreateDB builds the scripts, so they must be set before it is called.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using TextReader = lorrevia.com.Bridge.Common.TextReader;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// BCL用データベース生成クラス
    /// </summary>
    public class BCLDBCreateClass
    {
        #region DBサイズ（ドキュメント研修(AWS)用）

        /// <summary>
        /// Data file size in MB, substituted as placeholder {2}; 1024 unless changed through
        /// DBSizeMB.
        /// </summary>
        private static int s_DBSizeMB = 1024;
        /// <summary>
        /// DBサイズ(MB)
        /// </summary>
        public static int DBSizeMB
        {
            get { return s_DBSizeMB; }
            set { s_DBSizeMB = value; }
        }


        /// <summary>
        /// Log file size in MB, substituted as placeholder {4}; 512 by default, exposed under the
        /// property name DBLosSizeMB.
        /// </summary>
        private static int s_DBLogSizeMB = 512;
        /// <summary>
        /// DBログサイズ(MB)
        /// </summary>
        public static int DBLosSizeMB
        {
            get { return s_DBLogSizeMB; }
            set { s_DBLogSizeMB = value; }
        }
        #endregion


        /// <summary>
        /// データベースを生成します。
        /// </summary>
        /// <param name="inFolderPath">データベースファイルを作成するフォルダパス。</param>
        public static void CreateDB(string inFolderPath)
        {
            //パス
            string MDFPath = Path.Combine(inFolderPath, INIBCLDB.DBName + ".mdf");
            // Both files go in inFolderPath and are named after INIBCLDB.DBName, so a name X gives
            // X.mdf and X_log.ldf.
            string LDFPath = Path.Combine(inFolderPath, INIBCLDB.DBName + "_log.ldf");

            //SQL（データベースファイル生成）
            StringBuilder CreateDBSQL = GetSQL("lorrevia.com.BCL.DB.CreateDB.sql", INIBCLDB.DBName, MDFPath,s_DBSizeMB.ToString(), LDFPath,s_DBLogSizeMB.ToString(),INIBCLDB.DBUser, INIBCLDB.DBPassword);

            //SQL（データベースユーザー作成）
            StringBuilder SQLEnterLogin = GetSQL("lorrevia.com.BCL.DB.CreateUser.sql", INIBCLDB.DBName, MDFPath,s_DBSizeMB.ToString(), LDFPath,s_DBLogSizeMB.ToString(),INIBCLDB.DBUser, INIBCLDB.DBPassword);

            //SQL（テーブル生成）
            StringBuilder CreateTableSQL = GetSQL("lorrevia.com.BCL.DB.CreateTBL.sql", INIBCLDB.DBName, MDFPath,s_DBSizeMB.ToString(), LDFPath, s_DBLogSizeMB.ToString(),INIBCLDB.DBUser, INIBCLDB.DBPassword);

            //INIファイルからマスター用接続文字列を取得
            INICommonDB INIInstance = new INICommonDB();

            //データベース生成
            using (SqlConnection Connect = new SqlConnection(INIInstance.GetDBCreateConnectString("BCLDBCreateClass",INIBCLDB.DBFQDN,INIBCLDB.DBPort)))//staticの為
            {

                // The scripts run in order on this connection, so the database exists before the
                // user and tables are created in it. A failing command throws and skips the
                // scripts after it.
                Connect.Open();

                //SQL（データベースファイル生成）
                new SqlCommand(CreateDBSQL.ToString(), Connect).ExecuteNonQuery();

                //SQL（データベースユーザー作成）
                new SqlCommand(SQLEnterLogin.ToString(), Connect).ExecuteNonQuery();

                //SQL（テーブル生成）
                new SqlCommand(CreateTableSQL.ToString(), Connect).ExecuteNonQuery();

            }
        }

        /// <summary>
        /// SQL文を取得します。
        /// </summary>
        /// <param name="inResource">SQLファイルリソース名。</param>
        /// <param name="inDBName">データベース名。</param>
        /// <param name="inDBPath">データベースファイルパス。</param>
        /// <param name="inLogPath">ログファイルパス。</param>
        /// <param name="inUserName">ユーザー名。</param>
        /// <param name="inPassword">パスワード。</param>
        /// <returns>SQL文。</returns>
        private static StringBuilder GetSQL(string inResource,string inDBName,string inDBPath, string inDBSize, string inLogPath, string inLogSize, string inUserName, string inPassword)
        {
            StringBuilder SQL = new StringBuilder();

            // Reads the named manifest resource from this assembly, so the resource names passed
            // in must match the embedded files exactly.
            using (TextReader reader = new TextReader(Assembly.GetExecutingAssembly(), inResource, TextEncode.Shift_JIS))
            {
                while (reader.Read())
                {
                    // Lines are trimmed before filtering, so an indented GO or // line is dropped
                    // as well.
                    string Line = reader.Line.Trim();

                    if (CheckSql(Line))
                    {
                        // Every kept line goes through string.Format, so a literal brace in a
                        // script must be doubled or Format throws FormatException.
                        SQL.Append(string.Format(Line, inDBName, inDBPath, inDBSize, inLogPath, inLogSize, inUserName, inPassword) + Environment.NewLine);
                    }
                }

            }
            
            return SQL;
        }

        /// <summary>
        /// SQL文かチェックします。
        /// </summary>
        /// <param name="inSQL">１行の文字列</param>
        /// <returns>作成行なら<c>true</c>。</returns>
        private static bool CheckSql(string inSQL)
        {
            if (inSQL.Length == 0)
            {
                return false;
            }

            // GO is a client-tool batch marker, not T-SQL, so it is removed and each script is
            // sent to the server as a single batch.
            if (inSQL == "GO")
            {
                return false;
            }

            // Only lines starting with // count as comments here; lines starting with -- are
            // passed through to the server.
            if (inSQL.StartsWith(@"//"))
            {
                return false;
            }

            return true;
        }
    }
}
