/*
 * Maps one holiday row of table T02T to fields and back; the row is keyed by HolidayID and holds a
 * calendar ID, a YYYYMM value and a DaysString. The constructors pass the SQL builders,
 * ClearRecord and RecoverMethod to SetInterface. Each builder calls GetValue first, so a subclass
 * such as TBLHoliday can fold its Days array into DaysString. It then saves the update count and
 * timestamps for RecoverMethod. UPDATE and DELETE require the stored update count to equal the one
 * held here, while Refresh and EncodedObject reload the same seven fields and end with SetValue.
 */
using System;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge;

namespace lorrevia.com.Bridge.Common
{
//=========================================
// TABLE TBLHoliday_Base.cs
//=========================================
public class TBLHoliday_Base : DBTableSQL
{
	/// <summary>
	/// The count held before the last SQL build; it is the expected value in the WHERE clause of
	/// UPDATE and DELETE.
	/// </summary>
	private int m_RecoverUpCount;
	private UTCDateTime m_RecoverCreateDate;
	private UTCDateTime m_RecoverUpDateDate;
	private string m_HolidayID;
	private string m_CalendarID;
	private string m_YYYYMM;
	/// <summary>
	/// Text form of the days list; TBLHoliday writes it in GetValue and parses it in SetValue.
	/// </summary>
	private string m_DaysString;
	private UTCDateTime m_CreateTime;
	private UTCDateTime m_UpdateTime;
	private int m_UpdateCount;

#region 
	public TBLHoliday_Base()
	{
		this.SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL), new DBTableBase.DBCallBackDelegate(UpdateSQL), new DBTableBase.DBCallBackDelegate(DeleteSQL), new DBTableBase.ClearCallBackDelegate(ClearRecord), new DBTableBase.RecoverCallBackDelegate(RecoverMethod));
		Clear();
	}
#endregion
#region
	public TBLHoliday_Base(DBReaderBase inReader)
	: base(inReader)
	{
		this.SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL), new DBTableBase.DBCallBackDelegate(UpdateSQL), new DBTableBase.DBCallBackDelegate(DeleteSQL), new DBTableBase.ClearCallBackDelegate(ClearRecord), new DBTableBase.RecoverCallBackDelegate(RecoverMethod));
		Clear();
		// Loading after Clear means the reader values replace the cleared defaults; SetRecord ends
		// with SetValue, which reaches a subclass override during construction.
		SetRecord(inReader);
	}
#endregion
#region 
	new protected virtual void ClearRecord()
	{
		// A new GUID on each clear gives an unsaved record its own key.
		m_HolidayID = GUID.GetGUID();
		m_CalendarID = String.Empty;
		m_YYYYMM = String.Empty;
		m_DaysString = String.Empty;
		m_CreateTime = UTCDateTime.InitialDateTime;
		m_UpdateTime = UTCDateTime.InitialDateTime;
		m_UpdateCount = 0;
		// Subclass reset hook; TBLHoliday uses it to set Days to an empty array.
		ClearValue();
	}
#endregion
#region 
	/// <summary>
	/// InsertSQL
	/// </summary>
	protected virtual string InsertSQL()
	{
		GetValue();
		m_RecoverUpCount = m_UpdateCount;
		m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
		m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
		// On insert, create and update time get the same instant, and the update count is written
		// unchanged, which is 0 for a cleared record.
		m_CreateTime = UTCDateTime.NowDateTime;
		m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
		// The column list must match the value order: key, calendar ID, YYYYMM, DaysString, create
		// time, update time, count.
		return "INSERT INTO T02T (T02000,T02002,T02003,T02004,T02901,T02902,T02903) VALUES (" + DBTableSQLBase.SetDBString(m_HolidayID) + "," + DBTableSQLBase.SetDBString(m_CalendarID) + "," + DBTableSQLBase.SetDBString(m_YYYYMM) + "," + DBTableSQLBase.SetDBString(m_DaysString) + "," + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," + DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
	}
