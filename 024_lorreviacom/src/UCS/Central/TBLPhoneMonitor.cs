/*
 * Maps rows of table D99T to TBLPhoneMonitor objects, following the same pattern as
 * TBLPhoneIncident. Static getters wrap a caller's SELECT, or a key lookup, in an SqlCommand from
 * TBLBaseOwner.GetSQLCommand and build one object per row. Instances write themselves back through
 * Insert, Update and Delete inside a transaction. The key column D99000 holds a PhoneIncidentID,
 * so a monitor row is found by an incident's key. Update and Delete match on D99000 and the change
 * counter D99903, and throw SQLNonQueryException unless exactly one row is affected.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// TBLPhoneMonitor
	///	(D99T)PhoneMonitorTB.
	/// </summary>
	public class TBLPhoneMonitor : TBLBaseOwner
	{
		#region SQLCommand SELECT
		/// <summary>
		/// The key literal from DBControl.SetDBString fills {0}. doGetTBLPhoneMonitor reads at most
		/// the first row returned.
		/// </summary>
		const string c_UniqueSelect = "Select * From D99T Where D99000 = {0}";
		/// <summary>
		/// The UPDLOCK hint holds an update lock on the row until the caller's transaction ends.
		/// Only the WithLock methods use this template.
		/// </summary>
		const string c_UniqueSelectLock = "Select * From D99T with (UPDLOCK) Where D99000 = {0}";

		#region 複数SELECT

		/// <summary>
		/// SELECT コマンドによるテーブルからのデータの取得(１件も取得できないときは、空の配列が返ります)
		/// </summary>
		/// <param name="inSelect">実行するSELECT コマンド(データベースの接続情報を持たないコマンド)</param>
		/// <param name="inUCSDBConnectOwner">データベースの接続情報</param>
		/// <returns>見つけたデータ</returns>
		public static TBLPhoneMonitor[] GetTBLPhoneMonitors(string inSelect ,UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Each overload only picks a GetSQLCommand variant, using a connection or a
			// transaction and an optional timeout in seconds, and then defers to
			// doGetTBLPhoneMonitors.
			return doGetTBLPhoneMonitors(TBLBaseOwner.GetSQLCommand(inSelect ,inUCSDBConnectOwner));
		}


		/// <summary>
		/// SELECT コマンドによるテーブルからのデータの取得(１件も取得できないときは、空の配列が返ります)
		/// </summary>
		/// <param name="inSelect">実行するSELECT コマンド(データベースの接続情報を持たないコマンド)</param>
		/// <param name="inUCSDBConnectOwner">データベースの接続情報</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つけたデータ</returns>
		public static TBLPhoneMonitor[] GetTBLPhoneMonitors(string inSelect ,UCSDBConnectOwner inUCSDBConnectOwner ,int inCommandTimeout)
		{
			return doGetTBLPhoneMonitors(TBLBaseOwner.GetSQLCommand(inSelect ,inUCSDBConnectOwner ,inCommandTimeout));
		}


		/// <summary>
		/// SELECT コマンドによるテーブルからのデータの取得(１件も取得できないときは、空の配列が返ります)
		/// </summary>
		/// <param name="inSelect">実行するSELECT コマンド(データベースの接続情報を持たないコマンド)</param>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <returns>見つけたデータ</returns>
		public static TBLPhoneMonitor[] GetTBLPhoneMonitors(string inSelect ,UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLPhoneMonitors(TBLBaseOwner.GetSQLCommand(inSelect ,inUCSDBTransactionOwner));
		}


		/// <summary>
		/// SELECT コマンドによるテーブルからのデータの取得(１件も取得できないときは、空の配列が返ります)
		/// </summary>
		/// <param name="inSelect">実行するSELECT コマンド(データベースの接続情報を持たないコマンド)</param>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つけたデータ</returns>
		public static TBLPhoneMonitor[] GetTBLPhoneMonitors(string inSelect ,UCSDBTransactionOwner inUCSDBTransactionOwner ,int inCommandTimeout)
		{
			return doGetTBLPhoneMonitors(TBLBaseOwner.GetSQLCommand(inSelect ,inUCSDBTransactionOwner ,inCommandTimeout));
		}


		/// <summary>
		/// SQLCommandによるデータの取得（カーソルのNext処理を行い配列を作成）
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>取得したデータの配列</returns>
		private static TBLPhoneMonitor[] doGetTBLPhoneMonitors(System.Data.SqlClient.SqlCommand incmd)
		{
			System.Collections.Generic.List<TBLPhoneMonitor> outlist = new System.Collections.Generic.List<TBLPhoneMonitor>();

			// The reader is closed before returning, which frees the connection for its next
			// command. The method returns an empty array when nothing matched.
			using(System.Data.SqlClient.SqlDataReader sr = incmd.ExecuteReader())
			{
				while(sr.Read())
				{
					// Each object copies the current row's columns through SetRecord.
					outlist.Add(new TBLPhoneMonitor(sr));
				}
			}

			return outlist.ToArray();
		}

		#endregion
		#region １件取得
		/// <summary>
		/// ユニークキーによるデータの所得
		/// </summary>
		/// <param name="inUCSDBConnectOwner">データベースの接続情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneMonitor GetTBLPhoneMonitor(UCSDBConnectOwner inUCSDBConnectOwner ,string inPrimaryKey)
		{
			// The method returns null when no row has this key.
			return doGetTBLPhoneMonitor(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelect
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBConnectOwner));
		}


		/// <summary>
		/// ユニークキーによるデータの所得
		/// </summary>
		/// <param name="inUCSDBConnectOwner">データベースの接続情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneMonitor GetTBLPhoneMonitor(UCSDBConnectOwner inUCSDBConnectOwner ,string inPrimaryKey ,int inCommandTimeout)
		{
			return doGetTBLPhoneMonitor(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelect
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBConnectOwner ,inCommandTimeout));
		}

		/// <summary>
		/// ユニークキーによるデータの所得
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneMonitor GetTBLPhoneMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey)
		{
			return doGetTBLPhoneMonitor(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelect
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBTransactionOwner));
		}


		/// <summary>
		/// ユニークキーによるデータの所得
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneMonitor GetTBLPhoneMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey ,int inCommandTimeout)
		{
			return doGetTBLPhoneMonitor(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelect
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBTransactionOwner ,inCommandTimeout));
		}


		/// <summary>
		/// ユニークキーによるデータの所得（ＤＢロック付き）
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneMonitor GetTBLPhoneMonitorWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey)
		{
			// This must run inside a transaction, because the lock lasts only until the caller
			// commits or rolls back.
			return doGetTBLPhoneMonitor(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelectLock
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBTransactionOwner));
		}


		/// <summary>
		/// ユニークキーによるデータの所得（ＤＢロック付き）
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneMonitor GetTBLPhoneMonitorWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey ,int inCommandTimeout)
		{
			return doGetTBLPhoneMonitor(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelectLock
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBTransactionOwner ,inCommandTimeout));
		}


		/// <summary>
		/// SQLCommandによるデータの所得
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>見つかったときの値</returns>
		static TBLPhoneMonitor doGetTBLPhoneMonitor(System.Data.SqlClient.SqlCommand incmd)
		{
			using(System.Data.SqlClient.SqlDataReader sr = incmd.ExecuteReader())
			{
				// Either check returns null for an empty result. Rows after the first are ignored.
				if(! sr.HasRows)
					return null;

				if(! sr.Read())
					return null;

				return new TBLPhoneMonitor(sr);
			}
		}
		#endregion
		#endregion



		#region SQLCommand INSERT
		/// <summary>
		/// 登録処理
		/// </summary>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner ,CommandTimeout);
		}


		/// <summary>
		/// 登録処理
		/// </summary>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inCommandTimeout)
		{
			// InsertSQL sets CreateTime and UpdateTime on the object while the command is being
			// built, before the row is written.
			using(System.Data.SqlClient.SqlCommand cmd = TBLBaseOwner.GetSQLCommand(InsertSQL() ,inUCSDBTransactionOwner ,inCommandTimeout))
			{
				int cnt = cmd.ExecuteNonQuery();
				// Any affected-row count other than one raises SQLNonQueryException, which reports
				// the count.
				if(cnt != 1)
				{
					throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + cnt.ToString());
				}
			}
		}
		#endregion



		#region SQLCommand UPDATE
		/// <summary>
		/// 変更処理
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Passing UpdateCount requires D99903 to still hold the counter this object was read
			// with or last saved with.
			Update(inUCSDBTransactionOwner ,UpdateCount ,CommandTimeout);
		}


		/// <summary>
		/// 変更処理
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount)
		{
			Update(inUCSDBTransactionOwner ,inUpCount ,CommandTimeout);
		}


		/// <summary>
		/// 変更処理
		/// </summary>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount ,int inCommandTimeout)
		{
			// エラー時に戻す用
			int oldUpdateCount = UpdateCount;
			// The time is copied into a new object so that a later in-place change to UpdateTime
			// cannot alter the saved value.
			UTCDateTime oldUpdateTime = new UTCDateTime(UpdateTime.DateTime);

			try
			{
				// UpdateSQL raises UpdateCount by one and sets UpdateTime to now before the
				// command runs. For example, a row read with count 5 is updated to 6 only where
				// D99903 is still 5.
				using(System.Data.SqlClient.SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount) ,inUCSDBTransactionOwner ,inCommandTimeout))
				{
					int cnt = cmd.ExecuteNonQuery();
					// Zero rows means the key is missing or another writer has already changed the
					// counter. The counter and time are rolled back before throwing.
					if(cnt != 1)
					{
						UpdateCount = oldUpdateCount;
						UpdateTime = oldUpdateTime;
						throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + cnt.ToString());
					}
				}
			}

			catch
			{
				// Any exception, including the one thrown above, restores counter and time, then
				// rethrows unchanged.
				UpdateCount = oldUpdateCount;
				UpdateTime = oldUpdateTime;
				throw;
			}
		}
		#endregion



		#region SQLCommand DELETE
		/// <summary>
		/// 削除処理
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Delete uses the same counter check as Update, so a row changed by someone else since
			// it was read is not removed.
			Delete(inUCSDBTransactionOwner ,UpdateCount);
		}


		/// <summary>
		/// 削除処理
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount)
		{
			Delete(inUCSDBTransactionOwner ,inUpCount ,CommandTimeout);
		}


		/// <summary>
		/// 削除処理
		/// </summary>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount ,int inCommandTimeout)
		{
			// The statement is built inline and leaves the object's counter and time unchanged.
			using(System.Data.SqlClient.SqlCommand cmd = TBLBaseOwner.GetSQLCommand(
				"Delete from D99T where D99000 = " + DBControl.SetDBString(PhoneIncidentID)
				+ " and D99903 = " + DBControl.SetDBInt(inUpCount)
				,inUCSDBTransactionOwner
				,inCommandTimeout))
			{
				int cnt = cmd.ExecuteNonQuery();
				if(cnt != 1)
				{
					throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + cnt.ToString());
				}
			}
		}
		#endregion



		#region Constructor
		/// <summary>
		/// すべてのフィールドの初期化
		/// </summary>
		public TBLPhoneMonitor()
		{
			// Unlike TBLPhoneIncident, the key starts empty here, so PhoneIncidentID has to be
			// assigned before Insert for the row to carry an incident's key.
			ClearRecord();
		}


		/// <summary>
		/// 現在カーソルのあるレコードの値をフィールドに設定する
		/// </summary>
		/// <param name="inSqlReader">セットするデータの入った所</param>
		public TBLPhoneMonitor(System.Data.SqlClient.SqlDataReader inSqlReader)
		{
			// The reader must already be positioned on a row.
			SetRecord(inSqlReader);
		}

		#endregion


		#region Command Text
		/// <summary>
		/// テーブルをInsertするＳＱＬ文の生成
		/// </summary>
		/// <returns>生成したＳＱＬ文</returns>
		string InsertSQL()
		{
			// Both stamps get the same instant. UpdateTime's DateTime is set in place rather than
			// replacing the object.
			CreateTime = UTCDateTime.NowDateTime;
			UpdateTime.DateTime = CreateTime.DateTime;
			// The column list and the values list must stay aligned. NextRunTime goes through
			// SetDBUTCDateTime_Null, the only time field written with that helper.
			return "insert into D99T ("
				+ "D99000"
				+ ",D99001"
				+ ",D99002"
				+ ",D99101"
				+ ",D99102"
				+ ",D99201"
				+ ",D99901"
				+ ",D99902"
				+ ",D99903"
				+ ") values ("
				+ DBControl.SetDBString(PhoneIncidentID)			// PhoneIncidentID
				+ "," + DBControl.SetDBString(OwnerCD)		// OwnerCD
				+ "," + DBControl.SetDBString(PhoneHistoryID)		// PhoneHistoryID
				+ "," + DBControl.SetDBInt(RetryCount)			// RetryCount
				+ "," + DBControl.SetDBUTCDateTime_Null(NextRunTime)			// NextRunTime
				+ "," + DBControl.SetDBBool(CancelRequest)		// CancelRequest
				+ "," + DBControl.SetDBUTCDateTime(CreateTime)		// CreateTime
				+ "," + DBControl.SetDBUTCDateTime(UpdateTime)		// UpdateTime
				+ "," + DBControl.SetDBInt(UpdateCount)		// UpdateCount
				+ ")";
		}


		/// <summary>
		/// テーブルをUpdateするＳＱＬ文の生成
		/// </summary>
		/// <returns>生成したＳＱＬ文</returns>
		string UpdateSQL(int inUpCount)
		{
			// The counter and time change before the text is built, and Update restores them if
			// the command fails.
			UpdateCount += 1;
			UpdateTime = UTCDateTime.NowDateTime;
			// D99000 appears only in the WHERE clause, so the key never changes. The second
			// condition compares D99903 with inUpCount, the count before the increment.
			return "UPDATE D99T SET "
				+ "D99001=" + DBControl.SetDBString(OwnerCD)			// OwnerCD
				+ ",D99002=" + DBControl.SetDBString(PhoneHistoryID)		// PhoneHistoryID
				+ ",D99101=" + DBControl.SetDBInt(RetryCount)			// RetryCount
				+ ",D99102=" + DBControl.SetDBUTCDateTime_Null(NextRunTime)			// NextRunTime
				+ ",D99201=" + DBControl.SetDBBool(CancelRequest)		// CancelRequest
				+ ",D99901=" + DBControl.SetDBUTCDateTime(CreateTime)		// CreateTime
				+ ",D99902=" + DBControl.SetDBUTCDateTime(UpdateTime)		// UpdateTime
				+ ",D99903=" + DBControl.SetDBInt(UpdateCount)		// UpdateCount
				+ " WHERE D99000 = " + DBControl.SetDBString(PhoneIncidentID)
				+ " and   D99903 = " + DBControl.SetDBInt(inUpCount);
		}


		/// <summary>
		/// テーブルのフィールドを初期化する
		/// </summary>
		void ClearRecord()
		{
			this.PhoneIncidentID = string.Empty;
			this.OwnerCD = string.Empty;
			this.PhoneHistoryID = string.Empty;
			this.RetryCount = 0;
			// NextRunTime starts at InitialDateTime, and the _Null helpers are used when writing
			// it to and reading it from the table.
			this.NextRunTime = UTCDateTime.InitialDateTime;
			this.CancelRequest = false;
			this.CreateTime = UTCDateTime.InitialDateTime;
			this.UpdateTime = UTCDateTime.InitialDateTime;
			this.UpdateCount = 0;
		}
		/// <summary>
		/// 現在カーソルのあるレコードの値をフィールドに設定する
		/// </summary>
		/// <param name="inSqlReader">セットするデータの入った所</param>
		void SetRecord(SqlDataReader inSqlReader)
		{
			// Columns are looked up by name, so a custom SELECT must return all nine. A missing
			// one makes the reader's indexer throw.
			this.PhoneIncidentID = DBControl.GetDBString(inSqlReader["D99000"]);
			this.OwnerCD = DBControl.GetDBString(inSqlReader["D99001"]);
			this.PhoneHistoryID = DBControl.GetDBString(inSqlReader["D99002"]);
			this.RetryCount = DBControl.GetDBInt(inSqlReader["D99101"]);
			// NextRunTime is read with GetDBUTCDateTime_Null, matching the _Null helper used when
			// it is written.
			this.NextRunTime = DBControl.GetDBUTCDateTime_Null(inSqlReader["D99102"]);
			this.CancelRequest = DBControl.GetDBBool(inSqlReader["D99201"]);
			this.CreateTime = DBControl.GetDBUTCDateTime(inSqlReader["D99901"]);
			this.UpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["D99902"]);
			this.UpdateCount = DBControl.GetDBInt(inSqlReader["D99903"]);
		}
		#endregion

		#region Field
		/// <summary>
		/// PhoneIncidentID
		///	
		/// (PrimaryKey)
		/// BSTRX(UNICODE Base64Extenson)
		/// </summary>
		public string PhoneIncidentID { get; set; }

		/// <summary>
		/// OwnerCD
		///	
		/// </summary>
		public string OwnerCD { get; set; }

		/// <summary>
		/// OwnerID
		///	
		/// </summary>
		public string OwnerID
		{
			get
			{
				// OwnerID is derived from OwnerCD through Code_OwnerCD.GetID on every read. It has
				// no setter and no column of its own.
				return Code_OwnerCD.GetID(OwnerCD);
			}
		}

		/// <summary>
		/// PhoneHistoryID
		///	
		/// BSTRX(UNICODE Base64Extenson)
		/// </summary>
		public string PhoneHistoryID { get; set; }

		/// <summary>
		/// RetryCount
		///	
		/// </summary>
		public int RetryCount { get; set; }

		/// <summary>
		/// NextRunTime
		///	
		/// </summary>
		public UTCDateTime NextRunTime { get; set; }

		/// <summary>
		/// CancelRequest
		///	
		/// </summary>
		public bool CancelRequest { get; set; }

		/// <summary>
		/// D99901
		///	作成日時
		/// </summary>
		public UTCDateTime CreateTime { get; private set; }

		/// <summary>
		/// D99902
		///	変更日時
		/// </summary>
		public UTCDateTime UpdateTime { get; private set; }

		/// <summary>
		/// D99903
		///	変更回数
		/// </summary>
		public int UpdateCount { get; private set; }
		#endregion
	}
}
