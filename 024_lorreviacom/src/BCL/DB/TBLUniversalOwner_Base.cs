/*
 * Maps one row of table U01T to fields and builds the INSERT, UPDATE and DELETE text for it. The
 * constructors register the SQL builders, ClearRecord and RecoverMethod with the base through
 * SetInterface, reset the fields, and then load either a reader row or an encoded string. Each SQL
 * builder first calls GetValue so a subclass can pack its own data, then saves the update count
 * and timestamps before changing them; RecoverMethod puts the saved values back. UPDATE and DELETE
 * match on the owner ID and the update count read earlier, so a row changed since then is not
 * matched. Subclasses hook in through SetValue, GetValue and ClearValue.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB

{
	/// <summary>
	/// 共通 企業(TBLUniversalOwner-Base)
	/// </summary>
	public class TBLUniversalOwner_Base :	DBTableSQL
	{	
		/// <summary>
		/// Saved update count and timestamps, written just before each SQL builder changes them so
		/// RecoverMethod can restore them.
		/// </summary>
		private int								m_RecoverUpCount;
		private UTCDateTime						m_RecoverCreateDate;
		private UTCDateTime						m_RecoverUpDateDate;
		private string							m_OwnerID;
		private string							m_OwnerCD;
		private string							m_OwnerName;
		private BillingTypeCode					m_BillingType;
		private string							m_BillingCD;
		private string							m_DepartmentID;
		private UTCDateTime						m_OwnerStartTime;
		private UTCDateTime						m_OwnerEndTime;
		private string							m_Information;
		private UTCDateTime						m_CreateTime;
		private UTCDateTime						m_UpdateTime;
		/// <summary>
		/// Row version: read from U01903, incremented by UpdateSQL and DeleteSQL, and compared in
		/// their WHERE clause.
		/// </summary>
		private int								m_UpdateCount;
		

		//初期化
		public TBLUniversalOwner_Base()
		{
			// The builders, ClearRecord and RecoverMethod are registered first, then Clear()
			// resets state before anything is loaded.
			SetInterface(new DBCallBackDelegate(InsertSQL) , new DBCallBackDelegate(UpdateSQL) , new DBCallBackDelegate(DeleteSQL) , new ClearCallBackDelegate(ClearRecord) , new RecoverCallBackDelegate(RecoverMethod));
			Clear();
		}

		//初期化
		public TBLUniversalOwner_Base(DBReaderBase inReader)
			:base(inReader)
		{
			SetInterface(new DBCallBackDelegate(InsertSQL) , new DBCallBackDelegate(UpdateSQL) , new DBCallBackDelegate(DeleteSQL) , new ClearCallBackDelegate(ClearRecord) , new RecoverCallBackDelegate(RecoverMethod));
			Clear();
			// Loads the current reader row; SetRecord ends by calling SetValue so a subclass can
			// unpack its data.
			SetRecord(inReader);
		}

		//初期化
		protected virtual void ClearRecord() 
		{
			m_OwnerID							= string.Empty;
			m_OwnerCD							= string.Empty;
			m_OwnerName							= string.Empty;
			// A cleared record defaults to SDE billing with NoCharge true and a zero update count.
			m_BillingType						= BillingTypeCode.SDE;
			m_BillingCD							= string.Empty;
			m_DepartmentID						= string.Empty;
			m_OwnerStartTime					= UTCDateTime.InitialDateTime;
			m_OwnerEndTime						= UTCDateTime.InitialDateTime;
			m_Information						= string.Empty;
			NoCharge							= true;
			m_CreateTime						= UTCDateTime.InitialDateTime;
			m_UpdateTime						= UTCDateTime.InitialDateTime;
			m_UpdateCount						= 0;
			// ClearValue runs last so a subclass resets its own fields after the base fields.
			ClearValue();
		}

		//追加作成
		protected virtual string InsertSQL()
		{
			// GetValue runs first so a subclass can write its data into fields such as Information
			// before they are placed in the SQL.
			GetValue();
			// Old values are saved before anything changes so RecoverMethod can undo this call.
			m_RecoverUpCount					= m_UpdateCount;
			m_RecoverCreateDate					= new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate					= new UTCDateTime(m_UpdateTime.DateTime);
			// Create and update time both become the same current instant; the update count is
			// inserted unchanged, e.g. 0 for a cleared record.
			m_CreateTime						= UTCDateTime.NowDateTime;
			m_UpdateTime						= new UTCDateTime(m_CreateTime.DateTime);
			// Columns and values are listed in the same order; owner name uses the Unicode Base64
			// extension form while billing code and information use the plain Base64 extension
			// form.
			return 
				"INSERT INTO " + "U01T"										+ " ("
				+ "U01000"													+ ","
				+ "U01001"													+ ","
				+ "U01002"													+ ","
				+ "U01201"													+ ","
				+ "U01202"													+ ","
				+ "U01203"													+ ","
				+ "U01301"													+ ","
				+ "U01302"													+ ","
				+ "U01800"													+ ","
				+ "U01801"													+ ","
				+ "U01901"													+ ","
				+ "U01902"													+ ","
				+ "U01903"													
				+ ") VALUES ("
				+ DBTableSQLBase.SetDBString(m_OwnerID)						+ "," 
				+ DBTableSQLBase.SetDBString(m_OwnerCD)						+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_OwnerName)				+ ","
				+ ((int)m_BillingType).ToString()							+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionString(m_BillingCD)					+ ","
				+ DBTableSQLBase.SetDBString(m_DepartmentID)				+ ","
				+ DBTableSQLBase.SetDBUTCDateTime(m_OwnerStartTime)			+ ","
				+ DBTableSQLBase.SetDBUTCDateTime(m_OwnerEndTime)			+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionString(m_Information)				+ ","
				+ DBTableSQLBase.SetDBBoolString(NoCharge)					+ ","
				+ DBTableSQLBase.SetDBUTCDateTime(m_CreateTime)				+ ","
				+ DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)				+ ","
				+ DBTableSQLBase.SetDBInt(m_UpdateCount)					
				+ ")";
		}

		//更新
		protected virtual string UpdateSQL()
		{
			GetValue();
			m_RecoverUpCount					= m_UpdateCount;
			m_RecoverCreateDate					= new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate					= new UTCDateTime(m_UpdateTime.DateTime);
			// The count goes up before the SQL is built: read as 3, the SET writes 4 while the
			// WHERE still demands 3 through m_RecoverUpCount, so the statement matches nothing if
			// another writer already moved it to 4.
			m_UpdateCount ++;
			m_UpdateTime						= UTCDateTime.NowDateTime;
			// U01000 (owner ID) is not in the SET list; it is only used to find the row.
			return 
				"UPDATE " + "U01T" + " SET "								
				+ "U01001=" + DBTableSQLBase.SetDBString(m_OwnerCD)			+ ","
				+ "U01002=" + DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_OwnerName)	+ ","
				+ "U01201=" + ((int)m_BillingType).ToString()				+ ","
				+ "U01202=" + DBTableSQLBase.SetDBBase64ExtensionString(m_BillingCD)		+ ","
				+ "U01203=" + DBTableSQLBase.SetDBString(m_DepartmentID)	+ ","
				+ "U01301=" + DBTableSQLBase.SetDBUTCDateTime(m_OwnerStartTime)+ ","
				+ "U01302=" + DBTableSQLBase.SetDBUTCDateTime(m_OwnerEndTime)+ ","
				+ "U01800=" + DBTableSQLBase.SetDBBase64ExtensionString(m_Information)	+ ","
				+ "U01801=" + DBTableSQLBase.SetDBBoolString(NoCharge)		+ ","
				+ "U01901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime)	+ ","
				+ "U01902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)	+ ","
				+ "U01903=" + DBTableSQLBase.SetDBInt(m_UpdateCount)		
				+ " WHERE "		
				+ "U01000 = " + DBTableSQLBase.SetDBString(m_OwnerID)				+ " AND "	
				+ "U01903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount)			;
		}

		//削除
		protected virtual string DeleteSQL()
		{
			GetValue();
			m_RecoverUpCount					= m_UpdateCount;
			m_RecoverCreateDate					= new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate					= new UTCDateTime(m_UpdateTime.DateTime);
			// DELETE also advances the count, though only the saved count is used in its WHERE
			// clause.
			m_UpdateCount ++;
			return 
				"DELETE FROM " + "U01T"										
				+ "  WHERE "		
				+ "U01000 = " + DBTableSQLBase.SetDBString(m_OwnerID)				+ " AND "	
				+ "U01903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount)			;
		}

		//初期化
		protected virtual void SetRecord(DBReaderBase inReader)
		{
			m_OwnerID							= inReader.GetDBString("U01000");
			m_OwnerCD							= inReader.GetDBString("U01001");
			m_OwnerName							= inReader.GetDBString("U01002");
			// Owner name may be stored with a [U] or [8] prefix, which marks the Base64 extension
			// form written by the SQL builders; values without either prefix are kept as read.
			if(m_OwnerName.StartsWith("[U]") || m_OwnerName.StartsWith("[8]")) { m_OwnerName = ConvertMethod.Base64Extension2String(m_OwnerName); }
			int tBillingType					= inReader.GetDBInt("U01201");
			// The stored codes 9900, 9910 and 9920 map to Sales, SDE and Internal and force
			// NoCharge true without reading U01801; any other value is cast directly and NoCharge
			// comes from U01801, false when null.
			if(tBillingType == 9900)			{ m_BillingType = BillingTypeCode.Sales;			NoCharge = true; }
			else if(tBillingType == 9910)		{ m_BillingType = BillingTypeCode.SDE;				NoCharge = true; }
			else if(tBillingType == 9920)		{ m_BillingType = BillingTypeCode.Internal;			NoCharge = true; }
			else { m_BillingType				= (BillingTypeCode)tBillingType;	NoCharge = inReader.GetDBBoolString_Null("U01801" , false); }
			m_BillingCD							= inReader.GetDBBase64ExtensionString("U01202");
			m_DepartmentID						= inReader.GetDBString("U01203");
			m_OwnerStartTime					= inReader.GetDBUTCDateTime("U01301");
			m_OwnerEndTime						= inReader.GetDBUTCDateTime("U01302");
			// Information may be null in the table; it then becomes empty.
			m_Information						= inReader.GetDBBase64ExtensionString_Null("U01800" , string.Empty);
			m_CreateTime						= inReader.GetDBUTCDateTime("U01901");
			m_UpdateTime						= inReader.GetDBUTCDateTime("U01902");
			m_UpdateCount						= inReader.GetDBInt("U01903");
			// SetValue is called after all base fields are loaded, so a subclass can parse
			// Information.
			SetValue();
		}
		//初期化
		protected virtual void SetValue()
		{
		}
		//初期化
		protected virtual void GetValue()
		{
		}
		//初期化
		protected virtual void ClearValue()
		{
		}

		//リカバリメソッド
		protected virtual void RecoverMethod()
		{
			// Registered as the recover callback; it restores only the count and timestamps saved
			// by the SQL builders, leaving every other field as it is.
			m_UpdateCount 						= m_RecoverUpCount;
			m_UpdateTime						= new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime						= new UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		//リフレッシュ
		public virtual void Refresh(DBConnectionBase inConnection)
		{
			// Reloads by owner ID and overwrites every field, including the update count, through
			// SetRefresh.
			TBLUniversalOwner target			= TBLUniversalOwner.GetTBLUniversalOwner(m_OwnerID , inConnection);
			// A missing row throws here, whereas the Check variants return false instead.
			if(target == null) throw new DBUserException("Refresh Error -- Data Not Found");
			SetRefresh(target);
		}

		//リフレッシュ排他制御
		public virtual void RefreshWithLock(DBConnectionBase inConnection)
		{
			// Same as Refresh but reads through GetTBLUniversalOwnerWithLock.
			TBLUniversalOwner target			= TBLUniversalOwner.GetTBLUniversalOwnerWithLock(m_OwnerID , inConnection);
			if(target == null) throw new DBUserException("Refresh Error -- Data Not Found");
			SetRefresh(target);
		}

		//リフレッシュ楽観制御
		public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
		{
			TBLUniversalOwner target			= TBLUniversalOwner.GetTBLUniversalOwner(m_OwnerID , inConnection);
			if(target == null) return false;
			// If another writer has changed the row since it was read, the counts differ and
			// nothing is copied: local 3 against stored 4 returns false.
			if(m_UpdateCount != target.UpdateCount) return false;
			SetRefresh(target);
			return true;
		}

		//リフレッシュ楽観排他制御
		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
		{
			TBLUniversalOwner target			= TBLUniversalOwner.GetTBLUniversalOwnerWithLock(m_OwnerID , inConnection);
			if(target == null) return false;
			if(m_UpdateCount != target.UpdateCount) return false;
			SetRefresh(target);
			return true;
		}

		//実際のリフレッシュ
		private void SetRefresh(TBLUniversalOwner inTBLUniversalOwner)
		{
			m_OwnerID							= inTBLUniversalOwner.OwnerID;
			m_OwnerCD							= inTBLUniversalOwner.OwnerCD;
			m_OwnerName							= inTBLUniversalOwner.OwnerName;
			m_BillingType						= inTBLUniversalOwner.BillingType;
			m_BillingCD							= inTBLUniversalOwner.BillingCD;
			m_DepartmentID						= inTBLUniversalOwner.DepartmentID;
			m_OwnerStartTime					= inTBLUniversalOwner.OwnerStartTime;
			m_OwnerEndTime						= inTBLUniversalOwner.OwnerEndTime;
			m_Information						= inTBLUniversalOwner.Information;
			NoCharge							= inTBLUniversalOwner.NoCharge;
			m_CreateTime						= inTBLUniversalOwner.CreateTime;
			m_UpdateTime						= inTBLUniversalOwner.UpdateTime;
			m_UpdateCount						= inTBLUniversalOwner.UpdateCount;
			// SetValue runs last so subclass data is rebuilt from the fresh Information.
			SetValue();
		}

		//暗号化文字列を渡して初期化
		public TBLUniversalOwner_Base(string inEncodedObject)
		{
			// Same setup as the other constructors, but the fields come from a string produced by
			// EncodedObject.
			SetInterface(new DBCallBackDelegate(InsertSQL) , new DBCallBackDelegate(UpdateSQL) , new DBCallBackDelegate(DeleteSQL) , new ClearCallBackDelegate(ClearRecord) , new RecoverCallBackDelegate(RecoverMethod));
			Clear();
			SetRecord(inEncodedObject);
		}

		//暗号化文字列のインプットアウトプット
		public virtual string EncodedObject
		{
			// Reading packs the current state; the protected setter unpacks it with
			// SetRecord(string).
			get{return GetRecord();}
			protected set {SetRecord(value);}
		}
		
		//暗号化レコードの取得
		private string GetRecord()
		{			
			// GetValue first, so subclass data is folded into Information before it is packed.
			GetValue();
			// Thirteen slots in a fixed order that SetRecord(string) reads back by index; dates
			// keep milliseconds.
			BSTRX tBody							= new BSTRX(13);
			tBody[0]							= m_OwnerID;
			tBody[1]							= m_OwnerCD;
			tBody[2]							= m_OwnerName;
			tBody[3]							= Convert.ToString((int)m_BillingType);
			tBody[4]							= m_BillingCD;
			tBody[5]							= m_DepartmentID;
			tBody[6]							= m_OwnerStartTime.SaveDateTimeWithMillisec;
			tBody[7]							= m_OwnerEndTime.SaveDateTimeWithMillisec;
			tBody[8]							= m_Information;
			tBody[9]							= NoCharge.ToString();
			tBody[10]							= m_CreateTime.SaveDateTimeWithMillisec;
			tBody[11]							= m_UpdateTime.SaveDateTimeWithMillisec;
			tBody[12]							= m_UpdateCount.ToString();
			// Unlike the SQL builders, packing neither saves nor changes the update count or
			// timestamps.
			return tBody.Base64Extension;
		}

		//暗号化文字列の設定
		private void SetRecord(string inBase64)
		{			
			// Expects the 13 slots written by GetRecord; Int32.Parse and bool.Parse throw if a
			// slot is not in the form GetRecord writes.
			BSTRX tBody							= new BSTRX(inBase64 , BSTRX.StringStyle.Base64Extension);
			m_OwnerID							= tBody[0];
			m_OwnerCD							= tBody[1];
			m_OwnerName							= tBody[2];
			m_BillingType						= (BillingTypeCode)(Int32.Parse(tBody[3]));
			m_BillingCD							= tBody[4];
			m_DepartmentID						= tBody[5];
			m_OwnerStartTime					= new UTCDateTime(tBody[6]);
			m_OwnerEndTime						= new UTCDateTime(tBody[7]);
			m_Information						= tBody[8];
			NoCharge							= bool.Parse(tBody[9]);
			m_CreateTime						= new UTCDateTime(tBody[10]);
			m_UpdateTime						= new UTCDateTime(tBody[11]);
			m_UpdateCount						= Int32.Parse(tBody[12]);
			SetValue();
		}

		//企業ID
		public virtual string OwnerID
		{
			get	{ return m_OwnerID; }
			set { m_OwnerID = value; }
		}
		//企業コード
		public virtual string OwnerCD
		{
			get	{ return m_OwnerCD; }
			set { m_OwnerCD = value; }
		}
		//企業名
		public virtual string OwnerName
		{
			get	{ return m_OwnerName; }
			set { m_OwnerName = value; }
		}
		//課金請求区分
		public virtual BillingTypeCode BillingType
		{
			get	{ return m_BillingType; }
			set { m_BillingType = value; }
		}
		//課金請求先コード
		public virtual string BillingCD
		{
			get	{ return m_BillingCD; }
			set { m_BillingCD = value; }
		}
		//会社組織ID
		public virtual string DepartmentID
		{
			get	{ return m_DepartmentID; }
			set { m_DepartmentID = value; }
		}
		//利用開始日時
		public virtual UTCDateTime OwnerStartTime
		{
			get	{ return m_OwnerStartTime; }
			set { m_OwnerStartTime = value; }
		}
		//利用終了日時
		public virtual UTCDateTime OwnerEndTime
		{
			get	{ return m_OwnerEndTime; }
			set { m_OwnerEndTime = value; }
		}
		//備考
		public virtual string Information
		{
			get	{ return m_Information; }
			set { m_Information = value; }
		}
		//請求しないフラグ
		public virtual bool NoCharge
		{
			// NoCharge is an auto-property rather than a field, and ClearRecord, SetRecord and
			// SetRefresh set it through the property.
			get	; set ;
		}
		//作成日時
		public virtual UTCDateTime CreateTime
		{
			// Create time, update time and update count have no setter; only loading, the SQL
			// builders and RecoverMethod change them.
			get	{ return m_CreateTime; }
		}
		//変更日時
		public virtual UTCDateTime UpdateTime
		{
			get	{ return m_UpdateTime; }
		}
		//更新回数
		public virtual int UpdateCount
		{
			get	{ return m_UpdateCount; }
		}
	}
}