#endregion
#region 
	/// <summary>
	/// UpdateSQL
	/// </summary>
	protected virtual string UpdateSQL()
	{
		GetValue();
		m_RecoverUpCount = m_UpdateCount;
		m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
		m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
		// Worked example: holding count 0 after an insert, this writes T02903=1 WHERE T02903=0; a
		// second UpdateSQL without a reload would then expect 1.
		m_UpdateCount++;
		m_UpdateTime = UTCDateTime.NowDateTime;
		return "UPDATE T02T SET T02002=" + DBTableSQLBase.SetDBString(m_CalendarID) + ",T02003=" + DBTableSQLBase.SetDBString(m_YYYYMM) + ",T02004=" + DBTableSQLBase.SetDBString(m_DaysString) + ",T02901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ",T02902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ",T02903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + " WHERE T02000 = " + DBTableSQLBase.SetDBString(m_HolidayID) + " AND T02903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
	}
#endregion
#region 
	/// <summary>
	/// DeleteSQL
	/// </summary>
	protected virtual string DeleteSQL()
	{
		GetValue();
		m_RecoverUpCount = m_UpdateCount;
		m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
		m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
		// The count is raised as in UpdateSQL so the in-memory value moves on, while the WHERE
		// clause uses the saved value; UpdateTime is not changed.
		m_UpdateCount++;
		return "DELETE FROM T02T " + " WHERE T02000 = " + DBTableSQLBase.SetDBString(m_HolidayID) + " AND T02903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
	}
#endregion
#region 
	/// <summary>
	/// SetRecord
	/// </summary>
	/// <param name="inReader">関連付けるDBリーダー</param>
	protected virtual void SetRecord(DBReaderBase inReader)
	{
		m_HolidayID = inReader.GetDBString("T02000");
		m_CalendarID = inReader.GetDBString("T02002");
		m_YYYYMM = inReader.GetDBString("T02003");
		m_DaysString = inReader.GetDBString("T02004");
		m_CreateTime = inReader.GetDBUTCDateTime("T02901");
		m_UpdateTime = inReader.GetDBUTCDateTime("T02902");
		m_UpdateCount = inReader.GetDBInt("T02903");
		// Runs after all columns are set, so a subclass sees DaysString already loaded.
		SetValue();
	}
#endregion
#region 
	protected virtual void SetValue()
	{
	}
#endregion
#region 
	protected virtual void GetValue()
	{
	}
#endregion
#region 
	protected virtual void ClearValue()
	{
	}
#endregion
#region 
	/// <summary>
	/// Restores only the count and timestamps saved by the last SQL build; CalendarID, YYYYMM and
	/// DaysString keep their current values.
	/// </summary>
	protected virtual void RecoverMethod()
	{
		m_UpdateCount = m_RecoverUpCount;
		m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
		m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
	}
#endregion
#region 
	public virtual void Refresh(DBConnectionBase inConnection)
	{
		TBLHoliday tBLHoliday = (TBLHoliday)(TBLHoliday.GetTBLHoliday(m_HolidayID, inConnection));
		if (tBLHoliday == null) throw new UserException("Refresh Error -- Data Not Found");
		SetRefresh(tBLHoliday);
	}
#endregion
#region 
	public virtual void RefreshWithLock(DBConnectionBase inConnection)
	{
		// GetTBLHolidayWithLock throws UserException "Transaction Error" when the connection is
		// not in a transaction, so this call needs one to be open.
		TBLHoliday tBLHoliday = (TBLHoliday)(TBLHoliday.GetTBLHolidayWithLock(m_HolidayID, inConnection));
		if (tBLHoliday == null) throw new UserException("Refresh Error -- Data Not Found");
		SetRefresh(tBLHoliday);
	}
#endregion
#region 
	/// <summary>
	/// A false result means the row is missing or another writer changed its count; in both cases
	/// the fields stay as they were, and only a matching count copies the row in.
	/// </summary>
	public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
	{
		TBLHoliday tBLHoliday = (TBLHoliday)(TBLHoliday.GetTBLHoliday(m_HolidayID, inConnection));
		if (tBLHoliday == null) return false;
		if (m_UpdateCount != tBLHoliday.UpdateCount) return false;
		SetRefresh(tBLHoliday);
		return true;
	}
#endregion
#region 
	public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
	{
		TBLHoliday tBLHoliday = (TBLHoliday)(TBLHoliday.GetTBLHolidayWithLock(m_HolidayID, inConnection));
		if (tBLHoliday == null) return false;
		if (m_UpdateCount != tBLHoliday.UpdateCount) return false;
		SetRefresh(tBLHoliday);
		return true;
	}
