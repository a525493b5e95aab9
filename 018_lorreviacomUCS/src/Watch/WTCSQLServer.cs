/*
 * Runs as a periodic SQL Server watch task, installed into the watch service with a 300-second
 * interval and a return code of 0 counted as normal. Each Watch call refreshes INISQLServerWatch
 * and returns 0 at once when no connections are configured or when a multi-instance node is not
 * primary. Otherwise it visits each configured connection: an empty DBName lists the databases
 * through master and watches each one by host type, while a named database goes to the Azure path
 * or the local path. Each watch path runs a space check through an SQLRetryBase subclass and, only
 * if that succeeds, runs the configured queries that apply.
 */
namespace lorrevia.com.UCS.Watch {
	#region SQLServer のチェックタスク
	/// <summary>
	/// SQLServer のチェックタスク
	/// </summary>
	public class WTCSQLServer : WTCBase {


		#region タスク情報 ( mytask )


		#region MyTaskCD タスクコード定数

		/// <summary> マイタスクのコード </summary>
		private const string c_MyTaskCD = "UCSSQLServerWatch";

		/// <summary>
		/// マイタスクのコード
		/// </summary>
		public static string MyTaskCD {
			get {
				return c_MyTaskCD;
			}
		}

		#endregion


		#region MyTaskName タスク名定数

		/// <summary> マイタスクの名称 </summary>
		private const string c_MyTaskName = "SQL Server Watching";

		/// <summary>
		/// マイタスクの名称
		/// </summary>
		public static string MyTaskName {
			get {
				return c_MyTaskName;
			}
		}

		#endregion


		#region TaskCD プロパティ (オーバライド) (mytask)

		/// <summary>
		/// TaskCD プロパティ
		/// </summary>
		public override string TaskCD {
			get {
				return MyTaskCD;
			}
		}

		#endregion


		#region TaskName プロパティ (オーバライド) (mytask)

		/// <summary>
		/// TaskName プロパティ
		/// </summary>
		public override string TaskName {
			get {
				return MyTaskName;
			}
		}
		#endregion

		#endregion

		#region ログファイル接頭辞

		/// <summary> ログファイルの接頭辞 </summary>
		private const string c_LogFilePrefix = "UCSSQLServerWatch";

		#endregion

		#region Install登録

		/// <summary>
		/// インストール
		/// </summary>
		public static INIWatchTask Install(INIWatchSRV inINIWatchSRV) {

			// INIWatchSRVを作る (INIWatchTaskの生成に必要)
			INIWatchSRV newINIWatchSRV = new INIWatchSRV();

			// INIWatchTaskの生成
			INIWatchTask newINIWatchTask = new INIWatchTask(newINIWatchSRV.INIWatchTasks);

			// タスク名設定
			newINIWatchTask.TaskCD = c_MyTaskCD;
			newINIWatchTask.TaskName = c_MyTaskName;

			// DLL名の設定
			newINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
			newINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSSQLServerWatch;

			// 起動間隔の設定 (5分)
			newINIWatchTask.IntervalSeconds = 300;

			// 処理戻り値による正常判定を使用する
			newINIWatchTask.UseReturnCodeCheck = true;

			// 正常判定扱いとする戻り値を設定する
			newINIWatchTask.NormalCodeList.Clear();
			// Watch always returns 0, which this list marks as normal while UseReturnCodeCheck is
			// on.
			newINIWatchTask.NormalCodeList.Add(0);

			// 最大処理時間
			newINIWatchTask.MaximumRuntimeSeconds = -1;

			// INIWatchSRV にインストールタスクの登録
			inINIWatchSRV.InstallTask(newINIWatchTask);

			// The task is registered in inINIWatchSRV; the temporary INIWatchSRV only supplied the
			// task collection needed to construct it.
			return newINIWatchTask;
		}


