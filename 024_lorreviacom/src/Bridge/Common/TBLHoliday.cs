/*
 * Extends the T02T holiday row with a Days integer array and with static fetch methods. Before
 * each save or encode, GetValue writes Days into the inherited DaysString as a CSV. After each
 * load or refresh, SetValue parses DaysString back into a sorted array. The fetch methods run a
 * SELECT through DBTableSQLBase.GetTBL, with Creator building each TBLHoliday from a reader, and
 * then cast the results.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge;

namespace lorrevia.com.Bridge.Common
{
//=========================================
// TABLE TBLHoliday.cs
//=========================================
public class TBLHoliday : TBLHoliday_Base
{
	/// <summary>日数</summary>
	private Int32[] m_Days;

	public TBLHoliday()
	{
	}

	/// <summary>
	/// The base constructor calls SetRecord, which reaches the SetValue override here before this
	/// constructor body runs, so m_Days is already filled at that point.
	/// </summary>
	public TBLHoliday(DBReaderBase inReader)
	: base(inReader)
	{
	}

	public TBLHoliday(string inEncodedObject)
	: base(inEncodedObject)
	{
	}

	protected override void ClearValue()
	{
		// Uses an empty array rather than null, so GetValue on a cleared record writes an empty
		// CSV instead of failing on m_Days.Length.
		m_Days = new Int32[0];
	}

	protected override void GetValue()
	{
		// One CSV slot per day; Days must not be null here because its Length is read.
		CSV csv = new CSV(m_Days.Length);
		for (int i = 0; i < m_Days.Length; i++) csv[i] = m_Days[i].ToString();
		// Days is written in the order it is held, unsorted; sorting happens only in SetValue.
		DaysString = csv.Plain;
	}

	protected override void SetValue()
	{
		CSV csv = new CSV(DaysString, CSV.StringStyle.Plain);
		List<Int32> _temp = new List<Int32>();
		// Int32.Parse throws FormatException on any item that is not an integer.
		foreach (string x in csv.Items) _temp.Add(Int32.Parse(x));
		// Worked example: the items "15", "3" and "8" become Days {3, 8, 15}.
		_temp.Sort();
		m_Days = _temp.ToArray();
	}
#region 日数
	/// <summary>
	/// 日数
	/// </summary>
	public Int32[] Days
	{
		get
		{
			// Returns the stored array itself, and the setter keeps the caller's array, so later
			// changes to its elements are picked up by the next GetValue.
			return m_Days;
		}
		set
		{
			m_Days = value;
		}
	}
#endregion
#region
	/// <summary>
	/// Fetch
	/// </summary>
	/// <param name="inSelect">Select文</param>
	/// <param name="inConnection">関連付けるコネクション</param>
	public static TBLHoliday[] GetTBLHolidays(String inSelect, DBConnectionBase inConnection)
	{
		// inSelect is run as given; each row becomes a TBLHoliday through Creator.
		return doGetTBLHolidays(DBTableSQLBase.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
	}
#endregion
#region
	/// <summary>
	/// Fetch
	/// </summary>
	/// <param name="inSelect">Select文</param>
	/// <param name="inConnection">関連付けるコネクション</param>
	/// <param name="inCommandTimeout">コマンドタイムアウト時間（秒）</param>
	public static TBLHoliday[] GetTBLHolidays(String inSelect, DBConnectionBase inConnection, int inCommandTimeout)
	{
		return doGetTBLHolidays(DBTableSQLBase.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
	}
#endregion
#region
	/// <summary>
	/// GetTBLHoliday
	/// </summary>
	/// <param name="inPrimaryKey">プライマリーキー値</param>
	/// <param name="inConnection">関連付けるコネクション</param>
	public static TBLHoliday GetTBLHoliday(string inPrimaryKey, DBConnectionBase inConnection)
	{
		// Builds a single-row SELECT on T02T keyed by column T02000 from the c_UniqueSelect
		// template, with the key quoted by SetDBString.
		return doGetTBLHoliday(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "T02T", "T02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
	}
#endregion
#region
	/// <summary>
	/// GetTBLHoliday
	/// </summary>
	/// <param name="inPrimaryKey">プライマリーキー値</param>
	/// <param name="inConnection">関連付けるコネクション</param>
	public static TBLHoliday GetTBLHoliday(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
	{
		return doGetTBLHoliday(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "T02T", "T02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
	}
#endregion
#region
	/// <summary>
	/// GetTBLHoliday
	/// </summary>
	/// <param name="inPrimaryKey">プライマリーキー値</param>
	/// <param name="inConnection">関連付けるコネクション</param>
	public static TBLHoliday GetTBLHolidayWithLock(string inPrimaryKey, DBConnectionBase inConnection)
	{
		// Refuses to run outside a transaction, throwing UserException before any query; the lock
		// variant uses the c_UniqueSelectLock template instead.
		if (!inConnection.InTransaction) throw new UserException("Transaction Error");
		return doGetTBLHoliday(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "T02T", "T02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
	}
#endregion
#region
	/// <summary>
	/// GetTBLHoliday
	/// </summary>
	/// <param name="inPrimaryKey">プライマリーキー値</param>
	/// <param name="inConnection">関連付けるコネクション</param>
	public static TBLHoliday GetTBLHolidayWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
	{
		if (!inConnection.InTransaction) throw new UserException("Transaction Error");
		return doGetTBLHoliday(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "T02T", "T02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
	}
#endregion
#region
	public static TBLHoliday[] GetTBLHolidaysPage(String inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
	{
		// inRowNumber and inOffset are passed straight through to GetTBL for paging.
		return doGetTBLHolidays(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
	}
#endregion
#region
	public static TBLHoliday[] GetTBLHolidaysPage(String inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
	{
		return doGetTBLHolidays(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
	}
#endregion
#region
	/// <summary>
	/// doGetTBLHolidays
	/// </summary>
	/// <param name="inTableBases">TableBaseの配列</param>
	private static TBLHoliday[] doGetTBLHolidays(Bridge.DB.DBTableBase[] inTableBases)
	{
		List<TBLHoliday> _temp = new List<TBLHoliday>();
		// Each element is cast to TBLHoliday, matching what Creator builds; an element of another
		// type would throw InvalidCastException.
		foreach (DBTableBase x in inTableBases) _temp.Add((TBLHoliday)(x));
		return _temp.ToArray();
	}
#endregion
#region
	/// <summary>
	/// doGetTBLHoliday
	/// </summary>
	/// <param name="inTableBases">TableBaseの配列</param>
	private static TBLHoliday doGetTBLHoliday(Bridge.DB.DBTableBase[] inTableBases)
	{
		// Exactly one row yields the record; zero rows or more than one yield null, which the base
		// Refresh methods treat as not found.
		if (inTableBases.Length == 1) return (TBLHoliday)(inTableBases[0]);
		return null;
	}
#endregion
	/// <summary>
	/// Creator
	/// </summary>
	/// <param name="inReader">Reader値</param>
	private static TBLHoliday Creator(DBReaderBase inReader)
	{
		return new TBLHoliday(inReader);
	}
}
}
