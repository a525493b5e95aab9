/*
 * Reads a bridge log file one page of records at a time. The constructor only checks that the file
 * exists and parses its first line into a BRGLogHeader. Records are loaded by ReadBRGLogFile,
 * which reopens and scans the file from the start on every call. It parses each later line into a
 * BRGLogRecord, keeps those the optional LogDataCheck delegate accepts, and numbers them from 0 in
 * LastReadSeqence. The page size is PageRecordCount from the INIBRGLogSetting singleton, and a
 * page number of int.MaxValue asks for the last page. Parse failures go to the optional
 * LogDataError delegate, which decides whether to skip the line or stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ブリッジログ読み込み
    /// </summary>
    public class BRGLogReader
    {
        #region == クラス内変数 ==
        private INIBRGLogSetting m_INIBRGLogSetting;

        private string m_FilePath;

        /// <summary>
        /// Optional; when null, every parsed record is accepted.
        /// </summary>
        private LogDataCheck m_LogDataCheck;

        /// <summary>
        /// Optional; when null, the first line that fails to parse throws LogDataException.
        /// </summary>
        private LogDataError m_LogDataError;

        private BRGLogHeader m_BRGLogHeader;

        private BRGLogRecord[] m_BRGLogRecords;

        /// <summary>
        /// Snapshot fields written by SavePage and restored by RecoverPage.
        /// </summary>
        private int m_Save_CurrentPageNumber;

        private bool m_Save_EOF;

        private BRGLogRecord[] m_Save_BRGLogRecords;

        #endregion

        #region == コンストラクタ ==
        /// <summary>
        /// ログ ファイル リーダー
        /// </summary>
        public BRGLogReader ( string inFilePath )
            : this ( inFilePath, null, null ) { }
        /// <summary>
        /// ログ ファイル リーダー
        /// </summary>
        public BRGLogReader ( string inFilePath, LogDataCheck inLogDataCheck, LogDataError inLogDataError )
        {
            m_INIBRGLogSetting = INIBRGLogSetting.INIInstance;
            m_FilePath = inFilePath;
            m_LogDataCheck = inLogDataCheck;
            m_LogDataError = inLogDataError;

            // CurrentPageNumber stays 0 and BRGLogRecords stays null until ReadBRGLogFile sets a
            // page.
            CurrentPageNumber = 0;

            doGetHead ();
        }
        /// <summary>
        /// ヘッダーの準備
        /// </summary>
        private void doGetHead ()
        {
            if ( !new FileInfo ( m_FilePath ).Exists ) throw new UserException ( "Bridge Log File Not Found:" + m_FilePath );

            // Reset here so that LastPageNumber reads 0 before any page is loaded: (-1 + 1) /
            // PageRecordCount = 0.
            LastReadSeqence = -1;

            using ( TextReader wTextReader = new TextReader ( m_FilePath, FileShare.ReadWrite, Encoding.UTF8 ) )
            {
                if ( !wTextReader.Read () ) throw new UserException ( "Bridge Log File is Empty:" + m_FilePath );
                //ヘッダー
                try
                {
                    // Only the first line is the header. Any exception from parsing it is rethrown
                    // as LogHeadException, which carries the original exception.
                    m_BRGLogHeader = new BRGLogHeader ( wTextReader.Line );
                }
                catch ( Exception ex )
                {
                    throw new LogHeadException ( ex );
                }
            }
        }

        /// <summary>
        /// ブリッジログファイルリーダー
        /// </summary>
        public void ReadBRGLogFile ( int inTargetPageNumber )
        {
            if ( !new FileInfo ( m_FilePath ).Exists ) throw new UserException ( "Bridge Log File Not Found:" + m_FilePath );

            // Restarts on every call because the file is scanned from the first record each time.
            LastReadSeqence = -1;

            List<BRGLogRecord> wBRGLogRecords = new List<BRGLogRecord> ();
            List<BRGLogRecord> Save_Page_BRGLogRecords = new List<BRGLogRecord> ();
            using ( TextReader wTextReader = new TextReader ( m_FilePath, FileShare.ReadWrite, Encoding.UTF8 ) )
            {
                // This first Read consumes the header line, so the loop below sees only record
                // lines.
                if ( !wTextReader.Read () ) throw new UserException ( "Bridge Log File is Empty:" + m_FilePath );
                //ヘッダー

                int First_Record_Sequence;
                // Pages are numbered from 1: page 3 with 2500 records per page starts at sequence
                // 5000. With int.MaxValue, every record falls into the skip branch, where only the
                // last page is collected.
                if ( inTargetPageNumber == int.MaxValue ) First_Record_Sequence = int.MaxValue;
                else First_Record_Sequence = ( inTargetPageNumber - 1 ) * m_INIBRGLogSetting.PageRecordCount;

                // Counts every line after the header from 1, including lines that fail to parse or
                // are filtered out; LogDataException reports it as the line number.
                int wRecordSequence = 0;

                while ( wTextReader.Read () )
                {
                    wRecordSequence++;
                    BRGLogRecord wBRGLogRecord = doGetBRGLogRecord ( wRecordSequence, wTextReader.Line );
                    if ( wBRGLogRecord != null )
                    {
                        if ( m_LogDataCheck == null || m_LogDataCheck ( wBRGLogRecord ) )
                        {
                            // Only accepted records advance the sequence, so sequence numbers and
                            // page boundaries count filtered records only.
                            LastReadSeqence++;
                            wBRGLogRecord.RecordSequence = LastReadSeqence;

                            if ( First_Record_Sequence > LastReadSeqence )
                            {
                                if ( inTargetPageNumber == int.MaxValue ) //最後ページの場合
                                {
                                    // The buffer is replaced whenever it is already full before
                                    // the next record, so at the end it holds the final page. With
                                    // 2500 per page and 6000 records it keeps sequences 5000 to
                                    // 5999; with exactly 5000 records it keeps the full page 2500
                                    // to 4999.
                                    if ( Save_Page_BRGLogRecords.Count == m_INIBRGLogSetting.PageRecordCount ) Save_Page_BRGLogRecords = new List<BRGLogRecord> ();
                                    Save_Page_BRGLogRecords.Add ( wBRGLogRecord );
                                }
                                continue;
                            }

                            // A full page followed by one more accepted record shows that more
                            // data exists, so EOF becomes false and the scan stops.
                            // LastReadSeqence then counts only up to that extra record, not the
                            // whole file.
                            if ( wBRGLogRecords.Count == m_INIBRGLogSetting.PageRecordCount )
                            {
                                //未読データ確認
                                EOF = false;
                                //Page設定
                                m_BRGLogRecords = wBRGLogRecords.ToArray ();
                                CurrentPageNumber = inTargetPageNumber;

                                return;
                            }


                            wBRGLogRecords.Add ( wBRGLogRecord );
                        }
                    }
                }
            }
            // Reaching the end of the file sets EOF even when the page is empty, for example when
            // the page number lies beyond the last page.
            EOF = true;
            if ( inTargetPageNumber == int.MaxValue ) //最後ページの場合
            {
                m_BRGLogRecords = Save_Page_BRGLogRecords.ToArray ();
                // After a full scan, LastReadSeqence counts every accepted record, so
                // LastPageNumber here is the true last page.
                CurrentPageNumber = LastPageNumber;
                return;
            }

            //Page設定
            m_BRGLogRecords = wBRGLogRecords.ToArray ();
            CurrentPageNumber = inTargetPageNumber;
        }
        /// <summary>
        /// BRGLogRecordの生成
        /// </summary>
        private BRGLogRecord doGetBRGLogRecord ( int inRecordSequence, string inLine )
        {
            try
            {
                return new BRGLogRecord ( inLine );
            }
            catch ( Exception ex )
            {
                // Carries the last accepted sequence (-1 when none has been accepted yet) and the
                // 1-based line number of the failing record.
                LogDataException wLogDataException = new LogDataException ( LastReadSeqence, inRecordSequence, ex );

                if ( m_LogDataError == null ) throw wLogDataException;
                if ( !m_LogDataError ( LastReadSeqence, wLogDataException ) ) throw wLogDataException;
                // Returning null makes the caller skip the line without advancing LastReadSeqence.
                return null; //エラー処理が継続の場合
            }
        }
        #endregion

        #region == プロパティ ==
        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath { get { return m_FilePath; } }
        /// <summary>
        /// 現在のページ番号
        /// </summary>
        public int CurrentPageNumber { get; private set; }
        /// <summary>
        /// 全ページ終了
        /// </summary>
        public bool EOF { get; private set; }
        /// <summary>
        /// 最終読込みシーケンス
        /// </summary>
        public int LastReadSeqence { get; private set; }
        /// <summary>
        /// 最終ページ番号
        /// </summary>
        public int LastPageNumber
        {
            get
            {
                // Rounds up. With 2500 per page, 6000 records give 6000 / 2500 = 2 with a
                // remainder, so 3 pages; 5000 records give exactly 2; no accepted records give 0.
                int wPageRecords = LastReadSeqence + 1;
                int wPages = wPageRecords / m_INIBRGLogSetting.PageRecordCount;
                if ( wPages * m_INIBRGLogSetting.PageRecordCount != wPageRecords ) wPages++;
                return wPages;
            }
        }
        /// <summary>
        /// ページコントロールをするか
        /// </summary>
        public bool InPageControl
        {
            get
            {
                // Paging is off only when page 1 was read through to the end of the file, so one
                // page holds every record.
                if ( CurrentPageNumber == 1 && EOF ) return false;
                return true;
            }
        }

        /// <summary>
        /// ブリッジログヘッダー
        /// </summary>
        public BRGLogHeader BRGLogHeader { get { return m_BRGLogHeader; } }

        /// <summary>
        /// ブリッジログレコード配列
        /// </summary>
        public BRGLogRecord[] BRGLogRecords { get { return m_BRGLogRecords; } }

        #endregion

        #region == プログラム ==

        /// <summary>
        /// 現在の設定の退避
        /// </summary>
        public void SavePage ()
        {
            // Only the array reference is kept. ReadBRGLogFile assigns a new array rather than
            // changing the old one, so the saved page stays as it was. LastReadSeqence is not part
            // of the snapshot.
            m_Save_CurrentPageNumber = CurrentPageNumber;
            m_Save_EOF = EOF;
            m_Save_BRGLogRecords = m_BRGLogRecords;
        }
        /// <summary>
        /// 退避したページの回復
        /// </summary>
        public void RecoverPage ()
        {
            CurrentPageNumber = m_Save_CurrentPageNumber;
            EOF = m_Save_EOF;
            m_BRGLogRecords = m_Save_BRGLogRecords;
        }
        #endregion

        #region == デリゲード ==
        /// <summary>
        /// レコードフィルタ
        /// </summary>
        public delegate bool LogDataCheck ( BRGLogRecord inBRGLogRecord );
        /// <summary>
        /// ログデータエラーメソッド
        /// </summary>
        public delegate bool LogDataError ( int inSequence, Exception inException );
        #endregion
    }
}