		/// <summary>
		/// アンインストール
		/// </summary>
		public static void Uninstall(INIWatchSRV inINIWatchSRV) {
			// INIWatchSRV からアンインストール
			inINIWatchSRV.UninstallTask(c_MyTaskCD);
		}


		#endregion

		#region WatchSRVで、SQLServer のチェックを行うかどうかを取得する

		/// <summary>
		/// WatchSRVで、SQLServer のチェックを行うかどうかを取得する
		/// </summary>
		/// <param name="inINIWatchSRV"></param>
		/// <returns></returns>
		public static bool EnableSQLServerWatch(INIWatchSRV inINIWatchSRV) {
			// UCSSQLServerWatch が登録されていない場合
			if (inINIWatchSRV.FoundINIWatchTask(c_MyTaskCD) == null) {
				// A null lookup means no task is registered under c_MyTaskCD.
				return false;
			}
			return true;
		}

		#endregion



		#region 前回チェックしたプライマリーフラグ

		/// <summary> 前回チェックしたプライマリーフラグ </summary>
		private bool? m_BeforePrimary;
		#endregion


		#region 今回取得したプライマリーフラグ

		/// <summary> 今回取得したプライマリーフラグ </summary>
		private bool? m_CurrentPrimary;
		#endregion


		#region 生成メソッド

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inINIWatchSRV"></param>
		/// <param name="inINIWatchTask"></param>
		/// <param name="inNTServiceBase"></param>
		/// <param name="inOwnerCD"></param>
		public WTCSQLServer(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, Bridge.Common.NTServiceBase inNTServiceBase, string inOwnerCD)
			: base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, c_LogFilePrefix, inOwnerCD) {

		}

		#endregion

		#region 初期化処理 Initialize (オーバーライド)

		/// <summary>
		/// 初期化処理
		/// </summary>
		public override void Initialize() {
			base.Initialize();

			// 起動メッセージ
			this.LogWriterForWTC.WriteLogInformationMessage(1000);

			// SET設定最新化
			INISQLServerWatch.Refresh();

			// Both primary flags are reset after base initialization, so the next primary check
			// logs message 1100 again as a fresh start.
			m_BeforePrimary = null;
			m_CurrentPrimary = null;
		}

		#endregion



		#region 処理本番 Watch (オーバーライド)

