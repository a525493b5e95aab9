/*
 * Maps one row of table D01T to private fields and builds the SQL text for inserting, updating and
 * deleting it; these builders go to the base class through SetInterface, together with the clear
 * and recover callbacks. Update and delete match on the key and on the update count saved just
 * before the statement was built, so a row another writer has already changed matches nothing.
 * Each builder first saves the counter and both timestamps so that RecoverMethod can put them
 * back. Records load from a DB reader, from a fresh copy via Refresh, or from a Base64-extension
 * string via EncodedObject, and each load ends with SetValue, while every outgoing path starts
 * with GetValue, empty hooks here for subclasses.
 */
using System;

using lorrevia.com.Bridge;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common {
	public class TBLINIStore_Base:DBTableSQL {
		/// <summary>
		/// Copies of the update count and timestamps taken by each SQL builder before it changes
		/// them; RecoverMethod copies them back.
		/// </summary>
		private int m_RecoverUpCount;
		private UTCDateTime m_RecoverCreateDate;
		private UTCDateTime m_RecoverUpDateDate;

		private string m_INIStoreID;
		private string m_OwnerID;
		private string m_INIStoreCD;
		private string m_INIStoreName;
		private int m_MaxGenCount;
		private string m_CurrentINIDataID;
		private UTCDateTime m_CreateTime;
		private UTCDateTime m_UpdateTime;
		private int m_UpdateCount;

		public TBLINIStore_Base () {
			// Registers the statement builders and callbacks before Clear runs, so they are
			// already in place when it does.
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();
		}

		public TBLINIStore_Base (DBReaderBase inReader):base(inReader) {
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();
			// Reader values overwrite the defaults from Clear, including the GUID it generated.
			SetRecord(inReader);
		}

		protected virtual void ClearRecord () {
			// A new record gets a fresh GUID as its key, whereas TBLMemoStore leaves its key
			// empty.
			m_INIStoreID = GUID.GetGUID();
			m_OwnerID = String.Empty;
			m_INIStoreCD = String.Empty;
			m_INIStoreName = String.Empty;
			m_MaxGenCount = 0;
			m_CurrentINIDataID = String.Empty;
			// Placeholder times; InsertSQL replaces both with the current time.
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			ClearValue();
		}

		/// <summary>
		/// Saves the old state, then stamps CreateTime with now and copies it into UpdateTime so
		/// both columns hold the same instant; UpdateCount is not incremented, so a record fresh
		/// from Clear is inserted with count 0.
		/// </summary>
		protected virtual string InsertSQL () {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
			// INIStoreName alone goes through Base64-extension encoding; SetRecord decodes it with
			// GetDBBase64ExtensionString, so both sides must change together.
			return
				"INSERT INTO D01T (" +
					"D01000" + "," +
					"D01001" + "," +
					"D01101" + "," +
					"D01201" + "," +
					"D01301" + "," +
					"D01302" + "," +
					"D01901" + "," +
					"D01902" + "," +
					"D01903" +
				") VALUES (" +
					DBTableSQLBase.SetDBString(m_INIStoreID) + "," +
					DBTableSQLBase.SetDBString(m_OwnerID) + "," +
					DBTableSQLBase.SetDBString(m_INIStoreCD) + "," +
					DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_INIStoreName) + "," +
					DBTableSQLBase.SetDBInt(m_MaxGenCount) + "," +
					DBTableSQLBase.SetDBString(m_CurrentINIDataID) + "," +
					DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
					DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
					DBTableSQLBase.SetDBInt(m_UpdateCount) +
				")";
		}

		/// <summary>
		/// Optimistic check, traced: a record read with count 3 saves 3, bumps to 4, and emits SET
		/// D01903=4 WHERE D01903=3; if another writer already moved the row to 4, nothing matches.
		/// CreateTime is written back unchanged.
		/// </summary>
		protected virtual string UpdateSQL () {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			return
				"UPDATE D01T SET " +
					"D01001" + "=" + DBTableSQLBase.SetDBString(m_OwnerID) + "," +
					"D01101" + "=" + DBTableSQLBase.SetDBString(m_INIStoreCD) + "," +
					"D01201" + "=" + DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_INIStoreName) + "," +
					"D01301" + "=" + DBTableSQLBase.SetDBInt(m_MaxGenCount) + "," +
					"D01302" + "=" + DBTableSQLBase.SetDBString(m_CurrentINIDataID) + "," +
					"D01901" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
					"D01902" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
					"D01903" + "=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
				" WHERE " + "D01000" + " = " + DBTableSQLBase.SetDBString(m_INIStoreID) +
				" AND " + "D01903" + " = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// The delete matches on the saved old count; the increment only shows if the object is
		/// reused or recovered afterwards.
		/// </summary>
		protected virtual string DeleteSQL () {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			m_UpdateCount++;
			return "DELETE FROM D01T" + " " +
				" WHERE " + "D01000" + " = " + DBTableSQLBase.SetDBString(m_INIStoreID) +
				" AND " + "D01903" + " = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// Column names must match those in InsertSQL and UpdateSQL; D01201 is decoded from Base64
		/// extension.
		/// </summary>
		protected virtual void SetRecord (DBReaderBase inReader) {
			m_INIStoreID = inReader.GetDBString("D01000");
			m_OwnerID = inReader.GetDBString("D01001");
			m_INIStoreCD = inReader.GetDBString("D01101");
			m_INIStoreName = inReader.GetDBBase64ExtensionString("D01201");
			m_MaxGenCount = inReader.GetDBInt("D01301");
			m_CurrentINIDataID = inReader.GetDBString("D01302");
			m_CreateTime = inReader.GetDBUTCDateTime("D01901");
			m_UpdateTime = inReader.GetDBUTCDateTime("D01902");
			m_UpdateCount = inReader.GetDBInt("D01903");
			SetValue();
		}

		protected virtual void SetValue () {
		}

		protected virtual void GetValue () {
		}

		protected virtual void ClearValue () {
		}

		/// <summary>
		/// Restores only the counter and both timestamps, as fresh UTCDateTime copies; data fields
		/// keep whatever the failed builder left.
		/// </summary>
		protected virtual void RecoverMethod () {
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		/// <summary>
		/// Reloads by INIStoreID and throws UserException when the row no longer exists; the object
		/// is left unchanged in that case.
		/// </summary>
		public virtual void Refresh (DBConnectionBase inConnection) {
			TBLINIStore wTBLINIStore = TBLINIStore.GetTBLINIStore(m_INIStoreID, inConnection);
			if (wTBLINIStore == null) {
				throw new UserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(wTBLINIStore);
		}

		/// <summary>
		/// Copies every field from the freshly read record, then lets subclasses rebuild derived
		/// values via SetValue.
		/// </summary>
		private void SetRefresh (TBLINIStore inTBLINIStore) {
			m_INIStoreID = inTBLINIStore.INIStoreID;
			m_OwnerID = inTBLINIStore.OwnerID;
			m_INIStoreCD = inTBLINIStore.INIStoreCD;
			m_INIStoreName = inTBLINIStore.INIStoreName;
			m_MaxGenCount = inTBLINIStore.MaxGenCount;
			m_CurrentINIDataID = inTBLINIStore.CurrentINIDataID;
			m_CreateTime = inTBLINIStore.CreateTime;
			m_UpdateTime = inTBLINIStore.UpdateTime;
			m_UpdateCount = inTBLINIStore.UpdateCount;
			SetValue();
		}

		/// <summary>
		/// Builds from an encoded string instead of a reader; the default base constructor runs.
		/// </summary>
		public TBLINIStore_Base (string inEncodedObject) {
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
		/// Nine slots in fixed order; SetRecord reads the same indices, so adding a field means
		/// changing both. The name is Base64-extension converted inside the container and
		/// timestamps keep milliseconds.
		/// </summary>
		private string GetRecord () {
			GetValue();
			BSTRX wBSTRX = new BSTRX(9);
			wBSTRX[0] = m_INIStoreID;
			wBSTRX[1] = m_OwnerID;
			wBSTRX[2] = m_INIStoreCD;
			wBSTRX[3] = ConvertMethod.String2Base64Extension(m_INIStoreName);
			wBSTRX[4] = m_MaxGenCount.ToString();
			wBSTRX[5] = m_CurrentINIDataID;
			wBSTRX[6] = m_CreateTime.SaveDateTimeWithMillisec;
			wBSTRX[7] = m_UpdateTime.SaveDateTimeWithMillisec;
			wBSTRX[8] = m_UpdateCount.ToString();
			return wBSTRX.Base64Extension;
		}

		/// <summary>
		/// Int32.Parse throws FormatException if slot 4 or 8 does not hold an integer.
		/// </summary>
		private void SetRecord (string inBase64) {
			BSTRX wBSTRX = new BSTRX(inBase64,BSTRX.StringStyle.Base64Extension);
			m_INIStoreID = wBSTRX[0];
			m_OwnerID = wBSTRX[1];
			m_INIStoreCD = wBSTRX[2];
			m_INIStoreName = ConvertMethod.Base64Extension2String(wBSTRX[3]);
			m_MaxGenCount = Int32.Parse(wBSTRX[4]);
			m_CurrentINIDataID = wBSTRX[5];
			m_CreateTime = new UTCDateTime(wBSTRX[6]);
			m_UpdateTime = new UTCDateTime(wBSTRX[7]);
			m_UpdateCount = Int32.Parse(wBSTRX[8]);
			SetValue();
		}

		/// <summary>
		/// Read-only outside the class: only ClearRecord, the SetRecord overloads and SetRefresh
		/// assign it.
		/// </summary>
		public virtual string INIStoreID {
			get {
				return m_INIStoreID;
			}
		}

		public virtual string OwnerID {
			get {
				return m_OwnerID;
			}
			// Internal setters restrict edits to this assembly; INIStoreName is the only field
			// with a public setter.
			internal set {
				m_OwnerID = value;
			}
		}

		public virtual string INIStoreCD {
			get {
				return m_INIStoreCD;
			}
			internal set {
				m_INIStoreCD = value;
			}
		}

		public virtual string INIStoreName {
			get {
				return m_INIStoreName;
			}
			set {
				m_INIStoreName = value;
			}
		}

		public virtual int MaxGenCount {
			get {
				return m_MaxGenCount;
			}
			internal set {
				m_MaxGenCount = value;
			}
		}

		public virtual string CurrentINIDataID {
			get {
				return m_CurrentINIDataID;
			}
			internal set {
				m_CurrentINIDataID = value;
			}
		}

		/// <summary>
		/// CreateTime, UpdateTime and UpdateCount change only through the SQL builders, the loaders
		/// and RecoverMethod.
		/// </summary>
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
