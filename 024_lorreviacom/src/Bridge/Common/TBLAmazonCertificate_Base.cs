/*
 * Maps one row of table B01T to fields, builds its INSERT, UPDATE and DELETE text, and converts
 * the row to and from a Base64Extension BSTRX string. The constructors hand InsertSQL, UpdateSQL,
 * DeleteSQL, ClearRecord and RecoverMethod to DBTableSQL through SetInterface. Every path that
 * loads or writes calls the empty virtual hooks ClearValue, SetValue and GetValue, so a subclass
 * can keep its own properties in step with the fields. B01903 is an update counter: update and
 * delete only match the row while its counter equals the loaded one, and each SQL builder saves
 * the counter and timestamps first so RecoverMethod can put them back.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// T_アマゾン証明書
    /// </summary>
    public class TBLAmazonCertificate_Base : DBTableSQL
    {
        // データフィールド

        /// <summary>
        /// 回復用アップデートカウント
        /// </summary>
        private int m_RecoverUpCount;
        /// <summary>
        /// 回復用 作成日時
        /// </summary>
        private UTCDateTime m_RecoverCreateDate;
        /// <summary>
        /// 回復用 更新日時
        /// </summary>
        private UTCDateTime m_RecoverUpDateDate;

        /// <summary>
        /// アマゾン証明書ID
        /// </summary>
        private string m_AmazonCertificateID;
        /// <summary>
        /// アクセスキー
        /// </summary>
        private string m_AccessKeyID;
        /// <summary>
        /// シークレットアクセスキー
        /// </summary>
        private string m_SecretAccessKey;
        /// <summary>
        /// オーナーID
        /// </summary>
        private string m_OwnerID;
        /// <summary>
        /// 拡張情報
        /// </summary>
        private string m_Information;
        /// <summary>
        /// 作成日時
        /// </summary>
        private UTCDateTime m_CreateTime;
        /// <summary>
        /// 更新日時
        /// </summary>
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// 更新回数
        /// </summary>
        private int m_UpdateCount;
        // 制御メソッド
        public TBLAmazonCertificate_Base()
        {
            // Registers the callbacks before Clear so that DBTableSQL can use them; the same pair
            // of steps opens every constructor.
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            Clear();
        }
        public TBLAmazonCertificate_Base(DBReaderBase inReader)
            : base(inReader)
        {
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            Clear();
            // Reader fields overwrite the cleared defaults, including the GUID that ClearRecord
            // generated.
            SetRecord(inReader);
        }
        /// <summary>
        /// Each call generates a fresh GUID, so a cleared object gets a new ID rather than an empty
        /// one. The dates return to InitialDateTime and the counter to 0.
        /// </summary>
        protected virtual void ClearRecord()
        {
            // アマゾン証明書ID
            m_AmazonCertificateID = GUID.GetGUID();
            // アクセスキー
            m_AccessKeyID = string.Empty;
            // シークレットアクセスキー
            m_SecretAccessKey = string.Empty;
            // オーナーID
            m_OwnerID = string.Empty;
            // 拡張情報
            m_Information = string.Empty;
            // 作成日時
            m_CreateTime = UTCDateTime.InitialDateTime;
            // 更新日時
            m_UpdateTime = UTCDateTime.InitialDateTime;
            // 更新回数
            m_UpdateCount = 0;
            // Runs last so the subclass resets its packed values after the base fields are
            // cleared.
            ClearValue();
        }
        protected virtual string InsertSQL()
        {
            // Called first so that Information already holds the subclass values when it is quoted
            // into the statement.
            GetValue();
            // Keeps the values from before the statement, so RecoverMethod can restore them if the
            // write does not go through.
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // The create and update times get the same instant. The update counter is inserted as
            // it is, which is 0 after a clear.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
            return "INSERT" +
                " INTO B01T (" +
                "B01000" +
                ",B01001" +
                ",B01002" +
                ",B01101" +
                ",B01801" +
                ",B01901" +
                ",B01902" +
                ",B01903" +
                ") VALUES (" +
                SetDBString(m_AmazonCertificateID) +
                "," + SetDBString(m_AccessKeyID) +
                "," + SetDBString(m_SecretAccessKey) +
                "," + SetDBString(m_OwnerID) +
                "," + SetDBString(m_Information) +
                "," + SetDBUTCDateTime(m_CreateTime) +
                "," + SetDBUTCDateTime(m_UpdateTime) +
                "," + SetDBInt(m_UpdateCount) +
                ")";
        }
        protected virtual string UpdateSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // Example: a row loaded with B01903 = 4 is written with 5 only where B01903 is still
            // 4. If another writer already moved it to 5, the WHERE matches no row.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return "UPDATE" +
                " B01T" +
                " SET" +
                " B01001=" + SetDBString(m_AccessKeyID) +
                ",B01002=" + SetDBString(m_SecretAccessKey) +
                ",B01101=" + SetDBString(m_OwnerID) +
                ",B01801=" + SetDBString(m_Information) +
                ",B01901=" + SetDBUTCDateTime(m_CreateTime) +
                ",B01902=" + SetDBUTCDateTime(m_UpdateTime) +
                ",B01903=" + SetDBInt(m_UpdateCount) +
                " WHERE B01000 = " + SetDBString(m_AmazonCertificateID) +                
                " AND B01903 = " + SetDBInt(m_RecoverUpCount);
        }
        /// <summary>
        /// The in-memory counter is raised even though DELETE writes no columns; the WHERE clause
        /// uses the saved value.
        /// </summary>
        protected virtual string DeleteSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            m_UpdateCount++;
            return "DELETE" +
                " FROM B01T " +
                " WHERE B01000 = " + SetDBString(m_AmazonCertificateID) +                
                " AND B01903 = " + SetDBInt(m_RecoverUpCount);
        }
        /// <summary>
        /// Reads every column by name and then calls SetValue, so a subclass unpacks Information
        /// after the base fields are filled.
        /// </summary>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            // アマゾン証明書ID
            m_AmazonCertificateID = inReader.GetDBString("B01000");
            // アクセスキー
            m_AccessKeyID = inReader.GetDBString("B01001");
            // シークレットアクセスキー
            m_SecretAccessKey = inReader.GetDBString("B01002");
            // オーナーID
            m_OwnerID = inReader.GetDBString("B01101");
            // 拡張情報
            m_Information = inReader.GetDBString("B01801");
            // 作成日時
            m_CreateTime = inReader.GetDBUTCDateTime("B01901");
            // 更新日時
            m_UpdateTime = inReader.GetDBUTCDateTime("B01902");
            // 更新回数
            m_UpdateCount = inReader.GetDBInt("B01903");
            SetValue();
        }
        /// <summary>
        /// The three hooks do nothing here. A subclass overrides them to unpack Information
        /// (SetValue), pack it (GetValue) and reset its own values (ClearValue).
        /// </summary>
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
        /// Only the counter and the two timestamps are restored; every other field keeps its
        /// current value.
        /// </summary>
        protected virtual void RecoverMethod()
        {
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }
        /// <summary>
        /// Reloads by the current ID and throws UserException when the row no longer exists.
        /// </summary>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            TBLAmazonCertificate l_TBLAmazonCertificate = TBLAmazonCertificate.GetTBLAmazonCertificate(m_AmazonCertificateID, inConnection);
            if (l_TBLAmazonCertificate == null) throw new UserException("Refresh Error -- Data Not Found");
            SetRefresh(l_TBLAmazonCertificate);
        }
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            TBLAmazonCertificate l_TBLAmazonCertificate = TBLAmazonCertificate.GetTBLAmazonCertificateWithLock(m_AmazonCertificateID, inConnection);
            if (l_TBLAmazonCertificate == null) throw new UserException("Refresh Error -- Data Not Found");
            SetRefresh(l_TBLAmazonCertificate);
        }
        /// <summary>
        /// Returns false and leaves this object unchanged when the row is gone or its counter
        /// differs. For example, a held count of 3 against a stored 4 gives false.
        /// </summary>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            TBLAmazonCertificate l_TBLAmazonCertificate = TBLAmazonCertificate.GetTBLAmazonCertificate(m_AmazonCertificateID, inConnection);
            if (l_TBLAmazonCertificate == null) return false;
            if (m_UpdateCount != l_TBLAmazonCertificate.UpdateCount) return false;
            SetRefresh(l_TBLAmazonCertificate);
            return true;
        }
        /// <summary>
        /// Same as RefreshWithCheck but reads through the locking select, which throws outside a
        /// transaction.
        /// </summary>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            TBLAmazonCertificate l_TBLAmazonCertificate = TBLAmazonCertificate.GetTBLAmazonCertificateWithLock(m_AmazonCertificateID, inConnection);
            if (l_TBLAmazonCertificate == null) return false;
            if (m_UpdateCount != l_TBLAmazonCertificate.UpdateCount) return false;
            SetRefresh(l_TBLAmazonCertificate);
            return true;
        }
        /// <summary>
        /// Overwrites all base fields from the fetched row, then calls SetValue so the subclass
        /// values are rebuilt from the new Information.
        /// </summary>
        private void SetRefresh(TBLAmazonCertificate inTBLAmazonCertificate)
        {
            // アマゾン証明書ID
            m_AmazonCertificateID = inTBLAmazonCertificate.AmazonCertificateID;
            // アクセスキー
            m_AccessKeyID = inTBLAmazonCertificate.AccessKeyID;
            // シークレットアクセスキー
            m_SecretAccessKey = inTBLAmazonCertificate.SecretAccessKey;
            // オーナーID
            m_OwnerID = inTBLAmazonCertificate.OwnerID;
            // 拡張情報
            m_Information = inTBLAmazonCertificate.Information;
            // 作成日時
            m_CreateTime = inTBLAmazonCertificate.CreateTime;
            // 更新日時
            m_UpdateTime = inTBLAmazonCertificate.UpdateTime;
            // 更新回数
            m_UpdateCount = inTBLAmazonCertificate.UpdateCount;
            SetValue();
        }
        // 公開用メソッド
        public TBLAmazonCertificate_Base(string inEncodedObject)
        {
            // Sets up like the other constructors, then replaces the cleared values with those
            // decoded from inEncodedObject.
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            Clear();
            SetRecord(inEncodedObject);
        }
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
        /// Calls GetValue first so the encoded string carries current subclass values. Index order
        /// 0 to 7 must match SetRecord.
        /// </summary>
        private string GetRecord()
        {
            GetValue();
            BSTRX l_BSTRX = new BSTRX(8);
            // アマゾン証明書ID
            l_BSTRX[0] = m_AmazonCertificateID;
            // アクセスキー
            l_BSTRX[1] = m_AccessKeyID;
            // シークレットアクセスキー
            l_BSTRX[2] = m_SecretAccessKey;
            // オーナーID
            l_BSTRX[3] = m_OwnerID;
            // 拡張情報
            l_BSTRX[4] = m_Information;
            // 作成日時
            l_BSTRX[5] = m_CreateTime.SaveDateTimeWithMillisec;
            // 更新日時
            l_BSTRX[6] = m_UpdateTime.SaveDateTimeWithMillisec;
            // 更新回数
            l_BSTRX[7] = m_UpdateCount.ToString();
            return l_BSTRX.Base64Extension;
        }
        private void SetRecord(string inBase64)
        {
            // Expects all eight items. A non-numeric item 7 makes int.Parse throw FormatException,
            // after the earlier fields have already been overwritten.
            BSTRX l_BSTRX = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
            // アマゾン証明書ID
            m_AmazonCertificateID = l_BSTRX[0];
            // アクセスキー
            m_AccessKeyID = l_BSTRX[1];
            // シークレットアクセスキー
            m_SecretAccessKey = l_BSTRX[2];
            // オーナーID
            m_OwnerID = l_BSTRX[3];
            // 拡張情報
            m_Information = l_BSTRX[4];
            // 作成日時
            m_CreateTime = new UTCDateTime(l_BSTRX[5]);
            // 更新日時
            m_UpdateTime = new UTCDateTime(l_BSTRX[6]);
            // 更新回数
            m_UpdateCount = int.Parse(l_BSTRX[7]);
            SetValue();
        }
        /// <summary>
        /// Read-only; it changes only through ClearRecord, loading, decoding or refreshing.
        /// </summary>
        public virtual string AmazonCertificateID
        {
            get
            {
                return m_AmazonCertificateID;
            }
        }
        public virtual string AccessKeyID
        {
            get
            {
                return m_AccessKeyID;
            }
            set
            {
                m_AccessKeyID = value;
            }
        }
        /// <summary>
        /// Reads and writes column B01002 directly. The subclass keeps its own SecretAccessKey
        /// packed in Information instead.
        /// </summary>
        public virtual string SecretAccessKey_OldVersion
        {
            get
            {
                return m_SecretAccessKey;
            }
            set
            {
                m_SecretAccessKey = value;
            }
        }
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
        /// Protected so that only subclasses pack their own values into this column.
        /// </summary>
        protected virtual string Information
        {
            get
            {
                return m_Information;
            }
            set
            {
                m_Information = value;
            }
        }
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
        /// <summary>
        /// Raised by UpdateSQL and DeleteSQL and restored by RecoverMethod; the Check refreshes
        /// compare it with the stored row.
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
