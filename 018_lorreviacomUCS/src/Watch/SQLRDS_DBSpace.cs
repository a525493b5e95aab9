/*
 * Collects size and representative-query statistics for the current database and writes them out
 * as UCS monitor records. DoAccess is the retry-base hook. It gets total size, used size and query
 * figures from SQLCommon.GetDBSpace. It then takes the maximum size either from the measured total
 * or from a fixed INI value. Finally it saves a space record followed by a query record.
 */
using System;
using System.Data.SqlClient;

using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public class SQLRDS_DBSpace : SQLRetryBase
    {
        public SQLRDS_DBSpace(WTCSQLServer inWTCSQLServer, INISQLConnection inINISQLConnection) :
            base(inWTCSQLServer, inINISQLConnection)
        {
        }

        /// <summary>データベースDBSpaceアクセス （無限回再試行できる）</summary>
        /// <param name="inSqlConnection">データベースのコネクション</param>
        public override void DoAccess(System.Data.SqlClient.SqlConnection inSqlConnection)
        {
            // 関連プロパティ 取得
            Int64 dbTotalSize;          // データベースサイズ
            Int64 dbUsedSize;           // データベースの使用量
            String queryString;         // 代表的なクエリ文字列
            Int32 queryExecCount;       // 代表的なクエリの実行回数
            Int64 queryExecHighTimeMs;  // 代表的なクエリの実行最大所要時間
            SQLCommon.GetDBSpace(inSqlConnection, this.INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds,
                out dbTotalSize, out dbUsedSize, out queryString, out queryExecCount, out queryExecHighTimeMs);

            // データベースの最大サイズ
            Int64 dbMaximumSize;
            // With auto-sizing the maximum equals the measured total (e.g. total 500 MB gives
            // maximum 500 MB); otherwise the fixed DBMaximumSizeBytes is used whatever the actual
            // size.
            if (this.INISQLConnection.AutoSizing_DBMaximumSize == true)
            {
                // 自動検出する。データベースサイズを採用
                dbMaximumSize = dbTotalSize;
            }
            else
            {
                // 固定値
                dbMaximumSize = this.INISQLConnection.DBMaximumSizeBytes;
            }

            // UCS監視ファイルへ保存
            // データベース容量
            MNTDBSpace mntDBSpace = new MNTDBSpace(WatcherTypeCode.UCSWindowsWatcher, this.INISQLConnection.NodeID, this.INISQLConnection.DoingDBName,
                dbMaximumSize, dbTotalSize, dbUsedSize);
            // The space record is saved first, so if this save throws, the query record is not
            // written on this pass.
            mntDBSpace.SaveUCSMonitorFile();

            // データベースクエリ
            MNTDBQuery mntDBQuery = new MNTDBQuery(WatcherTypeCode.UCSWindowsWatcher, this.INISQLConnection.NodeID, this.INISQLConnection.DoingDBName,
                this.INISQLConnection.DBSpaceMonitorQueryCD, queryString, queryExecCount, queryExecHighTimeMs, string.Empty);
            // The query record is tagged with DBSpaceMonitorQueryCD and gets string.Empty for its
            // final argument.
            mntDBQuery.SaveUCSMonitorFile();
        }
    }
}