		/// <summary>
		/// 処理本番
		/// </summary>
		/// <returns></returns>
		public override int Watch() {

			// SET設定最新化
			INISQLServerWatch.Refresh();

			// SQL構成リストが0件の場合、UCSSQLServerWatch を使用しない
			if (INISQLServerWatch.INISQLConnectionList.Count == 0) {

				// 正常値
				return 0;
			}


			// 今回取得したプライマリーフラグをクリアする
			m_CurrentPrimary = null;


			// 複数インスタンス構成の場合
			if (Common.INIAgentENV.IsMultiInstanceNode) {

				// プライマリーを取得する
				// (以降のチェックは、プライマリーがtrueでのみ処理を行う)
				bool isPrimary = doGetPrimary();

				// プライマリーでない場合
				if (isPrimary == false) {

					// 正常終了を返して終了する
					return 0;
				}
			}


			// 各データベース毎に
			foreach (INISQLConnection inINISQLConnection in INISQLServerWatch.INISQLConnectionList) {

				// クエリーコードをクリアする
				inINISQLConnection.DoingQueryName = string.Empty;


				// 停止要求
				if (this.StateOfStopDemand) {
					// A stop demand ends the whole pass, skips the remaining connections, and
					// Watch still returns 0.
					break;
				}

				// データベース名を指定していない場合
				if (inINISQLConnection.DBName.Length == 0) {

					// 接続用データベースを設定する
					inINISQLConnection.DoingDBName = "master";

					// SQLServerの全データベースを取得する
					string[] dbNames = doGetDBNames(inINISQLConnection);

					// 停止要求
					if (this.StateOfStopDemand) {
						// Listing the databases can be cut short by a stop demand, so this is
						// checked again before the result is used.
						break;
					}

					// 取得失敗の場合
					if (dbNames == null) continue;

					// START DBBIZHD-1619 2014/11/06 DBNameの取得NGエラーは、1回しか記録しない(サーバー停止観測のエラーメール送信失敗の対応)

					// データベース名の取得エラーの記録フラグをリセットする
					SQLRetryBase.ClearDBNameError();

					// END DBBIZHD-1619 2014/11/06 DBNameの取得NGエラーは、1回しか記録しない(サーバー停止観測のエラーメール送信失敗の対応)

					// 各データベース毎に
					foreach (string doingDBName in dbNames) {

						// 停止要求
						if (this.StateOfStopDemand) {
							// Checked before each database, so a stop request during a long list
							// takes effect between databases.
							break;
						}

						// 処理中のデータベース名を設定する
						inINISQLConnection.DoingDBName = doingDBName;


						// Azureの場合
						if (inINISQLConnection.SQLHostType == SQLHostTypeCode.Azure_SQLServer) {

							// Azureで、対象データベースを監視する
							doAzureWatch(inINISQLConnection);
						}
						// RDSの場合
						else if (inINISQLConnection.SQLHostType == SQLHostTypeCode.RDS_SQLServer) {
							// RDSで、対象データベースを監視する
							doRDSWatch(inINISQLConnection);
						}
						else {

							// ローカルSQLServerで、対象データベースを監視する
							doSQLServerWatch(inINISQLConnection);
						}
					}
				}
				else {

					// Azureの場合
					if (inINISQLConnection.SQLHostType == SQLHostTypeCode.Azure_SQLServer) {

						// Azureで、対象データベースを監視する
						doAzureWatch(inINISQLConnection);
					}
					else {

						// ローカルSQLServerで、対象データベースを監視する
						doSQLServerWatch(inINISQLConnection);
					}
				}
			}
			// Returns 0 whether or not single checks failed; failures are reported through the
			// monitor files and logs written by the SQLRetryBase subclasses.
			return 0;
		}

		#endregion

		#region SQLServerで、プライマリーの取得を行う

		/// <summary>
		/// SQLServerで、プライマリーの取得を行う
		/// </summary>
		/// <returns>真ならば本処理を行う</returns>
		private bool doGetPrimary() {

			// 既にプライマリーを取得していた場合
			if (m_CurrentPrimary != null) {

				// 取得したプライマリー
				return (bool)m_CurrentPrimary;
			}

			// 前回チェックしたプライマリーフラグがNULLの場合
			if (m_BeforePrimary == null) {

				// 前回チェックしたプライマリーフラグを偽で設定しておく
				m_BeforePrimary = false;


				// 前回のプライマリーがないので、今回立ち上げの場合はログを吐く
				this.LogWriterForWTC.WriteLogInformationMessage(1100);
			}



			// [UCSWebProxy] を作る (Usingで作って、破棄を行っている)
			using (WebGate.UCSWebProxy inWebProxy = new WebGate.UCSWebProxy()) {

				// プライマリーかどうかの取得に失敗した場合
				bool isPrimary;
				// When the primary lookup fails, warning 2900 is logged and the last known flag is
				// used; on the very first check that flag was just set to false, so watching is
				// skipped until a lookup succeeds, and m_CurrentPrimary stays null.
				if (inWebProxy.GetIsPrimary(out isPrimary) == false) {

					// 警告メッセージ
					this.LogWriterForWTC.WriteLogWarningMessage(2900, inWebProxy.ResultMessage);

					// 前回のプライマリーフラグで続ける
					return (bool)m_BeforePrimary;
				}

				// プライマリーの場合
				if (isPrimary) {

					// 前回のプライマリーフラグが偽の場合
					if ((bool)m_BeforePrimary == false) {

						// ログを入れる
						this.LogWriterForWTC.WriteLogInformationMessage(2000);

						// 前回のプライマリーフラグを設定する
						m_BeforePrimary = true;
					}
				}
				else {

					// 前回のプライマリーフラグが真の場合
					if ((bool)m_BeforePrimary) {

						// プライマリ変更のログを入れる
						this.LogWriterForWTC.WriteLogInformationMessage(2100);

						// 前回のプライマリーフラグを設定する
						m_BeforePrimary = false;
					}
				}

				// 今回のプライマリーを設定しておく
				m_CurrentPrimary = isPrimary;

				// m_CurrentPrimary caches this answer until Watch clears it at the start of the
				// next pass, while m_BeforePrimary tracks changes so that messages 2000 and 2100
				// are logged only when the role flips.
				return isPrimary;
			}
		}

