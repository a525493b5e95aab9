/*
 * Maps one row of table D11T to fields and builds insert, update and delete SQL for the base
 * class, following the same pattern as TBLINIStore_Base: the counter and timestamps are saved
 * before each statement, and update and delete match on the old update count. Unlike that class, a
 * cleared record has an empty key that the caller must set, ExpireTime defaults to
 * UTCDateTime.MaxDateTime, and every data field has a public setter. Refresh comes in four forms:
 * plain or with a locking read, each either throwing or returning false when the row is missing,
 * the check forms also returning false when the stored count differs.
 */
using System;

using lorrevia.com.Bridge;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common {
	public class TBLMemoStore_Base:DBTableSQL {
		/// <summary>
		/// Saved counter and timestamps that RecoverMethod restores.
		/// </summary>
		private int m_RecoverUpCount;
		private UTCDateTime m_RecoverCreateDate;
		private UTCDateTime m_RecoverUpDateDate;

		private string m_MemoID;
		private string m_OwnerID;
		private UseTypeCode m_UseType;
		private UTCDateTime m_ExpireTime;
		private string m_MemoData;
		private UTCDateTime m_CreateTime;
		private UTCDateTime m_UpdateTime;
		private int m_UpdateCount;

		public TBLMemoStore_Base () {
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();
		}

		public TBLMemoStore_Base (DBReaderBase inReader):base(inReader) {
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();
			SetRecord(inReader);
		}

		/// <summary>
		/// MemoID stays empty, so a key must be assigned before InsertSQL; UseType defaults to
		/// DIRMemoStore.
		/// </summary>
		protected virtual void ClearRecord () {
			m_MemoID = String.Empty;
			m_OwnerID = String.Empty;
			m_UseType = UseTypeCode.DIRMemoStore;
			m_ExpireTime = UTCDateTime.MaxDateTime;
			m_MemoData = String.Empty;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			ClearValue();
		}

		/// <summary>
		/// Stamps both timestamps with one instant; UseType is written as an unquoted integer and
		/// MemoData as a plain string, not Base64.
		/// </summary>
		protected virtual string InsertSQL () {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
			return
				"INSERT INTO D11T (" +
					"D11000" + "," +
					"D11001" + "," +
					"D11101" + "," +
					"D11201" + "," +
					"D11301" + "," +
					"D11901" + "," +
					"D11902" + "," +
					"D11903" +
				") VALUES (" +
					DBTableSQLBase.SetDBString(m_MemoID) + "," +
					DBTableSQLBase.SetDBString(m_OwnerID) + "," +
					((int)m_UseType).ToString() + "," +
					DBTableSQLBase.SetDBUTCDateTime(m_ExpireTime) + "," +
					DBTableSQLBase.SetDBString(m_MemoData) + "," +
					DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
					DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
					DBTableSQLBase.SetDBInt(m_UpdateCount) +
				")";
		}

		/// <summary>
		/// Trace: after insert the count is 0, so the first update writes D11903=1 WHERE D11903=0;
		/// a stale copy still holding 0 after that matches no row.
		/// </summary>
		protected virtual string UpdateSQL () {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			return
				"UPDATE D11T SET " +
					"D11001" + "=" + DBTableSQLBase.SetDBString(m_OwnerID) + "," +
					"D11101" + "=" + ((int)m_UseType).ToString() + "," +
					"D11201" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_ExpireTime) + "," +
					"D11301" + "=" + DBTableSQLBase.SetDBString(m_MemoData) + "," +
					"D11901" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
					"D11902" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
					"D11903" + "=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
				" WHERE " + "D11000" + " = " + DBTableSQLBase.SetDBString(m_MemoID) +
				" AND " + "D11903" + " = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// The delete matches on the saved count; the incremented value only matters if the object
		/// is reused or recovered.
		/// </summary>
		protected virtual string DeleteSQL () {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			m_UpdateCount++;
			return "DELETE FROM D11T" + " " +
				" WHERE " + "D11000" + " = " + DBTableSQLBase.SetDBString(m_MemoID) +
				" AND " + "D11903" + " = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// The integer from D11101 is cast to UseTypeCode without checking that it is a defined
		/// member.
		/// </summary>
		protected virtual void SetRecord (DBReaderBase inReader) {
			m_MemoID = inReader.GetDBString("D11000");
			m_OwnerID = inReader.GetDBString("D11001");
			m_UseType = (UseTypeCode)inReader.GetDBInt("D11101");
			m_ExpireTime = inReader.GetDBUTCDateTime("D11201");
			m_MemoData = inReader.GetDBString("D11301");
			m_CreateTime = inReader.GetDBUTCDateTime("D11901");
			m_UpdateTime = inReader.GetDBUTCDateTime("D11902");
			m_UpdateCount = inReader.GetDBInt("D11903");
			SetValue();
		}

		protected virtual void SetValue () {
		}

		protected virtual void GetValue () {
		}

		protected virtual void ClearValue () {
		}

		/// <summary>
		/// Puts back only the counter and timestamps, as fresh copies, leaving data fields as they
		/// are.
		/// </summary>
		protected virtual void RecoverMethod () {
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		/// <summary>
		/// Throws UserException when the memo ID no longer exists; otherwise it overwrites every
		/// field.
		/// </summary>
		public virtual void Refresh (DBConnectionBase inConnection) {
			TBLMemoStore wTBLMemoStore = TBLMemoStore.GetTBLMemoStore(m_MemoID, inConnection);
			if (wTBLMemoStore == null) {
				throw new UserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(wTBLMemoStore);
		}

		/// <summary>
		/// Same as Refresh but reads through GetTBLMemoStoreWithLock, which throws UserException
		/// when no transaction is open.
		/// </summary>
		public virtual void RefreshWithLock(DBConnectionBase inConnection) {
			TBLMemoStore wTBLMemoStore = TBLMemoStore.GetTBLMemoStoreWithLock(m_MemoID, inConnection);
			if (wTBLMemoStore == null) {
				throw new UserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(wTBLMemoStore);
		}

		/// <summary>
		/// Returns false and leaves the object untouched if the row is gone or its count differs;
		/// for example, holding 2 while the database has 3 gives false, and only equal counts
		/// reload.
		/// </summary>
		public virtual bool RefreshWithCheck (DBConnectionBase inConnection) {
			TBLMemoStore wTBLMemoStore = TBLMemoStore.GetTBLMemoStore(m_MemoID, inConnection);
			if (wTBLMemoStore == null) {
				return false;
			}
			if (m_UpdateCount != wTBLMemoStore.UpdateCount) {
				return false;
			}
			SetRefresh(wTBLMemoStore);
			return true;
		}

		/// <summary>
		/// Locking form of RefreshWithCheck; it needs an open transaction.
		/// </summary>
		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection) {
			TBLMemoStore wTBLMemoStore = TBLMemoStore.GetTBLMemoStoreWithLock(m_MemoID, inConnection);
			if (wTBLMemoStore == null) {
				return false;
			}
			if (m_UpdateCount != wTBLMemoStore.UpdateCount) {
				return false;
			}
			SetRefresh(wTBLMemoStore);
			return true;
		}

		/// <summary>
		/// Copies every field, then calls SetValue so subclasses can rebuild derived values.
		/// </summary>
		private void SetRefresh (TBLMemoStore inTBLMemoStore) {
			m_MemoID = inTBLMemoStore.MemoID;
			m_OwnerID = inTBLMemoStore.OwnerID;
			m_UseType = inTBLMemoStore.UseType;
			m_ExpireTime = inTBLMemoStore.ExpireTime;
			m_MemoData = inTBLMemoStore.MemoData;
			m_CreateTime = inTBLMemoStore.CreateTime;
			m_UpdateTime = inTBLMemoStore.UpdateTime;
			m_UpdateCount = inTBLMemoStore.UpdateCount;
			SetValue();
		}

		/// <summary>
		/// Builds from an encoded string via SetRecord instead of a reader.
		/// </summary>
		public TBLMemoStore_Base (string inEncodedObject) {
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();
			SetRecord(inEncodedObject);
		}

		public virtual string EncodedObject {
			get {
				return GetRecord();
			}
			set {
				SetRecord(value);
			}
		}

		/// <summary>
		/// Eight slots whose order must match SetRecord; MemoData goes in raw, and UseType as its
		/// integer value.
		/// </summary>
		private string GetRecord () {
			GetValue();
			BSTRX wBSTRX = new BSTRX(8);
			wBSTRX[0] = m_MemoID;
			wBSTRX[1] = m_OwnerID;
			wBSTRX[2] = Convert.ToString((int)m_UseType);
			wBSTRX[3] = m_ExpireTime.SaveDateTimeWithMillisec;
			wBSTRX[4] = m_MemoData;
			wBSTRX[5] = m_CreateTime.SaveDateTimeWithMillisec;
			wBSTRX[6] = m_UpdateTime.SaveDateTimeWithMillisec;
			wBSTRX[7] = m_UpdateCount.ToString();
			return wBSTRX.Base64Extension;
		}

		/// <summary>
		/// Int32.Parse throws FormatException if slot 2 or 7 is not an integer.
		/// </summary>
		private void SetRecord (string inBase64) {
			BSTRX wBSTRX = new BSTRX(inBase64,BSTRX.StringStyle.Base64Extension);
			m_MemoID = wBSTRX[0];
			m_OwnerID = wBSTRX[1];
			m_UseType = (UseTypeCode)Int32.Parse(wBSTRX[2]);
			m_ExpireTime = new UTCDateTime(wBSTRX[3]);
			m_MemoData = wBSTRX[4];
			m_CreateTime = new UTCDateTime(wBSTRX[5]);
			m_UpdateTime = new UTCDateTime(wBSTRX[6]);
			m_UpdateCount = Int32.Parse(wBSTRX[7]);
			SetValue();
		}

		/// <summary>
		/// The key is publicly settable, so changing it makes later update and delete statements
		/// target that row instead.
		/// </summary>
		public virtual string MemoID {
			get {
				return m_MemoID;
			}
			set {
				m_MemoID = value;
			}
		}

		public virtual string OwnerID {
			get {
				return m_OwnerID;
			}
			set {
				m_OwnerID = value;
			}
		}

		public virtual UseTypeCode UseType {
			get {
				return m_UseType;
			}
			set {
				m_UseType = value;
			}
		}

		public virtual UTCDateTime ExpireTime {
			get {
				return m_ExpireTime;
			}
			set {
				m_ExpireTime = value;
			}
		}

		public virtual string MemoData {
			get {
				return m_MemoData;
			}
			set {
				m_MemoData = value;
			}
		}

		public virtual UTCDateTime CreateTime {
			get {
				return m_CreateTime;
			}
		}

		public virtual UTCDateTime UpdateTime {
			get {
				return m_UpdateTime;
			}
		}

		public virtual int UpdateCount {
			get {
				return m_UpdateCount;
			}
		}
	}
}
