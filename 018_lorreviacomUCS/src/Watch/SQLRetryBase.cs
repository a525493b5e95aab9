/*
 * Runs one SQL Server operation and retries it on selected failures. A subclass supplies DoAccess;
 * a caller constructs it with the owning WTCSQLServer task and the connection settings, then calls
 * DoSQL. Each attempt opens a new connection, logs the Azure activity ID when it changes, runs
 * DoAccess and returns true on success. On a SqlException, IsRetryError uses the host type,
 * whether Open succeeded and the configured error codes to decide whether to wait and try again.
 * Past the retry limit, or for any other error, writeError saves a monitor file and DoSQL returns
 * false.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch {
	#region SQL接続、アクセス実行ベース
	/// <summary>
	/// SQL接続、アクセス実行ベース
	/// </summary>
	public abstract class SQLRetryBase {

		#region Azure SQLDATABASE 用のエラー処理

		// START DBBIZHD-1619 2014/11/06 DBNameの取得NGエラーは、1回しか記録しない(サーバー停止観測のエラーメール送信失敗の対応)
		#region データベース名取得時の接続エラー状態化時刻 s_DBNameErrorOccurredTime

		/// <summary>
		/// データベース名取得時の接続エラー状態化時刻
		/// </summary>
		private static UTCDateTime s_DBNameErrorOccurredTime = UTCDateTime.InitialDateTime;

		#endregion

		#region データベース名取得時の接続エラー記録済フラグをクリアする

		/// <summary>
		/// データベース名取得時の接続エラー記録済フラグをクリアする
		/// </summary>
		public static void ClearDBNameError() {

			// データベース名取得時の接続エラー記録済フラグを初期化する
			s_DBNameErrorOccurredTime = UTCDateTime.InitialDateTime;
		}

		#endregion

		// END DBBIZHD-1619 2014/11/06 DBNameの取得NGエラーは、1回しか記録しない(サーバー停止観測のエラーメール送信失敗の対応)

		#region 前回のDB処理のActivityID

		/// <summary> 前回のDB処理のActivityID </summary>
		private static string s_LastActivityID = string.Empty;

		#endregion



		#endregion

		#region プロパティ

		#region WTCSQLServer プロパティ

		/// <summary> WTCSQLServer インスタンス </summary>
		private WTCSQLServer m_WTCSQLServer;

		/// <summary>
		/// WTCSQLServer インスタンス
		/// </summary>
		public WTCSQLServer WTCSQLServer {
			get {
				return m_WTCSQLServer;
			}
		}


		#endregion


		#region INISQLConnection プロパティ

		/// <summary> INISQLConnection </summary> 
		private INISQLConnection m_INISQLConnection;

		/// <summary>
		/// INISQLConnection
		/// </summary>
		public INISQLConnection INISQLConnection {
			get {
				return m_INISQLConnection;
			}
		}

		#endregion

		#endregion


		#region 接続アクセス実行

		/// <summary>
		/// 接続アクセス実行
		/// </summary>
		/// <param name="inSqlConnection"></param>
		public abstract void DoAccess(System.Data.SqlClient.SqlConnection inSqlConnection);

		#endregion

		#region 生成メソッド

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inWTCSQLServer"></param>
		/// <param name="inINISQLConnection"></param>
		public SQLRetryBase(WTCSQLServer inWTCSQLServer, INISQLConnection inINISQLConnection) {

			// 各プロパティを設定
			this.m_WTCSQLServer = inWTCSQLServer;
			this.m_INISQLConnection = inINISQLConnection;
		}

		#endregion

		#region SQL実行

		/// <summary>
		/// SQL実行
		/// </summary>
		/// <returns>真：正常 偽：エラー発生</returns>
		public bool DoSQL() {



			// リトライ回数
			int retryCount = 0;

			// リトライ可能状態となるまで待機時間
			UTCDateTime retryEnableTime = UTCDateTime.MinDateTime;
			// Each pass is one attempt and leaves only through a return; a retry comes back here
			// through continue after retryEnableTime has been moved forward.
			while (true) {


				// リトライ可能状態となるまで待機する
				while (retryEnableTime.DateTime > UTCDateTime.NowDateTime.DateTime) {

					// 停止要求
					if (this.m_WTCSQLServer.StateOfStopDemand) {
						// A stop demand during the wait gives up and reports failure without
						// writing an error file.
						return false;
					}


					// 停止要求になっていない間は、微小スリープを行う
					System.Threading.Thread.Sleep(Bridge.Common.BRGEnvironments.DefaultServiceSleepIntervalMilliSeconds);
				}


				// 接続エラーかどうか
				bool isConnectionError = true;

				// アクセスに使用する Activity ID
				string activityID = string.Empty;

				// isConnectionError stays true until Open succeeds, so IsRetryError can tell a
				// failed connect from a failed query.
				try {

					// SQL接続文字列を取得する
					string connectionString = GetConnectionString();

					// A new connection is made for each attempt, and the using block disposes it
					// on success and on exception.
					using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(connectionString)) {

						// 接続する
						sqlConnection.Open();

						// 接続できたので、以降のエラーは接続エラーではない
						isConnectionError = false;

						// Azureの場合
						if (m_INISQLConnection.SQLHostType == SQLHostTypeCode.Azure_SQLServer) {

							// Activity ID を取得する
							using (System.Data.SqlClient.SqlCommand sqlCommand = sqlConnection.CreateCommand()) {
								// Reads CONTEXT_INFO() converted to a string of up to 36
								// characters and uses that text as the activity ID for this
								// session.
								sqlCommand.CommandText = "SELECT CONVERT(NVARCHAR(36), CONTEXT_INFO())";
								activityID = sqlCommand.ExecuteScalar().ToString();

								// 前回と異なる Activity ID の場合は記録する
								if (activityID != s_LastActivityID) {
									// s_LastActivityID is static, so message 3300 is logged only
									// when the ID differs from the last one seen by any instance.
									this.m_WTCSQLServer.LogWriterForWTC.WriteLogInformationMessage(3300, activityID);
									s_LastActivityID = activityID;
								}
							}
						}

						// 接続アクセスを実行する
						DoAccess(sqlConnection);

						// リトライ後に成功した場合
						if (retryCount > 0) {
							// A success after at least one failed attempt logs warning 3200, so
							// the recovery shows in the log.
							this.m_WTCSQLServer.LogWriterForWTC.WriteLogWarningMessage(3200, this.m_INISQLConnection.DoingDBName);
						}
						return true;
					}


				}
				// SQLException の場合
				catch (System.Data.SqlClient.SqlException sqlException) {

					// リトライ対象の場合
					int retryIntervalSeconds;
					// IsRetryError both decides and writes the retry notice, and returns the wait
					// in seconds through retryIntervalSeconds.
					if (IsRetryError(isConnectionError, sqlException, retryCount, out retryIntervalSeconds)) {

						retryCount++;
						// With a maximum of 3, retryable failures one to three raise retryCount to
						// 1, 2 and 3 and retry; a fourth raises it to 4, goes past the limit and
						// falls through to writeError, so at most four attempts are made.
						if (retryCount <= INISQLServerWatch.AzureRetryErrorMaximumCount) {

							// The next attempt may start only after this moment; the wait loop
							// above sleeps in short steps until then.
							retryEnableTime = new Bridge.Common.UTCDateTime(Bridge.Common.UTCDateTime.NowDateTime.DateTime.AddSeconds(retryIntervalSeconds));
							continue;
						}
					}

					// Reached for SQL errors that are not retryable and for retryable ones past
					// the limit.
					writeError(activityID, sqlException);
					return false;
				}
				catch (Exception exception) {

					// エラー記録
					writeError(activityID, exception);
					// Any other exception, including one thrown from DoAccess or
					// GetConnectionString, is never retried.
					return false;
				}
			}
		}

		#endregion


		#region SQL接続文字列を取得する

		/// <summary>
		/// SQL接続文字列を取得する
		/// </summary>
		/// <returns></returns>
		virtual protected string GetConnectionString() {
			// Subclasses can override this to connect with another string; by default the edited
			// string from the connection settings is used.
			return this.INISQLConnection.EditedConnectionString;
		}

		#endregion

		#region SQLServerのSQL実行エラーがリトライ対象かどうかを判断する

		/// <summary>
		/// SQLServerのSQL実行エラーがリトライ対象かどうかを判断する
		/// </summary>
		/// <param name="inConnectionError"></param>
		/// <param name="inSqlException"></param>
		/// <param name="inRetryCount"></param>
		/// <param name="outRetryIntervalSeconds"></param>
		/// <returns></returns>
		bool IsRetryError(bool inConnectionError, SqlException inSqlException, int inRetryCount, out int outRetryIntervalSeconds) {

			// 戻り値を初期化
			outRetryIntervalSeconds = 0;


			// ローカルSQLServerの場合
			if (m_INISQLConnection.SQLHostType == SQLHostTypeCode.Local_SQLServer) {

				// リトライ対象外
				return false;
			}


			// 接続エラーで、接続エラーを常にリトライする設定の場合
			if (inConnectionError && INISQLServerWatch.IsAlwaysRequiredAzureConnectionRetry) {

				// リトライ回数
				int connectionRetryCount = inRetryCount + 1;

				// リトライ回数の通知
				this.m_WTCSQLServer.LogWriterForWTC.WriteLogWarningMessage(3100, this.m_INISQLConnection.DoingDBName, this.m_INISQLConnection.DoingQueryName, connectionRetryCount.ToString(), UserException.GetSQLErrorMessage(inSqlException));

				// リトライ間隔
				outRetryIntervalSeconds = INISQLServerWatch.AzureRetryConnectionErrorIntervalSeconds;

				// When the connection failed under this setting, the SQL error numbers are not
				// examined at all.
				return true;
			}


			// SQLエラー一覧の要素を順次
			foreach (SqlError sqlError in inSqlException.Errors) {

				// INISQLServerWatch.xmlのリトライ対象SQLエラー一覧の要素を順次
				foreach (int retryErrorCode in INISQLServerWatch.AzureRetryErrorCodes) {

					// リトライ対象SQLエラーと一致する場合
					if (sqlError.Number == retryErrorCode) {


						// リトライ回数
						int retryCount = inRetryCount + 1;


						// リトライ回数の通知
						this.m_WTCSQLServer.LogWriterForWTC.WriteLogWarningMessage(3101, this.m_INISQLConnection.DBName, this.m_INISQLConnection.DoingQueryName, retryCount.ToString(), UserException.GetSQLErrorMessage(inSqlException));

						// リトライ間隔
						outRetryIntervalSeconds = INISQLServerWatch.AzureRetryQueryErrorIntervalSeconds;


						// The first SqlError whose Number appears in AzureRetryErrorCodes decides
						// the outcome; later errors in the collection are not checked.
						return true;
					}
				}
			}

			// No error number matched, so the failure is treated as final; a Local_SQLServer host
			// always ends up here.
			return false;
		}

		#endregion

		#region エラー記録

		/// <summary>
		/// エラー記録
		/// </summary>
		/// <param name="inActivityID">アクセスに使用している Activity ID</param>
		/// <param name="inException">例外オブジェクト</param>
		private void writeError(string inActivityID, Exception inException) {

			// UCS監視ファイルを作る
			new Monitor.MNTDBQuery(Monitor.WatcherTypeCode.UCSWindowsWatcher, this.m_INISQLConnection.NodeID, this.m_INISQLConnection.DoingDBName, this.m_INISQLConnection.DoingQueryName, string.Empty, 0, -1, "Activity ID:" + inActivityID + Environment.NewLine + Environment.NewLine + UserException.GetExceptionMessage(inException)).SaveUCSMonitorFile();
		}

		#endregion
	}
	#endregion

}