		#endregion


		#region SQLServerから、データベース名の一覧を取得する

		/// <summary>
		/// SQLServerから、データベース名の一覧を取得する
		/// </summary>
		/// <param name="inINISQLConnection"></param>
		/// <returns></returns>
		private string[] doGetDBNames(INISQLConnection inINISQLConnection) {

			// データベース名一覧取得用クラスを作る
			SQLGetDBNames sqlGetDBNames = new SQLGetDBNames(this, inINISQLConnection);

			// DBへの接続処理を抜ける場合
			bool res = sqlGetDBNames.DoSQL();
			// DoSQL returns false on a final error or a stop demand; null tells Watch to skip this
			// connection.
			if (res == false)
				return null;

			return sqlGetDBNames.DBNames;

		}



		#endregion

		#region データベース監視処理 doSQLServerWatch

		/// <summary>
		/// データベース監視処理
		/// </summary>
		/// <param name="inINISQLConnection"></param>
		private void doSQLServerWatch(INISQLConnection inINISQLConnection) {

			// DBスペース監視のクエリコードで処理中のクエリコードを更新する
			inINISQLConnection.DoingQueryName = inINISQLConnection.DBSpaceMonitorQueryCD;

			// 停止要求
			if (this.StateOfStopDemand) {
				// Checked before the space check, so a stop request avoids opening another
				// connection.
				return;
			}

			// SQLServerのスペース情報取得処理を実行する
			SQLServer_DBSpace sqlServer_DBSpace = new SQLServer_DBSpace(this, inINISQLConnection);
			// A failed space check skips every configured query for this database.
			bool res = sqlServer_DBSpace.DoSQL();

			// SQLServerのスペース情報取得処理を抜ける場合
			if (res == false) {
				return;
			}


			// INISQLConnection.xmlの監視クエリ一覧を順次
			foreach (INISQLQuery inINISQLQuery in inINISQLConnection.INISQLQueryList) {

				// 停止要求
				if (this.StateOfStopDemand) {
					// Checked before each query so a stop request takes effect between queries.
					return;
				}

				// 監視実行中のクエリコードを設定する
				inINISQLConnection.DoingQueryName = inINISQLQuery.QueryCD;

				// 対象データベースのクエリの場合
				if (inINISQLQuery.DBName.Length == 0 || inINISQLQuery.DBName == inINISQLConnection.DoingDBName) {

					// クエリ実行
					SQLQuery sqlQuery = new SQLQuery(this, inINISQLConnection, inINISQLQuery);
					// A query runs when its DBName is empty, which applies it to every database,
					// or equals the database being watched; its result is ignored, so one failing
					// query does not stop the rest. DoingQueryName is set first so errors written
					// by SQLRetryBase name the query in progress.
					sqlQuery.DoSQL();
				}

			}
		}


		#endregion


		#region Azure データベース監視処理 doAzureWatch