#endregion
#region 
	private void SetRefresh(TBLHoliday inTBLHoliday)
	{
		m_HolidayID = inTBLHoliday.HolidayID;
		m_CalendarID = inTBLHoliday.CalendarID;
		m_YYYYMM = inTBLHoliday.YYYYMM;
		// DaysString is copied as text, and the SetValue call below rebuilds any subclass state
		// from it.
		m_DaysString = inTBLHoliday.DaysString;
		m_CreateTime = inTBLHoliday.CreateTime;
		m_UpdateTime = inTBLHoliday.UpdateTime;
		m_UpdateCount = inTBLHoliday.UpdateCount;
		SetValue();
	}
#endregion
#region 
	public TBLHoliday_Base(string inEncodedObject)
	{
		this.SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL), new DBTableBase.DBCallBackDelegate(UpdateSQL), new DBTableBase.DBCallBackDelegate(DeleteSQL), new DBTableBase.ClearCallBackDelegate(ClearRecord), new DBTableBase.RecoverCallBackDelegate(RecoverMethod));
		Clear();
		SetRecord(inEncodedObject);
	}
#endregion
#region 
	public virtual string EncodedObject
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
#endregion
#region 
	private string GetRecord()
	{
		GetValue();
		// The slot order must match SetRecord(string): ID, calendar ID, YYYYMM, DaysString, two
		// timestamps, count.
		BSTRX csv = new BSTRX(7);
		csv[0] = m_HolidayID;
		csv[1] = m_CalendarID;
		csv[2] = m_YYYYMM;
		csv[3] = m_DaysString;
		csv[4] = m_CreateTime.SaveDateTimeWithMillisec;
		csv[5] = m_UpdateTime.SaveDateTimeWithMillisec;
		csv[6] = m_UpdateCount.ToString();
		return csv.Base64Extension;
	}
#endregion
#region 
	private void SetRecord(string inBase64)
	{
		BSTRX csv = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
		m_HolidayID = csv[0];
		m_CalendarID = csv[1];
		m_YYYYMM = csv[2];
		m_DaysString = csv[3];
		m_CreateTime = new UTCDateTime(csv[4]);
		m_UpdateTime = new UTCDateTime(csv[5]);
		// Int32.Parse throws FormatException on a non-integer slot, after the earlier fields have
		// already been replaced.
		m_UpdateCount = Int32.Parse(csv[6]);
		SetValue();
	}
#endregion
#region 休日ID
	/// <summary>
	/// 休日ID
	/// </summary>
	public virtual string HolidayID
	{
		// No setter: HolidayID changes only through ClearRecord, the SetRecord overloads and
		// SetRefresh.
		get
		{
			return m_HolidayID;
		}
	}
#endregion
#region カレンダーID
	/// <summary>
	/// カレンダーID
	/// </summary>
	public virtual string CalendarID
	{
		get
		{
			return m_CalendarID;
		}
		set
		{
			m_CalendarID = value;
		}
	}
#endregion
#region 年月
	/// <summary>
	/// 年月
	/// </summary>
	public virtual string YYYYMM
	{
		get
		{
			return m_YYYYMM;
		}
		set
		{
			m_YYYYMM = value;
		}
	}
#endregion
#region 日数
	/// <summary>
	/// 日数
	/// </summary>
	protected virtual string DaysString
	{
		// Protected, so outside code cannot read or set this text directly; TBLHoliday exposes it
		// as the Days array.
		get
		{
			return m_DaysString;
		}
		set
		{
			m_DaysString = value;
		}
	}
#endregion
#region 作成日時
	/// <summary>
	/// 作成日時
	/// </summary>
	public virtual UTCDateTime CreateTime
	{
		// Read-only; it is set by InsertSQL, RecoverMethod and the loaders.
		get
		{
			return m_CreateTime;
		}
	}
#endregion
#region 更新日時
	/// <summary>
	/// 更新日時
	/// </summary>
	public virtual UTCDateTime UpdateTime
	{
		get
		{
			return m_UpdateTime;
		}
	}
#endregion
#region 更新数
	/// <summary>
	/// 更新数
	/// </summary>
	public virtual int UpdateCount
	{
		get
		{
			return m_UpdateCount;
		}
	}
#endregion
}
}
