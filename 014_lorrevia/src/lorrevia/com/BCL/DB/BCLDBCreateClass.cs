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
    /// Class BCLDBCreateClass
    /// </summary>
    public class BCLDBCreateClass
    {
        /// <summary>
        /// The database size in MB.
        /// </summary>
        private static int s_DBSizeMB = 1024;

        /// <summary>
        /// The database log size in MB.
        /// </summary>
        private static int s_DBLogSizeMB = 512;

        /// <summary>
        /// Gets or sets the size of the database.
        /// </summary>
        /// <value>The size of the database.</value>
        public static int DBSizeMB { get { return s_DBSizeMB; } set { s_DBSizeMB = value; } }

        /// <summary>
        /// Gets or sets the length of the database log.
        /// </summary>
        /// <value>The length of the database log.</value>
        public static int DBLosSizeMB { get { return s_DBLogSizeMB; } set { s_DBLogSizeMB = value; } }

        /// <summary>
        /// Creates the database.
        /// </summary>
        /// <param name="inFolderPath">The in folder path.</param>
        public static void CreateDB(string inFolderPath)
        {
            // MDFパス
            string tDBPath = Path.Combine(
                inFolderPath,
                INIBCLDB.DBName + ".mdf");

            // LDFパス
            string tLDFPath = Path.Combine(
                inFolderPath,
                INIBCLDB.DBName + "_log.ldf");

            // The sizes are static, so a value set earlier applies to every later call. All three
            // scripts get the same seven arguments: {0} name, {1} data path, {2} size, {3} log
            // path, {4} log size, {5} user, {6} password.
            StringBuilder tCreateDBSQL = GetSQL("lorrevia.com.BCL.DB.CreateDB.sql",
                INIBCLDB.DBName,
                tDBPath,
                s_DBSizeMB.ToString(),
                tLDFPath,
                s_DBLogSizeMB.ToString(),
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword);

            StringBuilder tCreateUserSQL = GetSQL("lorrevia.com.BCL.DB.CreateUser.sql",
                INIBCLDB.DBName,
                tDBPath,
                s_DBSizeMB.ToString(),
                tLDFPath,
                s_DBLogSizeMB.ToString(),
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword);

            StringBuilder tCreateTBLSQL = GetSQL("lorrevia.com.BCL.DB.CreateTBL.sql",
                INIBCLDB.DBName,
                tDBPath,
                s_DBSizeMB.ToString(),
                tLDFPath,
                s_DBLogSizeMB.ToString(),
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword);

            INICommonDB tINIDB = new INICommonDB();

            using (SqlConnection tConnectDB = new SqlConnection(
                tINIDB.GetDBCreateConnectString("BCLDBCreateClass", INIBCLDB.DBFQDN, INIBCLDB.DBPort)))
            {
                tConnectDB.Open();

                // Order matters: database, then user, then tables. All three run on the one
                // connection built from GetDBCreateConnectString.
                new SqlCommand(tCreateDBSQL.ToString(), tConnectDB).ExecuteNonQuery();
                new SqlCommand(tCreateUserSQL.ToString(), tConnectDB).ExecuteNonQuery();
                new SqlCommand(tCreateTBLSQL.ToString(), tConnectDB).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Gets the SQL.
        /// </summary>
        /// <param name="inResource">The in resource.</param>
        /// <param name="inDBName">Name of the in database.</param>
        /// <param name="inDBPath">The in database path.</param>
        /// <param name="inDBSize">Size of the in database.</param>
        /// <param name="inLogPath">The in log path.</param>
        /// <param name="inLogSize">Size of the in log.</param>
        /// <param name="inUserName">Name of the in user.</param>
        /// <param name="inPassword">The in password.</param>
        /// <returns>The SQL text.</returns>
        private static StringBuilder GetSQL(string inResource,
            string inDBName, string inDBPath, string inDBSize, string inLogPath, string inLogSize, string inUserName, string inPassword)
        {
            StringBuilder tResult = new StringBuilder();

            // Scripts are embedded resources of this assembly and are read as Shift_JIS.
            using (lorrevia.com.Bridge.Common.TextReader tTextReader = new lorrevia.com.Bridge.Common.TextReader(Assembly.GetExecutingAssembly(),
                inResource, TextEncode.Shift_JIS))
            {
                while (tTextReader.Read())
                {
                    // Each line is trimmed and formatted on its own, so a literal brace in a
                    // script line must be doubled or string.Format throws.
                    string tSQL = tTextReader.Line.Trim();

                    if (CheckSql(tSQL))
                    {
                        // Kept lines are joined into one batch per script, which is why GO
                        // separators are dropped. SqlCommand does not accept GO.
                        tResult.Append(
                            string.Format(tSQL, inDBName, inDBPath, inDBSize, inLogPath, inLogSize, inUserName, inPassword) + Environment.NewLine);
                    }
                }
            }

            return tResult;
        }

        /// <summary>
        /// Checks the SQL.
        /// </summary>
        /// <param name="inSQL">The in SQL.</param>
        /// <returns>Whether the line is to be executed.</returns>
        private static bool CheckSql(string inSQL)
        {
            // Skips empty lines, GO lines and lines starting with //. The GO check is exact and
            // case-sensitive after trimming.
            if (inSQL.Length == 0) { return false; }
            if (inSQL == "GO") { return false; }
            if (inSQL.StartsWith("//")) { return false; }

            return true;
        }
    }
}
