/*
 * Maps rows of the owner table Z01T to TBLOwner objects and writes them back. Static finders
 * format SELECT text, run it through GetSQLCommand and build one instance per reader row with
 * SetRecord, while Insert, Update and Delete build SQL from the instance fields. Many settings
 * have no column of their own: the private Information property packs them into 41 positions of
 * one Z01101 string and unpacks them on read, with defaults when the stored string has fewer
 * positions. Update and Delete put the expected Z01903 count into their WHERE clause and require
 * exactly one affected row, so a row changed by someone else fails instead of being overwritten.
 * Static helpers also seed default rows in an owner database and delete, truncate and drop the
 * per-owner tables.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
// The SQL value conversions of DBTableSQLBase are called without their class name.
using static lorrevia.com.Bridge.DB.DBTableSQLBase;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central {
	/// <summary>
	/// オーナーテーブル(Z01T)の参照、更新、削除
	/// </summary>
	public class TBLOwner : TBLBaseCommon {
		#region 検索用ユニークキー条件
		/// <summary>
		/// The {0} slot receives a value that SetDBString has already formatted, so the template
		/// adds no quotes; Z01000 is the column SetRecord maps to m_OwnerID.
		/// </summary>
		const string c_UniqueSelect = "Select * From Z01T Where Z01000 = {0}";

		/// <summary>
		/// SQL Server's UPDLOCK hint holds an update lock on the read row until the transaction
		/// ends, so two transactions that read the same owner with this statement are serialized;
		/// it is only offered through the transaction overloads.
		/// </summary>
		const string c_UniqueSelectLock = "Select * From Z01T with (UPDLOCK) Where Z01000 = {0}";
		#endregion

		/// <summary>
		/// Primary key Z01000. ClearRecord does not set it, so a default-constructed object holds
		/// null until SetOwnerID or the OwnerCD setter fills it.
		/// </summary>
		private string m_OwnerID;
		private string m_OwnerCD;
		/// <summary>
		/// Stored in Z01002; ClearRecord starts new objects at true.
		/// </summary>
		private bool m_IsEnablePutMessages;
		/// <summary>
		/// Saved as SQL NULL when empty (see UpdateStringSharedID), so it must never be null when
		/// InsertSQL or UpdateSQL runs.
		/// </summary>
		private string m_SharedID;
		/// <summary>
		/// Z01801; ClearRecord starts it at UTCDateTime.InitialDateTime.
		/// </summary>
		private UTCDateTime m_PutMessageStartTime;
		/// <summary>
		/// Z01802; the alive queries keep only rows whose value is later than the given now, and
		/// UTCDateTime.MaxDateTime is shown as "Unlimited".
		/// </summary>
		private UTCDateTime m_PutMessageEndTime;
		/// <summary>
		/// Z01901; set only by InsertSQL and by reading a row, and UpdateSQL writes the loaded
		/// value back.
		/// </summary>
		private UTCDateTime m_CreateTime;
		private UTCDateTime m_UpdateTime;
		/// <summary>
		/// Version counter Z01903 used for the concurrency check in Update and Delete; UpdateSQL
		/// increments it and Update restores it when the write fails.
		/// </summary>
		private int m_UpdateCount;

		//----- 以下はInformationから設定されるデータ -----
		private string m_OwnerName;					//オーナー名称
		private string m_OwnerDB_FQDN;				//当該オーナーDB場所
		private string m_OwnerDB_Port;
		private string m_OwnerDB_DBName;				//ＤＢ名
		private string m_OwnerDB_UserCD;				//ＤＢ接続ユーザー名
		private string m_OwnerDB_Password;			//DB接続パスワード
		private string m_WebServicePassword;
		private bool m_UseMail;						//通知メール使用
		private UTCDateTime m_MonitorRejectTime;						//監視Reject日時
		private bool m_IsSharedOwnerDB;								//統合DBを使用する
		private bool m_UseHeartBeatWatch;							//HBWatch判定使用可否
		/// <summary>
		/// Cache for the INIOwnerAttribute property, resolved from OwnerAttributeCD at first
		/// access; later changes to OwnerAttributeCD do not clear it.
		/// </summary>
		private INIOwnerAttribute m_INIOwnerAttribute = null;

		/// <summary>
		/// The string form is what Information stores at position 39; the object below is decoded
		/// from it on demand, and null means "decode at next access".
		/// </summary>
		private string m_DTS_Extension_CurrentInfo_String;
		private DTSExtensionInfo m_DTS_Extension_CurrentInfo = null;

		/// <summary>
		/// Same pairing for the previous month's data, stored at position 40.
		/// </summary>
		private string m_DTS_Extension_LastInfo_String;
		private DTSExtensionInfo m_DTS_Extension_LastInfo = null;
		#region 読み込み条件
		/// <summary>
		/// Kickerが生きているOwnerの全レコード抽出
		/// </summary>
		public static TBLOwner[] GetTBLOwners_Alive_UseKicker(
			UCSDBConnectCommon inUCSDBConnectCommon, UTCDateTime inNow) {
			// Z01301 = '1' is how SetDBBoolString_Null stores a true UseKicker; the time is
			// written as a quoted text literal from SaveDateTimeWithMillisec, and rows come back
			// ordered by owner code Z01001.
			return GetTBLOwners(
				string.Format("Select * From Z01T Where Z01301 = '1' and Z01802 > '{0}' Order by Z01001",
				inNow.SaveDateTimeWithMillisec), inUCSDBConnectCommon);
		}

		/// <summary>
		/// Kickerを使用しているOwnerの全レコード抽出
		/// </summary>
		public static TBLOwner[] GetTBLOwners_UseKicker(
			UCSDBConnectCommon inUCSDBConnectCommon) {
			return GetTBLOwners(
				"Select * From Z01T Where Z01301 = '1' Order by Z01001", inUCSDBConnectCommon);
		}

		/// <summary>
		/// 生きているOwnerの全レコード抽出
		/// </summary>
		public static TBLOwner[] GetTBLOwners_Alive(
			UCSDBConnectCommon inUCSDBConnectCommon, UTCDateTime inNow) {
			// Same alive test as above without the UseKicker filter.
			return GetTBLOwners(
				string.Format("Select * From Z01T Where Z01802 > '{0}' Order by Z01001",
				inNow.SaveDateTimeWithMillisec), inUCSDBConnectCommon);
		}

		/// <summary>
		/// テーブルから読み込み
		/// </summary>
		public static TBLOwner[] GetTBLOwners(
			string inSelect,
			UCSDBConnectCommon inUCSDBConnectCommon) {
			// inSelect is run as given; it must return every Z01T column that SetRecord reads by
			// name, or building an instance fails.
			return doGetTBLOwners(GetSQLCommand(inSelect, inUCSDBConnectCommon));
		}

		/// <summary>
		/// テーブルから読み込み
		/// </summary>
		public static TBLOwner[] GetTBLOwners(
			string inSelect,
			UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout) {
			// These four overloads differ only in connection versus transaction and in whether a
			// command timeout is passed.
			return doGetTBLOwners(GetSQLCommand(inSelect, inUCSDBConnectCommon, inCommandTimeout));
		}

		/// <summary>
		/// テーブルから読み込み
		/// </summary>
		public static TBLOwner[] GetTBLOwners(
			string inSelect,
			UCSDBTransactionCommon inUCSDBTransactionCommon) {
			return doGetTBLOwners(GetSQLCommand(inSelect, inUCSDBTransactionCommon));
		}

		/// <summary>
		/// テーブルから読み込み
		/// </summary>
		public static TBLOwner[] GetTBLOwners(
			string inSelect,
			UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout) {
			return doGetTBLOwners(GetSQLCommand(inSelect, inUCSDBTransactionCommon, inCommandTimeout));
		}

		/// <summary>
		/// TBLOwner参照の[C31]３クラス用
		/// </summary>
		static TBLOwner[] doGetTBLOwners(SqlCommand incmd) {
			// Every row becomes one instance; a query with no rows gives a zero-length array, not
			// null.
			List<TBLOwner> retlst = new List<TBLOwner>();
			// The reader is disposed when the loop ends, including when SetRecord throws partway
			// through.
			using (SqlDataReader sqldr = incmd.ExecuteReader()) {
				while (sqldr.Read()) {
					retlst.Add(new TBLOwner(sqldr));
				}
			}
			return retlst.ToArray();
		}
		#endregion

		#region 主キー検索
		/// <summary>
		/// キー指定検索
		/// </summary>
		public static TBLOwner GetTBLOwner(
			UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey) {
			// SetDBString formats the key for the {0} slot, so callers pass the raw owner ID.
			return doGetTBLOwner(GetSQLCommand(
				string.Format(c_UniqueSelect,
				(DBTableSQLBase.SetDBString(inPrimaryKey))),		//主キーの指定
				inUCSDBConnectCommon));
		}

		/// <summary>
		/// キー指定検索
		/// </summary>
		public static TBLOwner GetTBLOwner(
			UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey, int inCommandTimeout) {
			return doGetTBLOwner(GetSQLCommand(
				string.Format(c_UniqueSelect,
				(DBTableSQLBase.SetDBString(inPrimaryKey))),		//主キーの指定
				inUCSDBConnectCommon, inCommandTimeout));
		}

		/// <summary>
		/// キー指定検索
		/// </summary>
		public static TBLOwner GetTBLOwner(
			UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey) {
			return doGetTBLOwner(GetSQLCommand(
				string.Format(c_UniqueSelect,
				(DBTableSQLBase.SetDBString(inPrimaryKey))),		//主キーの指定
				inUCSDBTransactionCommon));
		}

		/// <summary>
		/// キー指定検索
		/// </summary>
		public static TBLOwner GetTBLOwner(
			UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout) {
			return doGetTBLOwner(GetSQLCommand(
				string.Format(c_UniqueSelect,
				(DBTableSQLBase.SetDBString(inPrimaryKey))),		//主キーの指定
				inUCSDBTransactionCommon, inCommandTimeout));
		}

		/// <summary>
		/// キー指定検索(With ロック指定)
		/// </summary>
		public static TBLOwner GetTBLOwnerWithLock(
			UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey) {
			// The update lock lasts until the caller's transaction commits or rolls back, which is
			// why only transaction overloads exist for this form.
			return doGetTBLOwner(GetSQLCommand(
				string.Format(c_UniqueSelectLock,
				(DBTableSQLBase.SetDBString(inPrimaryKey))),		//主キーの指定
				inUCSDBTransactionCommon));
		}

		/// <summary>
		/// キー指定検索(With ロック指定)
		/// </summary>
		public static TBLOwner GetTBLOwnerWithLock(
			UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout) {
			return doGetTBLOwner(GetSQLCommand(
				string.Format(c_UniqueSelectLock,
				(DBTableSQLBase.SetDBString(inPrimaryKey))),		//主キーの指定
				inUCSDBTransactionCommon, inCommandTimeout));
		}

		/// <summary>
		/// Returns null when the key matches nothing; otherwise builds the object from the first
		/// row, which is the only one for a primary-key match.
		/// </summary>
		static TBLOwner doGetTBLOwner(
			SqlCommand incmd) {

			using (SqlDataReader sqldr = incmd.ExecuteReader()) {
				// HasRows false and a failed Read both mean "not found" and return null rather
				// than throwing.
				if (sqldr.HasRows == false) return null;
				if (sqldr.Read() == false) return null;
				return new TBLOwner(sqldr);
			}

		}
		#endregion

		#region 更新系メソッド
		/// <summary>
		/// テーブルに挿入
		/// </summary>
		public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon) {
			//2012/10/02 add
			Insert(inUCSDBTransactionCommon, CommandTimeout);
		}

		/// <summary>
		/// テーブルに挿入
		/// </summary>
		public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout) {
			// InsertSQL sets CreateTime and UpdateTime before the statement runs, and those values
			// remain on the object even if the insert throws.
			using (SqlCommand cmd = GetSQLCommand(this.InsertSQL(), inUCSDBTransactionCommon, inCommandTimeout)) {
				int upCount = cmd.ExecuteNonQuery();
				// Anything other than one inserted row is an error; the exception carries the
				// count actually reported.
				if (upCount == 1) {
					return;
				}
				throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
			}
		}

		/// <summary>
		/// テーブルを更新
		/// </summary>
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon) {
			//2012/10/02 add
			Update(inUCSDBTransactionCommon, m_UpdateCount, CommandTimeout);
		}

		/// <summary>
		/// テーブルを更新
		/// </summary>
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount) {
			//2012/10/02 add
			Update(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
		}

		//2012/10/02 add
		/// <summary>
		/// テーブルを更新
		/// </summary>
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout) {

			// UpdateSQL changes the counter and the update time before the SQL runs, so the
			// originals are kept here to put back on failure; the time is copied into a new
			// UTCDateTime so the saved value does not share an object with the field.
			int orgUpdateCount = m_UpdateCount;
			UTCDateTime orgUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);

			try {
				// inUpCount is the Z01903 value the row must still have. Example: loaded with
				// count 5, Update() passes 5, UpdateSQL moves the field to 6 and writes WHERE
				// Z01903 = 5; if another writer already made it 6, no row matches and the field
				// goes back to 5.
				using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionCommon, inCommandTimeout)) {
					int upCount = cmd.ExecuteNonQuery();
					// Zero rows means the row was changed or deleted since it was read; restoring
					// here keeps the object equal to what it was before the call.
					if (upCount != 1) {
						m_UpdateCount = orgUpdateCount;
						m_UpdateTime = orgUpdateTime;
						throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
					}
				}
			} catch {
				// Covers database exceptions as well as the one thrown above, so the object's
				// counter and time always return to their pre-call values on any failure, and
				// throw; keeps the original stack trace.
				m_UpdateCount = orgUpdateCount;
				m_UpdateTime = orgUpdateTime;
				throw;
			}
		}

		/// <summary>
		/// テーブルから削除
		/// </summary>
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon) {
			//2012/10/02 add
			Delete(inUCSDBTransactionCommon, m_UpdateCount);
		}

		/// <summary>
		/// テーブルから削除
		/// </summary>
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount) {
			Delete(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
		}

		//2012/10/02 add
		/// <summary>
		/// テーブルから削除
		/// </summary>
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout) {

			// Removes the row only if Z01903 still equals inUpCount, by the same concurrency rule
			// as Update; the instance fields are left as they were.
			string sql = "Delete from Z01T "	//▽ここが [企業テーブル](_ラストをデリート)
				+ "WHERE Z01000 = " + (SetDBString(m_OwnerID))
				+ " and Z01903 = " + (SetDBInt(inUpCount))
				;
			using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBTransactionCommon, inCommandTimeout)) {
				int upCount = cmd.ExecuteNonQuery();
				// A count other than one stops before DeleteRelation, so no Z22T rows are removed
				// for a failed delete.
				if (upCount == 1) { } else {
					throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
				}
			}
			// Runs in the same transaction as the Z01T delete, so a rollback by the caller undoes
			// both.
			this.DeleteRelation(inUCSDBTransactionCommon, inCommandTimeout);
		}

		/// <summary>
		/// Z22Tをデリートします
		/// </summary>
		void DeleteRelation(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout) {
			// Deletes every Z22T row whose Z22001 equals this owner ID; zero rows is accepted
			// because the affected count is not checked.
			string sql = string.Format("Delete From Z22T Where Z22001 = {0}",
				SetDBString(this.m_OwnerID));
			ExecuteNonQuery(sql, inUCSDBTransactionCommon, inCommandTimeout);
		}
		#endregion

		#region RecordClassメソッド
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TBLOwner() {
			// ClearRecord assigns an empty Information, which sends the setter down its default
			// branch and fills every packed field, including a new GUID for the web service
			// password.
			ClearRecord();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TBLOwner(SqlDataReader inSqlReader) {
			// ClearRecord is not called here; SetRecord assigns every column field itself, and the
			// Information setter fills the packed ones.
			SetRecord(inSqlReader);
		}

		/// <summary>
		/// Column list and value list must stay in the same order; the counter is written as held,
		/// which is 0 for an object built by the default constructor.
		/// </summary>
		private string InsertSQL() {
			m_CreateTime = UTCDateTime.NowDateTime;
			// Gives a new row equal creation and update times.
			m_UpdateTime.DateTime = m_CreateTime.DateTime;

			return "insert into Z01T "
				+ "(Z01000,Z01001,Z01002,Z01101,Z01201,Z01301,Z01801,Z01802,Z01901,Z01902,Z01903) values ("
				+ (SetDBString(m_OwnerID))
				+ "," + (SetDBString(m_OwnerCD))
				+ "," + (SetDBBoolString(m_IsEnablePutMessages))
				+ "," + (SetDBString(Information))
				+ "," + (UpdateStringSharedID)
				+ "," + (SetDBBoolString_Null(UseKicker))
				+ "," + (SetDBUTCDateTime(m_PutMessageStartTime))
				+ "," + (SetDBUTCDateTime(m_PutMessageEndTime))
				+ "," + (SetDBUTCDateTime(m_CreateTime))
				+ "," + (SetDBUTCDateTime(m_UpdateTime))
				+ "," + (SetDBInt(m_UpdateCount))
				+ ")";
		}

		/// <summary>
		/// Side effect: the counter goes up by one and the update time becomes now before the SQL
		/// text exists, which is why Update saves and restores them. Z01000 is not in the SET list,
		/// so the key cannot change through an update.
		/// </summary>
		private string UpdateSQL(int inUpCount) {
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;

			return "UPDATE Z01T SET"
				+ " Z01001=" + (SetDBString(m_OwnerCD))
				+ ",Z01002=" + (SetDBBoolString(m_IsEnablePutMessages))
				+ ",Z01101=" + (SetDBString(Information))
				+ ",Z01201=" + (UpdateStringSharedID)
				+ ",Z01301=" + (SetDBBoolString_Null(UseKicker))
				+ ",Z01801=" + (SetDBUTCDateTime(m_PutMessageStartTime))
				+ ",Z01802=" + (SetDBUTCDateTime(m_PutMessageEndTime))
				+ ",Z01901=" + (SetDBUTCDateTime(m_CreateTime))
				+ ",Z01902=" + (SetDBUTCDateTime(m_UpdateTime))
				+ ",Z01903=" + (SetDBInt(m_UpdateCount))
				+ " WHERE Z01000 = " + (SetDBString(m_OwnerID))
				+ " and   Z01903 = " + (SetDBInt(inUpCount))
				;
		}

		/// <summary>
		/// Setting Information to an empty string runs the setter's default branch; m_OwnerID and
		/// the cached INIOwnerAttribute are left untouched.
		/// </summary>
		private void ClearRecord() {
			m_OwnerCD = string.Empty;
			m_IsEnablePutMessages = true;					// 2016/04/15 こちらの初期値は[true]
			Information = string.Empty;
			m_SharedID = string.Empty;
			UseKicker = false;
			m_PutMessageStartTime = UTCDateTime.InitialDateTime;
			// MaxDateTime marks an unlimited end time for EditPutMessageEndTime and for the
			// MonitorRejectTime rule in SetRecord.
			m_PutMessageEndTime = UTCDateTime.MaxDateTime;//2014/07/29 変更
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
		}

		/// <summary>
		/// Columns are read by name, so any SELECT that returns these names works; the UseKicker
		/// read passes false as its second argument.
		/// </summary>
		private void SetRecord(SqlDataReader inSqlReader) {
			m_OwnerID = DBSQLControl.GetDBString(inSqlReader["Z01000"]);
			m_OwnerCD = DBSQLControl.GetDBString(inSqlReader["Z01001"]);
			m_IsEnablePutMessages = DBSQLControl.GetDBBoolString(inSqlReader["Z01002"]);
			// Unpacks Z01101 into all the packed fields, including MonitorRejectTime from position
			// 22.
			this.Information = DBSQLControl.GetDBString(inSqlReader["Z01101"]);
			m_SharedID = DBSQLControl.GetDBString(inSqlReader["Z01201"]);
			UseKicker = DBSQLControl.GetDBBoolString_Null(inSqlReader["Z01301"], false);
			m_PutMessageStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z01801"]);
			m_PutMessageEndTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z01802"]);
			m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z01901"]);
			m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z01902"]);
			m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["Z01903"]);

			// Runs after the Information setter, so an unlimited PutMessageEndTime replaces
			// whatever MonitorRejectTime position 22 held with MaxDateTime; moving it above the
			// Information line would let the packed value win.
			if (m_PutMessageEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)//2014/07/29 変更
				m_MonitorRejectTime = UTCDateTime.MaxDateTime;
		}
		#endregion

		#region プロパティ
		public string OwnerID {
			get { return m_OwnerID; }
		}

		/// <summary>
		/// Editorからの設定に使用
		/// </summary>
		public void SetOwnerID(string inOwnerID) {
			// Sets the key with no lookup; unlike the OwnerCD setter it also replaces an ID that
			// is already set.
			m_OwnerID = inOwnerID;
		}

		/// <summary>
		/// 企業コード
		/// </summary>
		public string OwnerCD {
			get { return m_OwnerCD; }
			// Stores the code and, only while no ID exists yet, derives the ID from it through
			// Code_OwnerCD.GetID; once an ID is set, changing the code leaves the ID as it is.
			set {
				m_OwnerCD = value;

				//2014/05/14 変換テーブルが統合できていないのでとりあえずの処理
				if (m_OwnerID == null ) m_OwnerID = Code_OwnerCD.GetID(m_OwnerCD);
			}
		}

		/// <summary>
		/// 通知作成の可否
		/// </summary>
		public bool IsEnablePutMessages {
			get { return m_IsEnablePutMessages; }
			set { m_IsEnablePutMessages = value; }
		}

		/// <summary>
		/// 共有ID
		/// </summary>
		public string SharedID {
			get { return m_SharedID; }
			set { m_SharedID = value; }
		}

		/// <summary>
		/// 共有IDをセレクト文に使用
		/// </summary>
		public static string GetSelectStringSharedID(string inSharedID) {
			// Matches the way UpdateStringSharedID stores an empty ID as NULL, so an empty
			// argument finds rows saved without a shared ID; a null argument throws at .Length.
			if (inSharedID.Length == 0) {
				return string.Format("Z01201 is NULL");
			} else {
				return "Z01201 = " + SetDBString(inSharedID);
			}
		}

		/// <summary>
		/// 共有IDをアップデートに使用
		/// </summary>
		string UpdateStringSharedID {
			get {
				// Empty becomes the SQL keyword NULL without quotes, anything else goes through
				// SetDBString.
				if (m_SharedID.Length == 0) {
					return "NULL";
				} else {
					return SetDBString(m_SharedID);
				}
			}
		}

		/// <summary>
		/// Kickerを使用
		/// </summary>
		public bool UseKicker { get; set; }

		/// <summary>
		/// 通知連絡の有効開始時間
		/// </summary>
		public UTCDateTime PutMessageStartTime {
			get { return m_PutMessageStartTime; }
			set { m_PutMessageStartTime = value; }
		}

		/// <summary>
		/// 通知連絡有効開始時間
		/// </summary>
		public void SetPutMessageStartLocalTime(DateTime inLocalDateTime) {
			// Only year, month, day, hour and minute of the input are used, each zero-padded,
			// followed by the fixed suffix "00000"; seconds and smaller parts of the input are
			// dropped.
			m_PutMessageStartTime = new UTCDateTime(
				inLocalDateTime.Year.ToString("0000")
				+ inLocalDateTime.Month.ToString("00")
				+ inLocalDateTime.Day.ToString("00")
				+ inLocalDateTime.Hour.ToString("00")
				+ inLocalDateTime.Minute.ToString("00")
				+ "00000",
				true);
		}

		/// <summary>
		/// 設定日時表示
		/// </summary>
		public string EditPutMessageStartTime() {
			return m_PutMessageStartTime.ToDisplayLocalDateTime();
		}

		/// <summary>
		/// 通知連絡の有効終了時刻
		/// </summary>
		public UTCDateTime PutMessageEndTime {
			get { return m_PutMessageEndTime; }
			set { m_PutMessageEndTime = value; }
		}

		/// <summary>
		/// 釣知連絡有効終了時間
		/// </summary>
		public void SetPutMessageEndLocalTime(DateTime inLocalDateTime) {
			// Built the same way as the start time but with the suffix "59999", so for the same
			// minute the end text sorts after the start text.
			m_PutMessageEndTime = new UTCDateTime(
				inLocalDateTime.Year.ToString("0000")
				+ inLocalDateTime.Month.ToString("00")
				+ inLocalDateTime.Day.ToString("00")
				+ inLocalDateTime.Hour.ToString("00")
				+ inLocalDateTime.Minute.ToString("00")
				+ "59999",
				true);
		}

		/// <summary>
		/// 通知不可設定最大時間の設定
		/// </summary>
		public void SetPutMessageEndTimeMaximum() {
			// Besides showing as "Unlimited", a MaxDateTime end makes SetRecord force
			// MonitorRejectTime to MaxDateTime when the row is read back.
			m_PutMessageEndTime = UTCDateTime.MaxDateTime;
		}

		/// <summary>
		/// 設定日時表示
		/// </summary>
		public string EditPutMessageEndTime() {
			// Compares the DateTime values, not the UTCDateTime objects, so any instance holding
			// the maximum counts as unlimited.
			if (m_PutMessageEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime) {
				return "Unlimited";
			} else {
				return m_PutMessageEndTime.ToDisplayLocalDateTime();
			}
		}

		/// <summary>
		/// 作成日時
		/// </summary>
		public UTCDateTime CreateTime {
			get { return m_CreateTime; }
		}

		/// <summary>
		/// 更新日時
		/// </summary>
		public UTCDateTime UpdateTime {
			get { return m_UpdateTime; }
		}

		/// <summary>
		/// 更新回数
		/// </summary>
		public int UpdateCount {
			get { return m_UpdateCount; }
		}

		/// <summary>
		/// インフォメーションフィールド文字列
		/// </summary>
		string Information {
			get {
				// Position order is the stored format and must match the setter: it reads back
				// 0–5, 8, 11, 22, 24, 27, 31, 34, 35, 37 and 38–40. The other positions still
				// receive fixed values or empty strings so that later positions keep their index.
				BSTRX bstrx = new BSTRX(41);
				bstrx[0] = m_OwnerName;
				bstrx[1] = m_OwnerDB_FQDN;
				bstrx[2] = m_OwnerDB_Port;
				bstrx[3] = m_OwnerDB_DBName;
				bstrx[4] = m_OwnerDB_UserCD;
				bstrx[5] = m_OwnerDB_Password;
				bstrx[6] = string.Empty;                    // Z21501  V2.16  2016/02/04 obsolete
				bstrx[7] = string.Empty;                    // Z21601  V2.16  2016/02/04 obsolete
				bstrx[8] = m_WebServicePassword;
				bstrx[9] = string.Empty;                    // Z21801  V2.16  2016/02/04 obsolete

				bstrx[10] = string.Empty;                   // Z21901  V2.16  2016/02/04 obsolete
				bstrx[11] = m_UseMail.ToString();
				bstrx[12] = "info@mail.example";            // Z22101  V2.16  2016/02/04 obsolete
				bstrx[13] = bool.TrueString;                // Z22201  V2.16  2016/02/04 obsolete
				bstrx[14] = "10";                           // Z22301  V2.16  2016/02/04 obsolete
				bstrx[15] = "-1";                           // Z22401  V2.16  2016/02/04 obsolete
				bstrx[16] = "540";                          // Z22501  V2.16  2016/02/04 obsolete
				bstrx[17] = "60";                           // Z22601  V2.16  2016/02/04 obsolete
				bstrx[18] = bool.TrueString;                // Z22701  V2.16  2016/02/04 obsolete
				bstrx[19] = bool.TrueString;                // Z22801  V2.16  2016/02/04 obsolete

				bstrx[20] = bool.FalseString;               // Z22901  V2.16  2016/02/04 obsolete
				bstrx[21] = string.Empty;                   // Z23001  V1.15  2014/01/07
				// Written with SaveDateTimeWithMillisec and read back through UTCDateTime.Parse.
				bstrx[22] = m_MonitorRejectTime.SaveDateTimeWithMillisec;//2014/07/29 変更
				bstrx[23] = "7";                            // Z23201  V2.16  2016/02/04 obsolete
				bstrx[24] = m_IsSharedOwnerDB.ToString();	// Z23301  V1.12  2013/06/12
				bstrx[25] = string.Empty;                   // Z23401  V2.16  2016/02/04 obsolete
				bstrx[26] = string.Empty;                   // Z23501  V2.16  2016/02/04 obsolete
				bstrx[27] = m_UseHeartBeatWatch.ToString();	//Z23601 2013/08/05
				bstrx[28] = string.Empty;                   // Z31401  V2.16  2016/02/04 obsolete
				bstrx[29] = string.Empty;                   // Z31501  V2.16  2016/02/04 obsolete

				bstrx[30] = string.Empty;                   // Z31601  V2.16  2016/02/04 obsolete
				bstrx[31] = WebGateRouteCD;                 // Z31701  V2.16  2016/02/04
				bstrx[32] = string.Empty;                   // Z31801  V2.16  2016/02/04 obsolete
				bstrx[33] = string.Empty;                   // Z31901  V2.16  2016/02/04 obsolete
				bstrx[34] = OwnerAttributeCD;               // Z32001  V2.16  2016/02/04
				bstrx[35] = UsePhone.ToString();            // Z32101  V2.16  2016/02/04
				bstrx[36] = string.Empty;                   // Z32201  V2.16  2016/02/04 obsolete
				// The enum is saved as its integer text and restored by int.Parse and a cast.
				bstrx[37] = ((int)SystemMessageVersion).ToString();			// Z32301 V2.16 2016/02/04
				// 39 and 40 store the undecoded strings, so data that was never accessed goes back
				// unchanged without a decode.
				bstrx[38] = DTS_Extension_LastUpdate.SaveDateTimeWithMillisec ;    // Z33401 V2.20 2018/02/28
				bstrx[39] = m_DTS_Extension_CurrentInfo_String;                    // Z33601 V2.20 2018/02/28
				bstrx[40] = m_DTS_Extension_LastInfo_String;                       // Z33801 V2.20 2018/02/28
				
				// The setter decodes this with BSTRX.StringStyle.Base64Extension, the same style.
				return bstrx.Base64Extension;
			}

			set {
				// An empty string is the new-owner case: every packed field gets a default, the
				// web service password is a freshly generated GUID each time, and the system
				// message version comes from the INISystemValues singleton.
				if (value.Length == 0) {
					INISystemValues ini = INISystemValues.GetInstance();
					m_OwnerName = string.Empty;
					m_OwnerDB_FQDN = string.Empty;
					m_OwnerDB_Port = string.Empty;
					m_OwnerDB_DBName = string.Empty;
					m_OwnerDB_UserCD = string.Empty;
					m_OwnerDB_Password = string.Empty;
					m_WebServicePassword = GUID.GetGUID();
					m_UseMail = false;
					m_MonitorRejectTime = UTCDateTime.MaxDateTime;//2014/07/29 変更
					m_IsSharedOwnerDB = false;
					m_UseHeartBeatWatch = true;					//2013/08/05
					WebGateRouteCD = Code_WebGateRouteCD.Default_WebGateRouteCD;
					OwnerAttributeCD = Code_OwnerAttributeCD.Default_OwnerAttributeCD;
					UsePhone        =       true;
					SystemMessageVersion = ini.CreateOwner_SystemMessageVersion;
					DTS_Extension_LastUpdate = UTCDateTime.InitialDateTime;
					m_DTS_Extension_CurrentInfo_String = "0";
					m_DTS_Extension_CurrentInfo = null;
					m_DTS_Extension_LastInfo_String = "0";
					m_DTS_Extension_LastInfo = null;

				} else {
					// A non-empty value must be in Base64Extension form; bool.Parse throws
					// FormatException for anything but "True" or "False" in any letter case, and
					// int.Parse throws the same for non-numeric text.
					BSTRX bstrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
					m_OwnerName = bstrx[0];
					m_OwnerDB_FQDN = bstrx[1];
					m_OwnerDB_Port = bstrx[2];
					m_OwnerDB_DBName = bstrx[3];
					m_OwnerDB_UserCD = bstrx[4];
					m_OwnerDB_Password = bstrx[5];
					m_WebServicePassword = bstrx[8];
					m_UseMail = bool.Parse(bstrx[11]);
					// Each position is read only when the item count reaches past it; a shorter
					// string gets defaults for the missing tail. Example: a 30-item string reads
					// positions 22, 24 and 27, and WebGateRouteCD falls back to its default
					// because position 31 is absent.
					if (bstrx.Items.Length < 23
						)//2014/07/15 変更
						m_MonitorRejectTime = UTCDateTime.MaxDateTime;
					else
						m_MonitorRejectTime = UTCDateTime.Parse(bstrx[22]);
					if (bstrx.Items.Length < 25) {
						m_IsSharedOwnerDB = false;
					} else {
						m_IsSharedOwnerDB = bool.Parse(bstrx[24]);
					}
					if (bstrx.Items.Length < 28) {
						m_UseHeartBeatWatch = true;					//2013/08/05
					} else {
						m_UseHeartBeatWatch = bool.Parse(bstrx[27]);//Z23601 2013/08/05
					}
					if (bstrx.Items.Length < 32) {
						WebGateRouteCD = Code_WebGateRouteCD.Default_WebGateRouteCD;
					} else {
						WebGateRouteCD = (bstrx[31]);
					}
					if (bstrx.Items.Length < 35) {
						OwnerAttributeCD       =       Code_OwnerAttributeCD.Default_OwnerAttributeCD;
					}
					else {
						OwnerAttributeCD=(bstrx[34]);
					}
					// Position 35 is read only when at least 37 items exist, so a 36-item string
					// gets UsePhone = true.
					if (bstrx.Items.Length < 37) {
						UsePhone		=		true;
					}
					else {
						UsePhone		=		bool.Parse(bstrx[35]);
					}

					// Strings without position 37 get v011200_Less here, not the configured
					// version that the empty branch uses.
					if (bstrx.Items.Length < 38) {
						SystemMessageVersion = SystemMessageVersionCode.v011200_Less;
					} else {
						SystemMessageVersion = (SystemMessageVersionCode)int.Parse(bstrx[37]);
					}

					if (bstrx.Items.Length < 39) {
						DTS_Extension_LastUpdate = UTCDateTime.InitialDateTime;
						m_DTS_Extension_CurrentInfo_String = "0";
						m_DTS_Extension_CurrentInfo = null;
						m_DTS_Extension_LastInfo_String = "0";
						m_DTS_Extension_LastInfo = null;
					} else {
						// The decoded objects are reset to null so the getters decode the newly
						// assigned strings at next access.
						DTS_Extension_LastUpdate = new UTCDateTime(bstrx[38]);
						m_DTS_Extension_CurrentInfo_String = bstrx[39];
						m_DTS_Extension_CurrentInfo = null;
						m_DTS_Extension_LastInfo_String = bstrx[40];
						m_DTS_Extension_LastInfo = null;
					}
				}
			}
		}

		/// <summary>
		/// オーナー名称
		/// </summary>
		public string OwnerName {
			get { return m_OwnerName; }
			set { m_OwnerName = value; }
		}

		/// <summary>
		/// 名称表示用(2014/02/10追加)
		/// </summary>
		public string EditedOwnerName {
			// Code and name are joined as "[code]name"; a null name adds nothing after the
			// bracket.
			get { return "[" + m_OwnerCD + "]" + m_OwnerName; }
		}
		/// <summary>
		/// DB接続Host
		/// </summary>
		public string OwnerDB_FQDN {
			get { return m_OwnerDB_FQDN; }
			set { m_OwnerDB_FQDN = value; }
		}

		/// <summary>
		/// DB接続Port
		/// </summary>
		public string OwnerDB_Port {
			get { return m_OwnerDB_Port; }
			set { m_OwnerDB_Port = value; }
		}

		/// <summary>
		/// DB接続Database名称
		/// </summary>
		public string OwnerDB_DBName {
			get { return m_OwnerDB_DBName; }
			set { m_OwnerDB_DBName = value; }
		}

		/// <summary>
		/// DB接続ユーザー名
		/// </summary>
		public string OwnerDB_UserCD {
			get { return m_OwnerDB_UserCD; }
			set { m_OwnerDB_UserCD = value; }
		}

		/// <summary>
		/// DB接続パスワード
		/// </summary>
		public string OwnerDB_Password {
			get { return m_OwnerDB_Password; }
			set { m_OwnerDB_Password = value; }
		}

		/// <summary>
		/// UCSWebServiceパスワード
		/// </summary>
		public string WebServicePassword {
			get { return m_WebServicePassword; }
			set { m_WebServicePassword = value; }
		}

		/// <summary>
		/// 通知メール使用
		/// </summary>
		public bool UseMail {
			get { return m_UseMail; }
			set { m_UseMail = value; }
		}

		/// <summary>
		/// 送信元アドレス
		/// </summary>
		public string FromMailAddr {
			// This and the limit properties below read the INISystemValues singleton on each call,
			// so they give the same value for every owner and are not stored in Z01T.
			get { return INISystemValues.GetInstance().Mail_FromAddress; }
		}

		/// <summary>
		/// 通知保存期限
		/// </summary>
		public int ConsoleInfoLimitDays {
			get { return INISystemValues.GetInstance().CreateOwner_ConsoleMessageHoldingTimeDays; }
		}

		/// <summary>
		/// 統計情報保存期限
		/// </summary>
		public int StatisticsTimeZoneMinutes {
			get { return INISystemValues.GetInstance().CreateOwner_StatisticsTimeZoneMinutes; }
		}

		/// <summary>
		/// ステータス情報保存期限
		/// </summary>
		public int StatusLimitMinutes {
			get { return INISystemValues.GetInstance().CreateOwner_StatusHoldingTimeMinutes; }
		}

		/// <summary>
		/// 統一監視企業かどうか
		/// </summary>
		public bool IsUniversalOwner {
			get {
				// Decided by the owner ID through Code_OwnerCD.Check_SystemOwnerID; an object with
				// no ID yet passes null.
				if (Code_OwnerCD.Check_SystemOwnerID(m_OwnerID)) {
					return true;
				} else {
					return false;
				}
			}
		}

		/// <summary>
		/// UCS管理企業かどうか
		/// </summary>
		public bool IsUCSOwner {
			get {
				// Decided by the owner code, not the ID, through CheckMethod.IsUCSOwner.
				if (CheckMethod.IsUCSOwner(m_OwnerCD)) {
					return true;
				} else {
					return false;
				}
			}
		}

		/// <summary>
		/// 監視Reject日時
		/// </summary>
		public UTCDateTime MonitorRejectTime {
			get { return m_MonitorRejectTime; }
			set { m_MonitorRejectTime = value; }
		}

		/// <summary>
		/// 監視Reject日時
		/// </summary>
		public void SetMonitorRejectLocalTime(DateTime inLocalDateTime) {
			// Same date text as SetPutMessageEndLocalTime, with the "59999" suffix, so the value
			// is kept to the minute.
			m_MonitorRejectTime = new UTCDateTime(
				inLocalDateTime.Year.ToString("0000")
				+ inLocalDateTime.Month.ToString("00")
				+ inLocalDateTime.Day.ToString("00")
				+ inLocalDateTime.Hour.ToString("00")
				+ inLocalDateTime.Minute.ToString("00")
				+ "59999",
				true);
		}

		/// <summary>
		/// 監視Reject日時最大
		/// </summary>
		public void SetMonitorRejectTimeMaximum() {
			// SetRecord also sets this maximum whenever PutMessageEndTime is at its maximum.
			m_MonitorRejectTime = UTCDateTime.MaxDateTime;
		}

		/// <summary>
		/// 監視Reject日時表示
		/// </summary>
		public string EditMonitorRejectTime() {
			if (m_MonitorRejectTime.DateTime == UTCDateTime.MaxDateTime.DateTime) {
				return "Unlimited";
			} else {
				return m_MonitorRejectTime.ToDisplayLocalDateTime();
			}
		}

		/// <summary>
		/// 監視機器稼働情報保存期限
		/// </summary>
		public int NodeActiveLimitMonth {
			get {
				// Universal owners report 0 months; all others use the configured
				// CreateOwner_NodeActiveHoldingTimeMonths.
				if (this.IsUniversalOwner == true) {
					return 0;
				} else {
					return INISystemValues.GetInstance().CreateOwner_NodeActiveHoldingTimeMonths;
				}
			}
		}

		/// <summary>
		/// 統合DBを使用する(初期値false)
		/// </summary>
		public bool IsSharedOwnerDB {
			get { return m_IsSharedOwnerDB; }
			set { m_IsSharedOwnerDB = value; }
		}

		/// <summary>
		/// 未確認通知保存期限
		/// </summary>
		public int ConsoleInfoUnconfirmLimitDays {
			get { return INISystemValues.GetInstance().CreateOwner_ConsoleMessageUnreadHoldingTimeDays; }
		}

		/// <summary>
		/// HBWatch判定使用可否
		/// </summary>
		public bool UseHeartBeatWatch {
			get { return m_UseHeartBeatWatch; }
			set { m_UseHeartBeatWatch = value; }
		}

		/// <summary>
		/// 拡張項目の有効性を保持します
		/// </summary>
		public bool AllowExtensionData {
			// Each Allow* property reads the cached INIOwnerAttribute, so the first one accessed
			// fixes the attribute set from the OwnerAttributeCD value at that moment.
			get { return this.INIOwnerAttribute.AllowExtensionData; }
		}

		/// <summary>
		/// カスタムスクリプトの有効性を保持します
		/// </summary>
		public bool AllowCustomWatch {
			get { return this.INIOwnerAttribute.AllowCustomWatch; }
		}

		/// <summary>
		/// TCPポート監視の有効性を保持します
		/// </summary>
		public bool AllowTCPPortWatch {
			get { return this.INIOwnerAttribute.AllowTCPPortWatch; }
		}

		/// <summary>
		/// 10Minutes Statisticsの使用可否(常にfalse)
		/// </summary>
		public bool Use10minutesStatistics {
			get {
				// Constant false; no field or INI value affects it.
				return false;
			}
		}

		/// <summary>
		/// WebGate経路コードを保持します
		/// </summary>
		public string WebGateRouteCD {
			get;
			set;
		}

		/// <summary>
		/// オーナー属性コード
		/// </summary>
		public string OwnerAttributeCD {
			get;
			set;
		}

		/// <summary>
		/// オーナー属性
		/// </summary>
		public INIOwnerAttribute INIOwnerAttribute {
			get {
				// Resolved once from the singleton and kept; if GetINIOwnerAttribute returned null
				// the lookup would repeat, and the Allow* getters would throw
				// NullReferenceException.
				if (this.m_INIOwnerAttribute == null) {
					INISystemValues inis = INISystemValues.GetInstance();
					this.m_INIOwnerAttribute = inis.GetINIOwnerAttribute(this.OwnerAttributeCD);
				}
				return this.m_INIOwnerAttribute;
			}
		}

		/// <summary>
		/// オーナーのＬＡＮ内への機器接続(モニタ、ビューア)が可能か否かを返します
		/// </summary>
		public bool AllowLocalLANWatch {
			get { return this.INIOwnerAttribute.AllowLocalLANWatch; }
		}

		/// <summary>
		/// オーナーの統計情報取得が可能か否かを返します
		/// </summary>
		public bool AllowStatistics {
			get { return this.INIOwnerAttribute.AllowStatistics; }
		}

		/// <summary>
		/// オーナーの電話機能使用操作が可能か否かを返します
		/// </summary>
		public bool AllowCallPhone {
			get { return this.INIOwnerAttribute.AllowCallPhone; }
		}

		/// <summary>
		/// オーナーの電話機能自動応答が可能か否かを返します
		/// </summary>
		public bool AllowCallPhone_Automatic {
			get { return this.INIOwnerAttribute.AllowCallPhone_Automatic; }
		}

		/// <summary>
		/// オーナーの電話機能マニュアル応答が可能か否かを返します
		/// </summary>
		public bool AllowCallPhone_Manual {
			get { return this.INIOwnerAttribute.AllowCallPhone_Manual; }
		}

		/// <summary>
		/// オーナーの外部システム連携が可能か否かを返します
		/// </summary>
		public bool AllowDTS {
			get { return this.INIOwnerAttribute.AllowDTS; }
		}

		/// <summary>
		/// オーナーのブラウザダウンロードが可能か否かを返します
		/// </summary>
		public bool AllowBrowserDownload {
			get { return this.INIOwnerAttribute.AllowBrowserDownload; }
		}

		/// <summary>
		/// オーナーのLB4が可能か否かを返します
		/// </summary>
		public bool AllowLB4 {
			get { return this.INIOwnerAttribute.AllowLB4; }
		}

		/// <summary>
		/// オーナーの電話機能使用設定（使用する/使用しない）
		/// </summary>
		public bool UsePhone {
			get;
			set;
		}

		/// <summary>
		/// 発信元電話番号
		/// </summary>
		public string FromPhoneNumber {
			get { return INISystemValues.GetInstance().Twilio_PhoneFromNumber; }
		}

		/// <summary>
		/// 編集用の発信元電話番号
		/// </summary>
		public string EditFromPhoneNumber(){
			return this.FromPhoneNumber;
		}

		public SystemMessageVersionCode SystemMessageVersion {
			get;
			set;
		}

		/// <summary>
		/// 最終更新年月
		/// </summary>
		public UTCDateTime DTS_Extension_LastUpdate {
			get;
			set;
		}

		/// <summary>
		/// 課金情報(currentMonth)へのアクセサです。
		/// </summary>
		public DTSExtensionInfo DTS_Extension_CurrentInfo {
			get {
				// Decodes the stored string once and reuses the object until SetDTS_Extension_Info
				// or the Information setter resets it to null.
				if (this.m_DTS_Extension_CurrentInfo == null) {
					this.m_DTS_Extension_CurrentInfo =
						new DTSExtensionInfo(this.m_DTS_Extension_CurrentInfo_String);
				}
				return this.m_DTS_Extension_CurrentInfo;
			}
		}

		/// <summary>
		/// 課金情報(LastMonth)へのアクセサです。
		/// </summary>
		public DTSExtensionInfo DTS_Extension_LastInfo {
			get {
				if (this.m_DTS_Extension_LastInfo == null) {
					this.m_DTS_Extension_LastInfo =
						new DTSExtensionInfo(this.m_DTS_Extension_LastInfo_String);
				}
				return this.m_DTS_Extension_LastInfo;
			}
		}

		/// <summary>
		/// 課金情報を設定します。
		/// </summary>
		/// <param name="inNow">設定するタイミングにおける最新のノードタイムを入力します。</param>
		/// <param name="inDTSExtensionInfo">必要な情報をセットしたDTSExtensionInfoを入力します。</param>
		public void SetDTS_Extension_Info(UTCDateTime inNow, DTSExtensionInfo inDTSExtensionInfo) {
			// Compares local year-month texts of the new time and the previous update. On a
			// change, the current month's string moves to the last-month slot before being
			// replaced; within the same month only current is replaced. A gap of several months
			// still moves the old current into last.
			if (inNow.SaveLocalYearMonth != this.DTS_Extension_LastUpdate.SaveLocalYearMonth) {
				this.m_DTS_Extension_LastInfo_String =
					this.m_DTS_Extension_CurrentInfo_String;
				this.m_DTS_Extension_LastInfo = null;
			}
			this.m_DTS_Extension_CurrentInfo_String = inDTSExtensionInfo.EncodeString;
			this.m_DTS_Extension_CurrentInfo = null;
			// Assigned after the comparison, so the comparison always uses the previous update
			// time.
			this.DTS_Extension_LastUpdate = inNow;
		}

		/// <summary>
		/// 指定された月次における課金情報を、DTSExtensionInfo形式にして返却します
		/// </summary>
		/// <param name="inYYYYMM">YYYYMM形式</param>
		/// <returns>DTSExtensionInfo形式の課金情報</returns>
		public DTSExtensionInfo GetDTS_Extension_BillingInfo(string inYYYYMM) {
			// Months before the LastUpdate month, however far back, get LastInfo; the same or
			// later months get CurrentInfo. Both values go through int.Parse, so input that is not
			// numeric throws FormatException.
			int iYYYYMM = int.Parse(inYYYYMM);
			if (int.Parse(this.DTS_Extension_LastUpdate.SaveLocalYearMonth) > iYYYYMM) {
				//指定月のほうが最終データの月よりも古い場合は、最終データの次世代（LastMonth）を提示する
				return this.DTS_Extension_LastInfo;
			} else {
				return this.DTS_Extension_CurrentInfo;
			}
		}
		#endregion

		#region テーブル追加削除処理
		/// <summary>
		/// レコードを増やす
		/// </summary>
		public static void DefaultInsert(UCSDBTransactionOwner inUCSDBTransactionOwner) {
			// Inserts ten startup error-condition records, one per kind, with the event-log kind
			// inserted twice for Error and Critical; an exception stops the sequence, leaving
			// earlier inserts to the caller's transaction.
			new TBLErrorCondition_EventLog() {
				IsStartupRecord = true,
				EntryType = EventLogTypeCode.Error,
			}.Insert(inUCSDBTransactionOwner);

			new TBLErrorCondition_EventLog() {
				IsStartupRecord = true,
				EntryType = EventLogTypeCode.Critical,
			}.Insert(inUCSDBTransactionOwner);

			new TBLErrorCondition_Process() {
				IsStartupRecord = true,
			}.Insert(inUCSDBTransactionOwner);

			new TBLErrorCondition_DiskSpace() {
				IsStartupRecord = true,
			}.Insert(inUCSDBTransactionOwner);

			new TBLErrorCondition_DiskBusy() {
				IsStartupRecord = true,
			}.Insert(inUCSDBTransactionOwner);

			new TBLErrorCondition_CPUBusy() {
				IsStartupRecord = true,
			}.Insert(inUCSDBTransactionOwner);

			new TBLErrorCondition_VirtualMemory() {
				IsStartupRecord = true,
			}.Insert(inUCSDBTransactionOwner);

			new TBLErrorCondition_PhysicalMemory() {
				IsStartupRecord = true,
			}.Insert(inUCSDBTransactionOwner);

			new TBLErrorCondition_TextLog() {
				IsStartupRecord = true,
			}.Insert(inUCSDBTransactionOwner);

			new TBLErrorCondition_DBSpace() {
				IsStartupRecord = true,
			}.Insert(inUCSDBTransactionOwner);
		}

		/// <summary>
		/// レコードを増やす
		/// </summary>
		public static void DefaultNotificationInsert(UCSDBTransactionOwner inUCSDBTransactionOwner, string inMailAddr) {
			//メール通知データ作成
			TBLMailNotification c11 = doC11T(inUCSDBTransactionOwner);

			//メール通知送信先情報作成
			doC13T(inUCSDBTransactionOwner, c11, inMailAddr);

			//通知経路作成
			doC31T(inUCSDBTransactionOwner, c11);
		}

		/// <summary>
		/// Must run before doC13T and doC31T, which both take MailNotificationID from the object
		/// this returns after its Insert.
		/// </summary>
		private static TBLMailNotification doC11T(UCSDBTransactionOwner inUCSDBTransactionOwner) {
			TBLMailNotification mail = new TBLMailNotification() {

				MailNotificationCD = TBLMailNotification.DefaultCD,
				MailNotificationName = TBLMailNotification.DefaultName,
				IsEnable = true,
			};

			mail.Insert(inUCSDBTransactionOwner);

			return mail;
		}

		private static void doC13T(UCSDBTransactionOwner inUCSDBTransactionOwner, TBLMailNotification inTBLMailNotification, string inMailAddr) {
			// Adds one enabled recipient with the given address as a To destination and empty
			// remarks.
			TBLMailNotificationOnDemand mod = new TBLMailNotificationOnDemand() {
				MailNotificationID = inTBLMailNotification.MailNotificationID,
				IsEnable = true,
				MailAddress = inMailAddr,
				Remarks = string.Empty,
				MailDestination = OnDemandDestinationCode.To,
			};

			mod.Insert(inUCSDBTransactionOwner);
		}

		private static void doC31T(UCSDBTransactionOwner inUCSDBTransactionOwner, TBLMailNotification inTBLMailNotification) {
			// The route points at the mail notification just inserted and at no phone
			// notification, using the default code and name and sequence number 9999.
			var notice = new TBLNotificationRoute() {
				NotificationRouteCD = TBLNotificationRoute.DefaultCD,
				NotificationRouteName = TBLNotificationRoute.DefaultName,
				IsEnable = true,
				SequenceNumber = 9999,
				UseConsoleMessageType = true,
				ErrorRecoveryCondition = true,
				OccurrenceReasonCondition = OccurrenceReasonConditionCode.Any,
				ConsoleMessageTypeInformation = false,
				ConsoleMessageTypeWarning = false,
				ConsoleMessageTypeError = false,
				MailNotificationID = inTBLMailNotification.MailNotificationID,
				PhoneNotificationID = string.Empty,
			};

			notice.Insert(inUCSDBTransactionOwner);
		}

		/// <summary>
		/// オーナーDBのテーブルです
		/// </summary>
		public static string[] CurrentTables {
			get {
				// Built once into a static array of 52 table names; every caller receives the same
				// array instance.
				if (s_CurrentTables == null) {
					s_CurrentTables = new string[] {
						"A01T", "A03T", "A11T", "A21T", "A22T", "A31T", "A99T", "B01T", "B02T", "B03T",
						"B04T", "C01T", "C02T", "C11T", "C12T", "C13T", "C21T", "C22T", "C31T", "C99T",
						"D01T", "D02T", "E01T", "E02T", "E03T", "E04T", "J01T", "J11T", "J13T", "J97T",
						"J98T", "J99T", "K01T", "Q01T", "Q02T", "Q03T", "Q04T", "Q05T", "Q11T", "Q12T",
						"Q13T", "Q14T", "Q17T", "Q18T", "Q19T", "Q21T", "Q22T", "Q31T", "Q99T", "S21T",
						"S33T", "V01T"
					};
				}
				return s_CurrentTables;
			}
		}
		private static string[] s_CurrentTables;

		/// <summary>
		/// Dropすべきテーブルです。
		/// </summary>
		public static string[] DropTables {
			get {
				if (s_DropTables == null) {
					// A separate array with the same names in the same order as CurrentTables, so
					// changing one array's elements leaves the other unchanged.
					List<string> tables = new List<string>();
					tables.AddRange(TBLOwner.CurrentTables);
					s_DropTables = tables.ToArray();
				}
				return s_DropTables;
			}
		}
		private static string[] s_DropTables;

		/// <summary>
		/// 企業ごとのテーブルを削除します
		/// </summary>
		public static void DropOwnerTable(string inAppName, TBLOwner inTBLOwner) {
			int del;
			DropOwnerTable(inAppName, inTBLOwner, out del);
		}

		/// <summary>
		/// 企業ごとのテーブルを削除します
		/// </summary>
		public static void DropOwnerTable(string inAppName, TBLOwner inTBLOwner, out int outD99T_DeleteCount) {
			// Opens a connection from the owner record and runs three steps in order: delete that
			// owner's D99T rows, truncate each table, then drop each table. No transaction is
			// used, so a failure partway leaves the tables already handled truncated or dropped.
			using (UCSDBConnectOwner conn = new UCSDBConnectOwner(inAppName,inTBLOwner)) {
				outD99T_DeleteCount = TBLOwner.DeleteD99T(conn, inTBLOwner.OwnerCD);
				TBLOwner.doTruncate(conn, inTBLOwner.OwnerCD);
				TBLOwner.doDrop(conn, inTBLOwner.OwnerCD);
			}
		}

		/// <summary>
		/// 企業ごとのテーブルをTruncateします
		/// </summary>
		public static void TruncateOwnerTable(UCSDBConnectOwner inUCSDBConnectOwner, out int outD99T_DeleteCount) {
			// Takes the owner code from the connection's own TBLOwner; runs the same first two
			// steps as DropOwnerTable and leaves the tables in place.
			outD99T_DeleteCount = TBLOwner.DeleteD99T(inUCSDBConnectOwner,inUCSDBConnectOwner.TBLOwner.OwnerCD);
			TBLOwner.doTruncate(inUCSDBConnectOwner,inUCSDBConnectOwner.TBLOwner.OwnerCD);
		}

		/// <summary>
		/// D99Tをデリートします
		/// </summary>
		public static int DeleteD99T(UCSDBConnectOwner inUCSDBConnectOwner, string inOwnerCD) {
			// A null owner code becomes an empty string and single quotes are doubled for the
			// literal; returns the number of rows deleted.
			return TBLBaseOwner.ExecuteNonQuery(string.Format("Delete From D99T Where D99001 = '{0}'", (inOwnerCD ?? string.Empty).Replace("'", "''")), inUCSDBConnectOwner);
		}

		private static void doTruncate(UCSDBConnectOwner inUCSDBConnectOwner, string inOwnerCD) {
			foreach (string t in TBLOwner.DropTables) {
				// Each statement passes through TBLBaseOwner.SQLQualification with the owner code
				// and runs on the raw connection without a command timeout argument.
				new SqlCommand(
					TBLBaseOwner.SQLQualification(
					string.Format("Truncate Table {0}", t), inOwnerCD),
					inUCSDBConnectOwner.SQLConnection
				).ExecuteNonQuery();
			}
		}

		private static void doDrop(UCSDBConnectOwner inUCSDBConnectOwner, string inOwnerCD) {
			// Same loop as doTruncate with Drop Table; the first failing table throws and stops
			// the loop.
			foreach (string t in TBLOwner.DropTables) {
				new SqlCommand(
					TBLBaseOwner.SQLQualification(
					string.Format("Drop Table {0}", t), inOwnerCD),
					inUCSDBConnectOwner.SQLConnection
				).ExecuteNonQuery();
			}
		}
		#endregion

		#region 【新規に追加】ページ読み込み条件(マスター統合代）
		/// <summary>
		/// ページ終り
		/// </summary>
		public static TBLOwner[] GetTBLOwnerPage(
			string inSelect,
			int inStartRecordNumber, int inReadCount,
			UCSDBConnectCommon inUCSDBConnectCommon) {
			// Uses the inherited CommandTimeout default.
			return GetTBLOwnerPage(
				inSelect,
				inStartRecordNumber, inReadCount,
				inUCSDBConnectCommon, CommandTimeout);
		}

		/// <summary>
		/// ページ終り
		/// </summary>
		public static TBLOwner[] GetTBLOwnerPage(
			string inSelect,
			int inStartRecordNumber, int inReadCount,
			UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout) {

			List<TBLOwner> dataList = new List<TBLOwner>();

			// PageControl.GetPageControlSelectString turns inSelect into a paged statement from
			// the start record number and read count; inSelect must still return the Z01T columns
			// SetRecord reads.
			using (SqlCommand cmd = GetSQLCommand(
				PageControl.GetPageControlSelectString(inSelect, inStartRecordNumber, inReadCount), inUCSDBConnectCommon, inCommandTimeout)) {
				using (SqlDataReader sqldr = cmd.ExecuteReader()) {
					while (sqldr.Read()) {
						dataList.Add(new TBLOwner(sqldr));
						sqldr.NextResult();
					}
				}
			}
			return dataList.ToArray();
		}
		#endregion
	}
}
