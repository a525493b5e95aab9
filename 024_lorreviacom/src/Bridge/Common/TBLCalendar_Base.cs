/*
 * Maps one calendar row of table T01T to fields and back. It builds INSERT, UPDATE and DELETE text
 * and loads its state from a DB reader, a refreshed copy or a Base64Extension string. The
 * constructors hand the three SQL builders, ClearRecord and RecoverMethod to SetInterface as
 * callbacks. Each SQL builder first calls GetValue, then saves the update count and both
 * timestamps into the m_Recover fields before changing them, so RecoverMethod can put them back.
 * UPDATE and DELETE match on both the key and the old update count, so a row already changed by
 * another writer is not touched. SetValue, GetValue and ClearValue are empty hooks for subclasses.
 */
using System;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge;

namespace lorrevia.com.Bridge.Common
{
//=========================================
// TABLE TBLCalendar_Base.cs
//=========================================
public class TBLCalendar_Base : DBTableSQL
{
	/// <summary>
	/// Snapshot of m_UpdateCount taken by each SQL builder; UPDATE and DELETE also use it as the
	/// expected count in their WHERE clause.
	/// </summary>
	private int m_RecoverUpCount;
	private UTCDateTime m_RecoverCreateDate;
	private UTCDateTime m_RecoverUpDateDate;
	private string m_CalendarID;
	private string m_CalendarCD;
	private string m_CalendarName;
	private string m_OwnerID;
	private UTCDateTime m_CreateTime;
	private UTCDateTime m_UpdateTime;
	private int m_UpdateCount;

