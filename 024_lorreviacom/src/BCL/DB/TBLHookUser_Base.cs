/*
 * Maps one row of table U22T to an object with nine properties, and builds the INSERT, UPDATE and
 * DELETE text for that row on request. The constructors register the SQL builders, ClearRecord and
 * RecoverMethod with the base class through SetInterface. Then they fill the properties from
 * defaults, a DBReaderBase row or a Base64Extension string. Before building a statement, each SQL
 * builder saves UpdateCount, CreateTime and UpdateTime, and RecoverMethod can put those saved
 * values back. UPDATE and DELETE match on both the key and the saved count, so they affect no row
 * if the row's U22903 no longer holds the value this object last saw. The empty SetValue, GetValue
 * and ClearValue hooks are where subclasses pack their own fields into Information and unpack them
 * again.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{

    public class TBLHookUser_Base : DBTableSQL
    {
        /// <summary>
        /// Values saved by the most recent InsertSQL, UpdateSQL or DeleteSQL call. RecoverMethod
        /// reads them back, and UpdateSQL and DeleteSQL also use the saved count in their WHERE
        /// clause.
        /// </summary>
        private int m_RecoverUpCount;
        private UTCDateTime m_RecoverCreateDate;
        private UTCDateTime m_RecoverUpDateDate;

        /// <summary>
        /// TBLHookUser_Baseのコンストラクタ
        /// </summary>
        public TBLHookUser_Base()
        {
            // SetInterface comes first, so every callback is registered before Clear runs.
            SetInterface(
                new DBCallBackDelegate(InsertSQL),
                new DBCallBackDelegate(UpdateSQL),
                new DBCallBackDelegate(DeleteSQL),
                new ClearCallBackDelegate(ClearRecord),
                new RecoverCallBackDelegate(RecoverMethod));
            Clear();
        }

        /// <summary>
        /// TBLHookUser_Baseのコンストラクタ. 
        /// </summary>
        public TBLHookUser_Base(DBReaderBase inReader)
            : base(inReader)
        {
            // Same setup as the default constructor. After Clear resets every property, SetRecord
            // overwrites them from the current row of inReader.
            SetInterface(
                new DBCallBackDelegate(InsertSQL),
                new DBCallBackDelegate(UpdateSQL),
                new DBCallBackDelegate(DeleteSQL),
                new ClearCallBackDelegate(ClearRecord),
                new RecoverCallBackDelegate(RecoverMethod));
            Clear();
            SetRecord(inReader);
        }

        /// <summary>
        /// レコードクリア
        /// サブクラスをオーバーライドする場合は次の構成に従って記述する。
        /// 
        /// protected override void ClearRecord()
        /// {
        /// 　フィールド定義の初期化
        /// 　ClearValue();
        /// }
        /// </summary>
        protected virtual void ClearRecord()
        {
            // Each cleared or new object gets a fresh key from GUID.GetGUID. The reader and
            // encoded-string constructors then replace it with the stored key.
            HookID = GUID.GetGUID();
            PrimaryOwnerID = string.Empty;
            UserID = string.Empty;
            AppOwnerID = string.Empty;
            NodeID = string.Empty;
            Information = string.Empty;
            // A new record starts at the initial date and count 0, and InsertSQL later sets both
            // times to the current time.
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;

            // Runs last, so a subclass resets its own fields after the base columns are set.
            ClearValue();
        }

        /// <summary>
        /// Insert文構成
        /// サブクラスをオーバーライドする場合は次の構成に従って記述する。
        /// 
        /// protected override string InsertSQL()
        /// {
        /// 　GetValue();
        /// 　退避処理
        /// 　フィールド定義の退避
        /// 　上限値によりUpdateCount、CreateTime、UpdateTimeの再設定
        /// 　return SQL文;
        /// }
        /// 
        /// </summary>
        protected virtual string InsertSQL()
        {
            // GetValue runs first so that a subclass can pack its fields into Information before
            // that value goes into the statement.
            GetValue();

            //退避処理
            m_RecoverUpCount = UpdateCount;
            // New UTCDateTime objects are built from the DateTime values, so the saved times are
            // held apart from the objects the properties point to.
            m_RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);

            //上限値によりUpdateCount、CreateTime、UpdateTimeの再設定


            CreateTime = UTCDateTime.NowDateTime;
            // The two times hold the same instant on insert. UpdateCount is not changed here, so a
            // fresh object inserts with count 0.
            UpdateTime = new UTCDateTime(CreateTime.DateTime);

            // Each value goes through SetDBString, SetDBUTCDateTime or SetDBInt before it is
            // joined into the SQL text.
            return
            "INSERT INTO U22T (" +
            "U22000," + //フックユーザーID
            "U22100," + //プライマリID
            "U22110," + //ユーザID
            "U22120," + //アプリ管轄
            "U22130," + //管轄ノード
            "U22900," + //情報
            "U22901," + //作成日
            "U22902," + //更新日
            "U22903" + //更新カウント
            ") VALUES (" +
            SetDBString( HookID ) + "," +
            SetDBString( PrimaryOwnerID ) + "," +
            SetDBString( UserID ) + "," +
            SetDBString( AppOwnerID ) + "," +
            SetDBString( NodeID ) + "," +
            SetDBString( Information ) + "," +
            SetDBUTCDateTime( CreateTime ) + "," +
            SetDBUTCDateTime( UpdateTime ) + "," +
            SetDBInt( UpdateCount ) +
            ")";

        }

        /// <summary>
        /// Update文構成
        /// サブクラスをオーバーライドする場合は次の構成に従って記述する。
        /// 
        /// protected override string UpdateSQL()
        /// {
        /// 　GetValue();
        /// 　退避処理
        /// 　フィールド定義の退避
        /// 　上限値によりUpdateCount、CreateTime、UpdateTimeの再設定
        /// 　return SQL文;
        /// }
        /// </summary>
        protected virtual string UpdateSQL()
        {
            // The steps match InsertSQL: pack the subclass fields, then save the count and times
            // before changing them.
            GetValue();

            //退避処理
            m_RecoverUpCount = UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            // Example: if the row was read with count 3, 3 is saved here, UpdateCount becomes 4
            // below, and the statement sets U22903=4 WHERE U22903 = 3.
            m_RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);

            //上限値によりUpdateCount、CreateTime、UpdateTimeの再設定


            UpdateCount++;
            // CreateTime is not changed on update, so the stored creation time is written back as
            // it is.
            UpdateTime = UTCDateTime.NowDateTime;

            // HookID is only in the WHERE clause, so the key itself is never changed by an update.
            return
            "UPDATE U22T SET " +
            "U22100=" + SetDBString( PrimaryOwnerID ) + "," +
            "U22110=" + SetDBString( UserID ) + "," +
            "U22120=" + SetDBString( AppOwnerID ) + "," +
            "U22130=" + SetDBString( NodeID ) + "," +
            "U22900=" + SetDBString( Information ) + "," +
            "U22901=" + SetDBUTCDateTime( CreateTime ) + "," +
            "U22902=" + SetDBUTCDateTime( UpdateTime ) + "," +
            "U22903=" + SetDBInt( UpdateCount ) + " " +
            "WHERE U22000 = " + SetDBString( HookID )
            + " AND U22903 = " + SetDBInt( m_RecoverUpCount );

        }

        /// <summary>
        /// Delete文構成
        /// サブクラスをオーバーライドする場合は次の構成に従って記述する。
        /// 
        /// protected override string DeleteSQL()
        /// {
        /// 　GetValue();
        /// 　退避処理
        /// 　フィールド定義の退避
        /// 　上限値によりUpdateCount、CreateTime、UpdateTimeの再設定
        /// 　return SQL文;
        /// }
        /// </summary>
        protected virtual string DeleteSQL()
        {
            // The steps match UpdateSQL, so RecoverMethod has saved values to restore after a
            // delete as well.
            GetValue();

            //退避処理
            m_RecoverUpCount = UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);

            //上限値によりUpdateCount、CreateTime、UpdateTimeの再設定


            UpdateCount++;


            // The statement uses the saved count, not the raised one, so the row is deleted only
            // if its U22903 still equals the count this object last saw.
            return
            "DELETE FROM U22T "
            + " WHERE U22000 = " + SetDBString( HookID )
            + " AND U22903 = " + SetDBInt( m_RecoverUpCount );
        }

        /// <summary>
        /// レコードリード
        /// サブクラスをオーバーライドする場合は次の構成に従って記述する。
        /// 
        /// protected override void SetRecord( DBReaderBase inReader )
        /// {
        /// 　if　( inReader == null ){return;}
        /// 　フィールド定義の取得
        /// 　SetValue();
        /// }
        /// </summary>
        protected virtual void SetRecord( DBReaderBase inReader )
        {
            // Each property reads a fixed column. The same names are used in InsertSQL and
            // UpdateSQL, so the three places must stay in step.
            HookID = inReader.GetDBString( "U22000" );
            PrimaryOwnerID = inReader.GetDBString( "U22100" );
            UserID = inReader.GetDBString( "U22110" );
            AppOwnerID = inReader.GetDBString( "U22120" );
            NodeID = inReader.GetDBString( "U22130" );
            Information = inReader.GetDBString( "U22900" );
            CreateTime = inReader.GetDBUTCDateTime( "U22901" );
            UpdateTime = inReader.GetDBUTCDateTime( "U22902" );
            UpdateCount = inReader.GetDBInt( "U22903" );

            // Runs after all columns are set, so a subclass can unpack the Information column that
            // was just read.
            SetValue();
        }

        /// <summary>
        /// フィールド定義を内部定義に設定
        /// </summary>
        protected virtual void SetValue()
        {
        }

        /// <summary>
        /// フィールド定義
        /// </summary>
        protected virtual void GetValue()
        {
        }

        /// <summary>
        /// フィールド定義をクリア
        /// </summary>
        protected virtual void ClearValue()
        {
        }

        /// <summary>
        /// Recover処理
        /// </summary>
        protected virtual void RecoverMethod()
        {
            // Puts back the count and times saved by the last SQL builder, undoing the increment
            // or new timestamp it applied. After UpdateSQL with count 3, this sets UpdateCount
            // back to 3.
            UpdateCount = m_RecoverUpCount;
            UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }

        /// <summary>
        /// インスタンスを最新データに更新
        /// DeleteされていたらDBUserExceptionが発生する
        /// </summary>
        /// <param name="inConnection">コネクションインスタンス</param>
        public virtual void Refresh( DBConnectionBase inConnection )
        {
            // Reads the row again by HookID and copies every property from it, which drops any
            // unsaved local edits.
            TBLHookUser tmp = TBLHookUser.GetTBLHookUser( HookID, inConnection );
            // If no row is found, for example after a delete, this throws instead of leaving old
            // data in place.
            if( tmp == null ){ throw new DBUserException( "Refresh Error -- Data Not Found" ); }
            SetRefresh( tmp );
        }

        /// <summary>
        /// インスタンスを最新データに更新し排他ロック
        /// DeleteされていたらDBUserExceptionが発生する
        /// </summary>
        /// <param name="inConnection">コネクションインスタンス</param>
        public virtual void RefreshWithLock( DBConnectionBase inConnection )
        {
            // Same as Refresh, but reads through GetTBLHookUserWithLock.
            TBLHookUser tmp = TBLHookUser.GetTBLHookUserWithLock( HookID, inConnection );
            if( tmp == null ){ throw new DBUserException( "Refresh Error -- Data Not Found" ); }
            SetRefresh( tmp );
        }

        /// <summary>
        /// 最新データに更新を行うが
        /// Deleteされていたらfalseを返し、
        /// UpdateCountでの同一性が確保されなければfalseを返す
        /// </summary>
        /// <param name="inConnection">コネクションインスタンス</param>
        /// <returns>Delete, UpdateCount不一致でfalse</returns>
        public virtual bool RefreshWithCheck( DBConnectionBase inConnection )
        {
            // Unlike Refresh, this does not throw. It returns false and leaves the object
            // unchanged when the row is missing or the counts differ.
            TBLHookUser tmp = TBLHookUser.GetTBLHookUser( HookID, inConnection );

            //Deleted
            if( tmp == null ){ return false; }

            //UpdateCount Failure
            if( UpdateCount != tmp.UpdateCount ){ return false; }

            SetRefresh( tmp );

            return true;
        }

        /// <summary>
        /// 最新データ更新と排他ロック
        /// Deleteされていたらfalseを返し、
        /// UpdateCountでの同一性が確保されなければfalseを返す
        /// </summary>
        /// <param name="inConnection">コネクションインスタンス</param>
        /// <returns>Delete, UpdateCount不一致でfalse</returns>
        public virtual bool RefreshWithLockCheck( DBConnectionBase inConnection )
        {
            // The locking form of RefreshWithCheck, with the same false results for a missing row
            // or a count mismatch.
            TBLHookUser tmp = TBLHookUser.GetTBLHookUserWithLock( HookID, inConnection );

            //Deleted
            if( tmp == null ){ return false; }

            //UpdateCount Failure
            if( UpdateCount != tmp.UpdateCount ){ return false; }

            SetRefresh( tmp );

            return true;
        }

        /// <summary>
        /// 最新データの退避
        /// </summary>
        /// <param name="inTBLHookUser">最新データ</param>
        private void SetRefresh( TBLHookUser inTBLHookUser )
        {
            // Copies all nine properties, including the private-set key, times and count that
            // callers cannot set directly.
            HookID = inTBLHookUser.HookID;
            PrimaryOwnerID = inTBLHookUser.PrimaryOwnerID;
            UserID = inTBLHookUser.UserID;
            AppOwnerID = inTBLHookUser.AppOwnerID;
            NodeID = inTBLHookUser.NodeID;
            Information = inTBLHookUser.Information;
            CreateTime = inTBLHookUser.CreateTime;
            UpdateTime = inTBLHookUser.UpdateTime;
            UpdateCount = inTBLHookUser.UpdateCount;

            // Lets a subclass unpack the fresh Information value, as is done after a database
            // read.
            SetValue();
        }

        /// <summary>
        /// TBLHookUser_Baseのコンストラクタ. 
        /// base64でエンコードされたデータから復元する.
        /// </summary>
        /// <param name="inEncodedObject">base64でエンコードされたデータ</param>
        public TBLHookUser_Base( string inEncodedObject )
        {
            // Same setup as the other constructors. Clear runs before the string is decoded, so
            // every property starts from a known state.
            SetInterface(
                new DBCallBackDelegate( InsertSQL ),
                new DBCallBackDelegate( UpdateSQL ),
                new DBCallBackDelegate( DeleteSQL ),
                new ClearCallBackDelegate( ClearRecord ),
                new RecoverCallBackDelegate( RecoverMethod ) );
            Clear();
            SetRecord( inEncodedObject );
        }

        /// <summary>
        /// 文字列をデコードしてnewできるエンコードを取得/設定する。
        /// </summary>
        public virtual string EncodedObject
        {
            // The getter and setter are paired, so a value read here can be passed to the string
            // constructor or assigned back to rebuild the same record.
            get { return GetRecord(); }
            set { SetRecord( value ); }
        }

        /// <summary>
        /// レコードをエンコードして取得する。
        /// </summary>
        private string GetRecord()
        {
            // GetValue runs before encoding so that the subclass fields already in Information are
            // included.
            GetValue();

            // Packs nine slots in a fixed order, with times as millisecond-precision text and the
            // count as decimal text. SetRecord(string) reads back the same slot numbers.
            return new BSTRX( 9 )
            {
            [0] = HookID,
            [1] = PrimaryOwnerID,
            [2] = UserID,
            [3] = AppOwnerID,
            [4] = NodeID,
            [5] = Information,
            [6] = CreateTime.SaveDateTimeWithMillisec,
            [7] = UpdateTime.SaveDateTimeWithMillisec,
            [8] = UpdateCount.ToString()}.Base64Extension;
        }

        /// <summary>
        /// エンコードされたレコードをデコードして設定する。
        /// </summary>
        /// <param name="inBase64">base64でエンコードされたレコード</param>
        private void SetRecord( string inBase64 )
        {
            // Decodes the string produced by GetRecord, and reads each slot back into the same
            // property it was written from.
            BSTRX work = new BSTRX( inBase64, BSTRX.StringStyle.Base64Extension );

            HookID = work[0];
            PrimaryOwnerID = work[1];
            UserID = work[2];
            AppOwnerID = work[3];
            NodeID = work[4];
            Information = work[5];
            CreateTime = new UTCDateTime( work[6] );
            UpdateTime = new UTCDateTime( work[7] );
            // int.Parse throws if slot 8 is not decimal integer text.
            UpdateCount = int.Parse( work[8] );

            // As with a database read, SetValue lets a subclass unpack Information after decoding.
            SetValue();
        }

        /// <summary>
        /// フックユーザーID
        /// </summary>
        public virtual string HookID{ get; private set; }

        /// <summary>
        /// プライマリID
        /// </summary>
        public virtual string PrimaryOwnerID{ get; set; }

        /// <summary>
        /// ユーザID
        /// </summary>
        public virtual string UserID{ get; set; }

        /// <summary>
        /// アプリ管轄
        /// </summary>
        public virtual string AppOwnerID{ get; set; }

        /// <summary>
        /// 管轄ノード
        /// </summary>
        public virtual string NodeID{ get; set; }

        /// <summary>
        /// 情報
        /// </summary>
        protected virtual string Information{ get; set; }

        /// <summary>
        /// 作成日
        /// </summary>
        public virtual UTCDateTime CreateTime{ get; private set; }

        /// <summary>
        /// 更新日
        /// </summary>
        public virtual UTCDateTime UpdateTime{ get; private set; }

        /// <summary>
        /// 更新カウント
        /// </summary>
        public virtual int UpdateCount{ get; private set; }
    }

}
