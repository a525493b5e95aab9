/*
 * Holds one U03T row in memory and supplies the SQL strings and callbacks that the base class uses
 * to insert, update, delete, clear and roll back the record. Every constructor registers five
 * callbacks through SetInterface and calls Clear before loading data from a reader or from an
 * encoded string. Writes use optimistic concurrency: UpdateSQL and DeleteSQL match on the key and
 * on the update count held before the change. They also snapshot the count and the timestamps so
 * that RecoverMethod can restore them. SetValue, GetValue and ClearValue are empty hooks that
 * subclasses override to map their own fields to and from the stored columns.
 */
using System;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{
    public class TBLDepartment_Base : DBTableSQL
    {
        /// <summary>
        /// Snapshot of the count and both timestamps, taken at the start of each SQL builder and
        /// read back only by RecoverMethod.
        /// </summary>
        private int m_RecoverUpCount;
        private UTCDateTime m_RecoverCreateDate;
        private UTCDateTime m_RecoverUpDateDate;
        private string m_DepartmentID;
        private string m_DepartmentCD;
        private string m_DepartmentName;
        private string m_MailAddressString;

        private string m_FilePassword;

        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        private int m_UpdateCount;

        public TBLDepartment_Base()
        {
            // The delegates point at virtual methods, so calls through them reach a subclass's
            // overrides rather than the base versions.
            SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL),
                         new DBTableBase.DBCallBackDelegate(UpdateSQL),
                         new DBTableBase.DBCallBackDelegate(DeleteSQL),
                         new DBTableBase.ClearCallBackDelegate(ClearRecord),
                         new DBTableBase.RecoverCallBackDelegate(RecoverMethod));

            Clear();
        }
        public TBLDepartment_Base(DBReaderBase inReader) : base(inReader)
        {
            SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL),
                         new DBTableBase.DBCallBackDelegate(UpdateSQL),
                         new DBTableBase.DBCallBackDelegate(DeleteSQL),
                         new DBTableBase.ClearCallBackDelegate(ClearRecord),
                         new DBTableBase.RecoverCallBackDelegate(RecoverMethod));

            Clear();
            // Clear first supplies a fresh GUID key and empty fields, and SetRecord then
            // overwrites them from the reader's current row.
            SetRecord(inReader);
        }

        #region メソッド
        protected virtual void ClearRecord()
        {
            // A cleared record gets a new GUID as its U03000 key, so a new object can be inserted
            // without assigning a key.
            m_DepartmentID = GUID.GetGUID();
            m_DepartmentCD = string.Empty;
            m_DepartmentName = string.Empty;
            m_MailAddressString = string.Empty;

            m_FilePassword = string.Empty;

            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;

            // ClearValue runs last so that subclass fields are reset after the stored columns.
            ClearValue();
        }
        protected virtual string InsertSQL()
        {
            // GetValue runs first so that a subclass can push its derived fields into the stored
            // columns before they are written into the SQL.
            GetValue();

            // The snapshot is taken before the timestamps change, so RecoverMethod can put back
            // the values held before this insert.
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

            // An insert stamps creation and update with the same instant, and m_UpdateCount is
            // written as it stands (0 after Clear).
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);

            // DepartmentName goes through the Base64 extension encoder while the other text
            // columns use SetDBString. SetRecord reads it back with GetDBBase64ExtensionString.
            return "INSERT INTO U03T (U03000,U03001,U03101,U03102,U03103,U03901,U03902,U03903) VALUES (" + DBTableSQL.SetDBString(m_DepartmentID) + "," + DBTableSQL.SetDBString(m_DepartmentCD) + "," + DBTableSQL.SetDBBase64ExtensionString_UNICODE(m_DepartmentName) + "," + DBTableSQL.SetDBString(m_MailAddressString) + "," + DBTableSQL.SetDBString(m_FilePassword) + "," + DBTableSQL.SetDBUTCDateTime(m_CreateTime) + "," + DBTableSQL.SetDBUTCDateTime(m_UpdateTime) + "," + DBTableSQL.SetDBInt(m_UpdateCount) + ")";
        }
        protected virtual string UpdateSQL()
        {
            GetValue();

            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

            // The count is raised before the SQL is built. A row read with count 4 is written with
            // U03903=5 WHERE U03903=4, so if another writer has already moved it to 5, no row
            // matches.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE U03T SET U03001=" + DBTableSQL.SetDBString(m_DepartmentCD) + ",U03101=" + DBTableSQL.SetDBBase64ExtensionString_UNICODE(m_DepartmentName) + ",U03102=" + DBTableSQL.SetDBString(m_MailAddressString) + ",U03103=" + DBTableSQL.SetDBString(m_FilePassword) + ",U03901=" + DBTableSQL.SetDBUTCDateTime(m_CreateTime) + ",U03902=" + DBTableSQL.SetDBUTCDateTime(m_UpdateTime) + ",U03903=" + DBTableSQL.SetDBInt(m_UpdateCount) + " WHERE U03000 = " + DBTableSQL.SetDBString(m_DepartmentID) + " AND U03903 = " + DBTableSQL.SetDBInt(m_RecoverUpCount);
        }
        protected virtual string DeleteSQL()
        {
            GetValue();

            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

            // The WHERE uses the pre-increment snapshot, e.g. a held count of 2 deletes only where
            // U03903=2, while the object itself is left holding 3.
            m_UpdateCount++;

            return "DELETE FROM U03T  WHERE U03000 = " + DBTableSQL.SetDBString(m_DepartmentID) + " AND U03903 = " + DBTableSQL.SetDBInt(m_RecoverUpCount);
        }
        /// <summary>
        /// The column names here match the INSERT column list one for one, and SetValue then lets a
        /// subclass decode its derived fields.
        /// </summary>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            m_DepartmentID = inReader.GetDBString("U03000");
            m_DepartmentCD = inReader.GetDBString("U03001");
            m_DepartmentName = inReader.GetDBBase64ExtensionString("U03101");
            m_MailAddressString = inReader.GetDBString("U03102");
            m_FilePassword = inReader.GetDBString("U03103");
            m_CreateTime = inReader.GetDBUTCDateTime("U03901");
            m_UpdateTime = inReader.GetDBUTCDateTime("U03902");
            m_UpdateCount = inReader.GetDBInt("U03903");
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
        /// Restores the count and timestamps captured by the most recent SQL builder. All other
        /// fields keep their current values.
        /// </summary>
        protected virtual void RecoverMethod()
        {
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }
        /// <summary>
        /// Reloads the row by key through the static finder and copies every column in, discarding
        /// unsaved edits. A missing row throws DBUserException.
        /// </summary>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            TBLDepartment temp = TBLDepartment.GetTBLDepartment(m_DepartmentID, inConnection);

            if (temp == null)
                throw new DBUserException("Refresh Error -- Data Not Found");

            SetRefresh(temp);
        }
        /// <summary>
        /// Same as Refresh but goes through the locking finder, which throws unless the connection
        /// is in a transaction.
        /// </summary>
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            TBLDepartment temp = TBLDepartment.GetTBLDepartmentWithLock(m_DepartmentID, inConnection);

            if (temp == null)
                throw new DBUserException("Refresh Error -- Data Not Found");

            SetRefresh(temp);
        }
        /// <summary>
        /// Returns false and changes nothing when the row is gone or its update count differs from
        /// the one held (e.g. held 3, stored 4). Only an exact match refreshes.
        /// </summary>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            TBLDepartment temp = TBLDepartment.GetTBLDepartment(m_DepartmentID, inConnection);

            if (temp == null)
                return false;

            if (m_UpdateCount != temp.UpdateCount)
                return false;

            SetRefresh(temp);

            return true;
        }
        /// <summary>
        /// Locking form of RefreshWithCheck, with the same false cases plus the locking finder's
        /// transaction requirement.
        /// </summary>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            TBLDepartment temp = TBLDepartment.GetTBLDepartmentWithLock(m_DepartmentID, inConnection);

            if (temp == null)
                return false;

            if (m_UpdateCount != temp.UpdateCount)
                return false;

            SetRefresh(temp);

            return true;
        }
        /// <summary>
        /// Reads through the source's virtual properties, so subclass overrides of those properties
        /// shape what is copied. SetValue then rebuilds the derived fields.
        /// </summary>
        private void SetRefresh(TBLDepartment inTBLDepartment)
        {
            m_DepartmentID = inTBLDepartment.DepartmentID;
            m_DepartmentCD = inTBLDepartment.DepartmentCD;
            m_DepartmentName = inTBLDepartment.DepartmentName;
            m_MailAddressString = inTBLDepartment.MailAddressString;
            m_FilePassword = inTBLDepartment.FilePassword;
            m_CreateTime = inTBLDepartment.CreateTime;
            m_UpdateTime = inTBLDepartment.UpdateTime;
            m_UpdateCount = inTBLDepartment.UpdateCount;

            SetValue();
        }
        #endregion

        #region メソッド（AddRecord）
        /// <summary>
        /// Rebuilds an object from a string produced by the EncodedObject getter, after the same
        /// callback registration and Clear as the other constructors.
        /// </summary>
        public TBLDepartment_Base(string inEncodedObject)
        {
            SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL),
                         new DBTableBase.DBCallBackDelegate(UpdateSQL),
                         new DBTableBase.DBCallBackDelegate(DeleteSQL),
                         new DBTableBase.ClearCallBackDelegate(ClearRecord),
                         new DBTableBase.RecoverCallBackDelegate(RecoverMethod));

            Clear();
            SetRecord(inEncodedObject);
        }
        #endregion
        #region プロパティ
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
        /// <summary>
        /// Packs the eight stored fields into a BSTRX in fixed positions 0 to 7 and returns its
        /// Base64Extension form. SetRecord(string) reads the same positions, so the two must change
        /// together. Timestamps keep their milliseconds and the count is written as decimal text.
        /// </summary>
        private string GetRecord()
        {
            GetValue();

            BSTRX temp = new BSTRX(8);
            temp[0] = m_DepartmentID;
            temp[1] = m_DepartmentCD;
            temp[2] = m_DepartmentName;
            temp[3] = m_MailAddressString;
            temp[4] = m_FilePassword;
            temp[5] = m_CreateTime.SaveDateTimeWithMillisec;
            temp[6] = m_UpdateTime.SaveDateTimeWithMillisec;
            temp[7] = m_UpdateCount.ToString();
            return temp.Base64Extension;
        }
        private void SetRecord(string inBase64)
        {
            BSTRX temp = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
            m_DepartmentID = temp[0];
            m_DepartmentCD = temp[1];
            m_DepartmentName = temp[2];
            m_MailAddressString = temp[3];
            m_FilePassword = temp[4];
            m_CreateTime = new UTCDateTime(temp[5]);
            m_UpdateTime = new UTCDateTime(temp[6]);
            // int.Parse throws if slot 7 is not numeric text, and this happens after the other
            // fields have already been overwritten.
            m_UpdateCount = int.Parse(temp[7]);

            SetValue();
        }
        #endregion

        #region プロパティ（外部アクセス可能）
        public virtual string DepartmentID
        {
            get
            {
                return m_DepartmentID;
            }
            set
            {
                m_DepartmentID = value;
            }
        }
        public virtual string DepartmentCD
        {
            get
            {
                return m_DepartmentCD;
            }
            set
            {
                m_DepartmentCD = value;
            }
        }
        public virtual string DepartmentName
        {
            get
            {
                return m_DepartmentName;
            }
            set
            {
                m_DepartmentName = value;
            }
        }
        public virtual string MailAddressString
        {
            get
            {
                return m_MailAddressString;
            }
            set
            {
                m_MailAddressString = value;
            }
        }
        public virtual string FilePassword
        {
            get
            {
                return m_FilePassword;
            }
            set
            {
                m_FilePassword = value;
            }
        }
        /// <summary>
        /// The timestamps and count are read-only from outside; only the SQL builders, record
        /// loading, refresh and recovery set them.
        /// </summary>
        public virtual UTCDateTime CreateTime
        {
            get
            {
                return m_CreateTime;
            }
        }
        public virtual UTCDateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
        }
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
