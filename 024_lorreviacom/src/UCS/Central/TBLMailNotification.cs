/*
 * Maps rows of table C11T, one mail notification setting per row, to objects and writes them back.
 * Readers build an object per row, and Insert, Update and Delete build SQL text from the
 * properties and require exactly one affected row. Update and Delete match both the key C11000 and
 * the stored update count C11903, so changes made by another writer since the read are not
 * overwritten. The display name is not a column of its own: it travels inside the encoded
 * Information column.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System.Collections.Generic;


namespace lorrevia.com.UCS.Central
{
    public class TBLMailNotification : TBLBaseOwner
    {
        /// <summary>
        /// {0} receives the quoted key from SetDBString; the UPDLOCK form holds a SQL Server update
        /// lock on the row until the transaction ends.
        /// </summary>
        private const string c_UniqueSelect = "Select * From C11T Where C11000 = {0}";
        private const string c_UniqueSelectLock = "Select * From C11T with (UPDLOCK) Where C11000 = {0}";

        //--//外部に公開するメソッド
        #region CRUDメソッド

        public static TBLMailNotification[] GetTBLMailNotifications(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLMailNotifications(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        public static TBLMailNotification[] GetTBLMailNotifications(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLMailNotifications(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLMailNotification[] GetTBLMailNotifications(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLMailNotifications(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLMailNotification[] GetTBLMailNotifications(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLMailNotifications(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Materializes all rows before the reader closes; no match gives an empty array.
        /// </summary>
        private static TBLMailNotification[] doGetTBLMailNotifications(SqlCommand incmd)
        {
            List<TBLMailNotification> _mailNotificationList = new List<TBLMailNotification>();
            using (SqlDataReader _sqlReader = incmd.ExecuteReader())
            {
                while (_sqlReader.Read())
                {
                    _mailNotificationList.Add(new TBLMailNotification(_sqlReader));
                }
            }            
            return _mailNotificationList.ToArray();
        }

        public static TBLMailNotification GetTBLMailNotification(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLMailNotification(TBLBaseOwner.GetSQLCommand(string.Format(TBLMailNotification.c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        public static TBLMailNotification GetTBLMailNotification(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMailNotification(TBLBaseOwner.GetSQLCommand(string.Format(TBLMailNotification.c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner,inCommandTimeout));
        }

        public static TBLMailNotification GetTBLMailNotification(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMailNotification(TBLBaseOwner.GetSQLCommand(string.Format(TBLMailNotification.c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLMailNotification GetTBLMailNotification(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMailNotification(TBLBaseOwner.GetSQLCommand(string.Format(TBLMailNotification.c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        public static TBLMailNotification GetTBLMailNotificationWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMailNotification(TBLBaseOwner.GetSQLCommand(string.Format(TBLMailNotification.c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLMailNotification GetTBLMailNotificationWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMailNotification(TBLBaseOwner.GetSQLCommand(string.Format(TBLMailNotification.c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Returns null when the key does not exist; extra matching rows are ignored.
        /// </summary>
        private static TBLMailNotification doGetTBLMailNotification(SqlCommand incmd)
        {
            using (SqlDataReader _sqlReader = incmd.ExecuteReader())
            {
                if (!_sqlReader.HasRows)
                    return null;
                if (!_sqlReader.Read())
                    return null;
                return new TBLMailNotification(_sqlReader);
            }
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand _cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int _upCount = _cmd.ExecuteNonQuery();
                if (_upCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + _upCount.ToString());
                }
            }
        }

        /// <summary>
        /// Sets CreateTime to now and writes the same value into the existing UpdateTime object
        /// before building the text, so those values remain on the object even if the insert fails.
        /// </summary>
        private string InsertSQL()
        {
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;
            string _insertSQL = "insert into C11T "
                    + "(C11000,C11001,C11002,C11101,C11901,C11902,C11903) "    //列名
                    + "values ("
                    + DBTableSQLBase.SetDBString(MailNotificationID) + ","
                    + DBTableSQLBase.SetDBString(MailNotificationCD) + ","
                    + DBTableSQLBase.SetDBBoolString(IsEnable) + ","
                    + DBTableSQLBase.SetDBString(Information) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + ","
                    + DBTableSQLBase.SetDBInt(UpdateCount) + ")";
            return _insertSQL;
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Example: read with UpdateCount 5, the statement sets C11903=6 where C11903=5; zero
        /// matched rows restore 5 and the prior UpdateTime, then throw SQLNonQueryException.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Saved before UpdateSQL changes them, so any failure below can put the object back as
            // it was.
            int _updateCount = UpdateCount;
            UTCDateTime _updateTime = new UTCDateTime(UpdateTime.DateTime);
            try
            {
                using (SqlCommand _cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int _upCount = _cmd.ExecuteNonQuery();
                    if (_upCount != 1)
                    {
                        UpdateCount = _updateCount;
                        UpdateTime = _updateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + _upCount.ToString());
                    }
                }
            }
            catch
            {
                UpdateCount = _updateCount;
                UpdateTime = _updateTime;
                throw;
            }
        }

        /// <summary>
        /// The SET part writes the incremented count and new time, while the WHERE clause still
        /// tests the old expected count inUpCount.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;
            string _updateSQL = "UPDATE C11T SET "
                + "C11001=" + DBTableSQLBase.SetDBString(MailNotificationCD) + ","
                + "C11002=" + DBTableSQLBase.SetDBBoolString(IsEnable) + ","
                + "C11101=" + DBTableSQLBase.SetDBString(Information) + ","
                + "C11901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," 
                + "C11902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," 
                + "C11903=" + DBTableSQLBase.SetDBInt(UpdateCount)
                + " WHERE C11000 = " + DBTableSQLBase.SetDBString(MailNotificationID)
                + " and   C11903 = " + DBTableSQLBase.SetDBInt(inUpCount);
            return _updateSQL;
        }
        
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Matches the expected count as Update does but never changes the object's own fields.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand _cmd = GetSQLCommand("Delete from C11T "
                + "WHERE C11000 = " + DBTableSQLBase.SetDBString(MailNotificationID) 
                + " and C11903 = " + DBTableSQLBase.SetDBInt(inUpCount), 
                inUCSDBTransactionOwner, inCommandTimeout))
            {
                int _upCount = _cmd.ExecuteNonQuery();
                if (_upCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + _upCount.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Starts with a new GUID key, IsEnable true and an empty name.
        /// </summary>
        public TBLMailNotification()
        {
            ClearRecord();
        }

        public TBLMailNotification(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        //--//非公開のメソッド

        private void ClearRecord()
        {
            MailNotificationID = GUID.GetGUID();
            MailNotificationCD = string.Empty;
            IsEnable = true;
            // Setting MailNotificationName is enough to give Information its value, because
            // Information is derived from the name.
            MailNotificationName = string.Empty;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }

        private void SetRecord(SqlDataReader inSqlReader)
        {
            MailNotificationID = DBSQLControl.GetDBString(inSqlReader["C11000"]);
            MailNotificationCD = DBSQLControl.GetDBString(inSqlReader["C11001"]);
            IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["C11002"]);
            // Assigning Information runs its private setter, which decodes the column and fills
            // MailNotificationName.
            Information = DBSQLControl.GetDBString(inSqlReader["C11101"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C11901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C11902"]);
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C11903"]);
        }

        //--//プロパティ

        //--//デフォルトデータ

        public static string DefaultID { get { return "314B9EB33DF3465CB3053A7B8B998747"; } }
        /// <summary>
        /// Fixed identity for the default entry; inserting it twice fails because the key repeats.
        /// </summary>
        public static string DefaultCD { get { return "_DEFAULT"; } }
        public static string DefaultName { get { return "Default Mail Address"; } }

        /// <summary>
        /// Overwrites only key, code and name; IsEnable, times and UpdateCount keep their current
        /// values, so call it on a new object before Insert.
        /// </summary>
        public void SetDefault()
        {
            MailNotificationID = DefaultID;
            MailNotificationCD = DefaultCD;
            MailNotificationName = DefaultName;
        }

        //--//各項目

        public string MailNotificationID { get; private set; }
        public string MailNotificationCD { get; set; }
        public bool IsEnable { get; set; }
        /// <summary>
        /// Packs MailNotificationName as the only item of a Base64Extension string and unpacks item
        /// 0 on the way back; a new item would have to be added to both the getter and the setter
        /// at the same index.
        /// </summary>
        private string Information
        {
            set
            {
                BSTRX _bStr = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                MailNotificationName = _bStr[0];
            }
            get
            {
                BSTRX _bStr = new BSTRX(1);
                _bStr[0] = this.MailNotificationName;
                return _bStr.Base64Extension;
            }
        }
        public string MailNotificationName { get; set; }

        /// <summary>
        /// Private setters: these change only through ClearRecord, SetRecord, Insert and Update,
        /// keeping the object in step with the row.
        /// </summary>
        public UTCDateTime CreateTime { get; private set; }
        public UTCDateTime UpdateTime { get; private set; }
        public int UpdateCount { get; private set; }
    }
}
