/*
 * Maps one row of table K01T to an object and back, and also to and from a single Base64Extension
 * text. Static readers run a caller-supplied query or a key lookup and build one object per row
 * through the reader constructor. Insert, Update and Delete build SQL text from the current
 * property values and require exactly one affected row. Update and Delete match both the key
 * K01000 and the stored update count K01903, so a row changed by someone else since it was read is
 * not overwritten. KeyString is the stored form of KeyDictionary, rebuilt on every read and write.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;


namespace lorrevia.com.UCS.Central
{
    public class TBLExtension : TBLBaseOwner, IRecordID
    {
        /// <summary>
        /// Key lookup; {0} receives the already quoted key from SetDBString. The second form adds
        /// UPDLOCK so SQL Server holds an update lock on the row until the surrounding transaction
        /// ends.
        /// </summary>
        private const string c_UniqueSelect = "Select * From K01T Where K01000 = {0}";
        private const string c_UniqueSelectLock = "Select * From K01T with (UPDLOCK) Where K01000 = {0}";

        //--//外部に公開するメソッド
        #region CRUDメソッド

        public static TBLExtension[] GetTBLExtensions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLExtensions(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        public static TBLExtension[] GetTBLExtensions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLExtensions(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLExtension[] GetTBLExtensions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLExtensions(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLExtension[] GetTBLExtensions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLExtensions(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads every row into a list before the reader is disposed, so the returned array stays
        /// usable afterwards; a query with no rows gives an empty array, not null.
        /// </summary>
        private static TBLExtension[] doGetTBLExtensions(SqlCommand incmd)
        {
            List<TBLExtension> _extensionList = new List<TBLExtension>();
            using (SqlDataReader _sqlReader = incmd.ExecuteReader())
            {
                while (_sqlReader.Read())
                {
                    _extensionList.Add(new TBLExtension(_sqlReader));
                }
            }            
            return _extensionList.ToArray();
        }

        public static TBLExtension GetTBLExtension(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLExtension(TBLBaseOwner.GetSQLCommand(string.Format(TBLExtension.c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        public static TBLExtension GetTBLExtension(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLExtension(TBLBaseOwner.GetSQLCommand(string.Format(TBLExtension.c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner,inCommandTimeout));
        }

        public static TBLExtension GetTBLExtension(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLExtension(TBLBaseOwner.GetSQLCommand(string.Format(TBLExtension.c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLExtension GetTBLExtension(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLExtension(TBLBaseOwner.GetSQLCommand(string.Format(TBLExtension.c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Only transaction overloads exist for the locking read, because the UPDLOCK is held only
        /// as long as that transaction is open.
        /// </summary>
        public static TBLExtension GetTBLExtensionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLExtension(TBLBaseOwner.GetSQLCommand(string.Format(TBLExtension.c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLExtension GetTBLExtensionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLExtension(TBLBaseOwner.GetSQLCommand(string.Format(TBLExtension.c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// A missing key gives null rather than an exception; if the query somehow matches several
        /// rows, only the first is turned into an object.
        /// </summary>
        private static TBLExtension doGetTBLExtension(SqlCommand incmd)
        {
            using (SqlDataReader _sqlReader = incmd.ExecuteReader())
            {
                if (!_sqlReader.HasRows)
                    return null;
                if (!_sqlReader.Read())
                    return null;
                return new TBLExtension(_sqlReader);
            }
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// ExecuteNonQuery returns the affected row count; anything other than 1 is turned into
        /// SQLNonQueryException.
        /// </summary>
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
        /// Called for its side effects as well as its text: it sets CreateTime to now and copies
        /// that value into the existing UpdateTime object, so a new row starts with equal creation
        /// and update times, and these values stay on the object even when the insert then fails.
        /// UpdateCount is stored as it is, 0 for an object from the parameterless constructor.
        /// </summary>
        private string InsertSQL()
        {
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;
            string _insertSQL = "insert into K01T "
                    + "(K01000,K01001,K01002,K01003,K01050,K01100,K01200,K01901,K01902,K01903) "    //列名
                    + "values ("
                    + DBTableSQLBase.SetDBString(RecordID) + ","
                    + DBTableSQLBase.SetDBString(ExtensionType) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(ReceiveTime) + ","
                    + DBTableSQLBase.SetDBInt(ReceiveNumber) + ","
                    + DBTableSQLBase.SetDBString(TransactionID) + ","
                    + DBTableSQLBase.SetDBString(KeyString) + ","
                    + DBTableSQLBase.SetDBBase64ExtensionString(ExtensionData) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + ","
                    + DBTableSQLBase.SetDBInt(UpdateCount) + ")";
            return _insertSQL;
        }

        /// <summary>
        /// Uses the object's own UpdateCount as the expected stored value, which fits an object
        /// read from the table or just inserted.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Example: an object read with UpdateCount 3 sends SET K01903=4 WHERE K01903=3; if another
        /// writer has already raised the row to 4, zero rows match, the object goes back to 3 and
        /// its old UpdateTime, and SQLNonQueryException is thrown. On success the object holds 4
        /// and the new time, matching the row.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Snapshot taken before UpdateSQL increments the count and replaces the time;
            // UpdateTime is copied into a new instance so the saved value is kept apart from what
            // UpdateSQL assigns.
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
        /// inUpCount is the count expected in the table; the row is written only if K01903 still
        /// equals it, while the SET part already carries the incremented UpdateCount and the new
        /// UpdateTime.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;
            string _updateSQL = "UPDATE K01T SET "
                + "K01001=" + DBTableSQLBase.SetDBString(ExtensionType) + ","
                + "K01002=" + DBTableSQLBase.SetDBUTCDateTime(ReceiveTime) + ","
                + "K01003=" + DBTableSQLBase.SetDBInt(ReceiveNumber) + ","
                + "K01050=" + DBTableSQLBase.SetDBString(TransactionID) + ","
                + "K01100=" + DBTableSQLBase.SetDBString(KeyString) + ","
                + "K01200=" + DBTableSQLBase.SetDBBase64ExtensionString(ExtensionData) + ","
                + "K01901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," 
                + "K01902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," 
                + "K01903=" + DBTableSQLBase.SetDBInt(UpdateCount)
                + " WHERE K01000 = " + DBTableSQLBase.SetDBString(RecordID)
                + " and   K01903 = " + DBTableSQLBase.SetDBInt(inUpCount);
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
        /// Same count check as Update, but the object's own fields are left untouched whether or
        /// not the delete succeeds.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand _cmd = GetSQLCommand("Delete from K01T "
                + "WHERE K01000 = " + DBTableSQLBase.SetDBString(RecordID) 
                + " and K01903 = " + DBTableSQLBase.SetDBInt(inUpCount), 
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
        /// Does not call ClearRecord; every field, including RecordID, comes from the encoded text
        /// through the EncodeString setter.
        /// </summary>
        public TBLExtension(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }                
        
        /// <summary>
        /// Each new object gets a fresh GUID as RecordID, so inserting two default objects gives
        /// two different keys.
        /// </summary>
        public TBLExtension()
        {
            ClearRecord();
        }

        /// <summary>
        /// The reader must already be positioned on a row, which both read helpers ensure by
        /// calling Read first.
        /// </summary>
        public TBLExtension(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        //--//非公開のメソッド

        private void ClearRecord()
        {
            // Assigning KeyString runs its setter, which also replaces KeyDictionary with a new
            // dictionary built from the empty text.
            RecordID = GUID.GetGUID();
            ExtensionType = string.Empty;
            ReceiveTime = UTCDateTime.InitialDateTime;
            ReceiveNumber = 0;
            TransactionID = string.Empty;
            KeyString = string.Empty;
            ExtensionData = string.Empty;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }

        private void SetRecord(SqlDataReader inSqlReader)
        {
            this.RecordID = DBSQLControl.GetDBString(inSqlReader["K01000"]);
            this.ExtensionType = DBSQLControl.GetDBString(inSqlReader["K01001"]);
            this.ReceiveTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["K01002"]);
            this.ReceiveNumber = DBSQLControl.GetDBInt(inSqlReader["K01003"]);
            this.TransactionID = DBSQLControl.GetDBString(inSqlReader["K01050"]);
            this.KeyString = DBSQLControl.GetDBString(inSqlReader["K01100"]);
            // ExtensionData is stored in Base64Extension form and decoded here, matching
            // SetDBBase64ExtensionString on the way in.
            this.ExtensionData = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["K01200"]);
            this.CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["K01901"]);
            this.UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["K01902"]);
            this.UpdateCount = DBSQLControl.GetDBInt(inSqlReader["K01903"]);
        }

        //--//プロパティ

        //--//エンコードデコード

        public string EncodeString
        {
            // Expects ten items in the order the getter writes them; a non-numeric item 3 or 9
            // makes int.Parse throw, and the KeyString item at index 5 rebuilds KeyDictionary.
            set
            {
                BSTRX _bStr = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                RecordID = _bStr[0];
                ExtensionType = _bStr[1];
                ReceiveTime = new UTCDateTime(_bStr[2]);
                ReceiveNumber = int.Parse(_bStr[3]);
                TransactionID = _bStr[4];
                KeyString = _bStr[5];
                ExtensionData = _bStr[6];
                CreateTime = UTCDateTime.Parse(_bStr[7]);
                UpdateTime = UTCDateTime.Parse(_bStr[8]);
                UpdateCount = int.Parse(_bStr[9]);
            }
            get
            {
                // Index order here is the wire format; changing it breaks decoding of text
                // produced before the change. Times are written with milliseconds so they
                // round-trip through the setter.
                BSTRX _bStr = new BSTRX(10);
                _bStr[0] = RecordID;
                _bStr[1] = ExtensionType;
                _bStr[2] = ReceiveTime.SaveDateTimeWithMillisec;
                _bStr[3] = ReceiveNumber.ToString();
                _bStr[4] = TransactionID;
                _bStr[5] = KeyString;
                _bStr[6] = ExtensionData;
                _bStr[7] = CreateTime.SaveDateTimeWithMillisec;
                _bStr[8] = UpdateTime.SaveDateTimeWithMillisec;
                _bStr[9] = UpdateCount.ToString();
                return _bStr.Base64Extension;
            }
        }

        //--//各項目

        public string RecordID { get; private set; }
        public string ExtensionType { get; set; }
        public UTCDateTime ReceiveTime { get; set; }
        public int ReceiveNumber { get; set; }

        public string TransactionID { get; set; }

        /// <summary>
        /// Getter: each dictionary entry becomes a two-item Plain BSTRX of key and value, and the
        /// list of those becomes one Base64Extension string, so {"a":"1","b":"2"} yields a two-item
        /// string whose items are the pairs. Item order follows the dictionary's enumeration order.
        /// </summary>
        public string KeyString
        {
            get
            {
                BSTRX _bstr = new BSTRX(this.KeyDictionary.Keys.Count);
                int _i = 0;
                foreach (KeyValuePair<string,string> _pare in this.KeyDictionary)
                {
                    BSTRX _bstr2 = new BSTRX(2);
                    _bstr2[0] = _pare.Key;
                    _bstr2[1] = _pare.Value;
                    _bstr[_i] = _bstr2.Plain;
                    _i++;
                }
                return _bstr.Base64Extension;
            }
            // Replaces the dictionary rather than merging, and Dictionary.Add throws
            // ArgumentException if the text holds the same key twice.
            set
            {
                this.KeyDictionary = new Dictionary<string, string>();
                BSTRX _bstr1 = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                foreach (string _line in _bstr1.Items)
                {
                    BSTRX _bstr2 = new BSTRX(_line, BSTRX.StringStyle.Plain);
                    this.KeyDictionary.Add(_bstr2[0],_bstr2[1]);
                }
            }
        }
        /// <summary>
        /// Edit entries here; KeyString reads from this dictionary each time it is called, so
        /// changes show up in the next Insert, Update or EncodeString.
        /// </summary>
        public Dictionary<string,string> KeyDictionary { get; set; }

        public string ExtensionData { get; set; }
        /// <summary>
        /// Private setters: CreateTime changes only on insert, while UpdateTime and UpdateCount
        /// change through Update; callers cannot reset them by hand.
        /// </summary>
        public UTCDateTime CreateTime { get; private set; }
        public UTCDateTime UpdateTime { get; private set; }
        public int UpdateCount { get; private set; }
    }
}
