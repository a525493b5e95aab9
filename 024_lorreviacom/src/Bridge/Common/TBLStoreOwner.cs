/*
 * Maps rows of table D00T to objects and builds their INSERT, UPDATE and DELETE statements, which
 * the constructors register with DBTableSQL through SetInterface together with the clear and
 * recover callbacks. Concurrency is optimistic: UPDATE and DELETE match on the update count read
 * earlier (D00903), and each statement builder first snapshots the count and timestamps so
 * RecoverMethod can restore them. Subclasses add fields by overriding SetValue, GetValue and
 * ClearValue, which run after a row is read or refreshed, before SQL is built, and on clear.
 * TBLStoreOwner uses these hooks to keep WebServicePassword inside the Information column, and
 * adds static lookups by query, key or page.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;


namespace lorrevia.com.Bridge.Common
{

	public class TBLStoreOwner : TBLStoreOwner_Base
	{

		#region "Properties"
		private string m_WebServicePassword = String.Empty;

		public string WebServicePassword
		{
			get { return m_WebServicePassword; }
			set { m_WebServicePassword = value; }
		}

		#endregion

		#region "Constructor"

		public TBLStoreOwner() : base()
		{
			// none
		}

		public TBLStoreOwner(DBReaderBase inReader) : base(inReader)
		{
			// none
		}

		#endregion

		#region "Protected Methods"

		protected override void SetValue()
		{
			// Runs after SetRecord or SetRefresh has loaded Information, so the password is read
			// from the current column value.
			base.SetValue();
			// Information holds a one-item BSTRX in Base64Extension form; item 0 is the web
			// service password.
			BSTRX xString = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);
			m_WebServicePassword = xString[0];
		}

		protected override void GetValue()
		{
			BSTRX xString = new BSTRX(1);
			xString[0] = m_WebServicePassword;
			// Replaces the whole Information value. Because InsertSQL, UpdateSQL and DeleteSQL
			// call GetValue first, the statement they build always carries the current password.
			Information = xString.Base64Extension;
			base.GetValue();
		}

		protected override void ClearValue()
		{
			base.ClearValue();
			m_WebServicePassword = String.Empty;
		}

		#endregion

		#region "Static Methods"

		public static TBLStoreOwner[] GetTBLStoreOwners(string inSelect, DBConnectionBase inConnection)
		{
			return doGetTBLStoreOwners(DBTableSQL.GetTBL(inSelect, inConnection, Creator));
		}

		public static TBLStoreOwner[] GetTBLStoreOwners(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLStoreOwners(DBTableSQL.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
		}

		public static TBLStoreOwner GetTBLStoreOwner(string inPrimaryKey, DBConnectionBase inConnection)
		{
			return doGetTBLStoreOwner(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "D00T", "D00000", SetDBString(inPrimaryKey)), inConnection, Creator));
		}

		public static TBLStoreOwner GetTBLStoreOwner(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLStoreOwner(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "D00T", "D00000", SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
		}

		public static TBLStoreOwner GetTBLStoreOwnerWithLock(string inPrimaryKey, DBConnectionBase inConnection)
		{
			// A lock read requires an open transaction; otherwise a UserException is thrown and no
			// query runs.
			if (!inConnection.InTransaction) throw new UserException("Transaction Error");
			return doGetTBLStoreOwner(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "D00T", "D00000", SetDBString(inPrimaryKey)), inConnection, Creator));
		}

		public static TBLStoreOwner GetTBLStoreOwnerWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			if (!inConnection.InTransaction) throw new UserException("Transaction Error");
			return doGetTBLStoreOwner(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "D00T", "D00000", SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
		}

		public static TBLStoreOwner[] GetTBLStoreOwnersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
		{
			return doGetTBLStoreOwners(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
		}

		public static TBLStoreOwner[] GetTBLStoreOwnersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLStoreOwners(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
		}

		private static TBLStoreOwner[] doGetTBLStoreOwners(DBTableBase[] inTableBases)
		{
			List<TBLStoreOwner> callItems = new List<TBLStoreOwner>();
			foreach (TBLStoreOwner callItem in inTableBases)
			{
				callItems.Add(callItem);
			}
			return callItems.ToArray();
		}

		private static TBLStoreOwner doGetTBLStoreOwner(DBTableBase[] inTableBases)
		{
			// Null means either no row or more than one row for the key.
			if (inTableBases.Length == 1)
			{
				return (TBLStoreOwner)inTableBases[0];
			}
			return null;
		}

		private static TBLStoreOwner Creator(DBReaderBase inReader)
		{
			return new TBLStoreOwner(inReader);
		}

        #endregion
    }

	public class TBLStoreOwner_Base : DBTableSQL
	{
		#region "Record"

		private int m_RecoverUpCount;
		private UTCDateTime m_RecoverCreateDate;
		private UTCDateTime m_RecoverUpDateDate;
		private string m_StoreOwnerID = String.Empty;
		private string m_CloudID = String.Empty;
		private string m_CloudCD = String.Empty;
		private string m_OwnerID = String.Empty;
		private string m_OwnerCD = String.Empty;
		private string m_Information = String.Empty;
		private UTCDateTime m_CreateTime;
		private UTCDateTime m_UpdateTime;
		private int m_UpdateCount = 0;

		#region "Constructor"

		public TBLStoreOwner_Base() : base()
		{
			// Registers this class's SQL builders and its clear and recover methods with the base.
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();
		}

		public TBLStoreOwner_Base(DBReaderBase inReader)
			: base(inReader)
		{
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();
			// Reading the row after Clear means the column values overwrite the defaults,
			// including the new GUID.
			SetRecord(inReader);
		}

		#endregion

		#region "Methods"

		protected virtual void ClearRecord()
		{
			// Every cleared record gets a fresh GUID primary key, so a new object can be inserted
			// without being given an ID first.
			m_StoreOwnerID = GUID.GetGUID();
			m_CloudID = String.Empty;
			m_CloudCD = String.Empty;
			m_OwnerID = String.Empty;
			m_OwnerCD = String.Empty;
			m_Information = String.Empty;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			// Lets a subclass reset its own fields after the columns are cleared.
			ClearValue();
		}

		protected virtual string InsertSQL()
		{
			GetValue();
			// Saves count and times before they change, so RecoverMethod can put them back if the
			// statement is not applied.
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			// A new row gets the same instant for both create and update time; the update count is
			// left as is (0 after a clear).
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
			return "INSERT INTO D00T" +
			" (D00000" +
			",D00011" +
			",D00012" +
			",D00021" +
			",D00022" +
			",D00101" +
			",D00901" +
			",D00902" +
			",D00903) VALUES (" +
			SetDBString(m_StoreOwnerID) +
			"," + SetDBString(m_CloudID) +
			"," + SetDBString(m_CloudCD) +
			"," + SetDBString(m_OwnerID) +
			"," + SetDBString(m_OwnerCD) +
			"," + SetDBString(m_Information) +
			"," + SetDBUTCDateTime(m_CreateTime) +
			"," + SetDBUTCDateTime(m_UpdateTime) +
			"," + SetDBInt(m_UpdateCount) + ")";
		}

		protected virtual string UpdateSQL()
		{
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			// Optimistic check: a record loaded with count 3 writes D00903=4 WHERE D00903=3. If
			// another writer already moved the row to 4, no row matches.
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			return "UPDATE D00T" +
			" SET D00011=" + SetDBString(m_CloudID) +
			",D00012=" + SetDBString(m_CloudCD) +
			",D00021=" + SetDBString(m_OwnerID) +
			",D00022=" + SetDBString(m_OwnerCD) +
			",D00101=" + SetDBString(m_Information) +
			",D00901=" + SetDBUTCDateTime(m_CreateTime) +
			",D00902=" + SetDBUTCDateTime(m_UpdateTime) +
			",D00903=" + SetDBInt(m_UpdateCount) +
			" WHERE D00000 = " + SetDBString(m_StoreOwnerID) +
			" AND D00903 = " + SetDBInt(m_RecoverUpCount);
		}

		protected virtual string DeleteSQL()
		{
			GetValue();
			// Delete matches on the same previous count, so a row changed since it was loaded is
			// not removed. The in-memory count still goes up, like after an update.
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			m_UpdateCount++;
			return "DELETE FROM D00T " +
			" WHERE D00000 = " + SetDBString(m_StoreOwnerID) +
			" AND D00903 = " + SetDBInt(m_RecoverUpCount);
		}

		protected virtual void SetRecord(DBReaderBase inReader)
		{
			m_StoreOwnerID = inReader.GetDBString("D00000");
			m_CloudID = inReader.GetDBString("D00011");
			m_CloudCD = inReader.GetDBString("D00012");
			m_OwnerID = inReader.GetDBString("D00021");
			m_OwnerCD = inReader.GetDBString("D00022");
			m_Information = inReader.GetDBString("D00101");
			m_CreateTime = inReader.GetDBUTCDateTime("D00901");
			m_UpdateTime = inReader.GetDBUTCDateTime("D00902");
			m_UpdateCount = inReader.GetDBInt("D00903");
			// Called last so the subclass decodes Information only after every column is loaded.
			SetValue();
		}

		protected virtual void SetValue()
		{
			// none
		}

		protected virtual void GetValue()
		{
			// none
		}

		protected virtual void ClearValue()
		{
			// none
		}

		protected virtual void RecoverMethod()
		{
			// Rolls back the counter and timestamps changed by the last SQL builder, using the
			// snapshot it took.
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		public virtual void Refresh(DBConnectionBase inConnection)
		{
			TBLStoreOwner xTBLStoreOwner = TBLStoreOwner.GetTBLStoreOwner(m_StoreOwnerID, inConnection);
			// Reloads by primary key and overwrites this object; a row that has been deleted
			// raises a UserException.
			if (xTBLStoreOwner == null) throw new UserException("Refresh Error -- Data Not Found");
			SetRefresh(xTBLStoreOwner);
		}

		public virtual void RefreshWithLock(DBConnectionBase inConnection)
		{
			TBLStoreOwner xTBLStoreOwner = TBLStoreOwner.GetTBLStoreOwnerWithLock(m_StoreOwnerID, inConnection);
			if (xTBLStoreOwner == null) throw new UserException("Refresh Error -- Data Not Found");
			SetRefresh(xTBLStoreOwner);
		}

		public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
		{
			TBLStoreOwner xTBLStoreOwner = TBLStoreOwner.GetTBLStoreOwner(m_StoreOwnerID, inConnection);
			if (xTBLStoreOwner == null) return false;
			// Returns false and leaves this object unchanged if the row is gone or its count
			// differs, meaning another writer changed it after this copy was read.
			if (m_UpdateCount != xTBLStoreOwner.UpdateCount) return false;
			SetRefresh(xTBLStoreOwner);
			return true;
		}

		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
		{
			TBLStoreOwner xTBLStoreOwner = TBLStoreOwner.GetTBLStoreOwnerWithLock(m_StoreOwnerID, inConnection);
			if (xTBLStoreOwner == null) return false;
			if (m_UpdateCount != xTBLStoreOwner.UpdateCount) return false;
			SetRefresh(xTBLStoreOwner);
			return true;
		}

		/// <summary>
		/// Copies every column from a freshly read record, then runs SetValue again so this
		/// object's subclass fields match the new Information.
		/// </summary>
		private void SetRefresh(TBLStoreOwner inTBLStoreOwner)
		{
			m_StoreOwnerID = inTBLStoreOwner.StoreOwnerID;
			m_CloudID = inTBLStoreOwner.CloudID;
			m_CloudCD = inTBLStoreOwner.CloudCD;
			m_OwnerID = inTBLStoreOwner.OwnerID;
			m_OwnerCD = inTBLStoreOwner.OwnerCD;
			m_Information = inTBLStoreOwner.Information;
			m_CreateTime = inTBLStoreOwner.CreateTime;
			m_UpdateTime = inTBLStoreOwner.UpdateTime;
			m_UpdateCount = inTBLStoreOwner.UpdateCount;
			SetValue();
		}

		#endregion

		#endregion

		#region "Properties"

		/// <summary>
		/// Read-only: the key changes only in ClearRecord, SetRecord and SetRefresh.
		/// </summary>
		public virtual string StoreOwnerID
		{
			get { return m_StoreOwnerID; }
		}

		public string CloudID
		{
			get { return m_CloudID; }
			set { m_CloudID = value; }
		}

		public string CloudCD
		{
			get { return m_CloudCD; }
			set { m_CloudCD = value; }
		}

		public string OwnerID
		{
			get { return m_OwnerID; }
			set { m_OwnerID = value; }
		}

		public string OwnerCD
		{
			get { return m_OwnerCD; }
			set { m_OwnerCD = value; }
		}

		/// <summary>
		/// Protected, because subclasses own its format through GetValue and SetValue.
		/// </summary>
		protected virtual string Information
		{
			get { return m_Information; }
			set { m_Information = value; }
		}

		public virtual UTCDateTime CreateTime
		{
			get { return m_CreateTime; }
		}

		public virtual UTCDateTime UpdateTime
		{
			get { return m_UpdateTime; }
		}

		/// <summary>
		/// Read-only: it changes only through the SQL builders, RecoverMethod, or a reload from the
		/// database.
		/// </summary>
		public virtual int UpdateCount
		{
			get { return m_UpdateCount; }
		}

		#endregion

	}

}
