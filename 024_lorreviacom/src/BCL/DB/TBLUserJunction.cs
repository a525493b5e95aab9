/*
 * Maps rows of table U21T, which link an owner ID to a user ID, to TBLUserJunction objects, and
 * builds the SQL text that inserts, updates and deletes them. The static Get methods run a select
 * through DBTableSQLBase.GetTBL, which builds each row with Creator and the reader constructor.
 * SetRecord then loads columns U21000 to U21903 into fields. Each SQL builder first saves the
 * update count and both timestamps into the recover fields, and RecoverMethod copies those back.
 * U21903 acts as a version counter: updates and deletes match a row only when its stored count
 * equals the one last read.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
	public class TBLUserJunction : TBLUserJunction_Base {

		public TBLUserJunction() {
		}

		public TBLUserJunction(DBReaderBase inReader) : base(inReader) {
		}

		public TBLUserJunction(string inEncodedObject) : base(inEncodedObject) {
		}

		/// <summary>
		/// Casts every row the select returns; a select that matches nothing gives an empty array,
		/// not null.
		/// </summary>
		public static TBLUserJunction [] GetTBLUserJunctions(string inSelect, DBConnectionBase inConnection) {
			return (doGetTBLUserJunctions(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator)));
		}

		public static TBLUserJunction [] GetTBLUserJunctions(string inSelect, DBConnectionBase inConnection, int inCommandTimeout) {
			return (doGetTBLUserJunctions(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout)));
		}

		/// <summary>
		/// Formats c_UniqueSelect with the table, the key column and the key passed through
		/// SetDBString; returns null unless exactly one row comes back.
		/// </summary>
		public static TBLUserJunction GetTBLUserJunction(string inPrimaryKey, DBConnectionBase inConnection) {
			return (doGetTBLUserJunction(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U21T", "U21000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator)));
		}

		public static TBLUserJunction GetTBLUserJunction(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout) {
			return (doGetTBLUserJunction(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U21T", "U21000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout)));
		}

		/// <summary>
		/// The locking select is allowed only inside a transaction on inConnection; otherwise
		/// DBUserException is thrown before any query runs.
		/// </summary>
		public static TBLUserJunction GetTBLUserJunctionWithLock(string inPrimaryKey, DBConnectionBase inConnection) {
			if (!(inConnection.InTransaction)) {
				throw new DBUserException("Transaction Error");
			}
			return (doGetTBLUserJunction(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U21T", "U21000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator)));
		}

		public static TBLUserJunction GetTBLUserJunctionWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout) {
			if (!(inConnection.InTransaction)) {
				throw new DBUserException("Transaction Error");
			}
			return (doGetTBLUserJunction(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U21T", "U21000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout)));
		}

		/// <summary>
		/// inRowNumber and inOffset go straight to GetTBL to select one page of the rows from
		/// inSelect.
		/// </summary>
		public static TBLUserJunction [] GetTBLUserJunctionsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection) {
			return (doGetTBLUserJunctions(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator)));
		}

		public static TBLUserJunction [] GetTBLUserJunctionsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout) {
			return (doGetTBLUserJunctions(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout)));
		}

		/// <summary>
		/// Each element is cast directly, so every row must have been built by Creator as a
		/// TBLUserJunction; any other type throws InvalidCastException.
		/// </summary>
		private static TBLUserJunction [] doGetTBLUserJunctions(DBTableBase [] inTableBases) {
			List<TBLUserJunction> l_list = new List<TBLUserJunction>();
			foreach (DBTableBase l_tableBase in inTableBases) {
				l_list.Add((TBLUserJunction)l_tableBase);
			}
			return (l_list.ToArray());
		}

		/// <summary>
		/// Zero rows and more than one row both give null, so callers cannot tell a missing key
		/// from a duplicate.
		/// </summary>
		private static TBLUserJunction doGetTBLUserJunction(DBTableBase [] inTableBases) {
			if (inTableBases.Length == 1) {
				return ((TBLUserJunction)inTableBases[0]);
			} else {
				return (null);
			}
		}


		/// <summary>
		/// Passed to GetTBL as the factory that turns each reader row into an object.
		/// </summary>
		private static TBLUserJunction Creator(DBReaderBase inReader) {
			return (new TBLUserJunction(inReader));
		}
	}

	public class TBLUserJunction_Base : DBTableSQL {
		/// <summary>
		/// Copies of the update count and timestamps taken just before SQL is built, so
		/// RecoverMethod can put them back.
		/// </summary>
		private int m_RecoverUpCount;
		private UTCDateTime m_RecoverCreateDate;
		private UTCDateTime m_RecoverUpDateDate;

		private string m_UserJunctionID;
		private string m_OwnerID;
		private string m_UserID;
		private UTCDateTime m_CreateTime;
		private UTCDateTime m_UpdateTime;
		private int m_UpdateCount;

		/// <summary>
		/// Registers the SQL builders and the clear and recover methods with the base class, then
		/// clears the fields, which gives the new object a fresh GUID key.
		/// </summary>
		public TBLUserJunction_Base() {
			SetInterface(this.InsertSQL, this.UpdateSQL, this.DeleteSQL, this.ClearRecord, this.RecoverMethod);
			Clear();
		}

		/// <summary>
		/// Clears first, then overwrites every column field from the reader row.
		/// </summary>
		public TBLUserJunction_Base(DBReaderBase inReader) : base(inReader){
			SetInterface(this.InsertSQL, this.UpdateSQL, this.DeleteSQL, this.ClearRecord, this.RecoverMethod);
			Clear();
			SetRecord(inReader);
		}

		protected virtual void ClearRecord() {
			// A new GUID is assigned here so a new record has its key before InsertSQL runs; rows
			// read from the database replace it in SetRecord.
			m_UserJunctionID = GUID.GetGUID();
			m_OwnerID = string.Empty;
			m_UserID = string.Empty;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			// Hook for subclass fields, run after the mapped fields are reset.
			ClearValue();
		}

		/// <summary>
		/// Saves the recover values, then stamps CreateTime and UpdateTime with the same current
		/// time; UpdateCount is written as it stands, which is 0 for a freshly cleared record.
		/// </summary>
		protected virtual string InsertSQL() {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
			return (string.Format("INSERT INTO U21T (U21000,U21001,U21002,U21901,U21902,U21903) VALUES ("
								 + "{0},{1},{2},{3},{4},{5}"
								 + ")"
								, SetDBString(m_UserJunctionID), SetDBString(m_OwnerID), SetDBString(m_UserID), SetDBUTCDateTime(m_CreateTime), SetDBUTCDateTime(m_UpdateTime), SetDBInt(m_UpdateCount)
						));
		}

		/// <summary>
		/// Builds an optimistic-lock update. With UpdateCount 3 in memory, the SQL sets U21903 = 4
		/// WHERE U21903 = 3, so if another writer has already moved the row to 4, no row matches.
		/// The in-memory count and UpdateTime change before the SQL runs, and RecoverMethod
		/// restores them from the values saved here.
		/// </summary>
		protected virtual string UpdateSQL() {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			return (string.Format("UPDATE U21T SET "
								 + "U21001={0},U21002={1},U21901={2},U21902={3},U21903={4}"
								 + " WHERE U21000 = {5} AND U21903 = {6}"
								, SetDBString(m_OwnerID), SetDBString(m_UserID), SetDBUTCDateTime(m_CreateTime), SetDBUTCDateTime(m_UpdateTime), SetDBInt(m_UpdateCount), SetDBString(m_UserJunctionID), SetDBInt(m_RecoverUpCount)
						));
		}

		/// <summary>
		/// Bumps the in-memory count as an update does, but the WHERE clause uses the saved count
		/// from before the increment, so the delete matches only the row version last read.
		/// </summary>
		protected virtual string DeleteSQL() {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			m_UpdateCount++;

			return (string.Format("DELETE FROM U21T " + " WHERE U21000 = {0} AND U21903 = {1}", SetDBString(m_UserJunctionID), SetDBInt(m_RecoverUpCount)));
		}

		/// <summary>
		/// Column names here must match those in InsertSQL and UpdateSQL; SetValue runs last so
		/// subclass code sees the loaded values.
		/// </summary>
		protected virtual void SetRecord(DBReaderBase inReader) {
			m_UserJunctionID = inReader.GetDBString("U21000");
			m_OwnerID = inReader.GetDBString("U21001");
			m_UserID = inReader.GetDBString("U21002");
			m_CreateTime = inReader.GetDBUTCDateTime("U21901");
			m_UpdateTime = inReader.GetDBUTCDateTime("U21902");
			m_UpdateCount = inReader.GetDBInt("U21903");
			SetValue();
		}

		/// <summary>
		/// Hook run after fields are loaded from a reader, a refresh or an encoded string.
		/// </summary>
		protected virtual void SetValue() {
			//User Write Area
		}

		/// <summary>
		/// Hook run before fields are read to build SQL or an encoded string.
		/// </summary>
		protected virtual void GetValue() {
			//User Write Area
		}

		protected virtual void ClearValue() {
			//User Write Area
		}

		/// <summary>
		/// Puts back only the count and the two timestamps saved by the last SQL builder; OwnerID
		/// and UserID are left as they are.
		/// </summary>
		protected virtual void RecoverMethod() {
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		/// <summary>
		/// Reloads the row by key and overwrites every field; throws DBUserException when the row
		/// is gone.
		/// </summary>
		public virtual void Refresh(DBConnectionBase inConnection) {
			TBLUserJunction l_tableBase = TBLUserJunction.GetTBLUserJunction(m_UserJunctionID, inConnection);
			if (l_tableBase == null) {
				throw new DBUserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(l_tableBase);
		}

		public virtual void RefreshWithLock(DBConnectionBase inConnection) {
			TBLUserJunction l_tableBase = TBLUserJunction.GetTBLUserJunctionWithLock(m_UserJunctionID, inConnection);
			if (l_tableBase == null) {
				throw new DBUserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(l_tableBase);
		}

		/// <summary>
		/// Returns false without changing any field when the row is missing or its stored count
		/// differs from this object's, so a stale copy is never overwritten.
		/// </summary>
		public virtual bool RefreshWithCheck(DBConnectionBase inConnection) {
			TBLUserJunction l_tableBase = TBLUserJunction.GetTBLUserJunction(m_UserJunctionID, inConnection);
			if (l_tableBase == null) {
				return (false);
			}
			if (m_UpdateCount != l_tableBase.UpdateCount) {
				return (false);
			}
			SetRefresh(l_tableBase);
			return (true);
		}

		/// <summary>
		/// Same as RefreshWithCheck, but reads with the lock select, which throws unless a
		/// transaction is open.
		/// </summary>
		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection) {
			TBLUserJunction l_tableBase = TBLUserJunction.GetTBLUserJunctionWithLock(m_UserJunctionID, inConnection);
			if (l_tableBase == null) {
				return (false);
			}
			if (m_UpdateCount != l_tableBase.UpdateCount) {
				return (false);
			}
			SetRefresh(l_tableBase);
			return (true);
		}

		/// <summary>
		/// Copies each field from the freshly read object, then runs the SetValue hook.
		/// </summary>
		private void SetRefresh(TBLUserJunction inTBLUserJunction) {
			m_UserJunctionID = inTBLUserJunction.UserJunctionID;
			m_OwnerID = inTBLUserJunction.OwnerID;
			m_UserID = inTBLUserJunction.UserID;
			m_CreateTime = inTBLUserJunction.CreateTime;
			m_UpdateTime = inTBLUserJunction.UpdateTime;
			m_UpdateCount = inTBLUserJunction.UpdateCount;
			SetValue();
		}

		/// <summary>
		/// Rebuilds an object from a string made by EncodedObject; Clear runs first, and the
		/// decoded values then replace the GUID key and defaults.
		/// </summary>
		public TBLUserJunction_Base(string inEncodedObject) {
			SetInterface(this.InsertSQL, this.UpdateSQL, this.DeleteSQL, this.ClearRecord, this.RecoverMethod);
			Clear();
			SetRecord(inEncodedObject);
		}

		public virtual string EncodedObject {
			get { return (GetRecord()); }
			set { SetRecord(value); }
		}

		/// <summary>
		/// Packs the six fields into a six-slot BSTRX in a fixed order; SetRecord reads the same
		/// indexes, so both must change together.
		/// </summary>
		private string GetRecord() {
			GetValue();
			BSTRX l_BSTRX = new BSTRX(6);
			l_BSTRX[0] = m_UserJunctionID;
			l_BSTRX[1] = m_OwnerID;
			l_BSTRX[2] = m_UserID;
			l_BSTRX[3] = m_CreateTime.SaveDateTimeWithMillisec;
			l_BSTRX[4] = m_UpdateTime.SaveDateTimeWithMillisec;
			l_BSTRX[5] = m_UpdateCount.ToString();
			return (l_BSTRX.Base64Extension);
		}

		/// <summary>
		/// int.Parse throws on a non-numeric count slot; the timestamps are parsed by the
		/// UTCDateTime string constructor.
		/// </summary>
		private void SetRecord(string inBase64) {
			BSTRX l_BSTRX = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
			m_UserJunctionID = l_BSTRX[0];
			m_OwnerID = l_BSTRX[1];
			m_UserID = l_BSTRX[2];
			m_CreateTime = new UTCDateTime(l_BSTRX[3]);
			m_UpdateTime = new UTCDateTime(l_BSTRX[4]);
			m_UpdateCount = int.Parse(l_BSTRX[5]);
			SetValue();
		}

		/// <summary>
		/// ジャンクションID
		/// </summary>
		public virtual string UserJunctionID {
			// Read-only to callers; it changes only through ClearRecord, loading, refresh or
			// decoding.
			get { return (m_UserJunctionID); }
		}

		/// <summary>
		/// オーナーID
		/// </summary>
		public virtual string OwnerID {
			get { return (m_OwnerID); }
			set { m_OwnerID = value; }
		}

		/// <summary>
		/// ユーザID
		/// </summary>
		public virtual string UserID {
			get { return (m_UserID); }
			set { m_UserID = value; }
		}

		/// <summary>
		/// 登録日
		/// </summary>
		public virtual UTCDateTime CreateTime {
			get { return (m_CreateTime); }
			set { m_CreateTime = value; }
		}

		/// <summary>
		/// 更新日
		/// </summary>
		public virtual UTCDateTime UpdateTime {
			get { return (m_UpdateTime); }
			set { m_UpdateTime = value; }
		}

		/// <summary>
		/// 排他制御（更新カウント）
		/// </summary>
		public virtual int UpdateCount {
			get { return (m_UpdateCount); }
			set { m_UpdateCount = value; }
		}

	}
}
