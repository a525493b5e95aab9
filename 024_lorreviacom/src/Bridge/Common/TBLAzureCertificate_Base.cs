/*
 * Holds one record of table A01T, an Azure certificate with its PFX data, owner and information
 * text. It registers its SQL-building, clear and recover methods with the DBTableSQL base through
 * SetInterface. The record is filled from a DB reader, from a freshly loaded TBLAzureCertificate,
 * or from an encoded string. Writes use optimistic concurrency: UPDATE and DELETE only match the
 * row whose A01903 update count equals the value this object last held. Each SQL builder snapshots
 * the count and times so RecoverMethod can put them back. Derived classes sync their own state
 * through the SetValue, GetValue and ClearValue hooks.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    //TBLAzureCertificate_Base!!
    //----以下TBLAzureCertificate_Base向け
    #region TBLAzureCertificate_Base

    public class TBLAzureCertificate_Base : DB.DBTableSQL
    {
        /// <summary>
        /// Snapshot of the update count and times taken by each SQL builder before it changes them;
        /// RecoverMethod copies them back.
        /// </summary>
        private int m_RecoverUpCount;
        private UTCDateTime m_RecoverCreateDate;
        private UTCDateTime m_RecoverUpDateDate;

        //テーブル１レコードの項目値
        private string m_AzureCertificateID;
        private byte[] m_AzureCertificateData;
        private byte[] m_AzurePfxData;
        private string m_OwnerID;
        private string m_Information;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        private int m_UpdateCount;

        #region "コンストラクタ"
        /// <summary>
        /// Registers the callbacks with the base before anything else, then resets the record
        /// through the base Clear.
        /// </summary>
        public TBLAzureCertificate_Base()
        {
            SetInterface(new DB.DBTableBase.DBCallBackDelegate(InsertSQL), new DB.DBTableBase.DBCallBackDelegate(UpdateSQL), new DB.DBTableBase.DBCallBackDelegate(DeleteSQL), new DB.DBTableBase.ClearCallBackDelegate(ClearRecord), new DB.DBTableBase.RecoverCallBackDelegate(RecoverMethod));
            Clear();
        }

        /// <summary>
        /// Clears first, then loads the reader's current row, so any column not read keeps its
        /// cleared value.
        /// </summary>
        public TBLAzureCertificate_Base(DB.DBReaderBase inReader) : base(inReader)
        {
            SetInterface(new DB.DBTableBase.DBCallBackDelegate(InsertSQL), new DB.DBTableBase.DBCallBackDelegate(UpdateSQL), new DB.DBTableBase.DBCallBackDelegate(DeleteSQL), new DB.DBTableBase.ClearCallBackDelegate(ClearRecord), new DB.DBTableBase.RecoverCallBackDelegate(RecoverMethod));
            Clear();
            SetRecord(inReader);
        }
        #endregion
        #region "protectedメソッド（派生クラスでInterfaceメソッドを定義使用する時用）"
        protected virtual void ClearRecord()
        {
            // A new record gets a fresh GUID as its key; byte arrays start empty rather than null.
            m_AzureCertificateID = GUID.GetGUID();
            m_AzureCertificateData = new byte[0];
            m_AzurePfxData = new byte[0];
            m_OwnerID = string.Empty;
            m_Information = string.Empty;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
            // Hook for derived classes, run after the fields are reset.
            ClearValue();
        }

        protected virtual string InsertSQL()
        {
            // Lets a derived class push its values into the fields before they are written into
            // the SQL.
            GetValue();
            //Recover用
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            //ここから実際の登録直前の処理
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
            return "INSERT INTO A01T (A01000,A01101,A01102,A01201,A01301,A01901,A01902,A01903) VALUES (" + DB.DBTableSQLBase.SetDBString(m_AzureCertificateID) + "," + DB.DBTableSQLBase.SetDBBinary(m_AzureCertificateData) + "," + DB.DBTableSQLBase.SetDBBinary(m_AzurePfxData) + "," + DB.DBTableSQLBase.SetDBString(m_OwnerID) + "," + DB.DBTableSQLBase.SetDBString(m_Information) + "," + DB.DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," + DB.DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," + DB.DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }

        protected virtual string UpdateSQL()
        {
            GetValue();
            //Recover用
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            //ここから実際の登録直前の処理
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return "UPDATE A01T SET A01101=" + DB.DBTableSQLBase.SetDBBinary(m_AzureCertificateData) + ",A01102=" + DB.DBTableSQLBase.SetDBBinary(m_AzurePfxData) + ",A01201=" + DB.DBTableSQLBase.SetDBString(m_OwnerID) + ",A01301=" + DB.DBTableSQLBase.SetDBString(m_Information) + ",A01901=" + DB.DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ",A01902=" + DB.DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ",A01903=" + DB.DBTableSQLBase.SetDBInt(m_UpdateCount) + " WHERE A01000 = " + DB.DBTableSQLBase.SetDBString(m_AzureCertificateID) + " AND A01903 = " + DB.DBTableSQLBase.SetDBInt(m_RecoverUpCount);
        }

        protected virtual string DeleteSQL()
        {
            GetValue();
            //Recover用
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            //ここから実際の登録直前の処理
            m_UpdateCount++;
            // Matches on the pre-increment count, like UpdateSQL, so a row changed since it was
            // loaded is not deleted.
            return "DELETE FROM A01T  WHERE A01000 = " + DB.DBTableSQLBase.SetDBString(m_AzureCertificateID) + " AND A01903 = " + DB.DBTableSQLBase.SetDBInt(m_RecoverUpCount);
        }

        protected virtual void SetRecord(DB.DBReaderBase inReader)
        {
            // Column mapping: A01000 is the key, A01101/A01102 the two binaries, A01201 the owner,
            // A01301 the information, A01901/A01902 the times and A01903 the update count.
            m_AzureCertificateID = inReader.GetDBString("A01000");
            m_AzureCertificateData = inReader.GetDBBinary("A01101");
            m_AzurePfxData = inReader.GetDBBinary("A01102");
            m_OwnerID = inReader.GetDBString("A01201");
            m_Information = inReader.GetDBString("A01301");
            m_CreateTime = inReader.GetDBUTCDateTime("A01901");
            m_UpdateTime = inReader.GetDBUTCDateTime("A01902");
            m_UpdateCount = inReader.GetDBInt("A01903");
            // Hook for derived classes to pick up the loaded values.
            SetValue();
        }

        /// <summary>
        /// Empty hooks for derived classes: SetValue runs after fields are loaded, GetValue before
        /// fields are read for SQL or encoding, and ClearValue after a reset.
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

        protected virtual void RecoverMethod()
        {
            // Only the count and the two times are restored; data, owner and information keep
            // their current values.
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }
        #endregion
        #region "Referesh関係（派生クラスでオーバーライド用）"
        /// <summary>
        /// UpdateCount検査を行わずに、全項目置き換え
        /// </summary>
        /// <param name="inConnection"></param>
        /// <remarks></remarks>
        public virtual void Refresh(DB.DBConnectionBase inConnection)
        {
            // Reloads by key and overwrites every field without comparing update counts; a missing
            // row throws.
            TBLAzureCertificate t = TBLAzureCertificate.GetTBLAzureCertificate(m_AzureCertificateID, inConnection);
            if (t == null)
                throw new UserException("Refresh Error -- Data Not Found");
            SetRefresh(t);
        }

        /// <summary>
        /// Refresh withLock
        /// </summary>
        /// <param name="inConnection"></param>
        /// <remarks></remarks>
        public virtual void RefreshWithLock(DB.DBConnectionBase inConnection)
        {
            // Same as Refresh, but loads through GetTBLAzureCertificateWithLock.
            TBLAzureCertificate t = TBLAzureCertificate.GetTBLAzureCertificateWithLock(m_AzureCertificateID, inConnection);
            if (t == null)
                throw new UserException("Refresh Error -- Data Not Found");
            SetRefresh(t);
        }

        /// <summary>
        /// UpdateCount検査をして、全項目入れ替える
        /// </summary>
        /// <param name="inConnection"></param>
        /// <returns></returns>
        /// <remarks>初期データ(UpdateCount[-1])は常にFalse</remarks>
        public virtual bool RefreshWithCheck(DB.DBConnectionBase inConnection)
        {
            TBLAzureCertificate t = TBLAzureCertificate.GetTBLAzureCertificate(m_AzureCertificateID, inConnection);
            if (t == null)
                return false;
            // Refuses to overwrite when the stored count differs from this object's, e.g. local 3
            // against stored 4 returns false and leaves this object unchanged.
            if (m_UpdateCount != t.UpdateCount)
                return false;
            SetRefresh(t);
            return true;
        }

        /// <summary>
        /// Refresh withLock & Check
        /// </summary>
        /// <param name="inConnection"></param>
        /// <returns></returns>
        public virtual bool RefreshWithLockCheck(DB.DBConnectionBase inConnection)
        {
            // Combines the locking load of RefreshWithLock with the count check of
            // RefreshWithCheck.
            TBLAzureCertificate t = TBLAzureCertificate.GetTBLAzureCertificateWithLock(m_AzureCertificateID, inConnection);
            if (t == null)
                return false;
            if (m_UpdateCount != t.UpdateCount)
                return false;
            SetRefresh(t);
            return true;
        }

        private void SetRefresh(TBLAzureCertificate inTBLAzureCertificate)
        {
            m_AzureCertificateID = inTBLAzureCertificate.AzureCertificateID;
            m_AzureCertificateData = inTBLAzureCertificate.AzureCertificateData;
            m_AzurePfxData = inTBLAzureCertificate.AzurePfxData;
            m_OwnerID = inTBLAzureCertificate.OwnerID;
            m_Information = inTBLAzureCertificate.Information;
            m_CreateTime = inTBLAzureCertificate.CreateTime;
            m_UpdateTime = inTBLAzureCertificate.UpdateTime;
            m_UpdateCount = inTBLAzureCertificate.UpdateCount;
            // Runs the derived-class hook after the copy, as SetRecord does.
            SetValue();
        }
        #endregion
        #region "EncodedObject関係"
        /// <summary>
        /// １レコードを表すEncodedStringを取得
        /// </summary>
        /// <param name="inEncodedObject"></param>
        /// <remarks></remarks>
        public TBLAzureCertificate_Base(string inEncodedObject)
        {
            // Same setup as the parameterless constructor, then decodes the encoded string into
            // the fields.
            SetInterface(new DB.DBTableBase.DBCallBackDelegate(InsertSQL), new DB.DBTableBase.DBCallBackDelegate(UpdateSQL), new DB.DBTableBase.DBCallBackDelegate(DeleteSQL), new DB.DBTableBase.ClearCallBackDelegate(ClearRecord), new DB.DBTableBase.RecoverCallBackDelegate(RecoverMethod));
            Clear();
            SetRecord(inEncodedObject);
        }
        /// <summary>
        /// レコードに属性値をセットします
        /// </summary>
        /// <value>TBLAzureCertificateの１レコードを表すEncodedString</value>
        /// <remarks></remarks>
        public virtual string EncodedObject
        {
            set
            {
                SetRecord(value);
            }

            get
            {
                // Reading the property encodes the current fields, after GetValue, and assigning
                // it decodes a string into them.
                return GetRecord();
            }
        }
        /// <summary>
        /// 該当レコードのEncodedStringを取得
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetRecord()
        {
            GetValue();
            // Eight slots whose order must match SetRecord(string): binaries become hex text,
            // times keep milliseconds and the count becomes decimal text.
            var x = new BSTRX(8);
            x[0] = m_AzureCertificateID;
            x[1] = ConvertMethod.Byte2HexString(m_AzureCertificateData);
            x[2] = ConvertMethod.Byte2HexString(m_AzurePfxData);
            x[3] = m_OwnerID;
            x[4] = m_Information;
            x[5] = m_CreateTime.SaveDateTimeWithMillisec;
            x[6] = m_UpdateTime.SaveDateTimeWithMillisec;
            x[7] = m_UpdateCount.ToString();
            return x.Base64Extension;
        }
        /// <summary>
        /// 該当レコードにEncodedStringを展開する
        /// </summary>
        /// <param name="inBase64"></param>
        /// <remarks></remarks>
        private void SetRecord(string inBase64)
        {
            // Reverses GetRecord slot by slot; int.Parse throws if slot 7 is not an integer.
            var x = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
            m_AzureCertificateID = x[0];
            m_AzureCertificateData = ConvertMethod.HexString2Byte(x[1]);
            m_AzurePfxData = ConvertMethod.HexString2Byte(x[2]);
            m_OwnerID = x[3];
            m_Information = x[4];
            m_CreateTime = new UTCDateTime(x[5]);
            m_UpdateTime = new UTCDateTime(x[6]);
            m_UpdateCount = int.Parse(x[7]);
            SetValue();
        }
        #endregion
        #region "Property識別子"
        /// <summary>
        /// Read-only: the key only changes through ClearRecord, loading or refresh.
        /// </summary>
        public virtual string AzureCertificateID
        {
            get
            {
                return m_AzureCertificateID;
            }
        }

        /// <summary>
        /// Protected, so only this class and derived classes can reach the certificate bytes; the
        /// PFX bytes below are public.
        /// </summary>
        protected virtual byte[] AzureCertificateData
        {
            get
            {
                return m_AzureCertificateData;
            }
            set
            {
                m_AzureCertificateData = value;
            }
        }

        public virtual byte[] AzurePfxData
        {
            get
            {
                return m_AzurePfxData;
            }
            set
            {
                m_AzurePfxData = value;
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

        /// <summary>
        /// Create time, update time and update count have no setters; they change only through the
        /// SQL builders, loading, refresh and RecoverMethod.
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
    #endregion
}
