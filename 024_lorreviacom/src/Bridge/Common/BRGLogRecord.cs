/*
 * Holds one bridge log entry and converts it between its fields and a single encoded text line. A
 * record is built in one of three ways. It can come from a resource message, stamped with the
 * current UTC time and the configured bridge-log format. It can come from an event log entry, with
 * its entry type mapped to a record type. Or it can be parsed from an encoded string, where a
 * prefix decides the format. EncodeString writes eleven BSTRX items and reads back either a
 * nine-item layout without a sub module or the ten-field layout. MessageLines splits and caches
 * the message on first read, and Refresh can rebuild the message from the stored resource
 * coordinates and arguments.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ログレコードの値を保持します。
    /// </summary>
    public class BRGLogRecord
    {
        #region ログファイルフォーマットコード
        /// <summary>ブリッジログファイルフォーマットコード</summary>
        public BridgeLogFormatCode BridgeLogFormat { get; private set; }
        #endregion

        #region フィールド
        /// <summary>連番</summary>
        private Int32 m_RecordSequence;
        /// <summary>発生日付時刻</summary>
        private UTCDateTime m_TimeStamp;
        /// <summary>サブモジュール</summary>
        private String m_SubModule;
        /// <summary>発生所属コード</summary>
        private String m_OwnerCD;
        /// <summary>レコード種別</summary>
        private LogRecTypeCode m_LogRecType;
        /// <summary> リソースアセンブリ名称</summary>
        private String m_ResourceAssemblyName;
        /// <summary> リソース名前空間</summary>
        private String m_ResourceNameSpace;
        /// <summary> リソース名称</summary>
        private String m_ResourceName;
        /// <summary>リソース良コード</summary>
        private Int32 m_MessageCD;
        /// <summary>リソース引数</summary>
        private String[] m_MessageValues;
        /// <summary>メッセージ</summary>
        private String m_Message;
        /// <summary>メッセージ行</summary>
        private String[] m_MessageLines;
        #endregion

        #region プロパティ
        /// <summary>
        /// 連番を取得・設定します。
        /// </summary>
        public Int32 RecordSequence
        {
            get { return m_RecordSequence; }
            // Only code in the same assembly can assign the sequence. None of the constructors
            // here sets it, so it stays 0 until that code does.
            internal set { m_RecordSequence = value; }
        }
        /// <summary>
        /// 発生日付時刻を取得します。
        /// </summary>
        public UTCDateTime TimeStamp
        {
            get { return m_TimeStamp; }
        }

        /// <summary>
        /// サブモジュールを取得します。
        /// </summary>
        public String SubModule
        {
            get { return m_SubModule; }
        }

        /// <summary>
        /// 発生所属コードを取得します。
        /// </summary>
        public String OwnerCD
        {
            get { return m_OwnerCD; }
        }
        /// <summary>
        /// レコード種別を取得します。
        /// </summary>
        public LogRecTypeCode LogRecType
        {
            get { return m_LogRecType; }
        }
        /// <summary>
        /// リソースアセンブリ名称を取得します。
        /// </summary>
        public String ResourceAssemblyName
        {
            get { return m_ResourceAssemblyName; }
        }
        /// <summary>
        /// リソース名前空間を取得します。
        /// </summary>
        public String ResourceNameSpace
        {
            get { return m_ResourceNameSpace; }
        }
        /// <summary>
        /// リソース名称を取得します。
        /// </summary>
        public String ResourceName
        {
            get { return m_ResourceName; }
        }
        /// <summary>
        /// リソースメッセージコードを取得します。
        /// </summary>
        public Int32 MessageCD
        {
            get { return m_MessageCD; }
        }
        /// <summary>
        /// リソースメッセージの引数を取得します。
        /// </summary>
        public String[] MessageValues
        {
            get { return m_MessageValues; }
        }
        /// <summary>
        /// メッセージを取得します。
        /// </summary>
        public String Message
        {
            get { return m_Message; }
        }

        /// <summary>
        /// メッセージを行に分割して取得します。
        /// </summary>
        public String[] MessageLines
        {
            get
            {
                // The split runs once and is cached. If Refresh later replaces m_Message, this
                // array still holds the lines of the message as it was at first read.
                if (m_MessageLines == null)
                {
                    List<String> lines = new List<String>();
                    Int32 from = 0;
                    // The loop cuts the message at each Environment.NewLine. For "A\r\nB\r\n" with
                    // a CRLF newline: the first newline is at 1, so "A" is added and from becomes
                    // 3. The next is at 4, so "B" is added and from becomes 6, which equals the
                    // length, and the loop ends. An empty message yields no lines.
                    while (from < m_Message.Length)
                    {
                        Int32 newLine = m_Message.IndexOf(Environment.NewLine, from);
                        if (newLine == -1)
                        {
                            lines.Add(m_Message.Substring(from));
                            break;
                        }
                        lines.Add(m_Message.Substring(from, newLine - from));
                        from = newLine + Environment.NewLine.Length;
                    }
                    // This removes empty lines from the end only, stopping at the first non-empty
                    // line. Empty lines inside the message stay. "A\r\n\r\nB\r\n\r\n" first splits
                    // into A, "", B, "" and ends as A, "", B.
                    for (Int32 i = lines.Count - 1; i > -1; i--)
                    {
                        if (lines[i].Length > 0)
                        {
                            break;
                        }
                        lines.RemoveAt(i);
                    }
                    m_MessageLines = lines.ToArray();
                }
                return m_MessageLines;
            }
        }
        /// <summary>
        /// CSV書式の文字列を取得します。
        /// </summary>
        public String CSVString
        {
            get
            {
                // This is a six-column CSV line: record type name, display timestamp with
                // milliseconds, sub module, owner code, message code, and the message passed
                // through NewLine2Escape.
                return new CSV(6)
                {
                    [0] = m_LogRecType.ToString(),
                    [1] = m_TimeStamp.ToDisplayDateTimeWithMillisec(true),
                    [2] = m_SubModule,
                    [3] = m_OwnerCD,
                    [4] = m_MessageCD.ToString(),
                    [5] = ConvertMethod.NewLine2Escape(m_Message),
                }.Plain;
            }
        }

        public String EncodeString
        {
            get
            {
                // Item 3 holds the record type as its number and item 10 as its name. The argument
                // array is nested as its own plain BSTRX string in item 8. The setter reads items
                // 0 to 9 only.
                BSTRX bstrx = new BSTRX(11);
                bstrx[0] = m_TimeStamp.SaveDateTimeWithMillisec;
                bstrx[1] = m_SubModule;
                bstrx[2] = m_OwnerCD;
                bstrx[3] = ((Int32)m_LogRecType).ToString();
                bstrx[4] = m_ResourceAssemblyName;
                bstrx[5] = m_ResourceNameSpace;
                bstrx[6] = m_ResourceName;
                bstrx[7] = m_MessageCD.ToString();
                bstrx[8] = new BSTRX(m_MessageValues).Plain;
                bstrx[9] = m_Message;
                bstrx[10] = m_LogRecType.ToString();

                // Base64Extension output is returned as is. The plain form gets the "=BGLog="
                // marker, which the setter uses to tell the two formats apart, and its newlines go
                // through NewLine2Escape.
                if (BridgeLogFormat == BridgeLogFormatCode.Base64Extension)
                {
                    return bstrx.Base64Extension;
                }
                else
                {
                    return "=BGLog=" + ConvertMethod.NewLine2Escape(bstrx.Plain);
                }
            }

            private set
            {
                BSTRX bstrx;
                // The prefix both picks the decoding and sets BridgeLogFormat, so re-encoding a
                // parsed record uses the format it was read in.
                if(value.StartsWith("=BGLog="))
                {
                    BridgeLogFormat = BridgeLogFormatCode.Plain;
                    bstrx = new BSTRX(ConvertMethod.Escape2NewLine(value.Substring("=BGLog=".Length)), BSTRX.StringStyle.Plain);
                }
                else
                {
                    BridgeLogFormat = BridgeLogFormatCode.Base64Extension;
                    bstrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                }

                // A nine-item line has no sub module. Sub module becomes empty and every later
                // field sits one index lower than in the ten-field layout. Any other item count is
                // read with the ten-field layout, and Int32.Parse throws if the type or code items
                // are not numeric.
                if (bstrx.Items.Length == 9)
                {
                    m_TimeStamp = new UTCDateTime(bstrx[0]);
                    m_SubModule = String.Empty;
                    m_OwnerCD = bstrx[1];
                    m_LogRecType = (LogRecTypeCode)Int32.Parse(bstrx[2]);
                    m_ResourceAssemblyName = bstrx[3];
                    m_ResourceNameSpace = bstrx[4];
                    m_ResourceName = bstrx[5];
                    m_MessageCD = Int32.Parse(bstrx[6]);
                    m_MessageValues = (new BSTRX(bstrx[7], BSTRX.StringStyle.Plain)).Items;
                    m_Message = bstrx[8];
                }
                else
                {
                    m_TimeStamp = new UTCDateTime(bstrx[0]);
                    m_SubModule = bstrx[1];
                    m_OwnerCD = bstrx[2];
                    m_LogRecType = (LogRecTypeCode)Int32.Parse(bstrx[3]);
                    m_ResourceAssemblyName = bstrx[4];
                    m_ResourceNameSpace = bstrx[5];
                    m_ResourceName = bstrx[6];
                    m_MessageCD = Int32.Parse(bstrx[7]);
                    m_MessageValues = (new BSTRX(bstrx[8], BSTRX.StringStyle.Plain)).Items;
                    m_Message = bstrx[9];
                }
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 固有エンコード文字列からインスタンスを初期化します。
        /// </summary>
        /// <param name="inEncodeString">エンコード文字列</param>
        public BRGLogRecord(String inEncodeString)
        {
            // Assigning through the private setter does all the parsing. BridgeLogFormat therefore
            // comes from the string itself, not from the settings file.
            EncodeString = inEncodeString;
        }

        /// <summary>
        /// ブリッジログレコードのインスタンスを初期化します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inLogRecType">レコード種別</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">>メッセージコード</param>
        /// <param name="inWriteMessage">出力するメッセージ</param>
        /// <param name="inMessageValues">リソースの引数</param>
        public BRGLogRecord(String inSubModule, String inOwnerCD, LogRecTypeCode inLogRecType, ResourceBase inResource, Int32 inMessageCD, String inWriteMessage, String[] inMessageValues)
        {
            // The timestamp is taken here, at construction. BRGLogWriter then uses this same time
            // to choose the daily file name and the header time. The output format comes from the
            // BRGLogRecordFormat setting.
            m_TimeStamp = UTCDateTime.NowDateTime;
            m_SubModule = inSubModule;
            m_OwnerCD = inOwnerCD;
            m_LogRecType = inLogRecType;
            m_ResourceAssemblyName = inResource.ResourceAssemblyName;
            m_ResourceNameSpace = inResource.ResourceNameSpace;
            m_ResourceName = inResource.ResourceName;
            m_MessageCD = inMessageCD;
            m_MessageValues = inMessageValues;
            m_Message = inWriteMessage;
            BridgeLogFormat = INIBRGLogSetting.INIInstance.BRGLogRecordFormat;
        }

        /// <summary>
        /// イベントログデータからインスタンスを初期化します。
        /// </summary>
        /// <param name="inEventLogData">イベントログデータ</param>
        public BRGLogRecord(EventLogData inEventLogData)
        {
            // The log name becomes the sub module and the source becomes the owner code. Resource
            // fields are left empty, so Refresh returns without changing the message. The empty
            // argument array gives EncodeString something to nest. The format comes from the
            // EventLogRecordFormat setting.
            m_TimeStamp = inEventLogData.OccurredTime;
            m_SubModule = inEventLogData.LogName;
            m_OwnerCD = inEventLogData.Source;
            m_LogRecType = GetLogRecTypeCode(inEventLogData);
            m_ResourceAssemblyName = String.Empty;
            m_ResourceNameSpace = String.Empty;
            m_ResourceName = String.Empty;
            m_MessageCD = (Int32)inEventLogData.MessageCD;
            m_MessageValues = new String[0];
            m_Message = inEventLogData.Message;
            BridgeLogFormat = INIBRGLogSetting.INIInstance.EventLogRecordFormat;
        }

        /// <summary>
        /// エントリーから対応するレコード種別を取得します。
        /// </summary>
        /// <param name="inEventLogData">イベントログデータ</param>
        /// <returns>レコード種別</returns>
        private LogRecTypeCode GetLogRecTypeCode(EventLogData inEventLogData)
        {
            // Each of the eight listed entry types maps to the record type of the same name. Any
            // other entry type becomes Unknown.
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Information)
            {
                return LogRecTypeCode.Information;
            }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Warning)
            {
                return LogRecTypeCode.Warning;
            }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Error)
            {
                return LogRecTypeCode.Error;
            }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Verbose)
            {
                return LogRecTypeCode.Verbose;
            }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.LogAlways)
            {
                return LogRecTypeCode.LogAlways;
            }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Critical)
            {
                return LogRecTypeCode.Critical;
            }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.SuccessAudit)
            {
                return LogRecTypeCode.SuccessAudit;
            }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.FailureAudit)
            {
                return LogRecTypeCode.FailureAudit;
            }
            return LogRecTypeCode.Unknown;
        }
        #endregion

        /// <summary>
        /// メッセージ番号と引数から、メッセージを取得します。
        /// </summary>
        public void Refresh()
        {
            // An empty resource name, as in records built from event log data, leaves the message
            // as it is. For namespace "A.B", name "R" and assembly "X", the lookup string is
            // "A.B.R,X".
            if (m_ResourceName.Length == 0) return;
            String typeName = m_ResourceNameSpace + "." + m_ResourceName;
            Type resourceType = Type.GetType(typeName + "," + m_ResourceAssemblyName);
            if (resourceType == null) return;

            Assembly resourceAssemnbly = Assembly.GetAssembly(resourceType);
            String message;
            // The message is replaced only when the lookup reports success. If the key is missing
            // or formatting fails, the old text stays.
            if (!ResourceBase.GetMessage_Static(out message, resourceAssemnbly, typeName, ResourceBase.GetMessageKey(m_MessageCD), m_MessageValues)) return;
            m_Message = message;
        }
    }
}
