/*
 * Maps one row of table U13T to an object and builds the INSERT, UPDATE and DELETE statements for
 * it. Both constructors hand those builders, plus ClearRecord and RecoverMethod, to the DBTableSQL
 * base through SetInterface. A row is loaded either from a reader in SetRecord or by copying
 * another instance in SetRefresh, and both finish with SetValue so a subclass can decode the
 * Information column. Each statement builder first calls GetValue so a subclass can encode its
 * fields into Information, then saves UpdateCount and both timestamps into the recover fields
 * before changing them. UPDATE and DELETE match on the saved UpdateCount, so a row changed
 * elsewhere since loading is not touched, and RecoverMethod puts the saved values back.
 */
using System;
using System.Data.OleDb;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    //--------------------------------------------------------------
    //クラス名称：TBLMonthlyBillingNode_Base
    //--------------------------------------------------------------
    //基本テーブルの操作
    //--------------------------------------------------------------    
    public class TBLMonthlyBillingNode_Base : DBTableSQL
    {
        //レコードのリカバリ用のフィールド
        private int RecoverUpCount;
        /// <summary>
        /// Copies of CreateTime and UpdateTime taken by each statement builder before it changes
        /// them; RecoverMethod reads them back. Each copy is a new UTCDateTime built from the
        /// DateTime, not the same reference.
        /// </summary>
        private UTCDateTime RecoverCreateDate;
        private UTCDateTime RecoverUpDateDate;

        /// <summary>
        /// 基本テーブルの初期化処理
        /// メンバ変数の初期化
        /// </summary>
        public TBLMonthlyBillingNode_Base()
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
        public TBLMonthlyBillingNode_Base(DBReaderBase inReader)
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
        /// Puts the columns into a new-record state: a fresh key from GUID.GetGUID, empty detail
        /// ID, zero amounts and the initial date. ClearValue then lets a subclass reset its own
        /// fields.
        /// </summary>
        protected virtual void ClearRecord()
        {
            //各テーブルのカラム
            MonthlyBillingNodeID = GUID.GetGUID();
            MonthlyBillingDetailID = string.Empty;
            BillingNodeType = BillingNodeTypeCode.Agent;
            Billing = 0;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            // UpdateCount starts at 0 and InsertSQL writes it unchanged, so a new row is stored
            // with count 0 and the first UPDATE matches on 0.
            UpdateCount = 0;

            //処理単位で必要な初期化
            ClearValue();
        }

        //追加SQL発行時呼び出し関数
        protected virtual string InsertSQL()
        {
            // Runs first so a subclass can pack its fields into Information before the column
            // values below read it.
            GetValue();

            //前回値保持 リカバリー用
            RecoverUpCount = UpdateCount;
            // Saved before the timestamps are overwritten, so RecoverMethod can undo this
            // builder's changes to the object.
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);

            //システム情報の保持
            CreateTime = UTCDateTime.NowDateTime;
            // A separate UTCDateTime built from the same instant, so a newly inserted row has
            // equal create and update times.
            UpdateTime = new UTCDateTime(CreateTime.DateTime);

            //SQL発行

            return "INSERT INTO U13T (" +
            "U13000" + "," +
            "U13001" + "," +
            "U13011" + "," +
            "U13101" + "," +
            "U13200" + "," +
            "U13300" + "," +
            "U13901" + "," + 
            "U13902" + "," + 
            "U13903" + ") VALUES (" +
            SetDBString(MonthlyBillingNodeID) + "," +
            SetDBString(MonthlyBillingDetailID) + "," +
            SetDBInt((int)this.BillingNodeType) + "," +
            SetDBInt(Billing) + "," +
            SetDBString(Information) + "," +
            SetDBString(NodeCD_Sort) + "," +
            SetDBUTCDateTime(CreateTime) + "," +
            SetDBUTCDateTime(UpdateTime) + "," +
            SetDBInt(UpdateCount) + ")"; 
        }

        //UPDATE SQL発行時呼び出し関数
        protected virtual string UpdateSQL()
        {
            // As in InsertSQL, the subclass encodes Information before the SET list is built.
            GetValue();

            //前回値保持 リカバリー用
            RecoverUpCount = UpdateCount;
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);

            //システム情報の保持
            UpdateCount ++;
            // UpdateCount has just been raised by one while RecoverUpCount keeps the old value.
            // With a stored count of 3 the statement sets U13903 to 4 WHERE U13903 = 3, so if
            // another writer already moved it to 4, no row matches. CreateTime is written back
            // unchanged.
            UpdateTime = UTCDateTime.NowDateTime;

            //SQL発行
            return "UPDATE U13T SET" +
            " U13001" + "=" + SetDBString(MonthlyBillingDetailID) + "," +
            " U13011" + "=" + SetDBInt((int)BillingNodeType) + "," +
            " U13101" + "=" + SetDBInt(Billing) + "," +
            " U13200" + "=" + SetDBString(Information) + "," +
            " U13300" + "=" + SetDBString(NodeCD_Sort) + "," +
            " U13901" + "=" + SetDBUTCDateTime(CreateTime) + "," +
            " U13902" + "=" + SetDBUTCDateTime(UpdateTime) + "," +
            " U13903" + "=" + SetDBInt(UpdateCount) + 
            " WHERE " + 
            "U13000" + " = " + SetDBString(MonthlyBillingNodeID) +
            " AND " +
            "U13903" + " = " + SetDBInt(RecoverUpCount);
       }

        //DELETE SQL発行時呼び出し関数
        protected virtual string DeleteSQL()
        {
            // DELETE also calls GetValue, saves the recover values and raises UpdateCount, but
            // only the key and the saved count go into the WHERE clause. A row already updated
            // elsewhere is therefore not deleted.
            GetValue();

            //前回値保持 リカバリー用
            RecoverUpCount = UpdateCount;
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);

            //システム情報の保持
            UpdateCount ++;

            //SQL発行
            return "DELETE FROM U13T " + 
            " WHERE " +
            "U13000" + " = " + SetDBString(MonthlyBillingNodeID) +
            " AND " +
            "U13903" + " = " + SetDBInt(RecoverUpCount);
        }

        /// <summary>
        /// 読み込んだレコードの値をセットする
        /// </summary>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            // Reads every column by name. Only U13300 goes through GetDBString_Null with an
            // empty-string default; the other columns use the plain getters.
            MonthlyBillingNodeID = inReader.GetDBString("U13000");
            MonthlyBillingDetailID = inReader.GetDBString("U13001");
            // U13011 holds the integer value of BillingNodeTypeCode, the same cast InsertSQL and
            // UpdateSQL use when writing it.
            BillingNodeType = (BillingNodeTypeCode)inReader.GetDBInt("U13011");
            Billing = inReader.GetDBInt("U13101");
            Information = inReader.GetDBString("U13200");
            NodeCD_Sort = inReader.GetDBString_Null("U13300", string.Empty);
            CreateTime = inReader.GetDBUTCDateTime("U13901");
            UpdateTime = inReader.GetDBUTCDateTime("U13902");
            // SetValue comes after all columns so a subclass decodes Information from the freshly
            // read value.
            UpdateCount = inReader.GetDBInt("U13903");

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
        /// GetValue, SetValue and ClearValue are empty here. A subclass overrides them to move its
        /// own fields into and out of Information.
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
            // Restores the count and both timestamps saved by the last statement builder. The key
            // and the data columns are left as they are.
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
            TBLMonthlyBillingNode newData = TBLMonthlyBillingNode.GetTBLMonthlyBillingNode(this.MonthlyBillingNodeID, inConnection);

            //検索結果がなければ
            if (newData == null)
            {
                // Refresh and RefreshWithLock throw when the key no longer finds a row. The Check
                // variants below return false instead.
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
            TBLMonthlyBillingNode newData = TBLMonthlyBillingNode.GetTBLMonthlyBillingNodeWithLock(this.MonthlyBillingNodeID, inConnection);

            //検索結果がなければ
            if (newData == null)
            {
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
            TBLMonthlyBillingNode newData = TBLMonthlyBillingNode.GetTBLMonthlyBillingNode(this.MonthlyBillingNodeID, inConnection);

            //検索結果がなければ
            if (newData == null)
            {
                // No row found: returns false and leaves this object unchanged.
                return false;
            }

            //更新有り
            if (this.UpdateCount != newData.UpdateCount)
            {
                // A differing count means the row was written after this object was loaded or last
                // refreshed. For example, the object holds 2 and the database holds 3: false is
                // returned and nothing is copied.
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
            TBLMonthlyBillingNode newData = TBLMonthlyBillingNode.GetTBLMonthlyBillingNodeWithLock(this.MonthlyBillingNodeID, inConnection);

            //検索結果がなければ
            if (newData == null)
            {
                // Same checks as RefreshWithCheck, but the row is read through the WithLock
                // lookup.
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
        private void SetRefresh(TBLMonthlyBillingNode inTBLMonthlyBillingNode)
        {

            //各カラム

            //プロパティ	
            MonthlyBillingNodeID = inTBLMonthlyBillingNode.MonthlyBillingNodeID;
            // Copies every column from the freshly read instance, including the ID, timestamps and
            // count that have private setters.
            MonthlyBillingDetailID = inTBLMonthlyBillingNode.MonthlyBillingDetailID;
            BillingNodeType = inTBLMonthlyBillingNode.BillingNodeType;
            Billing = inTBLMonthlyBillingNode.Billing;
            Information = inTBLMonthlyBillingNode.Information;
            NodeCD_Sort = inTBLMonthlyBillingNode.NodeCD_Sort;
            CreateTime = inTBLMonthlyBillingNode.CreateTime;
            UpdateTime = inTBLMonthlyBillingNode.UpdateTime;
            UpdateCount = inTBLMonthlyBillingNode.UpdateCount;

            // Runs last so subclass fields are decoded from the copied Information.
            SetValue();
        }

        /// <summary>
        /// データテーブルカラムアクセス　ReadOnly
        /// </summary>	
        public virtual string MonthlyBillingNodeID { get; private set; }
        public virtual string MonthlyBillingDetailID { get; set; }
        public virtual BillingNodeTypeCode BillingNodeType { get; set; }
        public virtual int Billing { get; set; }
        /// <summary>
        /// Protected: it is the column a subclass fills in GetValue and reads in SetValue.
        /// </summary>
        protected virtual string Information { get; set; }
        /// <summary>
        /// Stored in U13300. When that column is null on load, it becomes an empty string.
        /// </summary>
        public string NodeCD_Sort { get; set; }
        /// <summary>
        /// CreateTime, UpdateTime and UpdateCount have private setters. Only ClearRecord,
        /// SetRecord, SetRefresh, the statement builders and RecoverMethod assign them.
        /// </summary>
        public virtual UTCDateTime CreateTime { get; private set; }
        public virtual UTCDateTime UpdateTime { get; private set; }
        public virtual int UpdateCount { get; private set; }
    }
}
