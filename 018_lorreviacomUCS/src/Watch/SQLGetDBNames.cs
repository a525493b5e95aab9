/*
 * Lists the user database names on the connected SQL Server and optionally narrows them with
 * INI-driven select and exclude lists. DoAccess is the retry-base hook: it runs the INI-based
 * overload and stores the result for the DBNames property. Both public static overloads funnel
 * into the seven-parameter GetTargetDBNames, which reads sys.databases and drops system databases
 * and, on RDS hosts, RDS databases. Matching against the lists ignores case by lowercasing both
 * sides, but returned names keep their trimmed original case.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace lorrevia.com.UCS.Watch
{
    public class SQLGetDBNames : SQLRetryBase
    {
        /// <summary>DB 名一覧</summary>
        private String[]   m_DBNames = null;

        /// <summary>DB 名一覧</summary>
        public String[] DBNames
        {
            // Stays null until DoAccess has completed without throwing.
            get { return m_DBNames; }
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="inWTCSQLServer">SQL Server 監視</param>
        /// <param name="inINISQLConnection">INI接続情報</param>
        public SQLGetDBNames(WTCSQLServer inWTCSQLServer, INISQLConnection inINISQLConnection) :
            base(inWTCSQLServer, inINISQLConnection)
        {
        }

        /// <summary>データベースアクセス （無限回再試行できる）</summary>
        /// <param name="inSqlConnection">データベースのコネクション</param>
        public override void DoAccess(SqlConnection inSqlConnection)
        {
            // DB 名一覧
            m_DBNames = SQLGetDBNames.GetTargetDBNames(inSqlConnection, this.INISQLConnection);
        }


        /// <summary>DB 名一覧</summary>
        /// <param name="inSqlConnection">SQL接続情報</param>
        /// <param name="inSQLHostType">SQL接続先ホスト種別</param>
        /// <param name="inCommandTimeoutSeconds">コマンドタイムアウト秒</param>
        /// <returns>DB 名一覧</returns>
        public static String[] GetDBNames(SqlConnection inSqlConnection, SQLHostTypeCode inSQLHostType, Int32 inCommandTimeoutSeconds)
        {
            // False flags with empty arrays turn off selection and exclusion, so only the system
            // and RDS filtering applies.
            String[] vDBNames = SQLGetDBNames.GetTargetDBNames(inSqlConnection, inSQLHostType,
                false, new String[0], false, new String[0], inCommandTimeoutSeconds);

            return vDBNames;
        }

        /// <summary>DB 名一覧 （INIファイルの【SQLServer】の設定 反映）</summary>
        /// <param name="inSqlConnection">SQL接続情報</param>
        /// <param name="inINISQLConnection">INI接続情報</param>
        /// <returns>DB 名一覧</returns>
        public static String[] GetTargetDBNames(SqlConnection inSqlConnection, INISQLConnection inINISQLConnection)
        {
            // The filtering flags, lists and the all-database command timeout all come from the
            // INI connection settings.
            String[] vDBNames = SQLGetDBNames.GetTargetDBNames(inSqlConnection, inINISQLConnection.SQLHostType,
                inINISQLConnection.SelectDB_Enable, inINISQLConnection.SelectDatabases,
                inINISQLConnection.FilterDB_Enable, inINISQLConnection.FilterDatabases, inINISQLConnection.GetAllDBCommandTimeoutSeconds);

            return vDBNames;
        }

        /// <summary>DB 名一覧</summary>
        /// <param name="inSqlConnection">SQL接続情報</param>
        /// <param name="inSQLHostType">SQL接続先ホスト種別</param>
        /// <param name="inSelectDB_Enable">データベース選択機能 有効（TRUE）／無効（FALSE）</param>
        /// <param name="inSelectDatabases">データベース名 選択用配列</param>
        /// <param name="inFilterDB_Enable">データベース除外機能 有効（TRUE）／無効（FALSE）</param>
        /// <param name="inFilterDatabases">データベース名 除外用配列</param>
        /// <param name="inCommandTimeoutSeconds">コマンドタイムアウト秒</param>
        /// <returns>DB 名一覧</returns>
        public static String[] GetTargetDBNames(SqlConnection inSqlConnection, SQLHostTypeCode inSQLHostType,
            Boolean inSelectDB_Enable, String[] inSelectDatabases, Boolean inFilterDB_Enable, String[] inFilterDatabases,
            Int32 inCommandTimeoutSeconds)
        {
            List<String> headDbs = new List<string>();
            // DB全件取得
            using (SqlCommand cmd = new SqlCommand("select name from sys.databases order by name", inSqlConnection))
            {
                // The caller's timeout is used; the INI path passes GetAllDBCommandTimeoutSeconds.
                cmd.CommandTimeout = inCommandTimeoutSeconds;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Only a completely empty sys.databases result throws; if rows exist but every
                    // one is filtered out, an empty array is returned instead.
                    if (reader.HasRows == false)
                    {
                        // データがなかった場合はエラー
                        throw new Bridge.Common.UserException("sys.databases Error --- Database Not Found");
                    }

                    while (reader.Read())
                    {
                        // Column 0 is the name column; it is trimmed before every check and before
                        // being added.
                        string dbName = reader[0].ToString().Trim();

                        if (INISQLConnection.IsSystemDatabases(dbName))
                        {
                            continue;
                        }

                        // RDS-specific databases are skipped only when the host type is
                        // RDS_SQLServer.
                        if (inSQLHostType == SQLHostTypeCode.RDS_SQLServer)
                        {
                            if (INISQLConnection.IsRDSDatabases(dbName))
                            {
                                continue;
                            }
                        }

                        // The lowercased copy is used only for matching against the lists.
                        String vDBName = dbName.ToLower();

                        // データベース選択機能が有効な場合
                        if (inSelectDB_Enable)
                        {
                            // Selection runs before exclusion, so a name in both lists is dropped;
                            // e.g. select {"Sales","HR"} with exclude {"hr"} keeps "Sales" and
                            // drops "HR".
                            if (CheckDBName(vDBName, inSelectDatabases) == false)
                            {
                                // 存在しないため次へ
                                continue;
                            }
                        }

                        // データベース除外機能が有効な場合
                        if (inFilterDB_Enable)
                        {
                            if (CheckDBName(vDBName, inFilterDatabases) == true)
                            {
                                // 存在するため次へ
                                continue;
                            }
                        }
                        // The original-case name is added, in the order given by the query's ORDER
                        // BY name.
                        headDbs.Add(dbName);
                    }
                }
            }
            return headDbs.ToArray();
        }

        /// <summary>データベース存在確認</summary>
        /// <param name="inDBName">データベース名</param>
        /// <param name="inDatabases">データベース名 配列</param>
        /// <returns>true:存在する/false:存在しない</returns>
        private static Boolean CheckDBName(String inDBName, String[] inDatabases)
        {
            // Each list entry is lowercased but not trimmed, so " sales" never matches "sales". An
            // empty list returns false: enabled selection then keeps nothing, while enabled
            // exclusion removes nothing. The loop keeps running after a match.
            Boolean     returnValue = false;

            foreach (String stDB in inDatabases)
            {
                // 等しいかどうか調べる
                if (inDBName == stDB.ToLower())
                {
                    // 存在する
                    returnValue = true;
                }
            }
            return returnValue;
        }
    }
}
