using System;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// Represents the lock information for owner application (TBLOwnerApp_Base)
    /// </summary>
    public class TBLOwnerApp_Base : lorrevia.com.Bridge.DB.DBTableSQL
    {
        private int m_RecoverUpCount;
        private lorrevia.com.Bridge.Common.UTCDateTime m_RecoverCreateDate;
        private lorrevia.com.Bridge.Common.UTCDateTime m_RecoverUpDateDate;
        private string m_OwnerAppID;
        private string m_OwnerID;
        private AppTypeCode m_AppType;
        private string m_AppOwnerID;
        private string m_AppOwnerCD;
        private lorrevia.com.Bridge.Common.UTCDateTime m_AppStartTime;
        private lorrevia.com.Bridge.Common.UTCDateTime m_AppEndTime;
        private lorrevia.com.Bridge.Common.UTCDateTime m_CreateTime;
        private lorrevia.com.Bridge.Common.UTCDateTime m_UpdateTime;
        private int m_UpdateCount;

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public TBLOwnerApp_Base()
        {
            // The delegates are registered before Clear is called, because Clear works through the
            // ClearRecord callback registered here; the same order is kept in every constructor.
            SetInterface(
                new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(this.InsertSQL),
                new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(this.UpdateSQL),
                new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(this.DeleteSQL),
                new lorrevia.com.Bridge.DB.DBTableBase.ClearCallBackDelegate(this.ClearRecord),
                new lorrevia.com.Bridge.DB.DBTableBase.RecoverCallBackDelegate(this.RecoverMethod)
                );
            Clear();
        }

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        /// <param name="inReader">Input object</param>
        public TBLOwnerApp_Base(lorrevia.com.Bridge.DB.DBReaderBase inReader)
            : base (inReader)
        {
            SetInterface(
                new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(this.InsertSQL),
                new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(this.UpdateSQL),
                new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(this.DeleteSQL),
                new lorrevia.com.Bridge.DB.DBTableBase.ClearCallBackDelegate(this.ClearRecord),
                new lorrevia.com.Bridge.DB.DBTableBase.RecoverCallBackDelegate(this.RecoverMethod)
                );
            Clear();
            // Clear runs first so any field the reader does not supply still holds its default
            // value, and a fresh GUID from ClearRecord is then replaced by the stored ID.
            SetRecord(inReader);
        }

        /// <summary>
        /// Clears the current object
        /// </summary>
        protected virtual void ClearRecord()
        {
            // Each cleared object receives a new GUID as its key, so inserting two cleared objects
            // produces two distinct rows.
            m_OwnerAppID = lorrevia.com.Bridge.Common.GUID.GetGUID();
            m_OwnerID = String.Empty;
            m_AppType = AppTypeCode.Monitor;
            m_AppOwnerID = String.Empty;
            m_AppOwnerCD = String.Empty;
            m_AppStartTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;
            m_AppEndTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;
            m_CreateTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;
            m_UpdateTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
            ClearValue();
        }

        /// <summary>
        /// Obtains SQL string for inserting the object information into the data base
        /// </summary>
        /// <returns>Record obtained</returns>
        protected virtual string InsertSQL()
        {
            // GetValue runs first so a derived class can move its own state into these fields
            // before they are saved or written into the SQL.
            GetValue();
            // Same snapshot as in UpdateSQL; an insert overwrites both timestamps, so they must be
            // saved first for RecoverMethod to undo.
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_UpdateTime.DateTime);
            // Create and update times start equal on a new row, and the update count keeps
            // whatever value the object holds, which is 0 after Clear.
            m_CreateTime = lorrevia.com.Bridge.Common.UTCDateTime.NowDateTime;
            m_UpdateTime = new lorrevia.com.Bridge.Common.UTCDateTime(m_CreateTime.DateTime);
            return "INSERT INTO U02T (U02000,U02001,U02002,U02003,U02004,U02301,U02302,U02901,U02902,U02903) VALUES (" +
                        lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_OwnerAppID) + "," +
                        lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_OwnerID) + "," +
                        ((int) m_AppType).ToString() + "," +
                        lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_AppOwnerID) + "," +
                        lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_AppOwnerCD) + "," +
                        lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_AppStartTime) + "," +
                        lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_AppEndTime) + "," +
                        lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                        lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                        lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }

        /// <summary>
        /// Obtains SQL string for updating the object information into the data base
        /// </summary>
        /// <returns>Record obtained</returns>
        protected virtual string UpdateSQL()
        {
            GetValue();
            // Snapshot the count and both timestamps before they change, so RecoverMethod can put
            // them back if the statement fails or the transaction is rolled back.
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_UpdateTime.DateTime);
            // The count moves forward before the SQL is built so the new value is written to
            // U02903, while m_RecoverUpCount keeps the old value for the WHERE clause and for
            // RecoverMethod.
            m_UpdateCount++;
            m_UpdateTime = lorrevia.com.Bridge.Common.UTCDateTime.NowDateTime;
            return "UPDATE U02T SET U02001=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_OwnerID) +
                        ",U02002=" + ((int) m_AppType).ToString() +
                        ",U02003=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_AppOwnerID) +
                        ",U02004=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_AppOwnerCD) +
                        ",U02301=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_AppStartTime) +
                        ",U02302=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_AppEndTime) +
                        ",U02901=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
                        ",U02902=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
                        ",U02903=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_UpdateCount) +
                        " WHERE U02000 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_OwnerAppID) +
                        " AND U02903 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_RecoverUpCount);
        }

        /// <summary>
        /// Obtains SQL string for deleting the object information from the data base
        /// </summary>
        /// <returns>Record obtained</returns>
        protected virtual string DeleteSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_UpdateTime.DateTime);
            // The in-memory count moves forward here as in UpdateSQL; RecoverMethod restores it
            // from m_RecoverUpCount.
            m_UpdateCount++;
            return "DELETE FROM U02T " +
                        " WHERE U02000 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_OwnerAppID) +
                        " AND U02903 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_RecoverUpCount);
        }

        /// <summary>
        /// Sets the object with the data from Reader
        /// </summary>
        /// <param name="inReader">A data base record</param>
        protected virtual void SetRecord(lorrevia.com.Bridge.DB.DBReaderBase inReader)
        {
            m_OwnerAppID = inReader.GetDBString("U02000");
            m_OwnerID = inReader.GetDBString("U02001");
            // The stored integer is cast without a range check, as in SetRecord(string).
            m_AppType = (AppTypeCode) inReader.GetDBInt("U02002");
            m_AppOwnerID = inReader.GetDBString("U02003");
            m_AppOwnerCD = inReader.GetDBString("U02004");
            m_AppStartTime = inReader.GetDBUTCDateTime("U02301");
            m_AppEndTime = inReader.GetDBUTCDateTime("U02302");
            m_CreateTime = inReader.GetDBUTCDateTime("U02901");
            m_UpdateTime = inReader.GetDBUTCDateTime("U02902");
            m_UpdateCount = inReader.GetDBInt("U02903");
            // SetValue is the hook for derived classes, running after every load path: reader,
            // encoded string and refresh.
            SetValue();
        }

        /// <summary>
        /// Called after the object is set with the information from the data base
        /// </summary>
        protected virtual void SetValue()
        {
        }

        /// <summary>
        /// Called before the object information is stored into the data base
        /// </summary>
        protected virtual void GetValue()
        {
        }

        /// <summary>
        /// Called when the object is cleared
        /// </summary>
        protected virtual void ClearValue()
        {
        }

        /// <summary>
        /// Called when the object record is recovered
        /// </summary>
        protected virtual void RecoverMethod()
        {
            // Restores only the count and the two timestamps captured by InsertSQL, UpdateSQL or
            // DeleteSQL; other fields keep any values set by the caller. Calling this before any
            // of those methods has run copies unset snapshot values.
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new lorrevia.com.Bridge.Common.UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new lorrevia.com.Bridge.Common.UTCDateTime(m_RecoverCreateDate.DateTime);
        }

        /// <summary>
        /// Refreshes the object with make sure data existence
        /// </summary>
        /// <param name="inConnection">A data base connection object</param>
        public virtual void Refresh(lorrevia.com.Bridge.DB.DBConnectionBase inConnection)
        {
            TBLOwnerApp inTBLOwnerApp = TBLOwnerApp.GetTBLOwnerApp(m_OwnerAppID, inConnection);
            // Unlike the check variants, a missing row is an error here rather than a false
            // result.
            if (inTBLOwnerApp == null) throw new lorrevia.com.Bridge.DB.DBUserException("Refresh Error -- Data Not Found");
            SetRefresh(inTBLOwnerApp);
        }

        /// <summary>
        /// Refreshes the object with data and locks with make sure data existence
        /// </summary>
        /// <param name="inConnection">A data base connection object</param>
        public virtual void RefreshWithLock(lorrevia.com.Bridge.DB.DBConnectionBase inConnection)
        {
            TBLOwnerApp inTBLOwnerApp = TBLOwnerApp.GetTBLOwnerAppWithLock(m_OwnerAppID, inConnection);
            if (inTBLOwnerApp == null) throw new lorrevia.com.Bridge.DB.DBUserException("Refresh Error -- Data Not Found");
            SetRefresh(inTBLOwnerApp);
        }

        /// <summary>
        /// Refreshes the object with make sure data existence, and checks with the check column
        /// </summary>
        /// <param name="inConnection">A data base connection object</param>
        /// <returns>Result</returns>
        public virtual bool RefreshWithCheck(lorrevia.com.Bridge.DB.DBConnectionBase inConnection)
        {
            TBLOwnerApp inTBLOwnerApp = TBLOwnerApp.GetTBLOwnerApp(m_OwnerAppID, inConnection);
            if (inTBLOwnerApp == null) return false;
            // A differing count means another writer changed the row after this object was loaded;
            // in that case this object is left untouched and false is returned instead of silently
            // taking the newer data.
            if (m_UpdateCount != inTBLOwnerApp.UpdateCount) return false;
            SetRefresh(inTBLOwnerApp);
            return true;
        }

        /// <summary>
        /// Refreshes the object with make sure data existence, locks data and checks with the check column
        /// </summary>
        /// <param name="inConnection">A data base connection object</param>
        /// <returns>Result</returns>
        public virtual bool RefreshWithLockCheck(lorrevia.com.Bridge.DB.DBConnectionBase inConnection)
        {
            // Reads through GetTBLOwnerAppWithLock and then applies the same count check as
            // RefreshWithCheck, so on success the caller holds the row with data matching what it
            // already had.
            TBLOwnerApp inTBLOwnerApp = TBLOwnerApp.GetTBLOwnerAppWithLock(m_OwnerAppID, inConnection);
            if (inTBLOwnerApp == null) return false;
            if (m_UpdateCount != inTBLOwnerApp.UpdateCount) return false;
            SetRefresh(inTBLOwnerApp);
            return true;
        }

        private void SetRefresh(TBLOwnerApp inTBLOwnerApp)
        {
            // The ID is copied back as well, and SetValue runs last so derived classes see every
            // field already updated.
            m_OwnerAppID = inTBLOwnerApp.OwnerAppID;
            m_OwnerID = inTBLOwnerApp.OwnerID;
            m_AppType = inTBLOwnerApp.AppType;
            m_AppOwnerID = inTBLOwnerApp.AppOwnerID;
            m_AppOwnerCD = inTBLOwnerApp.AppOwnerCD;
            m_AppStartTime = inTBLOwnerApp.AppStartTime;
            m_AppEndTime = inTBLOwnerApp.AppEndTime;
            m_CreateTime = inTBLOwnerApp.CreateTime;
            m_UpdateTime = inTBLOwnerApp.UpdateTime;
            m_UpdateCount = inTBLOwnerApp.UpdateCount;
            SetValue();
        }

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        /// <param name="inEncodedObject">Input object</param>
        /// <remarks>inEncodedObject is the return value of EncodedObject</remarks>
        public TBLOwnerApp_Base(string inEncodedObject)
        {
            SetInterface(
                new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(this.InsertSQL),
                new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(this.UpdateSQL),
                new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(this.DeleteSQL),
                new lorrevia.com.Bridge.DB.DBTableBase.ClearCallBackDelegate(this.ClearRecord),
                new lorrevia.com.Bridge.DB.DBTableBase.RecoverCallBackDelegate(this.RecoverMethod)
                );
            Clear();
            // The string is expected to come from EncodedObject; a string with other content or
            // fewer than ten items may make the parsing in SetRecord throw.
            SetRecord(inEncodedObject);
        }

        /// <summary>
        /// Gets or sets the encoded object
        /// </summary>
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
            // The ten slots below must stay in the same order as the reads in SetRecord(string);
            // adding a field means changing both places and the size passed here.
            lorrevia.com.Bridge.Common.BSTRX Result = new lorrevia.com.Bridge.Common.BSTRX(10);
            Result[0] = m_OwnerAppID;
            Result[1] = m_OwnerID;
            // The enum is stored as its integer value, both here and in the SQL statements, so
            // renaming members is harmless but renumbering them changes the meaning of stored
            // data.
            Result[2] = Convert.ToString((int)(m_AppType));
            Result[3] = m_AppOwnerID;
            Result[4] = m_AppOwnerCD;
            // Times are saved with milliseconds so that a round trip through EncodedObject keeps
            // UpdateTime as precise as it was before encoding.
            Result[5] = m_AppStartTime.SaveDateTimeWithMillisec;
            Result[6] = m_AppEndTime.SaveDateTimeWithMillisec;
            Result[7] = m_CreateTime.SaveDateTimeWithMillisec;
            Result[8] = m_UpdateTime.SaveDateTimeWithMillisec;
            Result[9] = m_UpdateCount.ToString();
            return Result.Base64Extension;
        }

        private void SetRecord(string inBase64)
        {
            lorrevia.com.Bridge.Common.BSTRX Tmp = new lorrevia.com.Bridge.Common.BSTRX(inBase64, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
            m_OwnerAppID = Tmp[0];
            m_OwnerID = Tmp[1];
            // int.Parse throws on an empty or non-numeric item; the cast accepts any integer, even
            // one with no matching AppTypeCode member.
            m_AppType = (AppTypeCode)int.Parse(Tmp[2]);
            m_AppOwnerID = Tmp[3];
            m_AppOwnerCD = Tmp[4];
            m_AppStartTime = new lorrevia.com.Bridge.Common.UTCDateTime(Tmp[5]);
            m_AppEndTime = new lorrevia.com.Bridge.Common.UTCDateTime(Tmp[6]);
            m_CreateTime = new lorrevia.com.Bridge.Common.UTCDateTime(Tmp[7]);
            m_UpdateTime = new lorrevia.com.Bridge.Common.UTCDateTime(Tmp[8]);
            // The restored count is what later UpdateSQL and DeleteSQL calls compare against, so
            // an encoded object keeps its optimistic-lock position across the round trip.
            m_UpdateCount = int.Parse(Tmp[9]);
            SetValue();
        }

        /// <summary>
        /// Gets the owner application ID
        /// </summary>
        public virtual string OwnerAppID
        {
            get
            {
                return m_OwnerAppID;
            }
        }

        /// <summary>
        /// Gets or sets the owner user ID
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

        /// <summary>
        /// Gets or sets the application type
        /// </summary>
        public virtual AppTypeCode AppType
        {
            get
            {
                return m_AppType;
            }
            set
            {
                m_AppType = value;
            }
        }

        /// <summary>
        /// Gets or sets the application owner object ID obtained by the data adapter
        /// </summary>
        public virtual string AppOwnerID
        {
            get
            {
                return m_AppOwnerID;
            }
            set
            {
                m_AppOwnerID = value;
            }
        }

        /// <summary>
        /// Gets or sets the application owner object ID acquired from the programmer's modification
        /// </summary>
        public virtual string AppOwnerCD
        {
            get
            {
                return m_AppOwnerCD;
            }
            set
            {
                m_AppOwnerCD = value;
            }
        }

        /// <summary>
        /// Gets or sets the business start time
        /// </summary>
        public virtual lorrevia.com.Bridge.Common.UTCDateTime AppStartTime
        {
            get
            {
                return m_AppStartTime;
            }
            set
            {
                m_AppStartTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the business end time
        /// </summary>
        public virtual lorrevia.com.Bridge.Common.UTCDateTime AppEndTime
        {
            get
            {
                return m_AppEndTime;
            }
            set
            {
                m_AppEndTime = value;
            }
        }

        /// <summary>
        /// Gets the time when the record was created
        /// </summary>
        public virtual lorrevia.com.Bridge.Common.UTCDateTime CreateTime
        {
            get
            {
                return m_CreateTime;
            }
        }

        /// <summary>
        /// Gets the time when the recoed was updated
        /// </summary>
        public virtual lorrevia.com.Bridge.Common.UTCDateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
        }

        /// <summary>
        /// Gets the update count for the record, indicating the record access count
        /// </summary>
        public virtual int UpdateCount
        {
            get
            {
                return m_UpdateCount;
            }
        }
    }
}
