/*
 * Creates the store database on the server named in INIStoreCentral by running three SQL scripts
 * embedded in the assembly: database creation, user creation and table creation, in that order and
 * on one connection. GetSQL reads each script line by line, drops blank, GO and // lines, and
 * fills the {0} to {6} slots with the database name, data file path, data size, log file path, log
 * size, user name and password. DBSizeMB and DBLogSizeMB are shared static settings and must be
 * set before CreateDB for the scripts to use them.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;
using System.Text;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    public class StoreDBCreator
    {
        /// <summary>
        /// The default data size in megabytes. It reaches the scripts as text in slot {2}.
        /// </summary>
        private static int s_DBSizeMB = 1024;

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
        /// The default log size in megabytes. It reaches the scripts as text in slot {4}.
        /// </summary>
        private static int s_DBLogSizeMB = 512;

        public static int DBLogSizeMB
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
        /// For example, folder C:\Data and StoreDBName StoreDB give C:\Data\StoreDB.mdf and
        /// C:\Data\StoreDB_log.ldf.
        /// </summary>
        public static void CreateDB(string inFolderPath)
        {
            string l_DBFile = Path.Combine(inFolderPath, INIStoreCentral.StoreDBName + ".mdf");
            string l_LogFile = Path.Combine(inFolderPath, INIStoreCentral.StoreDBName + "_log.ldf");
            StringBuilder l_SQLCreateDB = GetSQL(
                                   "lorrevia.com.Bridge.Common.CreateDB.sql"
                                   , INIStoreCentral.StoreDBName
                                   , l_DBFile
                                   , s_DBSizeMB.ToString()
                                   , l_LogFile
                                   , s_DBLogSizeMB.ToString()
                                   , INIStoreCentral.StoreDBUser
                                   , INIStoreCentral.StoreDBPassword
                                );
            StringBuilder l_SQLCreateUser = GetSQL(
                                   "lorrevia.com.Bridge.Common.CreateUser.sql"
                                   , INIStoreCentral.StoreDBName
                                   , l_DBFile
                                   , s_DBSizeMB.ToString()
                                   , l_LogFile
                                   , s_DBLogSizeMB.ToString()
                                   , INIStoreCentral.StoreDBUser
                                   , INIStoreCentral.StoreDBPassword
                                );
            StringBuilder l_SQLCreateTBL = GetSQL(
                                  "lorrevia.com.Bridge.Common.CreateTBL.sql"
                                  , INIStoreCentral.StoreDBName
                                  , l_DBFile
                                  , s_DBSizeMB.ToString()
                                  , l_LogFile
                                  , s_DBLogSizeMB.ToString()
                                  , INIStoreCentral.StoreDBUser
                                  , INIStoreCentral.StoreDBPassword
                                );
            // The connection string comes from INICommonDB for the configured FQDN and port, not
            // from a connection to the store database itself.
            using (SqlConnection l_Connection = new SqlConnection((new INICommonDB()).GetDBCreateConnectString("StoreDBCreator", INIStoreCentral.StoreDBFQDN, INIStoreCentral.StoreDBPort)))
            {
                l_Connection.Open();
                // Each script runs as a single command. If one throws, the later scripts do not
                // run, and nothing here undoes the earlier ones.
                new SqlCommand(l_SQLCreateDB.ToString(), l_Connection).ExecuteNonQuery();
                new SqlCommand(l_SQLCreateUser.ToString(), l_Connection).ExecuteNonQuery();
                new SqlCommand(l_SQLCreateTBL.ToString(), l_Connection).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Every kept line is used as a string.Format pattern with the same seven arguments, so a
        /// literal brace in a script must be written doubled or Format throws FormatException.
        /// </summary>
        private static StringBuilder GetSQL(string inResource, string inDBName, string inDBPath, string inDBSize, string inLogPath, string inLogSize, string inUserName, string inPassword)
        {
            StringBuilder l_SQL = new StringBuilder();
            using (TextReader l_TextReader = new TextReader(Assembly.GetExecutingAssembly(), inResource, TextEncode.Shift_JIS))
            {
                while (l_TextReader.Read())
                {
                    // Lines are trimmed before the checks, so indented GO or // lines are skipped
                    // too.
                    string l_Line = l_TextReader.Line.Trim();
                    if (CheckSql(l_Line))
                        l_SQL.Append(string.Format(
                                l_Line
                                , inDBName
                                , inDBPath
                                , inDBSize
                                , inLogPath
                                , inLogSize
                                , inUserName
                                , inPassword
                            ) + Environment.NewLine);
                }
            }
            return l_SQL;
        }
        /// <summary>
        /// The GO match is exact and case-sensitive, so a line such as go or GO; is kept and sent
        /// to the server.
        /// </summary>
        private static bool CheckSql(string inSQL)
        {
            if (inSQL.Length == 0) return false;
            if (inSQL == "GO") return false;
            if (inSQL.StartsWith("//")) return false;
            return true;
        }
    }
}
