/*
 * Maps table B02T to fields for the ID, display name, owner, an Information payload and audit data
 * (create time, update time, update count). It builds the insert, update and delete SQL that the
 * DBTableSQL base runs through the callbacks registered with SetInterface. Each SQL builder first
 * calls GetValue so a derived class can pack its settings into Information, then snapshots the
 * audit fields and moves them forward; RecoverMethod puts the snapshot back. Rows arrive from a
 * reader, from another loaded instance or from a Base64Extension string. Each of these paths ends
 * in SetValue, so derived fields are rebuilt from Information.
 */
using System;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    public class TBLAzureApplication_Base : DBTableSQL
    {
        /// <summary>
        /// Snapshot of the audit fields, taken by each SQL builder before it changes them.
        /// RecoverMethod copies these values back.
        /// </summary>
        private int m_RecoverUpCount;
        private UTCDateTime m_RecoverCreateDate;
        private UTCDateTime m_RecoverUpDateDate;

        private string m_AzureApplicationID;
        private string m_DisplayName;
        private string m_OwnerID;
        
        private string m_Information;
        
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        private int m_UpdateCount;

        /// <summary>
        /// All three constructors register the same five callbacks and then call Clear. The reader
        /// and string constructors then overwrite the fields with loaded values.
        /// </summary>
        public TBLAzureApplication_Base() : base()
        {
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            Clear();
        }
        public TBLAzureApplication_Base(DBReaderBase inReader) : base(inReader)
        {
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            Clear();
            SetRecord(inReader);
        }

        protected virtual void ClearRecord()
        {
            // A new record gets a fresh GUID as its key. Loading from a reader or a string
            // replaces it.
            m_AzureApplicationID = GUID.GetGUID();
            m_DisplayName = string.Empty;
            m_OwnerID = string.Empty;
            
            m_Information = string.Empty;
            
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
            // Lets a derived class reset its own unpacked fields along with Information.
            ClearValue();
        }
        protected virtual string InsertSQL()
        {
            GetValue();
            // Snapshot before any change, so RecoverMethod can return the object to its pre-insert
            // audit values.
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // Insert stamps creation and update with the same current time. UpdateCount is written
            // unchanged, which is 0 for a record set up by ClearRecord.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
            
            // The column list B02000, B02001, B02101, B02801, B02901, B02902, B02903 must line up
            // with the value list. The display name is stored through
            // String2Base64Extension_UTF8_Sort and read back by Base64Extension2String in
            // SetRecord.
            return "INSERT INTO B02T" + 
                " (" + 
                "B02000," + 
                "B02001," + 
                "B02101," + 
                
                "B02801," + 
                
                "B02901," + 
                "B02902," + 
                "B02903)" + 
                " VALUES (" + 
                
                DBTableSQLBase.SetDBString(m_AzureApplicationID) + "," + 
                DBTableSQLBase.SetDBString(ConvertMethod.String2Base64Extension_UTF8_Sort(m_DisplayName)) + "," + 
                DBTableSQLBase.SetDBString(m_OwnerID) + "," + 
                
                DBTableSQLBase.SetDBString(m_Information) + "," + 
                
                DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," + 
                DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," + 
                DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }
        protected virtual string UpdateSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // Update raises the count and the time, while the WHERE clause matches the count as it
            // was before. Example: with UpdateCount 3, the statement writes B02903=4 WHERE
            // B02903=3, so if another writer has already stored 4, no row matches.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return "UPDATE B02T" + 
                " SET " + 
                
                "B02001=" + DBTableSQLBase.SetDBString(ConvertMethod.String2Base64Extension_UTF8_Sort(m_DisplayName)) + "," + 
                "B02101=" + DBTableSQLBase.SetDBString(m_OwnerID) + "," + 
                
                "B02801=" + DBTableSQLBase.SetDBString(m_Information) + "," + 
                
                "B02901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," + 
                "B02902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," + 
                "B02903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + 
                " WHERE " + 
                "B02000 = " + DBTableSQLBase.SetDBString(m_AzureApplicationID) +
                " AND B02903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
            }
        protected virtual string DeleteSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // Delete also raises the in-memory count and filters on the prior count, the same
            // check UpdateSQL makes. RecoverMethod undoes the increase.
            m_UpdateCount++;
            return "DELETE FROM B02T" + " " + 
                " WHERE " + 
                "B02000 = " + DBTableSQLBase.SetDBString(m_AzureApplicationID) +
                " AND B02903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
            }
        
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            // The key is read before SetValue runs at the end. A derived SetValue can depend on
            // it: TBLAzureApplication builds its decoding key from it.
            m_AzureApplicationID = inReader.GetDBString("B02000");
            m_DisplayName = ConvertMethod.Base64Extension2String(inReader.GetDBString("B02001"));
            m_OwnerID = inReader.GetDBString("B02101");
            
            m_Information = inReader.GetDBString("B02801");
            
            m_CreateTime = inReader.GetDBUTCDateTime("B02901");
            m_UpdateTime = inReader.GetDBUTCDateTime("B02902");
            m_UpdateCount = inReader.GetDBInt("B02903");
            SetValue();
        }
        protected virtual void SetValue() { }
        protected virtual void GetValue() { }
        protected virtual void ClearValue() { }
        /// <summary>
        /// Restores the count and both times from the snapshot made by the last SQL builder. The
        /// ID, name, owner and Information stay as they are.
        /// </summary>
        protected virtual void RecoverMethod()
        {
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }

        public virtual void Refresh(DBConnectionBase inConnection)
        {
            // Re-reads this record by its ID without a lock and copies the row over this object. A
            // missing row throws UserException.
            TBLAzureApplication lxTBLAzureApplication = TBLAzureApplication.GetTBLAzureApplication(m_AzureApplicationID, inConnection);
            if (lxTBLAzureApplication == null) throw new UserException("Refresh Error -- Data Not Found");
            SetRefresh(lxTBLAzureApplication);
        }
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            // Works like Refresh but uses the locking lookup, which throws unless the connection
            // is inside a transaction.
            TBLAzureApplication lxTBLAzureApplication = TBLAzureApplication.GetTBLAzureApplicationWithLock(m_AzureApplicationID, inConnection);
            if (lxTBLAzureApplication == null) throw new UserException("Refresh Error -- Data Not Found");
            SetRefresh(lxTBLAzureApplication);
        }
        /// <summary>
        /// Returns false and leaves this object untouched when the row is gone or its UpdateCount
        /// differs from this object's. Fields are copied only when the counts match.
        /// </summary>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            TBLAzureApplication lxTBLAzureApplication = TBLAzureApplication.GetTBLAzureApplication(m_AzureApplicationID, inConnection);
            if (lxTBLAzureApplication == null) return false;
            if (m_UpdateCount != lxTBLAzureApplication.UpdateCount) return false;
            SetRefresh(lxTBLAzureApplication);
            return true;
        }
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            TBLAzureApplication lxTBLAzureApplication = TBLAzureApplication.GetTBLAzureApplicationWithLock(m_AzureApplicationID, inConnection);
            if (lxTBLAzureApplication == null) return false;
            if (m_UpdateCount != lxTBLAzureApplication.UpdateCount) return false;
            SetRefresh(lxTBLAzureApplication);
            return true;
        }

        /// <summary>
        /// Copies every stored field from a freshly loaded instance, then runs SetValue so derived
        /// fields match the copied Information.
        /// </summary>
        private void SetRefresh(TBLAzureApplication inTBLAzureApplication)
        {
            m_AzureApplicationID = inTBLAzureApplication.AzureApplicationID;
            m_DisplayName = inTBLAzureApplication.DisplayName;
            m_OwnerID = inTBLAzureApplication.OwnerID;
            
            m_Information = inTBLAzureApplication.Information;
            m_CreateTime = inTBLAzureApplication.CreateTime;
            m_UpdateTime = inTBLAzureApplication.UpdateTime;
            m_UpdateCount = inTBLAzureApplication.UpdateCount;
            SetValue();
        }

        public TBLAzureApplication_Base(string inEncodedObject)
        {
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            Clear();
            SetRecord(inEncodedObject);
        }
        /// <summary>
        /// Round-trips the whole record, audit fields included, as one string. Reading the property
        /// first packs derived fields through GetValue.
        /// </summary>
        public virtual string EncodedObject { get { return GetRecord();} set {  SetRecord(value); } }

        private string GetRecord()
        {
            GetValue();
            // Seven slots, in the order SetRecord(string) reads them back. The display name is
            // kept as plain text here, unlike in the database column.
            BSTRX lxr = new BSTRX(7);
            lxr[0] = m_AzureApplicationID;
            lxr[1] = m_DisplayName;
            lxr[2] = m_OwnerID;
            
            lxr[3] = m_Information;
            lxr[4] = m_CreateTime.SaveDateTimeWithMillisec;
            lxr[5] = m_UpdateTime.SaveDateTimeWithMillisec;
            lxr[6] = m_UpdateCount.ToString();
            return lxr.Base64Extension;
        }
        private void SetRecord(string inBase64)
        {
            BSTRX lxr = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
            m_AzureApplicationID = lxr[0];
            m_DisplayName = lxr[1];
            m_OwnerID = lxr[2];
            
            m_Information = lxr[3];
            m_CreateTime = new UTCDateTime(lxr[4]);
            m_UpdateTime = new UTCDateTime(lxr[5]);
            // int.Parse throws on a non-numeric slot 6, so a malformed string fails here instead
            // of leaving an unset count.
            m_UpdateCount = int.Parse(lxr[6]);
            SetValue();
        }
        
        /// <summary>
        /// Read-only from outside. The key is set only by ClearRecord, a loaded row, a refresh or a
        /// decoded string.
        /// </summary>
        public virtual string AzureApplicationID { get { return m_AzureApplicationID; } }
        public virtual string DisplayName { get { return m_DisplayName; } set { m_DisplayName = value; } }
        public virtual string OwnerID { get { return m_OwnerID; } set { m_OwnerID = value; } }
        
        /// <summary>
        /// Protected, so only this class and its subclasses touch the packed payload.
        /// TBLAzureApplication writes it in GetValue and reads it in SetValue.
        /// </summary>
        protected virtual string Information { get { return m_Information; } set { m_Information = value; } }
        public virtual UTCDateTime CreateTime { get { return m_CreateTime; } }
        public virtual UTCDateTime UpdateTime { get { return m_UpdateTime; } }
        public virtual int UpdateCount { get { return m_UpdateCount; } }
    }
}