	public TBLCalendar_Base()
	{
		this.SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL), new DBTableBase.DBCallBackDelegate(UpdateSQL), new DBTableBase.DBCallBackDelegate(DeleteSQL), new DBTableBase.ClearCallBackDelegate(ClearRecord), new DBTableBase.RecoverCallBackDelegate(RecoverMethod));
		Clear();
	}

	public TBLCalendar_Base(DBReaderBase inReader)
	: base(inReader)
	{
		this.SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL), new DBTableBase.DBCallBackDelegate(UpdateSQL), new DBTableBase.DBCallBackDelegate(DeleteSQL), new DBTableBase.ClearCallBackDelegate(ClearRecord), new DBTableBase.RecoverCallBackDelegate(RecoverMethod));
		Clear();
		// SetRecord comes last, so the values read from inReader replace whatever Clear left in
		// the fields, including the GUID key.
		SetRecord(inReader);
	}

	protected virtual new void ClearRecord()
	{
		// Each clear makes a new GUID key, so a cleared object that is then inserted gets its own
		// row ID instead of reusing an old one.
		m_CalendarID = GUID.GetGUID();
		m_CalendarCD = String.Empty;
		m_CalendarName = String.Empty;
		m_OwnerID = String.Empty;
		m_CreateTime = UTCDateTime.InitialDateTime;
		m_UpdateTime = UTCDateTime.InitialDateTime;
		m_UpdateCount = 0;
		// Runs after the base fields are reset, so a subclass can reset its own derived state as
		// well.
		ClearValue();
	}

	/// <summary>
	/// InsertSQL
	/// </summary>
	protected virtual string InsertSQL()
	{
		// GetValue comes first so subclass state is folded into the fields before they are written
		// into the SQL.
		GetValue();
		// Saves the count and timestamps before they change; RecoverMethod copies these values
		// back.
		m_RecoverUpCount = m_UpdateCount;
		m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
		m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
		// An insert leaves the update count as it is and stamps create and update time with the
		// same instant, held in two separate UTCDateTime objects.
		m_CreateTime = UTCDateTime.NowDateTime;
		m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
		// CalendarName goes through SetDBBase64ExtensionString while the other strings use
		// SetDBString; SetRecord reads it back with the matching GetDBBase64ExtensionString, so
		// the two must stay paired.
		return "INSERT INTO T01T (T01000,T01001,T01002,T01100,T01901,T01902,T01903) VALUES (" + DBTableSQLBase.SetDBString(m_CalendarID) + "," + DBTableSQLBase.SetDBString(m_CalendarCD) + "," + DBTableSQLBase.SetDBBase64ExtensionString(m_CalendarName) + "," + DBTableSQLBase.SetDBString(m_OwnerID) + "," + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," + DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
	}

	/// <summary>
	/// UpdateSQL
	/// </summary>
	protected virtual string UpdateSQL()
	{
		GetValue();
		m_RecoverUpCount = m_UpdateCount;
		m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
		m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
		// Worked example: with m_UpdateCount at 3, the statement sets T01903=4 WHERE T01903=3; if
		// another writer has already moved the row to 4, no row matches.
		m_UpdateCount++;
		m_UpdateTime = UTCDateTime.NowDateTime;
		return "UPDATE T01T SET T01001=" + DBTableSQLBase.SetDBString(m_CalendarCD) + ",T01002=" + DBTableSQLBase.SetDBBase64ExtensionString(m_CalendarName) + ",T01100=" + DBTableSQLBase.SetDBString(m_OwnerID) + ",T01901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ",T01902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ",T01903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + " WHERE T01000 = " + DBTableSQLBase.SetDBString(m_CalendarID) + " AND T01903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
	}

	/// <summary>
	/// DeleteSQL
	/// </summary>
	protected virtual string DeleteSQL()
	{
		GetValue();
		m_RecoverUpCount = m_UpdateCount;
		m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
		m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
		// The count is raised as in UpdateSQL, but UpdateTime is left alone; the WHERE clause
		// still uses the saved old count.
		m_UpdateCount++;
		return "DELETE FROM T01T " + " WHERE T01000 = " + DBTableSQLBase.SetDBString(m_CalendarID) + " AND T01903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
	}

	/// <summary>
	/// SetRecord
	/// </summary>
	/// <param name="inReader">関連付けるDBリーダー</param>
	protected virtual void SetRecord(DBReaderBase inReader)
	{
		m_CalendarID = inReader.GetDBString("T01000");
		m_CalendarCD = inReader.GetDBString("T01001");
		m_CalendarName = inReader.GetDBBase64ExtensionString("T01002");
		m_OwnerID = inReader.GetDBString("T01100");
		m_CreateTime = inReader.GetDBUTCDateTime("T01901");
		m_UpdateTime = inReader.GetDBUTCDateTime("T01902");
		m_UpdateCount = inReader.GetDBInt("T01903");
		// SetValue lets a subclass rebuild its derived state from the fields just loaded.
		SetValue();
	}

	protected virtual void SetValue()
	{
	}

	protected virtual void GetValue()
	{
	}

	protected virtual void ClearValue()
	{
	}

	/// <summary>
	/// Puts back the update count and both timestamps saved by the last InsertSQL, UpdateSQL or
	/// DeleteSQL, undoing their in-memory changes; the other fields are not touched.
	/// </summary>
	protected virtual void RecoverMethod()
	{
		m_UpdateCount = m_RecoverUpCount;
		m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
		m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
	}

	public virtual void Refresh(DBConnectionBase inConnection)
	{
		// Reloads by the current key; a null result throws UserException before any field is
		// changed.
		TBLCalendar tBLCalendar = (TBLCalendar)(TBLCalendar.GetTBLCalendar(m_CalendarID, inConnection));
		if (tBLCalendar == null) throw new UserException("Refresh Error -- Data Not Found");
		SetRefresh(tBLCalendar);
	}

	public virtual void RefreshWithLock(DBConnectionBase inConnection)
	{
		TBLCalendar tBLCalendar = (TBLCalendar)(TBLCalendar.GetTBLCalendarWithLock(m_CalendarID, inConnection));
		if (tBLCalendar == null) throw new UserException("Refresh Error -- Data Not Found");
		SetRefresh(tBLCalendar);
	}

	/// <summary>
	/// Returns false without changing any field when the row is gone or its update count differs
	/// from the one held here; the row is copied in only when the counts match.
	/// </summary>
	public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
	{
		TBLCalendar tBLCalendar = (TBLCalendar)(TBLCalendar.GetTBLCalendar(m_CalendarID, inConnection));
		if (tBLCalendar == null) return false;
		if (m_UpdateCount != tBLCalendar.UpdateCount) return false;
		SetRefresh(tBLCalendar);
		return true;
	}

	public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
	{
		TBLCalendar tBLCalendar = (TBLCalendar)(TBLCalendar.GetTBLCalendarWithLock(m_CalendarID, inConnection));
		if (tBLCalendar == null) return false;
		if (m_UpdateCount != tBLCalendar.UpdateCount) return false;
		SetRefresh(tBLCalendar);
		return true;
	}

	/// <summary>
	/// Copies every column of the reloaded row, then calls SetValue so the subclass state matches
	/// the new fields.
	/// </summary>
	private void SetRefresh(TBLCalendar inTBLCalendar)
	{
		m_CalendarID = inTBLCalendar.CalendarID;
		m_CalendarCD = inTBLCalendar.CalendarCD;
		m_CalendarName = inTBLCalendar.CalendarName;
		m_OwnerID = inTBLCalendar.OwnerID;
		m_CreateTime = inTBLCalendar.CreateTime;
		m_UpdateTime = inTBLCalendar.UpdateTime;
		m_UpdateCount = inTBLCalendar.UpdateCount;
		SetValue();
	}

	public TBLCalendar_Base(string inEncodedObject)
	{
		this.SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL), new DBTableBase.DBCallBackDelegate(UpdateSQL), new DBTableBase.DBCallBackDelegate(DeleteSQL), new DBTableBase.ClearCallBackDelegate(ClearRecord), new DBTableBase.RecoverCallBackDelegate(RecoverMethod));
		Clear();
		SetRecord(inEncodedObject);
	}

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

	private string GetRecord()
	{
		GetValue();
		// Seven slots in a fixed order; SetRecord(string) reads the same indexes, so both methods
		// must change together.
		BSTRX csv = new BSTRX(7);
		csv[0] = m_CalendarID;
		csv[1] = m_CalendarCD;
		csv[2] = m_CalendarName;
		csv[3] = m_OwnerID;
		// Timestamps are written as SaveDateTimeWithMillisec text, which SetRecord(string) turns
		// back into UTCDateTime through the string constructor.
		csv[4] = m_CreateTime.SaveDateTimeWithMillisec;
		csv[5] = m_UpdateTime.SaveDateTimeWithMillisec;
		csv[6] = m_UpdateCount.ToString();
		return csv.Base64Extension;
	}

	private void SetRecord(string inBase64)
	{
		BSTRX csv = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
		m_CalendarID = csv[0];
		m_CalendarCD = csv[1];
		m_CalendarName = csv[2];
		m_OwnerID = csv[3];
		m_CreateTime = new UTCDateTime(csv[4]);
		m_UpdateTime = new UTCDateTime(csv[5]);
		// Int32.Parse throws FormatException if slot 6 is not an integer, and by then the earlier
		// fields have already been overwritten.
		m_UpdateCount = Int32.Parse(csv[6]);
		SetValue();
	}
