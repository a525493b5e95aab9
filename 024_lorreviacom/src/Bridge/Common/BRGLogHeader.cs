/*
 * Builds and parses the first line of a bridge log or event log file. A header created from values
 * takes its file ID and its write format from the INIBRGLogSetting singleton, according to the log
 * type. EncodeString writes the six header items in one of two forms: a Base64Extension BSTRX
 * string, or a plain string starting with c_PlainSign. The string constructor runs the private
 * EncodeString setter. That setter picks the format from the prefix, checks the item count and the
 * file ID, and sets the log type from the ID.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ブリッジログヘッダー
    /// </summary>
    public class BRGLogHeader
    {
        #region == 定数 ==
        /// <summary>
        /// These two IDs are written as the first header item and are the only values the parser
        /// accepts; the matched ID decides LogType when reading.
        /// </summary>
        private const string c_BridgeLogFileID = "Bridge Common Log File";
        private const string c_EventLogFileID = "Bridge Event Log File";
        /// <summary>
        /// Written into every new header; the parser stores whatever version it reads without
        /// checking it.
        /// </summary>
        private const string c_CurrentFileVersion = "010000";
        /// <summary>
        /// Marks a plain header line; any line that does not start with it is decoded as
        /// Base64Extension.
        /// </summary>
        internal const string c_PlainSign = "=BGLog=";
        #region LogType
        /// <summary>
        /// ログタイプ
        /// </summary>
        public enum LogTypeCode
        {
            /// <summary>
            /// ブリッジログ
            /// </summary>
            BridgeLog = 100,
            /// <summary>
            /// イベントログ
            /// </summary>
            EventLog = 200
        }
        #endregion
        #endregion

        #region == クラス内変数 ==
        private BRGLogHeader.LogTypeCode m_LogType;

        /// <summary>
        /// Built on the first read of Titles and then cached, so it reflects the log type at that
        /// moment.
        /// </summary>
        private string[] m_Titles;

        private string m_LogFileID;

        private string m_FileVersion;

        private string m_SystemCD;

        private string m_ModuleName;

        private string m_ComputerName;

        private UTCDateTime m_TimeStamp;
        #endregion

        #region == プロパティ ==

        /// <summary>
        /// ブリッジログ記入フォーマット
        /// </summary>
        public BridgeLogFormatCode BridgeLogFormat { get; private set; }
        /// <summary>
        /// ログファイルのタイプ
        /// </summary>
        public LogTypeCode LogType { get { return m_LogType; } }
        /// <summary>
        /// タイトル(制御の役割注意)
        /// </summary>
        public string[] Titles
        {
            get
            {
                if ( m_Titles == null )
                {
                    // Bridge logs and event logs both have six columns but label the third and
                    // fourth differently: Sub Module and Owner versus Log Name and Source.
                    if ( m_LogType == LogTypeCode.BridgeLog )
                        m_Titles = new string[]{
                            "Entry Type",
                            "Time",
                            "Sub Module",
                            "Owner",
                            "Message CD",
                            "Message"
                        };
                    else
                        m_Titles = new string[]{
                            "Entry Type",
                            "Time",
                            "Log Name",
                            "Source",
                            "Message CD",
                            "Message"
                        };
                }
                return m_Titles;
            }
        }

        /// <summary>
        /// ログファイルのID
        /// </summary>
        public string LogFileID { get { return m_LogFileID; } }
        /// <summary>
        /// ファイルのバージョン
        /// </summary>
        public string FileVersion { get { return m_FileVersion; } }
        /// <summary>
        /// システムCD
        /// </summary>
        public string SystemCD { get { return m_SystemCD; } }
        /// <summary>
        /// モジュール名
        /// </summary>
        public string ModuleName { get { return m_ModuleName; } }
        /// <summary>
        /// コンピュータ名
        /// </summary>
        public string ComputerName { get { return m_ComputerName; } }
        /// <summary>
        /// 記録時間
        /// </summary>
        public UTCDateTime TimeSpamp { get { return m_TimeStamp; } }

        #endregion

        #region == コンストラクタ ==
        /// <summary>
        /// ログファイルのヘッダー(ブリッジログ用)
        /// </summary>
        public BRGLogHeader ( string inSystemCD, string inModuleName, UTCDateTime inSaveTime )
            : this ( LogTypeCode.BridgeLog, inSystemCD, inModuleName, inSaveTime ) { }
        /// <summary>
        /// ログファイルのヘッダー(ブリッジログ、イベントログ用)
        /// </summary>
        public BRGLogHeader ( LogTypeCode inLogType, string inSystemCD, string inModuleName, UTCDateTime inSaveTime )
        {
            m_LogType = inLogType;
            if ( m_LogType == LogTypeCode.BridgeLog )
            {
                m_LogFileID = c_BridgeLogFileID;
                // The format comes from the INI settings only for headers created here; a header
                // parsed from a string keeps the format found in that string.
                BridgeLogFormat = INIBRGLogSetting.INIInstance.BRGLogHeadFormat;
            }
            else
            {
                m_LogFileID = c_EventLogFileID;
                BridgeLogFormat = INIBRGLogSetting.INIInstance.EventLogHeadFormat;
            }
            m_FileVersion = c_CurrentFileVersion;
            m_SystemCD = inSystemCD;
            m_ModuleName = inModuleName;
            m_ComputerName = BRGEnvironments.ComputerName;
            m_TimeStamp = inSaveTime;
        }

        /// <summary>
        /// ファイルヘッダー取得(BSTRX)
        /// </summary>
        public string EncodeString
        {
            get
            {
                // The item order must match the indexes the setter reads: 0 ID, 1 version, 2
                // system code, 3 module, 4 computer, 5 time stamp.
                BSTRX wBSTRX = new BSTRX ( 6 );
                wBSTRX[0] = m_LogFileID;
                wBSTRX[1] = m_FileVersion;
                wBSTRX[2] = m_SystemCD;
                wBSTRX[3] = m_ModuleName;
                wBSTRX[4] = m_ComputerName;
                wBSTRX[5] = m_TimeStamp.SaveDateTimeWithMillisec;

                // Any format other than Base64Extension takes the plain branch. Newlines are
                // escaped so the header stays on the single first line that BRGLogReader reads
                // back as the header.
                if ( BridgeLogFormat == BridgeLogFormatCode.Base64Extension ) return wBSTRX.Base64Extension;
                else return c_PlainSign + ConvertMethod.NewLine2Escape ( wBSTRX.Plain );
            }
            private set
            {
                BSTRX wBSTRX;
                // For a plain line, the sign is cut off before the escapes are turned back into
                // newlines.
                if ( value.StartsWith ( c_PlainSign ) )
                {
                    BridgeLogFormat = BridgeLogFormatCode.Plain;
                    wBSTRX = new BSTRX ( ConvertMethod.Escape2NewLine ( value.Substring ( c_PlainSign.Length ) ), BSTRX.StringStyle.Plain );
                }
                else
                {
                    BridgeLogFormat = BridgeLogFormatCode.Base64Extension;
                    wBSTRX = new BSTRX ( value, BSTRX.StringStyle.Base64Extension );
                }
                //ヘッダーの要素数のチェック
                if ( wBSTRX.Items.Length != 6 ) throw new UserException ( "Invalid Header Record Format" );
                //ID判定
                if ( wBSTRX[0] == c_BridgeLogFileID ) m_LogType = LogTypeCode.BridgeLog;
                else if ( wBSTRX[0] == c_EventLogFileID ) m_LogType = LogTypeCode.EventLog;
                else throw new UserException ( "Invalid File ID" );

                // Reached only after the count is exactly six and the ID matched one of the two
                // constants; otherwise UserException is thrown first. So for a parsed header,
                // LogFileID and LogType always agree.
                m_LogFileID = wBSTRX[0];
                m_FileVersion = wBSTRX[1];
                m_SystemCD = wBSTRX[2];
                m_ModuleName = wBSTRX[3];
                m_ComputerName = wBSTRX[4];
                // The time stamp is rebuilt from the text that SaveDateTimeWithMillisec produced
                // in the getter.
                m_TimeStamp = new UTCDateTime ( wBSTRX[5] );
            }
        }
        /// <summary>
        /// ファイルヘッダー取得(BSTRX)
        /// </summary>
        public BRGLogHeader ( string inEncodeString )
        {
            // Parsing errors from the setter leave this constructor as exceptions; BRGLogReader
            // wraps them in LogHeadException.
            EncodeString = inEncodeString;
        }
        #endregion
    }
}
