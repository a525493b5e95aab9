/*
 * Measures data file and log file space for the database named in INISQLConnection.DoingDBName,
 * using the retry loop of SQLRetryBase, and writes the results as monitor files. When transaction
 * log watching is on, the constructor first runs a separate SQLLogSpace query so that DoAccess can
 * later look up the used log percentage. DoAccess reads the file sizes and database usage, takes
 * the maximum sizes either from the server or from fixed configured values, and saves a space file
 * and a query file for the data. With log watching on, it also saves a space file for the log.
 */
namespace lorrevia.com.UCS.Watch {
	#region SQLServer のスペース情報取得クラス
	/// <summary>
	/// SQLServer のスペース情報取得クラス
	/// </summary>
	public class SQLServer_DBSpace : SQLRetryBase {


		#region プロパティ

		#region SQLLogSpace プロパティ

		/// <summary> トランザクションログ情報 </summary>
		public SQLLogSpace SQLLogSpace {
			get;
			private set;
		}

		#endregion

		#endregion


		#region 生成メソッド

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inWTCSQLServer"></param>
		/// <param name="inINISQLConnection"></param>
		public SQLServer_DBSpace(WTCSQLServer inWTCSQLServer, INISQLConnection inINISQLConnection)
			: base(inWTCSQLServer, inINISQLConnection) {

			// トランザクションログを監視する場合
			if (this.INISQLConnection.WatchTransactionLog) {

				// トランザクションログ情報を取得する
				this.SQLLogSpace = new SQLLogSpace(this.WTCSQLServer, this.INISQLConnection);
				// Runs during construction on its own connection, before this object's DoSQL; if
				// it yields no entry for the database, DoAccess logs a warning and carries on
				// instead of failing.
				this.SQLLogSpace.DoSQL();
			}
		}

		#endregion

		#region 接続アクセス実行 (オーバーライド)

		/// <summary>
		/// 接続アクセス実行
		/// </summary>
		/// <param name="inSqlConnection"></param>
		public override void DoAccess(System.Data.SqlClient.SqlConnection inSqlConnection) {

			// データファイルとログファイルのスペースを取得する
			long dataReservedSpace;		// データファイルの割り当てサイズ
			long dataMaximumSize;		// データファイルの最大サイズ(MAXSIZEが指定されていない場合は、-1)
			long logReservedSpace;		// ログファイルの割り当てサイズ
			long logMaximumSize;		// ログファイルの最大サイズ(MAXSIZEが指定されていない場合は、-1)
			// Both space calls use the configured DBSpaceMonitorCommandTimeoutSeconds as their
			// command timeout.
			SQLCommon.GetDBFileSpace(inSqlConnection, this.INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds, out dataReservedSpace, out dataMaximumSize, out logReservedSpace, out logMaximumSize);

			// データベースのスペースを取得する
			long dbSize;			// データベースサイズ(バイト)
			long usedBytes;			// 使用バイト数
			string queryCD;			// 取得に使用したクエリーのコード
			int resultCode;			// 戻りコード
			long bulkRowCount;	// 処理行数

			// queryCD, resultCode and bulkRowCount are not used for sizing; they are passed into
			// the query monitor file below.
			SQLCommon.GetDBSpace(inSqlConnection, this.INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds, out dbSize, out usedBytes, out queryCD, out resultCode, out bulkRowCount);

			// 自動設定の場合
			if (this.INISQLConnection.AutoSizing_DBMaximumSize) {
				// データファイルの最大サイズが指定されていない場合
				if (dataMaximumSize == -1) {
					// データファイルの割当領域を設定する
					dataMaximumSize = dataReservedSpace;
				}
			}
			else {
				// 固定サイズの場合

				// データベースの最大サイズを設定する
				dataMaximumSize = this.INISQLConnection.DBMaximumSizeBytes;
			}

			// データベースのスペース情報ファイルを作る
			string databaseSpaceDetailNameKey;
			// With log watching on, the data entry is named from the RowsDBName pattern (pattern
			// %DBName%_Rows with database Sales gives Sales_Rows), which keeps it apart from the
			// log entry built from LogDBName; otherwise the plain database name is used.
			if (this.INISQLConnection.WatchTransactionLog) {
				databaseSpaceDetailNameKey = this.INISQLConnection.RowsDBName.Replace("%DBName%", this.INISQLConnection.DoingDBName);
			}
			else {
				databaseSpaceDetailNameKey = this.INISQLConnection.DoingDBName;
			}
			// Before this, auto sizing replaces a MAXSIZE of -1 with the reserved size (512 MB
			// reserved and no MAXSIZE gives a 512 MB maximum); without auto sizing, the configured
			// DBMaximumSizeBytes is always used.
			new Monitor.MNTDBSpace(Monitor.WatcherTypeCode.UCSWindowsWatcher, this.INISQLConnection.NodeID, databaseSpaceDetailNameKey, dataMaximumSize, dbSize, usedBytes).SaveUCSMonitorFile();

			// データベース用のジョブ情報ファイルを作る
			new Monitor.MNTDBQuery(Monitor.WatcherTypeCode.UCSWindowsWatcher, this.INISQLConnection.NodeID, this.INISQLConnection.DoingDBName, this.INISQLConnection.DBSpaceMonitorQueryCD, queryCD, resultCode, bulkRowCount, string.Empty).SaveUCSMonitorFile();

			// トランザクションログを監視しない場合
			if (!this.INISQLConnection.WatchTransactionLog) return;


			// 自動設定の場合
			if (this.INISQLConnection.AutoSizing_LogMaximumSize) {
				// ログファイルの最大サイズが指定されていない場合
				if (logMaximumSize == -1) {
					// ログファイルの割当領域を設定する
					logMaximumSize = logReservedSpace;
				}
			}
			else {
				// 固定サイズの場合

				// ログファイルの最大サイズを設定する
				logMaximumSize = this.INISQLConnection.LogMaximumSizeBytes;
			}

			// Used log bytes start at the full reserved log size; SQLLogSpace is not null here
			// because the constructor creates it whenever WatchTransactionLog is set, and the
			// early return above covers the other case.
			long usedBytes4Log = logReservedSpace;
			SQLLogSpace_Member logFileSpace = this.SQLLogSpace.GetSQLLogSpace_Member(this.INISQLConnection.DoingDBName);
			if (logFileSpace == null) {
				// If the log space results have no entry for this database, warning 4000 is logged
				// and the whole reserved size is reported as used.
				this.WTCSQLServer.LogWriterForWTC.WriteLogWarningMessage(4000, this.INISQLConnection.DoingDBName);
			}
			else {
				// Example: 1,000,000 reserved bytes at 25.5 percent gives 255,000; the cast to
				// long drops any fraction.
				usedBytes4Log = (long)((double)usedBytes4Log * logFileSpace.LogUsedPercent / 100.0);
			}


			// ログファイルのスペース情報ファイルを作る
			string logSpaceDetailNameKey = this.INISQLConnection.LogDBName.Replace("%DBName%", this.INISQLConnection.DoingDBName);
			// The log entry reports the resolved maximum, the reserved size as the current size,
			// and the scaled usage.
			new Monitor.MNTDBSpace(Monitor.WatcherTypeCode.UCSWindowsWatcher, this.INISQLConnection.NodeID, logSpaceDetailNameKey, logMaximumSize, logReservedSpace, usedBytes4Log).SaveUCSMonitorFile();
		}


		#endregion

	}
	#endregion

}
