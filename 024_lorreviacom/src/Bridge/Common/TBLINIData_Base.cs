/*
 * Holds the fields of one D02T row and builds its INSERT, UPDATE and DELETE SQL, registering those
 * builders plus clear and recover callbacks with the DBTableSQL base through SetInterface in each
 * constructor. Optimistic concurrency rests on m_UpdateCount (column D02903): update and delete
 * only match a row whose stored count equals the one read earlier, and update writes it
 * incremented. Before each SQL build the count and timestamps are copied into the m_Recover fields
 * so RecoverMethod can restore them. Rows also serialize to and from an eight-slot BSTRX string
 * via EncodedObject, and empty SetValue/GetValue/ClearValue hooks let subclasses sync extra state.
 */
using System;
using System.Data.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
	public class TBLINIData_Base : DBTableSQL
	{
		/// <summary>
		/// Count snapshot taken in every SQL builder; update and delete also use it as the D02903
		/// value their WHERE must match.
		/// </summary>
		private int m_RecoverUpCount; //àÉâéÇ∑ÇÈsqlópçXêVâÒêîä«óùïœêî
		/// <summary>
		/// Create time as it stood before the last SQL build; RecoverMethod copies it back.
		/// </summary>
		private UTCDateTime m_RecoverCreateDate; //àÉâéÇ∑ÇÈçÏê¨ì˙ä«óùïœêî
		private UTCDateTime m_RecoverUpDateDate; //àÉâéÇ∑ÇÈçXêVì˙ä«óùïœêî
		private string m_INIDataID; // INIÉtÉ@ÉCÉãêÿì‡óeÅiGUIDÅj
		private string m_INIStoreID; // INIÉtÉ@ÉCÉãä«óùê›íËÅiGUIDÅj
		private string m_GenCD; // óöëÊÅiUTCÅj
		private string m_INIData; // INIÉtÉ@ÉCÉãÇÃì‡óe
		private UTCDateTime m_DeployedTime; // ì`ê›ì˙Ç∆éûçè
		private UTCDateTime m_CreateTime; // çÏê¨ì˙Ç∆éûçè
		private UTCDateTime m_UpdateTime; // çXêVì˙Ç∆éûçè
		/// <summary>
		/// Row version stored in D02903; starts at 0 after ClearRecord.
		/// </summary>
		private int m_UpdateCount;
		public TBLINIData_Base()
		{
			// The same five-callback registration appears in all three constructors, so any new
			// constructor must repeat it.
			SetInterface(new DBCallBackDelegate(InsertSQL)
					   , new DBCallBackDelegate(UpdateSQL)
					   , new DBCallBackDelegate(DeleteSQL)
					   , new ClearCallBackDelegate(ClearRecord)
					   , new RecoverCallBackDelegate(RecoverMethod));
			Clear();
		}

		public TBLINIData_Base(DBReaderBase inReader) : base(inReader)
		{
			SetInterface(new DBCallBackDelegate(InsertSQL)
					   , new DBCallBackDelegate(UpdateSQL)
					   , new DBCallBackDelegate(DeleteSQL)
					   , new ClearCallBackDelegate(ClearRecord)
					   , new RecoverCallBackDelegate(RecoverMethod));
			Clear();
			// Reader values are loaded after clearing, so every column SetRecord reads replaces
			// the cleared default.
			SetRecord(inReader);
		}
		protected virtual void ClearRecord()
		{
			// Each cleared record gets a fresh GUID key, so a new object inserts as a new row
			// rather than touching an existing one.
			m_INIDataID = GUID.GetGUID();
			m_INIStoreID = string.Empty;
			m_GenCD = string.Empty;
			m_INIData = string.Empty;
			m_DeployedTime = UTCDateTime.InitialDateTime;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;

			ClearValue();
		}
		protected virtual string InsertSQL()
		{
			GetValue();

			// Snapshot before changing the timestamps so RecoverMethod can put the previous values
			// back.
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			m_CreateTime = UTCDateTime.NowDateTime;
			// UpdateTime gets its own UTCDateTime built from the same instant, so both times start
			// equal.
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);

			// D02201 is always written empty; the content goes to D02301 as a Base64-extension
			// string, and UPDATE does the same.
			return "INSERT INTO D02T (D02000,D02001,D02101,D02201,D02202,D02301,D02901,D02902,D02903) VALUES ("
					+ SetDBString(m_INIDataID)
			+ "," + SetDBString(m_INIStoreID)
			+ "," + SetDBString(m_GenCD)
			+ "," + SetDBString(string.Empty)
			+ "," + SetDBUTCDateTime(m_DeployedTime)
			+ "," + SetDBBase64ExtensionString(m_INIData)
			+ "," + SetDBUTCDateTime(m_CreateTime)
			+ "," + SetDBUTCDateTime(m_UpdateTime)
			+ "," + SetDBInt(m_UpdateCount)
			+ ")";
		}
		protected virtual string UpdateSQL()
		{
			GetValue();

			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// Incrementing before building means the row is written with count+1 while WHERE
			// matches the old count: loaded with 3, SQL is SET D02903=4 WHERE D02903=3, so a row
			// another writer already moved to 4 is not matched.
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;

			return "UPDATE D02T SET D02001=" + SetDBString(m_INIStoreID)
					 + ",D02101=" + SetDBString(m_GenCD)
					 + ",D02201=" + SetDBString(string.Empty)
					 + ",D02202=" + SetDBUTCDateTime(m_DeployedTime)
					 + ",D02301=" + SetDBBase64ExtensionString(m_INIData)
					 + ",D02901=" + SetDBUTCDateTime(m_CreateTime)
					 + ",D02902=" + SetDBUTCDateTime(m_UpdateTime)
					 + ",D02903=" + SetDBInt(m_UpdateCount)
					+ " WHERE D02000 = " + SetDBString(m_INIDataID)
					+ " AND D02903 = " + SetDBInt(m_RecoverUpCount);
		}
		protected virtual string DeleteSQL()
		{
			GetValue();

			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// The in-memory count is bumped even for delete; the WHERE still uses the snapshot.
			m_UpdateCount++;

			return "DELETE FROM D02T " 
					+ " WHERE D02000 = " + SetDBString(m_INIDataID)
					+ " AND D02903 = " + SetDBInt(m_RecoverUpCount);
		}
		protected virtual void SetRecord(DBReaderBase inReader)
		{
			m_INIDataID = inReader.GetDBString("D02000");
			m_INIStoreID = inReader.GetDBString("D02001");
			m_GenCD = inReader.GetDBString("D02101");
			m_DeployedTime = inReader.GetDBUTCDateTime("D02202");
			// Prefers D02301; if it is null or empty, content is read from D02201, which these
			// builders themselves always write empty.
			m_INIData = inReader.GetDBBase64ExtensionString_Null("D02301", null);
			if (string.IsNullOrEmpty(m_INIData)) m_INIData = inReader.GetDBBase64ExtensionString("D02201");
			m_CreateTime = inReader.GetDBUTCDateTime("D02901");
			m_UpdateTime = inReader.GetDBUTCDateTime("D02902");
			m_UpdateCount = inReader.GetDBInt("D02903");

			// Subclass hook runs after all columns are loaded.
			SetValue();
		}
		protected virtual void SetValue()
		{ }
		protected virtual void GetValue()
		{ }
		protected virtual void ClearValue()
		{ }
		protected virtual void RecoverMethod()
		{
			// Restores only the three snapshotted values; the other fields keep whatever they
			// hold.
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}
		/// <summary>
		/// Reloads by key and throws when the row no longer exists.
		/// </summary>
		public virtual void Refresh(DBConnectionBase inConnection)
		{
			TBLINIData lTBLINIData;
			lTBLINIData = TBLINIData.GetTBLINIData(m_INIDataID, inConnection);
			if (lTBLINIData == null) throw new UserException("Refresh Error -- Data Not Found");

			SetRefresh(lTBLINIData);
		}
		public virtual void RefreshWithLock(DBConnectionBase inConnection)
		{
			TBLINIData lTBLINIData;
			lTBLINIData = TBLINIData.GetTBLINIDataWithLock(m_INIDataID, inConnection);
			if (lTBLINIData == null) throw new UserException("Refresh Error -- Data Not Found");

			SetRefresh(lTBLINIData);
		}
		/// <summary>
		/// Returns false without changing any field when the row is gone or its stored count
		/// differs: local count 2, stored 3 gives false.
		/// </summary>
		public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
		{
			TBLINIData lTBLINIData;
			lTBLINIData = TBLINIData.GetTBLINIData(m_INIDataID, inConnection);
			if (lTBLINIData == null) return false;
			if (m_UpdateCount != lTBLINIData.UpdateCount) return false;
			SetRefresh(lTBLINIData);
			return true;
		}
		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
		{
			TBLINIData lTBLINIData;
			lTBLINIData = TBLINIData.GetTBLINIDataWithLock(m_INIDataID, inConnection);
			if (lTBLINIData == null) return false;
			if (m_UpdateCount != lTBLINIData.UpdateCount) return false;
			SetRefresh(lTBLINIData);
			return true;
		}
		/// <summary>
		/// Copies all eight persisted fields, then runs SetValue as a load from the reader does.
		/// </summary>
		private void SetRefresh(TBLINIData inTBLINIData)
		{
			m_INIDataID = inTBLINIData.INIDataID;
			m_INIStoreID = inTBLINIData.INIStoreID;
			m_GenCD = inTBLINIData.GenCD;
			m_INIData = inTBLINIData.INIData;
			m_DeployedTime = inTBLINIData.DeployedTime;
			m_CreateTime = inTBLINIData.CreateTime;
			m_UpdateTime = inTBLINIData.UpdateTime;
			m_UpdateCount = inTBLINIData.UpdateCount;

			SetValue();
		}
		public  TBLINIData_Base(string inEncodedObject)
		{
			SetInterface(new DBCallBackDelegate(InsertSQL)
					   , new DBCallBackDelegate(UpdateSQL)
					   , new DBCallBackDelegate(DeleteSQL)
					   , new ClearCallBackDelegate(ClearRecord)
					   , new RecoverCallBackDelegate(RecoverMethod));
			Clear();
			SetRecord(inEncodedObject);
		}
		public virtual string EncodedObject
		{
			get { return GetRecord(); }
			set { SetRecord(value); }
		}
		/// <summary>
		/// Slot order here must match SetRecord(string) at indexes 0 to 7; the INIData slot is
		/// Base64-extension encoded on its own before the whole BSTRX is encoded.
		/// </summary>
		private string GetRecord()
		{
			GetValue();

			BSTRX lBstr = new BSTRX(8);
			lBstr[0] = m_INIDataID;
			lBstr[1] = m_INIStoreID;
			lBstr[2] = m_GenCD;
			lBstr[3] = ConvertMethod.String2Base64Extension(m_INIData);
			lBstr[4] = m_DeployedTime.SaveDateTimeWithMillisec;
			lBstr[5] = m_CreateTime.SaveDateTimeWithMillisec;
			lBstr[6] = m_UpdateTime.SaveDateTimeWithMillisec;
			lBstr[7] = m_UpdateCount.ToString();
			return lBstr.Base64Extension;
		}
		private void SetRecord(string inBase64)
		{
			BSTRX lBstr = new BSTRX(inBase64,BSTRX.StringStyle.Base64Extension);

			m_INIDataID = lBstr[0];
			m_INIStoreID = lBstr[1];
			m_GenCD = lBstr[2];
			m_INIData = ConvertMethod.Base64Extension2String(lBstr[3]);
			m_DeployedTime = new UTCDateTime(lBstr[4]);
			m_CreateTime = new UTCDateTime(lBstr[5]);
			m_UpdateTime = new UTCDateTime(lBstr[6]);
			// int.Parse throws FormatException if slot 7 is not a number.
			m_UpdateCount = int.Parse(lBstr[7]);

			SetValue();
		}
	public virtual string INIDataID
		{
			get { return m_INIDataID; }
		}
	public virtual string INIStoreID
		{
			get { return m_INIStoreID; }
			// Only code in the same assembly can reassign the store link or generation code.
			internal set { m_INIStoreID = value; }
		}
	public virtual string GenCD
		{
			get { return m_GenCD; }
			internal set { m_GenCD = value; }
		}
	public virtual string INIData
		{
			get { return m_INIData; }
			set { m_INIData = value; }
		}
	public virtual UTCDateTime DeployedTime
		{
			get { return m_DeployedTime; }
			set { m_DeployedTime = value; }
		}
	public virtual UTCDateTime CreateTime
		{
			get { return m_CreateTime; }
		}
	public virtual UTCDateTime UpdateTime
		{
			get { return m_UpdateTime; }
		}
#pragma warning disable CS0108, CS0114 // hides inherited member. Use the new keyword if hiding was intended.
        /// <summary>
        /// A base class also declares UpdateCount; this one hides it, so code holding the object as
        /// that base type reads the base member, not m_UpdateCount.
        /// </summary>
        public virtual int UpdateCount
		{
			get { return m_UpdateCount; }
		}
#pragma warning restore CS0108, CS0114 // hides inherited member. Use the new keyword if hiding was intended.
    }

}
