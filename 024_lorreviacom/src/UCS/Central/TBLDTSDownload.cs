/*
 * Maps rows of the E03T table to objects and back: rows are read through a SqlDataReader, and
 * writes use SQL text built by string concatenation. The static readers build a command with the
 * inherited GetSQLCommand and run it, and each row becomes an instance through the reader
 * constructor and SetRecord. Insert, Update and Delete run inside a transaction owner and throw
 * SQLNonQueryException unless exactly one row is affected. UpdateCount works as a version number:
 * Update and Delete match on it in their WHERE clause, and Update raises it and restores it on
 * failure. Four free-text properties are packed together into the single Information column.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DTSダウンロード管理テーブル（E03T）
    /// E01T.xlsx内の「DTSダウンロード管理テーブル」による
    /// </summary>
    public class TBLDTSDownload : TBLBaseOwner
    {
        // 一意キーSELECT文の文字列のうち、共通の書式部分
        static private readonly string c_UniqueSelect = "Select * From E03T Where E03000 = {0}";
        /// <summary>
        /// UPDLOCK keeps an update lock on the matched row until the enclosing transaction ends,
        /// which is why only the transaction-owner overloads below use this text.
        /// </summary>
        static private readonly string c_UniqueSelectLock = "Select * From E03T with (UPDLOCK) Where E03000 = {0}";

        # region static区

        #region 複数行読込みの処理

        /// <summary>
        /// 複数行読込みを行う（ユニークキーでは、検索範囲が広いため、必要な時だけに制限すること）
        /// </summary>
        /// <param name="inSelect">書式付き文字列定数をもつプロパティ（TBLBaseOwner継承クラスに存在）を使用するとき</param>
        /// <param name="inUCSDBConnectOwner"></param>
        /// <returns></returns>
        static public TBLDTSDownload[] GetTBLDTSDownloads(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The four overloads differ only in connection versus transaction and in whether a
            // timeout is given; each runs inSelect exactly as passed, with no key filtering added
            // here.
            return doGetTBLDTSDownloads(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        static public TBLDTSDownload[] GetTBLDTSDownloads(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLDTSDownloads(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        static public TBLDTSDownload[] GetTBLDTSDownloads(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLDTSDownloads(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        static public TBLDTSDownload[] GetTBLDTSDownloads(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLDTSDownloads(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        private static TBLDTSDownload[] doGetTBLDTSDownloads(SqlCommand incmd)
        {
            // Rows are collected in a list because the count is not known ahead of time; a query
            // that matches nothing returns an empty array, never null.
            List<TBLDTSDownload> list = new List<TBLDTSDownload>();
            // The reader is disposed before the array is returned, so every row has already been
            // copied into its own object by then.
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                while (reader.Read()) list.Add(new TBLDTSDownload(reader));
            }
            return list.ToArray();
        }
	    #endregion

	    #region 単一行読込み

        static public TBLDTSDownload GetTBLDTSDownload(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // The key goes through SetDBString before it is formatted into the {0} slot of the
            // WHERE clause; the other non-locking overloads build the same text and differ only in
            // owner and timeout.
            return doGetTBLDTSDownload(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        static public TBLDTSDownload GetTBLDTSDownload(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLDTSDownload(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }
        static public TBLDTSDownload GetTBLDTSDownload(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLDTSDownload(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        static public TBLDTSDownload GetTBLDTSDownload(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLDTSDownload(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reading with the lock inside a transaction lets the caller change fields and then call
        /// Update, which checks the UpdateCount read here, before any other locking reader can take
        /// the same row.
        /// </summary>
        static public TBLDTSDownload GetTBLDTSDownloadWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLDTSDownload(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        static public TBLDTSDownload GetTBLDTSDownloadWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLDTSDownload(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        private static TBLDTSDownload doGetTBLDTSDownload(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                // No matching key gives null. If the query somehow returned several rows, only the
                // first would be mapped and the rest would be ignored.
                if (!reader.HasRows) return null;
                if (!reader.Read()) return null;
                return new TBLDTSDownload(reader);
            }
        }
        # endregion
        # endregion

        /// <summary>
        ///ＤＢへの新規登録を行う。成功と見なす行数は１
        ///他の行数は、失敗と見なし、エラーをスローし、ロールバック
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Falls back to the inherited default CommandTimeout.
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                // The statement is built by InsertSQL, which sets CreateTime and UpdateTime on
                // this object as a side effect before anything is executed.
                int upcount = cmd.ExecuteNonQuery();
                // Any affected-row count other than 1 throws. The exception reaches the caller,
                // who owns the transaction and decides what happens to it.
                if (upcount != 1) throw new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString());
            }
        }

        /// <summary>
        /// INSERTする時のSQL
        /// </summary>
        /// <returns></returns>
        private string InsertSQL()
        {
            // The creation time is stamped when the SQL is built, so the E03901 and E03902 columns
            // get it. UpdateTime is given the same instant by copying the DateTime value into the
            // existing UpdateTime object, not by replacing that object.
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;

            // MWEB生成SQL文, Lang=CS, Table=E03T
            return "insert into E03T (E03000,E03001,E03002,E03003,E03004,E03005,E03100,E03110,E03200,E03201,E03202,E03210,E03211,E03212,E03220,E03221,E03222,E03900,E03901,E03902,E03903) values " +
                "(" + DBTableSQLBase.SetDBString(DownloadID) + "," + 
                DBTableSQLBase.SetDBString(DatasetID) + "," + DBTableSQLBase.SetDBString(UploadID) + "," + DBTableSQLBase.SetDBInt((int)(DTSDownloadAgentType)) + "," + 
                DBTableSQLBase.SetDBInt((int)(DTSDatasetType)) + "," + DBTableSQLBase.SetDBString(UserID) + "," + DBTableSQLBase.SetDBString(HostID) + "," + 
                DBTableSQLBase.SetDBLong(DownloadLength) + "," + DBTableSQLBase.SetDBInt((int)(DTSDownloadStatus)) + "," + DBTableSQLBase.SetDBUTCDateTime(DownloadStartTime) + "," + 
                DBTableSQLBase.SetDBString(DownloadStartYYYYMM) + "," + DBTableSQLBase.SetDBUTCDateTime(DownloadBeatTime) + "," + DBTableSQLBase.SetDBUTCDateTime(DownloadTimeoutOccurredTime) + "," + 
                DBTableSQLBase.SetDBUTCDateTime(DownloadTimeoutNextTime) + "," + DBTableSQLBase.SetDBInt(DownloadProgress) + "," + DBTableSQLBase.SetDBUTCDateTime(DownloadEndTime) + "," + 
                DBTableSQLBase.SetDBString_Null(DownloadEndYYYYMM) + "," + DBTableSQLBase.SetDBString(Information) + "," + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," + 
                DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," + DBTableSQLBase.SetDBInt(UpdateCount) + ")";
            // --- ここまで ---
         }

        /// <summary>
        /// ＤＢのアップデートを行う。成功と見なす行数は１、一致するレコードを
        /// みつけられない時と、更新行数が１以上になった時は失敗と見なし、エラー
        /// をスローし、ロールバック
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Passes the in-memory UpdateCount as the expected version, meaning the value last
            // read from the row or last written by this object.
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// ＤＢのアップデートを行う。成功と見なす行数は１、一致するレコードを
        /// みつけられない時と、更新行数が１以上になった時は失敗と見なし、エラー
        /// をスローし、ロールバック
        /// </summary>
        /// <param name="inUpCount">アップデートの一致を確認する更新カウント値（レコードロック時に使用）</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// ＤＢのアップデートを行う。成功と見なす行数は１、一致するレコードを
        /// みつけられない時と、更新行数が１以上になった時は失敗と見なし、エラー
        /// をスローし、ロールバック
        /// </summary>
        /// <param name="inUpCount">アップデートの一致を確認する更新カウント値（レコードロック時に使用）</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // UpdateSQL raises UpdateCount and replaces UpdateTime before the statement runs, so
            // both are saved here first. Example: UpdateCount 5 produces SET E03903=6 WHERE
            // E03903=5. If no row matches, the object goes back to 5 and still agrees with the
            // database.
            int backuo_count = UpdateCount;
            UTCDateTime backup_time = new UTCDateTime(UpdateTime.DateTime);


            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int upcount = cmd.ExecuteNonQuery();
                    if (upcount != 1)
                    {
                        // Exceptionの場合は元に戻す
                        UpdateCount = backuo_count;
                        // The values are restored before the throw. The catch below restores them
                        // again, which does no harm because the values are the same.
                        UpdateTime = backup_time;
                        throw new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString());
                    }
                }
            }
            catch
            {
                // Exceptionの場合は元に戻す
                UpdateCount = backuo_count;
                UpdateTime = backup_time;
                // A bare throw keeps the original exception and stack trace, after the object's
                // version fields have been put back.
                throw;
            }
        }

        /// <summary>
        /// UPDATEする時のSQL
        /// </summary>
        /// <returns></returns>
        private string UpdateSQL(int inUpCount)
        {
            // The increment happens before the text is built, so the SET part writes the new count
            // while the WHERE part checks inUpCount. Example: inUpCount 3 writes 4. If another
            // writer has already moved the row to 4, zero rows match and Update throws.
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;

            // MWEB生成SQL文, Lang=CS, Table=E03T
            return "UPDATE E03T SET " +
                "E03001=" + DBTableSQLBase.SetDBString(DatasetID) + ",E03002=" + DBTableSQLBase.SetDBString(UploadID) + ",E03003=" + DBTableSQLBase.SetDBInt((int)(DTSDownloadAgentType)) + ",E03004=" + DBTableSQLBase.SetDBInt((int)(DTSDatasetType)) + 
                ",E03005=" + DBTableSQLBase.SetDBString(UserID) + ",E03100=" + DBTableSQLBase.SetDBString(HostID) + ",E03110=" + DBTableSQLBase.SetDBLong(DownloadLength) + ",E03200=" + DBTableSQLBase.SetDBInt((int)(DTSDownloadStatus)) + 
                ",E03201=" + DBTableSQLBase.SetDBUTCDateTime(DownloadStartTime) + ",E03202=" + DBTableSQLBase.SetDBString(DownloadStartYYYYMM) + ",E03210=" + DBTableSQLBase.SetDBUTCDateTime(DownloadBeatTime) + ",E03211=" + DBTableSQLBase.SetDBUTCDateTime(DownloadTimeoutOccurredTime) + 
                ",E03212=" + DBTableSQLBase.SetDBUTCDateTime(DownloadTimeoutNextTime) + ",E03220=" + DBTableSQLBase.SetDBInt(DownloadProgress) + ",E03221=" + DBTableSQLBase.SetDBUTCDateTime(DownloadEndTime) + ",E03222=" + DBTableSQLBase.SetDBString_Null(DownloadEndYYYYMM) + 
                ",E03900=" + DBTableSQLBase.SetDBString(Information) + ",E03901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + ",E03902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + ",E03903=" + DBTableSQLBase.SetDBInt(UpdateCount) + 
                " WHERE E03000 = " + DBTableSQLBase.SetDBString(DownloadID) + " and " +
                "  E03903 = " + DBTableSQLBase.SetDBInt(inUpCount);
            // --- ここまで ---
        }

        /// <summary>
        /// ＤＢからの削除を行う。成功と見なす行数は１、一致するレコードを
        /// みつけられない時と、更新行数が１以上になった時は失敗と見なし、エラー
        /// をスローし、ロールバック
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Delete changes no in-memory state; it removes the row only when both DownloadID and
            // the expected UpdateCount match.
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        /// <summary>
        /// ＤＢからの削除を行う。成功と見なす行数は１、一致するレコードを
        /// みつけられない時と、更新行数が１以上になった時は失敗と見なし、エラー
        /// をスローし、ロールバック
        /// </summary>
        /// <param name="inUpCount">アップデートの一致を確認する更新カウント値（レコードロック時に使用）</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// ＤＢからの削除を行う。成功と見なす行数は１、一致するレコードを
        /// みつけられない時と、更新行数が１以上になった時は失敗と見なし、エラー
        /// をスローし、ロールバック
        /// </summary>
        /// <param name="inUpCount">アップデートの一致を確認する更新カウント値（レコードロック時に使用）</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // MWEB生成SQL文, Lang=CS, Table=E03T
            using (SqlCommand cmd = GetSQLCommand("Delete from E03T WHERE " +
                " E03000 = " + DBTableSQLBase.SetDBString(DownloadID) + " and " +
                "E03903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                // --- ここまで ---
                int upcount = cmd.ExecuteNonQuery();
                // A count of zero means the row is gone or its UpdateCount has moved on since it
                // was read. The exception leaves the transaction to the caller.
                if (upcount != 1) throw new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString());
            }
        }


    	# region コンストラクタ&リセット

        /// <summary>
        /// 入力引数のないコンストラクタ(新規登録行を作成し、リセット)
        /// </summary>
        public TBLDTSDownload()
        {
            // A new instance gets a fresh DownloadID and default values. CreateTime and UpdateTime
            // stay at their initial value until Insert stamps them.
            ClearRecord();
        }

        /// <summary>
        /// SQLReaderを引数に持つコンストラクタ
        /// </summary>
        /// <param name="inSqlReader"></param>
        public TBLDTSDownload(SqlDataReader inSqlReader)
        {
            // The reader must already be positioned on a row by Read, as both fetch helpers do
            // before calling this.
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// プロパティの値をリセットする
        /// </summary>
        private void ClearRecord()
        {
            // DownloadID has a private setter, so this reset and SetRecord are the only places the
            // key is assigned, and Update and Delete always address this value.
            DownloadID = GUID.GetGUID();
            DatasetID = string.Empty;
            UploadID = string.Empty;
            DTSDownloadAgentType = DTSDownloadAgentTypeCode.WindowsCommand;
            DTSDatasetType = DTSDatasetTypeCode.Standard;
            UserID = string.Empty;
            HostID = string.Empty;
            DownloadLength = 0;
            DTSDownloadStatus = DTSDownloadStatusCode.Downloading;
            DownloadStartTime = UTCDateTime.InitialDateTime;
            DownloadBeatTime = UTCDateTime.InitialDateTime;
            // Both timeout times start at MaxDateTime, while the other times start at
            // InitialDateTime.
            DownloadTimeoutOccurredTime = UTCDateTime.MaxDateTime;
            DownloadTimeoutNextTime = UTCDateTime.MaxDateTime;
            DownloadProgress = 0;
            DownloadEndTime = UTCDateTime.InitialDateTime;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
            // These four values have no column of their own; they are stored only through the
            // packed Information value.
            HostName = string.Empty;
            AgentComments = string.Empty;
            UserCD = string.Empty;
            UserName = string.Empty;
        }

        /// <summary>
        /// プロパティの値をセットする
        /// </summary>
        /// <param name="inSqlReader">テーブルの値を格納したSqlDataReader</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // E03202 and E03222 are never read back, because their values are derived from the
            // start and end times each time the row is written.
            DownloadID = DBSQLControl.GetDBString(inSqlReader["E03000"]);
            DatasetID = DBSQLControl.GetDBString(inSqlReader["E03001"]);
            UploadID = DBSQLControl.GetDBString(inSqlReader["E03002"]);
            DTSDownloadAgentType = (DTSDownloadAgentTypeCode)DBSQLControl.GetDBInt(inSqlReader["E03003"]);
            DTSDatasetType = (DTSDatasetTypeCode)DBSQLControl.GetDBInt(inSqlReader["E03004"]);
            UserID = DBSQLControl.GetDBString(inSqlReader["E03005"]);
            HostID = DBSQLControl.GetDBString(inSqlReader["E03100"]);
            DownloadLength = DBSQLControl.GetDBLong(inSqlReader["E03110"]);
            DTSDownloadStatus = (DTSDownloadStatusCode)DBSQLControl.GetDBInt(inSqlReader["E03200"]);
            DownloadStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03201"]);
            DownloadBeatTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03210"]);
            DownloadTimeoutOccurredTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03211"]);
            DownloadTimeoutNextTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03212"]);
            DownloadProgress = DBSQLControl.GetDBInt(inSqlReader["E03220"]);
            DownloadEndTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03221"]);
            // Assigning Information runs its setter, which unpacks the stored value into HostName,
            // AgentComments, UserCD and UserName.
            Information = DBSQLControl.GetDBString(inSqlReader["E03900"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03902"]);
            // The UpdateCount read here becomes the expected version that later Update and Delete
            // calls match against.
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["E03903"]);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// DownloadID(E03000)
        /// </summary>
        public string DownloadID { get; private set; }

        /// <summary>
        /// DatasetID(E03001)
        /// </summary>
        public string DatasetID { get; set; }

        /// <summary>
        /// UploadID(E03002)
        /// </summary>
        public string UploadID { get; set; }

        /// <summary>
        /// DTSDownloadAgentType(E03003)
        /// </summary>
        public DTSDownloadAgentTypeCode DTSDownloadAgentType { get; set; }

        /// <summary>
        /// DTSDatasetType(E03004)
        /// </summary>
        public DTSDatasetTypeCode DTSDatasetType { get; set; }

        /// <summary>
        /// UserID(E03005)
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// HostID(E03100)
        /// </summary>
        public string HostID { get; set; }

        /// <summary>
        /// DownloadLength(E03110)
        /// </summary>
        public long DownloadLength { get; set; }

        /// <summary>
        /// DTSDownloadStatus(E03200)
        /// </summary>
        public DTSDownloadStatusCode DTSDownloadStatus { get; set; }

        /// <summary>
        /// DownloadStartTime(E03201)
        /// </summary>
        public UTCDateTime DownloadStartTime { get; set; }

        /// <summary>
        /// DownloadStartYYYYMM(E03202)
        /// </summary>
        private string DownloadStartYYYYMM { get { return DownloadStartTime.SaveLocalDate.Substring(0, 6); } }

        /// <summary>
        /// DownloadBeatTime(E03210)
        /// </summary>
        public UTCDateTime DownloadBeatTime { get; set; }

        /// <summary>
        /// DownloadTimeoutOccurredTime(E03211)
        /// </summary>
        public UTCDateTime DownloadTimeoutOccurredTime { get; set; }

        /// <summary>
        /// DownloadTimeoutNextTime(E03212)
        /// </summary>
        public UTCDateTime DownloadTimeoutNextTime { get; set; }

        /// <summary>
        /// DownloadProgress(E03220)
        /// </summary>
        public int DownloadProgress { get; set; }

        /// <summary>
        /// DownloadEndTime(E03221)
        /// </summary>
        public UTCDateTime DownloadEndTime { get; set; }

        /// <summary>
        /// DownloadEndYYYYMM(E03222)
        /// </summary>
        private string DownloadEndYYYYMM
        {
            // An end time still at its initial value produces null, which SetDBString_Null writes
            // into E03222. Otherwise the first six characters of SaveLocalDate are written, the
            // same way DownloadStartYYYYMM is derived from the start time.
            get
            {
                if (DownloadEndTime.DateTime == UTCDateTime.InitialDateTime.DateTime) return null;
                return DownloadEndTime.SaveLocalDate.Substring(0, 6);
            }
        }

        /// <summary>
        /// Information(E03900)
        /// </summary>
        private string Information
        {
            get
            {
                // The four values are packed into fixed slots 0 to 3. The setter below reads the
                // same slots, so the two orders must stay the same or the fields will swap on the
                // next read.
                BSTRX info = new BSTRX(4);
                info[0] = HostName;
                info[1] = AgentComments;
                info[2] = UserCD;
                info[3] = UserName;
                return info.Base64Extension;
            }
            set
            {
                // The stored text is parsed with the Base64Extension style, which is the same form
                // the getter produces with Base64Extension.
                BSTRX info = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                HostName = info[0];
                AgentComments = info[1];
                UserCD = info[2];
                UserName = info[3];
            }
        }
        /// <summary>
        /// Saved through slot 0 of Information.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Saved through slot 1 of Information.
        /// </summary>
        public string AgentComments { get; set; }

        /// <summary>
        /// Saved through slot 2 of Information.
        /// </summary>
        public string UserCD { get; set; }

        /// <summary>
        /// Saved through slot 3 of Information.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// CreateTime(E03901)
        /// </summary>
        public UTCDateTime CreateTime { get; private set; }

        /// <summary>
        /// UpdateTime(E03902)
        /// </summary>
        public UTCDateTime UpdateTime { get; private set; }

        /// <summary>
        /// UpdateCount(E03903)
        /// </summary>
        public int UpdateCount { get; private set; }

        #endregion

        # region "その他"
        /// <summary>
        /// WEB-DBから実テーブル検索用に、ページ編集（LIMITやOFFSET）を入れたコマンドを作成する
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inRowNumber">取得希望行数（１以上）</param>
        /// <param name="inOffset">指定ページ番号 - 1</param>
        /// <param name="inUCSDBConnectOwner"></param>
        /// <returns></returns>
        static public TBLDTSDownload[] GetTBLDTSDownloadPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the inherited default CommandTimeout.
            return GetTBLDTSDownloadPage( inSelect,  inRowNumber,  inOffset,  inUCSDBConnectOwner, CommandTimeout);
        }
        static public TBLDTSDownload[] GetTBLDTSDownloadPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLDTSDownload> list = new List<TBLDTSDownload>();
            // PageControl rewrites inSelect so that it returns only inRowNumber rows after
            // skipping according to inOffset. Example: 20 rows with offset 2 asks for the third
            // page of twenty.
            using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(new TBLDTSDownload(reader));
                        reader.NextResult();
                    }
                }
            }
            // A page past the end of the data gives an empty array.
            return list.ToArray();
        }

        #endregion

    }
}
