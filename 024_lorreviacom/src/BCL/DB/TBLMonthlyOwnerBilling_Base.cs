/*
 * Maps one U11T row to fields and builds its INSERT, UPDATE and DELETE text, which the DBTableSQL
 * base runs through callbacks that each constructor registers with SetInterface. Concurrency is
 * optimistic: UpdateSQL and DeleteSQL match the row on U11000 and on the update count the instance
 * last saw. Before changing the count and timestamps they snapshot them into the m_Recover fields,
 * so RecoverMethod can put them back. The same fields round-trip through the database via
 * SetRecord(reader) and through a 12-field BSTRX string via EncodedObject. SetValue, GetValue and
 * ClearValue are empty hooks: GetValue runs before any SQL or encoding is built and SetValue after
 * any load, so a subclass can keep extra state in step.
 */
using System;

using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{
	/// <summary>
	/// 月次オーナー請求を管理するテーブルクラスです。
	/// ユーザは、直接このファイルを編集しないでください。
	/// </summary>
	public class TBLMonthlyOwnerBilling_Base : DBTableSQL 
	{
		/// <summary>
		/// Snapshot of the count and timestamps taken at the start of each SQL build; RecoverMethod
		/// copies these values back.
		/// </summary>
		private	int					m_RecoverUpCount;
		private	UTCDateTime			m_RecoverCreateDate;
		private	UTCDateTime			m_RecoverUpDateDate;

		/// <summary>
		/// Primary key U11000. ClearRecord fills it with a new GUID, and it has no public setter.
		/// </summary>
		private	string				m_MonthlyOwnerBillingID;
		private	string				m_DepartmentID;
		private	string				m_OwnerID;
		private	BillingTypeCode		m_BillingType;
		private	string				m_BillingCD;
		private	BillingStatusCode	m_BillingStatus;
		private	string				m_UsageMonth;
		private	int					m_TotalBilling;
		private	SDELinkTypeCode		m_SDELinkType;
		private	UTCDateTime			m_CreateTime;
		private	UTCDateTime			m_UpdateTime;
		private	int					m_UpdateCount;

		/// <summary>
		/// TBLMonthlyOwnerBillingクラスのコンストラクタです。
		/// </summary>
		public TBLMonthlyOwnerBilling_Base()
		{
			// Registers this instance's SQL builders plus the clear and recover callbacks before
			// Clear runs, so each constructor ends with the callbacks bound to this instance.
			base.SetInterface(new DBTableBase.DBCallBackDelegate(this.InsertSQL)
			                 ,new DBTableBase.DBCallBackDelegate(this.UpdateSQL)
			                 ,new DBTableBase.DBCallBackDelegate(this.DeleteSQL)
			                 ,new DBTableBase.ClearCallBackDelegate(this.ClearRecord)
			                 ,new DBTableBase.RecoverCallBackDelegate(this.RecoverMethod));

			// テーブルクラスを初期化します。
			Clear();
		}

		/// <summary>
		/// TBLMonthlyOwnerBillingクラスのコンストラクタです。
		/// </summary>
		/// <param name="inReader">DBReaderのインスタンス。SELECTで取得した結果のDataReaderです。</param>
		public TBLMonthlyOwnerBilling_Base(DBReaderBase inReader) : base(inReader)
		{
			// Same registration and Clear as the default constructor. SetRecord then overwrites
			// every field with the reader's columns, including the key.
			base.SetInterface(new DBTableBase.DBCallBackDelegate(this.InsertSQL)
			                 ,new DBTableBase.DBCallBackDelegate(this.UpdateSQL)
			                 ,new DBTableBase.DBCallBackDelegate(this.DeleteSQL)
			                 ,new DBTableBase.ClearCallBackDelegate(this.ClearRecord)
			                 ,new DBTableBase.RecoverCallBackDelegate(this.RecoverMethod));
			// テーブルクラスを初期化します。
			Clear();
			// 引数は、DataReaderです。
			SetRecord(inReader);
		}

		/// <summary>
		/// テーブルクラスの全項目（プロパティ）を初期化します。
		/// </summary>
		protected virtual void ClearRecord()
		{
			// Each clear generates a new GUID key, so a newly created instance that is inserted
			// gets a fresh U11000 without the caller setting one.
			m_MonthlyOwnerBillingID				= GUID.GetGUID();
			m_DepartmentID						= string.Empty;
			m_OwnerID							= string.Empty;
			m_BillingType						= BillingTypeCode.Internal;
			m_BillingCD							= string.Empty;
			m_BillingStatus						= BillingStatusCode.NotConfirmed;
			m_UsageMonth						= string.Empty;
			m_TotalBilling						= 0;
			m_SDELinkType						= SDELinkTypeCode.NotSDE;
			m_CreateTime						= UTCDateTime.InitialDateTime;
			m_UpdateTime						= UTCDateTime.InitialDateTime;
			m_UpdateCount						= 0;

			// ClearValue runs after the base fields are reset, so a subclass can reset its own
			// members.
			ClearValue();
		}

		/// <summary>
		/// Insert文を構築します。
		/// </summary>
		/// <returns>発行されたInsert文</returns>
		protected virtual string InsertSQL()
		{
			// GetValue runs first so that a subclass can copy its own data into the fields this
			// SQL is built from.
			GetValue();

			// Keeps the values from before this insert so that RecoverMethod can restore them if
			// the base undoes the operation.
			m_RecoverUpCount            = m_UpdateCount;
			m_RecoverCreateDate         = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate         = new UTCDateTime(m_UpdateTime.DateTime);

			// Create and update times are set to the same moment. UpdateCount is inserted
			// unchanged, which is 0 for a cleared instance.
			m_CreateTime                = UTCDateTime.NowDateTime;
			m_UpdateTime                = new UTCDateTime(m_CreateTime.DateTime);

			return	"INSERT INTO U11T " +
					"(" +
					"U11000," +
					"U11001," +
					"U11002," +
					"U11101," +
					"U11102," +
					"U11151," +
					"U11201," +
					"U11202," +
					"U11301," +
					"U11901," +
					"U11902," +
					"U11903" +
					") VALUES (" + 
					SetDBString(m_MonthlyOwnerBillingID) + "," + 
					SetDBString(m_DepartmentID) + "," + 
					SetDBString(m_OwnerID) + "," + 
					((int)m_BillingType).ToString() + "," + 
					SetDBBase64ExtensionString(m_BillingCD) + "," + 
					SetDBString(((int)m_BillingStatus).ToString()) + "," + 
					SetDBString(m_UsageMonth) + "," + 
					SetDBInt(m_TotalBilling) + "," + 
					((int)m_SDELinkType).ToString() + "," + 
					SetDBUTCDateTime(m_CreateTime) + "," + 
					SetDBUTCDateTime(m_UpdateTime) + "," + 
					SetDBInt(m_UpdateCount) + 
					")";
		}

		/// <summary>
		/// Update文を構築します。
		/// </summary>
		/// <returns>発行されたUpdate文</returns>
		protected virtual string UpdateSQL()
		{
			GetValue();

			m_RecoverUpCount            = m_UpdateCount;
			m_RecoverCreateDate         = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate         = new UTCDateTime(m_UpdateTime.DateTime);

			// The count and time advance in memory while the WHERE clause uses the old count. For
			// example, a row loaded with count 3 produces SET U11903=4 WHERE U11903 = 3; if
			// another writer has already moved it to 4, no row matches.
			m_UpdateCount++;
			m_UpdateTime                = UTCDateTime.NowDateTime;

			return	"UPDATE U11T SET " + 
					"U11001=" + SetDBString(m_DepartmentID) + "," + 
					"U11002=" + SetDBString(m_OwnerID) + "," + 
					"U11101=" + ((int)m_BillingType).ToString() + "," + 
					"U11102=" + SetDBBase64ExtensionString(m_BillingCD) + "," + 
					"U11151=" + SetDBString(((int)m_BillingStatus).ToString()) + "," + 
					"U11201=" + SetDBString(m_UsageMonth) + "," + 
					"U11202=" + SetDBInt(m_TotalBilling) + "," + 
					"U11301=" + ((int)m_SDELinkType).ToString() + "," + 
					"U11901=" + SetDBUTCDateTime(m_CreateTime) + "," + 
					"U11902=" + SetDBUTCDateTime(m_UpdateTime) + "," + 
					"U11903=" + SetDBInt(m_UpdateCount) +
					" WHERE " +
					"U11000 = " + SetDBString(m_MonthlyOwnerBillingID) + 
					" AND U11903 = " + SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// Delete文を構築します。
		/// </summary>
		/// <returns>発行されたDelete文</returns>
		protected virtual string DeleteSQL()
		{
			GetValue();

			m_RecoverUpCount            = m_UpdateCount;
			m_RecoverCreateDate         = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate         = new UTCDateTime(m_UpdateTime.DateTime);

			// Delete also advances the in-memory count and matches on the previous one, so a stale
			// copy deletes nothing.
			m_UpdateCount++;

			return	"DELETE FROM U11T " +
					" WHERE " +
					"U11000 = " + SetDBString(m_MonthlyOwnerBillingID) + 
					" AND U11903 = " + SetDBInt(m_RecoverUpCount);
		}
	
		/// <summary>
		/// テーブルクラスの全項目（プロパティ）にデータベースから取得したデータをセットします。
		/// </summary>
		/// <param name="inReader">IDataReader</param>
		protected virtual void SetRecord(DBReaderBase inReader)
		{
			// This column-to-field mapping is repeated in SetRefresh, GetRecord and
			// SetRecord(string), which list the same twelve fields and must change together with
			// it.
			m_MonthlyOwnerBillingID				= inReader.GetDBString("U11000");
			m_DepartmentID						= inReader.GetDBString("U11001");
			m_OwnerID							= inReader.GetDBString("U11002");
			m_BillingType						= (BillingTypeCode)inReader.GetDBInt("U11101");
			// BillingCD is stored in Base64Extension form and decoded here, matching
			// SetDBBase64ExtensionString in the insert and update.
			m_BillingCD							= inReader.GetDBBase64ExtensionString("U11102");
			// U11151 is written as a string holding the status number, and int.Parse turns it
			// back, so a non-numeric value throws FormatException.
			m_BillingStatus						= (BillingStatusCode)int.Parse(inReader.GetDBString("U11151"));
			m_UsageMonth						= inReader.GetDBString("U11201");
			m_TotalBilling						= inReader.GetDBInt("U11202");
			m_SDELinkType						= (SDELinkTypeCode)inReader.GetDBInt("U11301");
			m_CreateTime						= inReader.GetDBUTCDateTime("U11901");
			m_UpdateTime						= inReader.GetDBUTCDateTime("U11902");
			m_UpdateCount						= inReader.GetDBInt("U11903");

			// SetValue runs after all fields are set, so a subclass can derive its own data from
			// them.
			SetValue();
		}

		/// <summary>
		/// テーブルクラスの全項目（プロパティ）にセットした文字列を、
		/// テーブルクラスが管理するデータ項目にセットします。
		/// </summary>
		protected virtual void SetValue()
		{
		}

		/// <summary>
		/// テーブルクラスが管理するデータ項目のデータを、
		/// テーブルクラスの全項目（プロパティ）に変換します。
		/// </summary>
		protected virtual void GetValue()
		{
		}

		/// <summary>
		/// テーブルクラスの独自のメンバ変数を初期化します。
		/// </summary>
		protected virtual void ClearValue()
		{
		}
		/// <summary>
		/// Rowバッファチェックが失敗した場合にClearが行われて戻す時に使われています。
		/// </summary>
		protected virtual void RecoverMethod()
		{
			// Restores only the snapshot taken at the last SQL build; any other fields edited
			// before the failed write keep their new values.
			m_UpdateCount               = m_RecoverUpCount;
			m_UpdateTime                = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime                = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}
			
		/// <summary>
		/// 主キーでデータベースを検索し、テーブルクラスの全項目を再設定します。
		/// 全項目は、データベースから取得した値になります。
		/// </summary>
		/// <param name="inConnection">DBConnectionBase</param>
		public virtual void Refresh(DBConnectionBase inConnection)
		{
			// Reloads by key in a separate query and throws DBUserException on a missing row,
			// leaving this instance unchanged.
			TBLMonthlyOwnerBilling objTable = TBLMonthlyOwnerBilling.GetTBLMonthlyOwnerBilling(m_MonthlyOwnerBillingID,inConnection);
			if (objTable == null) throw new DBUserException("Refresh Error -- Data Not Found");
			SetRefresh(objTable);
		}

		/// <summary>
		/// 主キーでデータベースを検索し、テーブルクラスの全項目を再設定します。
		/// 行ロックして、全項目は、データベースから取得した値になります。
		/// </summary>
		/// <param name="inConnection">DBConnectionBase</param>
		public virtual void RefreshWithLock(DBConnectionBase inConnection)
		{
			// Uses the locking lookup, which throws DBUserException when the connection has no
			// open transaction.
			TBLMonthlyOwnerBilling objTable = TBLMonthlyOwnerBilling.GetTBLMonthlyOwnerBillingWithLock(m_MonthlyOwnerBillingID,inConnection);
			if (objTable == null) throw new DBUserException("Refresh Error -- Data Not Found");
			SetRefresh(objTable);
		}

		/// <summary>
		/// 主キーでデータベースを検索し、テーブルクラスの全項目を再設定します。
		/// 全項目は、データベースから取得した値になります。
		/// テーブルの行バージョン管理も行います。
		/// </summary>
		/// <param name="inConnection">DBConnectionBase</param>
		/// <returns>True:成功 False:失敗</returns>
		public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
		{
			TBLMonthlyOwnerBilling objTable = TBLMonthlyOwnerBilling.GetTBLMonthlyOwnerBilling(m_MonthlyOwnerBillingID,inConnection);
			if (objTable == null) return false;
			// A different count means the row changed since this instance last saw it. As with a
			// missing row, false is returned and nothing is copied.
			if (m_UpdateCount != objTable.UpdateCount) return false;
			SetRefresh(objTable);
			return true;
		}

		/// <summary>
		/// 主キーでデータベースを検索し、テーブルクラスの全項目を再設定します。
		/// 行ロックして、全項目は、データベースから取得した値になります。
		/// テーブルの行バージョン管理も行います。
		/// </summary>
		/// <param name="inConnection">DBConnectionBase</param>
		/// <returns>True:成功 False:失敗</returns>
		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
		{
			TBLMonthlyOwnerBilling objTable = TBLMonthlyOwnerBilling.GetTBLMonthlyOwnerBillingWithLock(m_MonthlyOwnerBillingID,inConnection);
			if (objTable == null) return false;
			if (m_UpdateCount != objTable.UpdateCount) return false;
			SetRefresh(objTable);
			return true;
		}

		/// <summary>
		/// Copies all twelve fields, including the read-only key, timestamps and count, then calls
		/// SetValue as after a load.
		/// </summary>
		private void SetRefresh(TBLMonthlyOwnerBilling inTBLMonthlyOwnerBilling)
		{
			m_MonthlyOwnerBillingID				= inTBLMonthlyOwnerBilling.MonthlyOwnerBillingID;
			m_DepartmentID						= inTBLMonthlyOwnerBilling.DepartmentID;
			m_OwnerID							= inTBLMonthlyOwnerBilling.OwnerID;
			m_BillingType						= inTBLMonthlyOwnerBilling.BillingType;
			m_BillingCD							= inTBLMonthlyOwnerBilling.BillingCD;
			m_BillingStatus						= inTBLMonthlyOwnerBilling.BillingStatus;
			m_UsageMonth						= inTBLMonthlyOwnerBilling.UsageMonth;
			m_TotalBilling						= inTBLMonthlyOwnerBilling.TotalBilling;
			m_SDELinkType						= inTBLMonthlyOwnerBilling.SDELinkType;
			m_CreateTime						= inTBLMonthlyOwnerBilling.CreateTime;
			m_UpdateTime						= inTBLMonthlyOwnerBilling.UpdateTime;
			m_UpdateCount						= inTBLMonthlyOwnerBilling.UpdateCount;
			SetValue();
		}
		
		/// <summary>
		/// TBLMonthlyOwnerBillingクラスのコンストラクタです。
		/// </summary>
		/// <param name="inEncodedObject">文字列化されたTBLMonthlyOwnerBillingクラスのインスタンス。</param>
		public TBLMonthlyOwnerBilling_Base(string inEncodedObject) 
		{
			// Takes the base's default construction, registers the callbacks and clears, then
			// decodes the string over the cleared fields.
			base.SetInterface(new DBTableBase.DBCallBackDelegate(this.InsertSQL)
			                 ,new DBTableBase.DBCallBackDelegate(this.UpdateSQL)
			                 ,new DBTableBase.DBCallBackDelegate(this.DeleteSQL)
			                 ,new DBTableBase.ClearCallBackDelegate(this.ClearRecord)
			                 ,new DBTableBase.RecoverCallBackDelegate(this.RecoverMethod));
			// テーブルクラスを初期化します。
			Clear();
			// 文字列化されたTBLMonthlyOwnerBillingクラスの文字列を引数にしている。
			SetRecord(inEncodedObject);
		}

		/// <summary>
		/// テーブルデータを文字列化する、文字列から復元するプロパティです。
		/// </summary>
		virtual public string EncodedObject 
		{
			get
			{
				return GetRecord();
			}
			set 
			{
				SetRecord(value);
			}
		}

		/// <summary>
		/// Indices 0 to 11 define the string format, and SetRecord(string) reads the same
		/// positions. BillingCD is converted to Base64Extension first, and both timestamps keep
		/// milliseconds.
		/// </summary>
		private string GetRecord()
		{
			GetValue();

			BSTRX objBSTRX = new BSTRX(12);
			objBSTRX[0] = m_MonthlyOwnerBillingID;
			objBSTRX[1] = m_DepartmentID;
			objBSTRX[2] = m_OwnerID;
			objBSTRX[3] = Convert.ToString((int)m_BillingType);
			objBSTRX[4] = ConvertMethod.String2Base64Extension(m_BillingCD);
			objBSTRX[5] = ((int)m_BillingStatus).ToString();
			objBSTRX[6] = m_UsageMonth;
			objBSTRX[7] = m_TotalBilling.ToString();
			objBSTRX[8] = Convert.ToString((int)m_SDELinkType);
			objBSTRX[9] = m_CreateTime.SaveDateTimeWithMillisec;
			objBSTRX[10] = m_UpdateTime.SaveDateTimeWithMillisec;
			objBSTRX[11] = m_UpdateCount.ToString();
			return objBSTRX.Base64Extension;
		}

		private void SetRecord(string inBase64)
		{
			// int.Parse on indices 3, 5, 7, 8 and 11 throws on a malformed string, after the
			// earlier fields have already been overwritten.
			BSTRX objBSTRX = new BSTRX(inBase64,BSTRX.StringStyle.Base64Extension);
			m_MonthlyOwnerBillingID				= objBSTRX[0];
			m_DepartmentID						= objBSTRX[1];
			m_OwnerID							= objBSTRX[2];
			m_BillingType						= (BillingTypeCode)int.Parse(objBSTRX[3]);
			m_BillingCD							= ConvertMethod.Base64Extension2String(objBSTRX[4]);
			m_BillingStatus						= (BillingStatusCode)int.Parse(objBSTRX[5]);
			m_UsageMonth						= objBSTRX[6];
			m_TotalBilling						= int.Parse(objBSTRX[7]);
			m_SDELinkType						= (SDELinkTypeCode)int.Parse(objBSTRX[8]);
			m_CreateTime						= new UTCDateTime(objBSTRX[9]);
			m_UpdateTime						= new UTCDateTime(objBSTRX[10]);
			m_UpdateCount						= int.Parse(objBSTRX[11]);

			SetValue();
		}
#region プロパティ

		// 月次オーナー請求ID
		public	virtual	string	MonthlyOwnerBillingID
		{
			// Has no setter, so the key changes only through ClearRecord, SetRecord or SetRefresh.
			get { return	m_MonthlyOwnerBillingID; }
		}

		// 部門ID
		public	virtual	string	DepartmentID
		{
			get { return	m_DepartmentID; }
			set { m_DepartmentID = value; }
		}

		// オーナー
		public	virtual	string	OwnerID
		{
			get { return	m_OwnerID; }
			set { m_OwnerID = value; }
		}

		// 請求区分
		public	virtual	BillingTypeCode	BillingType
		{
			get { return	m_BillingType; }
			set { m_BillingType = value; }
		}

		// 請求識別CD
		public	virtual	string	BillingCD
		{
			get { return	m_BillingCD; }
			set { m_BillingCD = value; }
		}

		// コンファームステータス
		public	virtual	BillingStatusCode	BillingStatus
		{
			get { return	m_BillingStatus; }
			set { m_BillingStatus = value; }
		}

		// 使用月
		public	virtual	string	UsageMonth
		{
			get { return	m_UsageMonth; }
			set { m_UsageMonth = value; }
		}

		// 月額合計
		public	virtual	int	TotalBilling
		{
			get { return	m_TotalBilling; }
			set { m_TotalBilling = value; }
		}

		// SDE連携区分
		public	virtual	SDELinkTypeCode	SDELinkType
		{
			get { return	m_SDELinkType; }
			set { m_SDELinkType = value; }
		}

		// アプリケーション項目 作成日時
		public	virtual	UTCDateTime	CreateTime
		{
			// Read-only, like UpdateTime and UpdateCount: InsertSQL and UpdateSQL set these
			// values, and callers cannot.
			get { return	m_CreateTime; }
		}

		// アプリケーション項目 更新日時
		public	virtual	UTCDateTime	UpdateTime
		{
			get { return	m_UpdateTime; }
		}

		// アプリケーション項目 更新回数
		public	virtual	int	UpdateCount
		{
			get { return	m_UpdateCount; }
		}

#endregion
	}
}
