/*
 * Wraps one D02T row that holds the INI content of one generation or staging slot, adding a
 * validation gate and typed lookups on top of TBLINIData_Base. Both insert and update SQL
 * generation run CheckData first, so content that fails Code_INIStoreData.Check throws
 * UserException before any SQL is built. The static getters pass a select and the Creator factory
 * to DBTableSQLBase.GetTBL, then cast the returned rows to TBLINIData. GenCD holds either the
 * literal staging marker or a numeric string that GenCD_Long reads as a long.
 */
using System.Collections.Generic;
using System.Data.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    public class TBLINIData : TBLINIData_Base
    {
		/// <summary>
		/// GenCD value that marks the staging row; TBLINIStore selects generation rows with D02101
		/// &lt; this value, relying on numeric codes sorting before it.
		/// </summary>
		internal const string c_Staging = "STAGING";

		public TBLINIData() { }

		public TBLINIData(DBReaderBase inReader) : base(inReader) { }

		public TBLINIData(string inEncodedObject) : base(inEncodedObject) { }

		protected override string InsertSQL()
		{
			// Validation runs before base.InsertSQL, so a rejected row throws before the recover
			// snapshot and timestamps are touched.
			CheckData();

			return base.InsertSQL();
		}

		private void CheckData()
		{
			string lCheckMessage;
			// Any result other than OK throws, and the exception text carries both the result code
			// and the checker's message.
			Code_INIStoreData.CheckResultCode lResult = Code_INIStoreData.Check(INIData, out lCheckMessage);
			if (lResult != Code_INIStoreData.CheckResultCode.OK) throw new UserException("Invalid INIData:" + lResult.ToString() + " " + lCheckMessage);
		}

		protected override string UpdateSQL()
		{
			CheckData();

			return base.UpdateSQL();
		}

		internal long GenCD_Long
		{
			// long.Parse throws FormatException on the staging marker or an empty code, so only
			// read this on generation rows.
			get { return long.Parse(GenCD); }
			set { GenCD = value.ToString(); }
		}

		public bool IsStagingData
		{
			get
			{
				// Exact, case-sensitive comparison with the staging marker.
				if (GenCD == c_Staging) return true;
				return false;
			}
		}
		#region ** DBTable System Methods

		public static TBLINIData[] GetTBLINIDatas(string inSelect, DBConnectionBase inConnection)
		{
			return doGetTBLINIDatas(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator));

		}
		public static TBLINIData[] GetTBLINIDatas(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLINIDatas(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));

		}
		public static TBLINIData GetTBLINIData(string inPrimaryKey, DBConnectionBase inConnection)
		{
			return doGetTBLINIData(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "D02T", "D02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));

		}
		public static TBLINIData GetTBLINIData(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLINIData(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "D02T", "D02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));

		}
		public static TBLINIData GetTBLINIDataWithLock(string inPrimaryKey, DBConnectionBase inConnection)
		{
			// Locking selects are refused outside a transaction, checked before any query runs.
			if (!inConnection.InTransaction) throw new UserException("Transaction Error");

			return doGetTBLINIData(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "D02T", "D02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));

		}
		public static TBLINIData GetTBLINIDataWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			if (!inConnection.InTransaction) throw new UserException("Transaction Error");

			return doGetTBLINIData(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "D02T", "D02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));

		}
		public static TBLINIData[] GetTBLINIDatasPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
		{
			return doGetTBLINIDatas(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));

		}
		public static TBLINIData[] GetTBLINIDatasPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLINIDatas(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));

		}
		/// <summary>
		/// The foreach casts each returned row to TBLINIData, which holds because Creator builds
		/// every row as TBLINIData.
		/// </summary>
		private static TBLINIData[] doGetTBLINIDatas(DBTableBase[] inTableBases)
		{
			List<TBLINIData> lList = new List<TBLINIData>();

			foreach (TBLINIData lD in inTableBases) lList.Add(lD);

			return lList.ToArray();
		}
		private static TBLINIData doGetTBLINIData(DBTableBase[] inTableBases)
		{
			// Zero rows and more than one row both yield null; the Refresh methods treat null as
			// not found.
			if (inTableBases.Length == 1) return (TBLINIData)inTableBases[0];
			return null;
		}
		/// <summary>
		/// Factory handed to GetTBL that builds one object per reader row.
		/// </summary>
		private static TBLINIData Creator(DBReaderBase inReader)
		{
			return new TBLINIData(inReader);
		}

		#endregion
    }
}
