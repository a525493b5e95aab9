/*
 * Maps one row of table U14T to an object and produces the INSERT, UPDATE and DELETE text for it.
 * Both constructors register those builders, ClearRecord and RecoverMethod with the DBTableSQL
 * base through SetInterface. The reader constructor then loads the columns in SetRecord. Before
 * building SQL, each builder calls the GetValue hook and copies UpdateCount and both timestamps
 * into the recover fields. It then stamps new system values, and RecoverMethod can roll the object
 * back to the copies. UPDATE and DELETE filter on the key and the pre-change UpdateCount, giving
 * optimistic concurrency. The Refresh methods reload the row by MonthlyBillingOtherID through
 * TBLMonthlyBillingOther's static lookups and copy it in with SetRefresh.
 */
using System;
using System.Data.OleDb;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    //--------------------------------------------------------------
    //クラス名称：TBLMonthlyBillingOther_Base
    //--------------------------------------------------------------
    //基本テーブルの操作
    //--------------------------------------------------------------    
    public class TBLMonthlyBillingOther_Base : DBTableSQL
    {
        //レコードのリカバリ用のフィールド
        private int RecoverUpCount;
        /// <summary>
        /// Snapshot of CreateTime taken by each builder before it edits the timestamps;
        /// RecoverMethod copies it back.
        /// </summary>
        private UTCDateTime RecoverCreateDate;
        /// <summary>
        /// Snapshot of UpdateTime, taken and restored the same way.
        /// </summary>
        private UTCDateTime RecoverUpDateDate;

        /// <summary>
        /// 基本テーブルの初期化処理
        /// メンバ変数の初期化
        /// </summary>
        public TBLMonthlyBillingOther_Base()
            : base()
        {
            //操作用関数を登録
            SetInterface(
                InsertSQL,
                UpdateSQL,
                DeleteSQL,
                ClearRecord,
                RecoverMethod);

            //初期化処理
            Clear();
        }

        /// <summary>
        /// 基本テーブルの初期化処理
        /// データベースからのデータで初期化
        /// </summary>
        public TBLMonthlyBillingOther_Base(DBReaderBase inReader)
            : base(inReader)
        {
            //操作用関数を登録
            SetInterface(
                InsertSQL, 
                UpdateSQL,
                DeleteSQL,
                ClearRecord,
                RecoverMethod);

            //初期化処理
            Clear();

            //DBの値をセットする
            SetRecord(inReader);
        }


        /// <summary>
        /// New-record state: a fresh key from GUID.GetGUID, no detail ID, a zero amount, initial
        /// timestamps and count 0, followed by the subclass ClearValue hook.
        /// </summary>
        protected virtual void ClearRecord()
        {
            //各テーブルのカラム
            MonthlyBillingOtherID = GUID.GetGUID();
            MonthlyBillingDetailID = string.Empty;
            Billing = 0;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;

            //処理単位で必要な初期化
            ClearValue();
        }

        //追加SQL発行時呼び出し関数
        protected virtual string InsertSQL()
        {
            // GetValue runs before anything is read, so the Information written below reflects the
            // subclass fields.
            GetValue();

            //前回値保持 リカバリー用
            RecoverUpCount = UpdateCount;
            // Recover copies are taken before CreateTime and UpdateTime are overwritten with the
            // current time.
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);

            //システム情報の保持
            CreateTime = UTCDateTime.NowDateTime;
            // UpdateTime is built from CreateTime's instant, so both columns hold the same moment
            // on insert. UpdateCount is written as it is, 0 after a clear.
            UpdateTime = new UTCDateTime(CreateTime.DateTime);

            //SQL発行

            return "INSERT INTO U14T (" +
            "U14000" + "," +
            "U14001" + "," +
            "U14100" + "," +
            "U14200" + "," +
            "U14300" + "," +
            "U14901" + "," + 
            "U14902" + "," + 
            "U14903" + ") VALUES (" +
            SetDBString(MonthlyBillingOtherID) + "," +
            SetDBString(MonthlyBillingDetailID) + "," +
            SetDBInt(Billing) + "," +
            SetDBString(Information) + "," +
            SetDBString(SortKey) + "," +
            SetDBUTCDateTime(CreateTime) + "," +
            SetDBUTCDateTime(UpdateTime) + "," +
            SetDBInt(UpdateCount) + ")"; 
        }

        //UPDATE SQL発行時呼び出し関数
        protected virtual string UpdateSQL()
        {
            // Encodes subclass fields into Information before the SET list uses it.
            GetValue();

            //前回値保持 リカバリー用
            RecoverUpCount = UpdateCount;
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);

            //システム情報の保持
            UpdateCount ++;
            // After the increment, UpdateCount is one above RecoverUpCount. Loaded with 5, the
            // statement writes U14903 = 6 and matches only WHERE U14903 = 5, so a row already
            // changed to 6 by someone else is not overwritten.
            UpdateTime = UTCDateTime.NowDateTime;

            //SQL発行
            return "UPDATE U14T SET" +
            " U14001" + "=" + SetDBString(MonthlyBillingDetailID) + "," +
            " U14100" + "=" + SetDBInt(Billing) + "," +
            " U14200" + "=" + SetDBString(Information) + "," +
            " U14300" + "=" + SetDBString(SortKey) + "," +
            " U14901" + "=" + SetDBUTCDateTime(CreateTime) + "," +
            " U14902" + "=" + SetDBUTCDateTime(UpdateTime) + "," +
            " U14903" + "=" + SetDBInt(UpdateCount) + 
            " WHERE " + 
            "U14000" + " = " + SetDBString(MonthlyBillingOtherID) +
            " AND " +
            "U14903" + " = " + SetDBInt(RecoverUpCount);
       }

        //DELETE SQL発行時呼び出し関数
        protected virtual string DeleteSQL()
        {
            // The same preparation as UpdateSQL runs here, but only MonthlyBillingOtherID and
            // RecoverUpCount reach the WHERE clause.
            GetValue();

            //前回値保持 リカバリー用
            RecoverUpCount = UpdateCount;
            // The saved values let RecoverMethod reverse the UpdateCount increment that follows.
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);

            //システム情報の保持
            UpdateCount ++;

            //SQL発行
            return "DELETE FROM U14T " + 
            " WHERE " +
            "U14000" + " = " + SetDBString(MonthlyBillingOtherID) +
            " AND " +
            "U14903" + " = " + SetDBInt(RecoverUpCount);
        }

        /// <summary>
        /// 読み込んだレコードの値をセットする
        /// </summary>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            // Each column is read by name. U14300 alone uses GetDBString_Null, so a null sort key
            // becomes an empty string.
            MonthlyBillingOtherID = inReader.GetDBString("U14000");
            MonthlyBillingDetailID = inReader.GetDBString("U14001");
            Billing = inReader.GetDBInt("U14100");
            Information = inReader.GetDBString("U14200");
            SortKey = inReader.GetDBString_Null("U14300", string.Empty);
            CreateTime = inReader.GetDBUTCDateTime("U14901");
            UpdateTime = inReader.GetDBUTCDateTime("U14902");
            // The stored count becomes the value later UPDATE and DELETE statements must match.
            UpdateCount = inReader.GetDBInt("U14903");

            //処理単位で必要な設定
            SetValue();
        }

        //======================================
        //処理単位で必要
        //======================================

        protected virtual void SetValue()
        {

        }
        /// <summary>
        /// These three hooks do nothing here. TBLMonthlyBillingOther overrides them to encode and
        /// decode its fields through Information.
        /// </summary>
        protected virtual void GetValue()
        {

        }

        protected virtual void ClearValue()
        {

        }

        //DB更新のリカバリーを行う
        protected virtual void RecoverMethod()
        {
            // Copies back the count and timestamps saved by the most recent builder. The columns
            // the caller set are not touched.
            UpdateCount = RecoverUpCount;
            UpdateTime = new UTCDateTime(RecoverUpDateDate.DateTime);
            CreateTime = new UTCDateTime(RecoverCreateDate.DateTime);
        }

        /// <summary>
        /// 自分のデータを再取得する
        /// </summary>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            //自分のデータを検索する
            TBLMonthlyBillingOther newData = TBLMonthlyBillingOther.GetTBLMonthlyBillingOther(this.MonthlyBillingOtherID, inConnection);

            //検索結果がなければ
            if (newData == null)
            {
                // A missing row is an exception in Refresh; the Check variants report it as false
                // instead.
                throw new DBUserException("Refresh Error -- Data Not Found");
            }

            //データの再取得
            SetRefresh(newData);
        }

        /// <summary>
        /// 自分のデータを再取得する
        /// </summary>
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            //自分のデータを検索する
            TBLMonthlyBillingOther newData = TBLMonthlyBillingOther.GetTBLMonthlyBillingOtherWithLock(this.MonthlyBillingOtherID, inConnection);

            //検索結果がなければ
            if (newData == null)
            {
                // GetTBLMonthlyBillingOtherWithLock throws DBUserException when the connection is
                // not in a transaction, so this method needs one too.
                throw new DBUserException("Refresh Error -- Data Not Found");
            }

            //データの再取得
            SetRefresh(newData);
        }

        /// <summary>
        /// 自分のデータを再取得する
        /// 既に更新されていればエラー　値のチェック
        /// </summary>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            //自分のデータを検索する
            TBLMonthlyBillingOther newData = TBLMonthlyBillingOther.GetTBLMonthlyBillingOther(this.MonthlyBillingOtherID, inConnection);

            //検索結果がなければ
            if (newData == null)
            {
                // Row gone: false, and this object keeps its current values.
                return false;
            }

            //更新有り
            if (this.UpdateCount != newData.UpdateCount)
            {
                // The stored count has moved since this object read it, so it returns false
                // without copying. For example, 4 held locally against 5 in the database.
                return false;
            }

            SetRefresh(newData);

            return true;
        }

        /// <summary>
        /// 自分のデータを再取得する
        /// 既に更新されていればエラー　値のチェック
        /// </summary>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            //自分のデータを検索する
            TBLMonthlyBillingOther newData = TBLMonthlyBillingOther.GetTBLMonthlyBillingOtherWithLock(this.MonthlyBillingOtherID, inConnection);

            //検索結果がなければ
            if (newData == null)
            {
                // Same outcomes as RefreshWithCheck, with the row read through the lock lookup
                // inside a transaction.
                return false;
            }

            //更新有り
            if (this.UpdateCount != newData.UpdateCount)
            {
                return false;
            }

            SetRefresh(newData);

            return true;
        }

        /// <summary>
        /// 自分のデータを再取得する
        /// </summary>
        private void SetRefresh(TBLMonthlyBillingOther inTBLMonthlyBillingOther)
        {

            //各カラム

            //プロパティ	
            MonthlyBillingOtherID = inTBLMonthlyBillingOther.MonthlyBillingOtherID;
            // Copies each column from the reloaded instance, including the fields whose setters
            // are private.
            MonthlyBillingDetailID = inTBLMonthlyBillingOther.MonthlyBillingDetailID;
            Billing = inTBLMonthlyBillingOther.Billing;
            Information = inTBLMonthlyBillingOther.Information;
            SortKey = inTBLMonthlyBillingOther.SortKey;
            CreateTime = inTBLMonthlyBillingOther.CreateTime;
            UpdateTime = inTBLMonthlyBillingOther.UpdateTime;
            UpdateCount = inTBLMonthlyBillingOther.UpdateCount;

            // Decodes the copied Information into the subclass fields last, as SetRecord does.
            SetValue();
        }

        /// <summary>
        /// データテーブルカラムアクセス　ReadOnly
        /// </summary>	
        public virtual string MonthlyBillingOtherID { get; private set; }
        public virtual string MonthlyBillingDetailID { get; set; }
        public virtual int Billing { get; set; }
        /// <summary>
        /// Protected: GetValue writes the encoded subclass fields here and SetValue reads them
        /// back.
        /// </summary>
        protected virtual string Information { get; set; }
        /// <summary>
        /// Stored in U14300 and written by both INSERT and UPDATE.
        /// </summary>
        public virtual string SortKey { get; set; }
        /// <summary>
        /// The three system columns can be set only inside this class: by clearing, loading,
        /// refreshing, the builders and RecoverMethod.
        /// </summary>
        public virtual UTCDateTime CreateTime { get; private set; }
        public virtual UTCDateTime UpdateTime { get; private set; }
        public virtual int UpdateCount { get; private set; }
    }
}