#region カレンダーID
	/// <summary>
	/// カレンダーID
	/// </summary>
	public virtual string CalendarID
	{
		// Read-only from outside; the key is set only by ClearRecord, the SetRecord overloads and
		// SetRefresh.
		get
		{
			return m_CalendarID;
		}
	}
#endregion
#region カレンダーコード
	/// <summary>
	/// カレンダーコード
	/// </summary>
	public virtual string CalendarCD
	{
		get
		{
			return m_CalendarCD;
		}
		set
		{
			m_CalendarCD = value;
		}
	}
#endregion
#region カレンダー名称
	/// <summary>
	/// カレンダー名称
	/// </summary>
	public virtual string CalendarName
	{
		get
		{
			return m_CalendarName;
		}
		set
		{
			m_CalendarName = value;
		}
	}
#endregion
#region オーナーID
	/// <summary>
	/// オーナーID
	/// </summary>
	public virtual string OwnerID
	{
		get
		{
			return m_OwnerID;
		}
		set
		{
			m_OwnerID = value;
		}
	}
#endregion
#region 作成日時
	/// <summary>
	/// 作成日時
	/// </summary>
	public virtual UTCDateTime CreateTime
	{
		// CreateTime, UpdateTime and UpdateCount have no setters; they change only through the SQL
		// builders, RecoverMethod and the loaders.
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