		/// <summary>
		/// Azure データベース監視処理
		/// </summary>
		/// <param name="inINISQLConnection"></param>
		private void doAzureWatch(INISQLConnection inINISQLConnection) {


			// DBスペース監視のクエリコードで処理中のクエリコードを更新する

			inINISQLConnection.DoingQueryName = inINISQLConnection.DBSpaceMonitorQueryCD;


			// 対象のDBの使用情報を取得する
			SQLAzure_DBSize sqlAzure_DBSize = new SQLAzure_DBSize(this, inINISQLConnection);
			// The maximum size read here is passed to SQLAzure_DBSpace together with -1, so the
			// space check needs this step to succeed first.
			bool res = sqlAzure_DBSize.DoSQL();

			// データベースのスペース情報取得処理を抜ける場合
			if (res == false) {
				return;
			}



			// 停止要求の場合、終了
			if (this.StateOfStopDemand) {
				return;
			}


			// Azureデータベースのスペース情報取得処理を実行する
			SQLAzure_DBSpace sqlAzure_DBSpace = new SQLAzure_DBSpace(this, inINISQLConnection, -1, sqlAzure_DBSize.MaximumDBSize);
			// A failed Azure space check skips the configured queries, as on the other paths.
			if (sqlAzure_DBSpace.DoSQL() == false) {
				return;
			}


			// INISQLConnection.xmlの監視クエリ一覧を順次
			foreach (INISQLQuery inINISQLQuery in inINISQLConnection.INISQLQueryList) {

				// 停止要求
				if (this.StateOfStopDemand) {
					return;
				}

				// 監視実行中のクエリコードを設定する
				inINISQLConnection.DoingQueryName = inINISQLQuery.QueryCD;

				// 対象データベースのクエリの場合
				if (inINISQLQuery.DBName.Length == 0 || inINISQLQuery.DBName == inINISQLConnection.DoingDBName) {

					// クエリ実行
					SQLQuery sqlQuery = new SQLQuery(this, inINISQLConnection, inINISQLQuery);
					// The query filter is the same as in doSQLServerWatch: an empty DBName or the
					// current database name.
					sqlQuery.DoSQL();
				}
			}
		}

		#endregion


		#region RDSに対しデータベース監視処理 doRDSWatch

		/// <summary>
		/// RDSに対しデータベース監視処理
		/// </summary>
		/// <param name="inINISQLConnection"></param>
		private void doRDSWatch(INISQLConnection inINISQLConnection) {
			// DBスペース監視のクエリコードで処理中のクエリコードを更新する
			inINISQLConnection.DoingQueryName = inINISQLConnection.DBSpaceMonitorQueryCD;

			// RDSのスペース情報取得処理を実行する
			SQLRDS_DBSpace sqlServer_DBSpace = new SQLRDS_DBSpace(this, inINISQLConnection);
			// Reached only from the database listing in Watch, because a named database is never
			// sent down the RDS path; the space check uses SQLRDS_DBSpace.
			bool res = sqlServer_DBSpace.DoSQL();


			// SQLServerのスペース情報取得処理を抜ける場合
			if (res == false) {
				return;
			}


			// INISQLConnection.xmlの監視クエリ一覧を順次
			foreach (INISQLQuery inINISQLQuery in inINISQLConnection.INISQLQueryList) {

				// 停止要求
				if (this.StateOfStopDemand) {
					return;
				}

				// 監視実行中のクエリコードを設定する
				inINISQLConnection.DoingQueryName = inINISQLQuery.QueryCD;

				// 対象データベースのクエリの場合
				if (inINISQLQuery.DBName.Length == 0 || inINISQLQuery.DBName == inINISQLConnection.DoingDBName) {

					// クエリ実行
					SQLQuery sqlQuery = new SQLQuery(this, inINISQLConnection, inINISQLQuery);
					// The queries follow the same filtering and stop rules as the other two watch
					// paths.
					sqlQuery.DoSQL();
				}
			}
		}


		#endregion




		#region 終了処理 Finally (オーバーライド)

		/// <summary>
		/// 終了処理
		/// </summary>
		public override void Finally() {
			// Message 9000 is written after the base class cleanup has run.
			base.Finally();

			// 終了メッセージ
			this.LogWriterForWTC.WriteLogInformationMessage(9000);
		}

		#endregion

	}
	#endregion

}
