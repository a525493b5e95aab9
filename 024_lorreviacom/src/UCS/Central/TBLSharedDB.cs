/*
 * Maps rows of table Z31T to objects holding the connection settings of one shared database, plus
 * creation time, update time and an update counter. Static getters run a select built by the base
 * class's GetSQLCommand and turn each reader row into an instance through SetRecord. Insert,
 * Update and Delete write an instance back, each in a connection form and a transaction form, with
 * or without a timeout. Update and Delete match Z31903 against the counter the caller read, and
 * throw SQLNonQueryException unless exactly one row changes. GetOwnerCount counts Z01T owners
 * whose owner database name equals DBName.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central {

	/// <summary>
	/// TBLSharedDB
	/// </summary>
	public class TBLSharedDB : TBLBaseCommon {

		/// <summary>実行(ユニーク指示)ＳＱＬ</summary>
		private const string c_UniqueSelect = "Select * From Z31T Where Z31000 = {0}";
		/// <summary>実行(ユニーク指示ロックあり)ＳＱＬ</summary>
		private const string c_UniqueSelectLock = "Select * From Z31T with (UPDLOCK) Where Z31000 = {0}";

		/// <summary>共有ＤＢＩＤ</summary>
		private string m_SharedID;

		/// <summary>共有ＤＢコード</summary>
		private string m_SharedCD;

		/// <summary>FQDN</summary>
		private string m_FQDN;

		/// <summary>ポート番号</summary>
		private int m_Port;

		/// <summary>ＤＢ名</summary>
		private string m_DBName;

		/// <summary>ユーザコード</summary>
		private string m_UserCD;

		/// <summary>パスワード</summary>
		private string m_Password;

		/// <summary>新規オーナ利用可</summary>
		private bool m_IsEnableNewOwner;

		/// <summary>生成日時</summary>
		private UTCDateTime m_CreateTime;

		/// <summary>更新日時</summary>
		private UTCDateTime m_UpdateTime;

		/// <summary>更新カウンタ</summary>
		private int m_UpdateCount;

		#region スタティック・メソッド

		/// <summary>
		/// 共有ＤＢ制御テーブル取得
		/// </summary>
		/// <param name="inSelect">SQLのSelect文。Select *しか方法がないように思います。</param>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <returns>取得結果</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB[] GetTBLSharedDBs(string inSelect,
													UCSDBConnectCommon inUCSDBConnectCommon) {

			// SetRecord reads every Z31 column by name, so any select passed here must return all
			// of them. The text goes to GetSQLCommand unchanged, and doGetTBLSharedDBs turns the
			// rows into instances.
			return doGetTBLSharedDBs(GetSQLCommand(inSelect,inUCSDBConnectCommon));
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得
		/// </summary>
		/// <param name="inSelect">SQLのSelect文。Select *しか方法がないように思います。</param>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>取得結果</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB[] GetTBLSharedDBs(string inSelect,
													UCSDBConnectCommon inUCSDBConnectCommon,
													int inCommandTimeout) {
			return doGetTBLSharedDBs(GetSQLCommand(inSelect,inUCSDBConnectCommon,inCommandTimeout));
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得(トランザクション中)
		/// </summary>
		/// <param name="inSelect">SQLのSelect文。Select *しか方法がないように思います。</param>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <returns>取得結果</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB[] GetTBLSharedDBs(string inSelect,
													UCSDBTransactionCommon inUCSDBTransactionCommon) {

			// Same as the connection form, except that the command is built from the caller's
			// UCSDBTransactionCommon instead of a connection.
			return doGetTBLSharedDBs(GetSQLCommand(inSelect,inUCSDBTransactionCommon));
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得(トランザクション中)
		/// </summary>
		/// <param name="inSelect">SQLのSelect文。Select *しか方法がないように思います。</param>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>取得結果</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB[] GetTBLSharedDBs(string inSelect,
													UCSDBTransactionCommon inUCSDBTransactionCommon,
													int inCommandTimeout) {

			return doGetTBLSharedDBs(GetSQLCommand(inSelect,inUCSDBTransactionCommon,inCommandTimeout));
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得
		/// </summary>
		/// <param name="incmd">ＳＱＬコマンド</param>
		/// <returns>取得結果</returns>
		private static TBLSharedDB[] doGetTBLSharedDBs(SqlCommand incmd) {

			// An empty result gives an empty array, never null, so callers can iterate without a
			// null check.
			List<TBLSharedDB> loTBLSharedDBs = new List<TBLSharedDB>();

			// The using block closes the reader even if loading a row throws. One instance is made
			// per row, in the order the select returns them.
			using (SqlDataReader loSqlReader = incmd.ExecuteReader()) {
				while (loSqlReader.Read()) {
					loTBLSharedDBs.Add(new TBLSharedDB(loSqlReader));
				}
			}

			return loTBLSharedDBs.ToArray();
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得(ユニーク指示)
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <param name="inPrimaryKey">共有ＤＢＩＤ</param>
		/// <returns>null：取得できなかった場合</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB GetTBLSharedDB(UCSDBConnectCommon inUCSDBConnectCommon,
                                                 string inPrimaryKey) {

			// Fills c_UniqueSelect with the key and hands the command to doGetTBLSharedDB, which
			// returns null when no row matches.
			return doGetTBLSharedDB(GetSQLCommand(string.Format(c_UniqueSelect,DBSQLControl.SetDBString(inPrimaryKey)),inUCSDBConnectCommon));
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得(ユニーク指示)
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <param name="inPrimaryKey">共有ＤＢＩＤ</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>null：取得できなかった場合</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB GetTBLSharedDB(UCSDBConnectCommon inUCSDBConnectCommon,
                                                 string inPrimaryKey,
                                                 int inCommandTimeout) {

			return doGetTBLSharedDB(GetSQLCommand(string.Format(c_UniqueSelect,DBSQLControl.SetDBString(inPrimaryKey)),inUCSDBConnectCommon,inCommandTimeout));
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得(ユニーク指示)(トランザクション中)
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inPrimaryKey">共有ＤＢＩＤ</param>
		/// <returns>null：取得できなかった場合</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB GetTBLSharedDB(UCSDBTransactionCommon inUCSDBTransactionCommon,
                                                 string inPrimaryKey) {

			return doGetTBLSharedDB(GetSQLCommand(string.Format(c_UniqueSelect,DBSQLControl.SetDBString(inPrimaryKey)),inUCSDBTransactionCommon));
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得(ユニーク指示)(トランザクション中)
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inPrimaryKey">共有ＤＢＩＤ</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>null：取得できなかった場合</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB GetTBLSharedDB(UCSDBTransactionCommon inUCSDBTransactionCommon,
                                                 string inPrimaryKey,
                                                 int inCommandTimeout) {

			return doGetTBLSharedDB(GetSQLCommand(string.Format(c_UniqueSelect,DBSQLControl.SetDBString(inPrimaryKey)),inUCSDBTransactionCommon,inCommandTimeout));
		}


		/// <summary>
		/// 共有ＤＢ制御テーブル取得(ユニーク指示ロックあり)(トランザクション中)
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inPrimaryKey">共有ＤＢＩＤ</param>
		/// <returns>null：取得できなかった場合</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB GetTBLSharedDBWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon,
                                                         string inPrimaryKey) {

			// The UPDLOCK read is offered only with a transaction. The lock lasts until the caller
			// commits or rolls back, so another transaction asking for the same lock on that row
			// waits until then.
			return doGetTBLSharedDB(GetSQLCommand(string.Format(c_UniqueSelectLock,DBSQLControl.SetDBString(inPrimaryKey)),inUCSDBTransactionCommon));
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得(ユニーク指示ロックあり)(トランザクション中)
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inPrimaryKey">共有ＤＢＩＤ</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>null：取得できなかった場合</returns>
		/// <exception cref="System.ArgumentException">引数エラー</exception>
		public static TBLSharedDB GetTBLSharedDBWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon,
                                                         string inPrimaryKey,
                                                         int inCommandTimeout) {

			return doGetTBLSharedDB(GetSQLCommand(string.Format(c_UniqueSelectLock,DBSQLControl.SetDBString(inPrimaryKey)),inUCSDBTransactionCommon,inCommandTimeout));
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル取得(ユニーク指示)
		/// </summary>
		/// <param name="incmd">ＳＱＬコマンド</param>
		/// <returns>null：取得できなかった場合</returns>
		private static TBLSharedDB doGetTBLSharedDB(SqlCommand incmd) {

			using (SqlDataReader loSqlReader = incmd.ExecuteReader()) {

				// １件もない場合
				if (!loSqlReader.HasRows) {
					return null;
				}

				if (!loSqlReader.Read()) {
					return null;
				}

				return new TBLSharedDB(loSqlReader);
			}
		}

		#endregion

		#region 内部メソッド

		/// <summary>
		/// 共有ＤＢ制御テーブル登録
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		public void Insert( UCSDBConnectCommon inUCSDBConnectCommon) {
			// Uses the base class's CommandTimeout.
			this.Insert(inUCSDBConnectCommon, CommandTimeout);
		}
		
		/// <summary>
		/// 共有ＤＢ制御テーブル登録
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Insert(UCSDBConnectCommon inUCSDBConnectCommon,
			               int inCommandTimeout) {

			// InsertSQL sets m_CreateTime and m_UpdateTime to the current time while it builds the
			// statement. These values stay on the instance even if the insert then fails.
			using (SqlCommand loSqlCommand = GetSQLCommand(InsertSQL(), inUCSDBConnectCommon, inCommandTimeout)) {
				int loWorkUpCount = loSqlCommand.ExecuteNonQuery();
				// Any count other than exactly one inserted row is treated as failure and reported
				// with that count.
				if (loWorkUpCount != 1) {
					throw new SQLNonQueryException("Insert Error : UpCount=" + loWorkUpCount.ToString());
				}
			}
		}
		
		/// <summary>
		/// 共有ＤＢ制御テーブル登録
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon) {
			this.Insert(inUCSDBTransactionCommon, CommandTimeout);
		}
		
		/// <summary>
		/// 共有ＤＢ制御テーブル登録
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon,
			               int inCommandTimeout) {

			using (SqlCommand loSqlCommand = GetSQLCommand(InsertSQL(), inUCSDBTransactionCommon, inCommandTimeout)) {
				int loWorkUpCount = loSqlCommand.ExecuteNonQuery();
				if (loWorkUpCount != 1) {
					throw new SQLNonQueryException("Insert Error : UpCount=" + loWorkUpCount.ToString());
				}
			}
		}
		
		/// <summary>
		/// 共有ＤＢ制御テーブル更新
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <param name="inUpCount">取得時のアップカウント</param>
		public void Update(UCSDBConnectCommon inUCSDBConnectCommon,
			               int inUpCount) {
			this.Update(inUCSDBConnectCommon, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル更新
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <param name="inUpCount">取得時のアップカウント</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Update(UCSDBConnectCommon inUCSDBConnectCommon,
			               int inUpCount,
			               int inCommandTimeout) {

			// The counter and update time are saved before UpdateSQL changes them, so a failed
			// update leaves the instance as it was. The time is copied into a new UTCDateTime so
			// the saved value is not the same object as m_UpdateTime.
			int loWorkUpdateCount = m_UpdateCount;
			UTCDateTime	loWorkUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
			
			try {
				// Example: an instance read with counter 5 sends SET Z31903=6 with WHERE Z31903 =
				// 5. If another writer already moved the row to 6, no row matches and the count is
				// 0. The counter goes back to 5, the old update time returns, and the exception is
				// thrown.
				using (SqlCommand loSqlCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectCommon, inCommandTimeout)) {
					int loWorkUpCount = loSqlCommand.ExecuteNonQuery();
					if (loWorkUpCount != 1) {
						m_UpdateCount = loWorkUpdateCount;
						m_UpdateTime = loWorkUpdateTime;
						throw new SQLNonQueryException("Update Error : UpCount=" + loWorkUpCount.ToString());
					}
				}
			}
			catch {
				m_UpdateCount = loWorkUpdateCount;
				m_UpdateTime = loWorkUpdateTime;
				throw;
			}
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル更新
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		public void Update(UCSDBConnectCommon inUCSDBConnectCommon) {
			// Uses the counter held on the instance, which is the value last read from or written
			// to the row. If someone else has changed the row since then, the update fails.
			Update(inUCSDBConnectCommon, m_UpdateCount);
		}

		// ＵＣＳＤＢトランザクションコモン版
		
		/// <summary>
		/// 共有ＤＢ制御テーブル更新
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inUpCount">取得時のアップカウント</param>
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon,
			               int inUpCount) {
			this.Update(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル更新
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inUpCount">取得時のアップカウント</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon,
			               int inUpCount,
			               int inCommandTimeout) {

			int loWorkUpdateCount = m_UpdateCount;
			UTCDateTime	loWorkUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
			
			try {
				// Same flow as the connection form: UpdateSQL raises the counter and stamps the
				// time, and both are restored on any failure.
				using (SqlCommand loSqlCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionCommon, inCommandTimeout)) {
					int loWorkUpCount = loSqlCommand.ExecuteNonQuery();
					if (loWorkUpCount != 1) {
						m_UpdateCount = loWorkUpdateCount;
						m_UpdateTime = loWorkUpdateTime;
						throw new SQLNonQueryException("Update Error : UpCount=" + loWorkUpCount.ToString());
					}
				}
			}
			catch {
				m_UpdateCount = loWorkUpdateCount;
				m_UpdateTime = loWorkUpdateTime;
				throw;
			}
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル更新
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon) {
			// Passes CommandTimeout directly, where the connection form goes through the
			// two-argument overload. Both end with the same timeout.
			Update(inUCSDBTransactionCommon, m_UpdateCount, CommandTimeout);
		}
		
		/// <summary>
		/// 共有ＤＢ制御テーブル削除
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <param name="inUpCount">取得時のアップカウント</param>
		public void Delete(UCSDBConnectCommon inUCSDBConnectCommon,
			               int inUpCount) {
			Delete(inUCSDBConnectCommon, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル削除
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <param name="inUpCount">取得時のアップカウント</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Delete(UCSDBConnectCommon inUCSDBConnectCommon,
			               int inUpCount,
			               int inCommandTimeout) {
			
			// Deletes only the row whose ID and Z31903 both match, and leaves the instance's
			// fields untouched. A stale counter gives zero affected rows and SQLNonQueryException.
			using (SqlCommand loSqlCommand = GetSQLCommand("Delete from Z31T where Z31000 = " + DBSQLControl.SetDBString(m_SharedID) + " and Z31903 = " + DBSQLControl.SetDBInt(inUpCount), inUCSDBConnectCommon, inCommandTimeout)) {
				int loWorkUpCount = loSqlCommand.ExecuteNonQuery();
				if (loWorkUpCount != 1) {
					throw new SQLNonQueryException("Delete Error : UpCount=" + loWorkUpCount.ToString());
				}
			}
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル削除
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		public void Delete(UCSDBConnectCommon inUCSDBConnectCommon) {
			// Uses the counter held on the instance, as the parameterless Update does.
			Delete(inUCSDBConnectCommon, m_UpdateCount);
		}

		// ＵＣＳＤＢトランザクションコモン版
		
		/// <summary>
		/// 共有ＤＢ制御テーブル削除
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inUpCount">取得時のアップカウント</param>
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon,
			               int inUpCount) {
			Delete(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル削除
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		/// <param name="inUpCount">取得時のアップカウント</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon,
			               int inUpCount,
			               int inCommandTimeout) {
			
			// Same statement as the connection form, run through the caller's transaction object.
			using (SqlCommand loSqlCommand = GetSQLCommand("Delete from Z31T where Z31000 = " + DBSQLControl.SetDBString(m_SharedID) + " and Z31903 = " + DBSQLControl.SetDBInt(inUpCount), inUCSDBTransactionCommon, inCommandTimeout)) {
				int loWorkUpCount = loSqlCommand.ExecuteNonQuery();
				if (loWorkUpCount != 1) {
					throw new SQLNonQueryException("Delete Error : UpCount=" + loWorkUpCount.ToString());
				}
			}
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル削除
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">ＵＣＳＤＢトランザクションコモン</param>
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon) {
			Delete(inUCSDBTransactionCommon, m_UpdateCount);
		}
			
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TBLSharedDB() {

			// A new instance gets a fresh ID and default values, ready for Insert.
			ClearRecord();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSqlReader">ＳＱＬリーダー</param>
		public TBLSharedDB(SqlDataReader inSqlReader) {

			// The reader must already be positioned on a row; doGetTBLSharedDBs and
			// doGetTBLSharedDB call Read before they get here.
			SetRecord(inSqlReader);
		}

		#region プライベート・メソッド

		/// <summary>
		/// 共有ＤＢ制御テーブル登録用ＳＱＬ生成処理。
		/// </summary>
		/// <returns>登録用ＳＱＬ文</returns>
		private string InsertSQL() {

			// Creation time is stamped here. The update time is set to the same instant by
			// assigning into the existing m_UpdateTime object, so both columns get equal values.
			// The counter is inserted as it stands, 0 for an instance made by the parameterless
			// constructor.
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime = m_CreateTime.DateTime;
			// The column list and the value list are in the same order. FQDN is written with
			// SetDBBase64ExtensionString and read back in SetRecord with
			// GetDBBase64ExtensionString, so the write and read encodings must change together.
			string	loSQLWork = "insert into Z31T (Z31000,Z31001,Z31101,Z31102,Z31201,Z31202,Z31203,Z31301,Z31401,Z31901,Z31902,Z31903) values (" + DBSQLControl.SetDBString(m_SharedID) + "," + DBSQLControl.SetDBString(m_SharedCD) + "," + DBSQLControl.SetDBBase64ExtensionString(m_FQDN) + "," + DBSQLControl.SetDBInt(m_Port) + "," + DBSQLControl.SetDBString(m_DBName) + "," + DBSQLControl.SetDBString(m_UserCD) + "," + DBSQLControl.SetDBString(m_Password) + "," + DBSQLControl.SetDBBoolString(m_IsEnableNewOwner) + "," + DBSQLControl.SetDBString(Information) + "," + DBSQLControl.SetDBUTCDateTime(m_CreateTime) + "," + DBSQLControl.SetDBUTCDateTime(m_UpdateTime) + "," + DBSQLControl.SetDBInt(m_UpdateCount) + ")";

			return loSQLWork;
		}

		/// <summary>
		/// 共有ＤＢ制御テーブル更新用ＳＱＬ生成処理。
		/// </summary>
		/// <returns>更新用ＳＱＬ文</returns>
		private string UpdateSQL(int inUpCount) {

			// The counter is raised before the text is built, so SET writes the new value while
			// WHERE compares against inUpCount. The Update overloads restore it if the statement
			// fails.
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			// Z31000 appears only in the WHERE clause, so an update never changes the ID. Z31901
			// is rewritten with the creation time the instance already holds.
			string	loSQLWork = "UPDATE Z31T SET Z31001=" + DBSQLControl.SetDBString(m_SharedCD) + ",Z31101=" + DBSQLControl.SetDBBase64ExtensionString(m_FQDN) + ",Z31102=" + DBSQLControl.SetDBInt(m_Port) + ",Z31201=" + DBSQLControl.SetDBString(m_DBName) + ",Z31202=" + DBSQLControl.SetDBString(m_UserCD) + ",Z31203=" + DBSQLControl.SetDBString(m_Password) + ",Z31301=" + DBSQLControl.SetDBBoolString(m_IsEnableNewOwner) + ",Z31401=" + DBSQLControl.SetDBString(Information) + ",Z31901=" + DBSQLControl.SetDBUTCDateTime(m_CreateTime) + ",Z31902=" + DBSQLControl.SetDBUTCDateTime(m_UpdateTime) + ",Z31903=" + DBSQLControl.SetDBInt(m_UpdateCount) + " WHERE Z31000 = " + DBSQLControl.SetDBString(m_SharedID) + " and   Z31903 = " + DBSQLControl.SetDBInt(inUpCount);

			return loSQLWork;
		}

		/// <summary>
		/// ＴＢＬ個別クリア処理。
		/// </summary>
		private void ClearRecord() {

			// The ID comes from GUID.GetGUID instead of being left empty, so Insert can be called
			// without setting it. No setter exists to change it later.
			m_SharedID = lorrevia.com.Bridge.Common.GUID.GetGUID();
			m_SharedCD = string.Empty;
			m_FQDN = string.Empty;
			// Port defaults to 1433 until a caller sets it.
			m_Port = 1433;
			m_DBName = string.Empty;
			m_UserCD = string.Empty;
			m_Password = string.Empty;
			m_IsEnableNewOwner = false;
			// Both times start at UTCDateTime.InitialDateTime and are replaced by InsertSQL or
			// UpdateSQL before they are written.
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
		}

		/// <summary>
		/// ＴＢＬ個別設定処理。
		/// </summary>
		/// <param name="inSqlReader">ＳＱＬリーダー</param>
		private void SetRecord(SqlDataReader inSqlReader) {

			// Every field is loaded by column name, so the select must include each of these
			// columns. The column-to-field mapping mirrors the one in InsertSQL.
			m_SharedID = DBSQLControl.GetDBString(inSqlReader["Z31000"]);
			m_SharedCD = DBSQLControl.GetDBString(inSqlReader["Z31001"]);
			m_FQDN = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["Z31101"]);
			m_Port = DBSQLControl.GetDBInt(inSqlReader["Z31102"]);
			m_DBName = DBSQLControl.GetDBString(inSqlReader["Z31201"]);
			m_UserCD = DBSQLControl.GetDBString(inSqlReader["Z31202"]);
			m_Password = DBSQLControl.GetDBString(inSqlReader["Z31203"]);
			m_IsEnableNewOwner = DBSQLControl.GetDBBoolString(inSqlReader["Z31301"]);
			Information = DBSQLControl.GetDBString_Null(inSqlReader["Z31401"], string.Empty);
			m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z31901"]);
			m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z31902"]);
			// The counter read here is what the parameterless Update and Delete later compare
			// against.
			m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["Z31903"]);
		}

		#endregion

		#region プロパティ（情報取得）

		/// <summary>
		/// 共有ＤＢＩＤ
		/// </summary>
		public string SharedID {
			// 参照のみ
			get {
				return m_SharedID;
			}
		}

		/// <summary>
		/// 共有ＤＢコード
		/// </summary>
		public string SharedCD {
			get {
				return m_SharedCD;
			}

			set {
				m_SharedCD = value;
			}
		}

		/// <summary>
		/// 共有ＤＢ連関用コード （管理者ページのURLの[A]の位置に入る値）
		/// </summary>
		/// <value>The another CD1st.</value>
		public string AnotherCD1st {
			get {
				// Built from SharedCD on every read and never stored. For example, SharedCD ABC
				// gives [AUTO]ABC_010 here and [AUTO]ABC_020 from AnotherCD2nd.
				return "[AUTO]" + this.m_SharedCD + "_010";
			}
		}

		/// <summary>
		/// 共有ＤＢ連関用コード （管理者ページのURLの[B]の位置に入る値）
		/// </summary>
		/// <value>The another CD2nd.</value>
		public string AnotherCD2nd {
			get {
				return "[AUTO]" + this.m_SharedCD + "_020";
			}
		}

		/// <summary>
		/// FQDN
		/// </summary>
		public string FQDN {
			get {
				return m_FQDN;
			}
			set {
				m_FQDN = value;
			}
		}

		/// <summary>
		/// ポート
		/// </summary>
		public int Port {
			get {
				return m_Port;
			}
			set {
				m_Port = value;
			}
		}

		/// <summary>
		/// ＤＢ名
		/// </summary>
		public string DBName {
			get {
				return m_DBName;
			}
			set {
				m_DBName = value;
			}
		}

		/// <summary>
		/// ユーザコード
		/// </summary>
		public string UserCD {
			get {
				return m_UserCD;
			}
			set {
				m_UserCD = value;
			}
		}

		/// <summary>
		/// パスワード
		/// </summary>
		public string Password {
			get {
				return m_Password;
			}
			set {
				m_Password = value;
			}
		}

		/// <summary>
		/// 新規オーナ利用可？
		/// </summary>
		public bool IsEnableNewOwner {
			get {
				return m_IsEnableNewOwner;
			}
			set {
				m_IsEnableNewOwner = value;
			}
		}

		/// <summary>
		/// 生成日時
		/// </summary>
		public UTCDateTime CreateTime {
			get {
				return m_CreateTime;
			}
		}

		/// <summary>
		/// 更新日時
		/// </summary>
		public UTCDateTime UpdateTime {
			get {
				return m_UpdateTime;
			}
		}

		/// <summary>
		/// 情報
		/// </summary>
		private string Information {
			get {
				// Returns the Base64Extension text of a new zero-item BSTRX on every call.
				// InsertSQL and UpdateSQL write this value to Z31401.
				return new BSTRX(0).Base64Extension;
			}
			set {
			}
		}

		/// <summary>
		/// 更新カウンタ
		/// </summary>
		public int UpdateCount {
			get {
				return m_UpdateCount;
			}
		}

		#endregion

		#region メソッド（情報取得）

		/// <summary>
		/// オーナ制御テーブルを取得し、この共有ＤＢエントリに定義されている物理ＤＢに所属するオーナ数を調べる。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">ＵＣＳＤＢコネクトコモン</param>
		/// <returns>所属するオーナ数</returns>
		public int GetOwnerCount(UCSDBConnectCommon inUCSDBConnectCommon) {
			// Loads every Z01T row through TBLOwner.GetTBLOwners and counts in memory, so the cost
			// grows with the whole owner table.
			return doGetOwnerCount(TBLOwner.GetTBLOwners("Select * From Z01T", inUCSDBConnectCommon));
		}

		/// <summary>
		/// TBLOwner配列を渡されると、この共有ＤＢエントリに定義されている物理ＤＢに所属するオーナ数を調べて返却する。
		/// </summary>
		/// <param name="inTBLOwners">TBLOwner[]配列</param>
		/// <returns>所属するオーナ数</returns>
		private int doGetOwnerCount(TBLOwner[] inTBLOwners) {
			int loOwnerCount = 0;
			foreach (TBLOwner loTBLOwner in inTBLOwners) {
				// Only the database name is compared, using ordinal, case-sensitive string
				// equality. The FQDN and port of the owner's database are not checked.
				if (loTBLOwner.OwnerDB_DBName == this.DBName) loOwnerCount++;
			}
			return loOwnerCount;
		}

		/// <summary>
		/// オーナ制御テーブルを取得し、この共有ＤＢエントリに定義されている物理ＤＢに所属するオーナ数を調べる。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">inUCSDBTransactionCommon</param>
		/// <returns>所属するオーナ数</returns>
		public int GetOwnerCount(UCSDBTransactionCommon inUCSDBTransactionCommon) {
			// Transaction form of the same count.
			return doGetOwnerCount(TBLOwner.GetTBLOwners("Select * From Z01T", inUCSDBTransactionCommon));
		}

		#endregion
	}
}
