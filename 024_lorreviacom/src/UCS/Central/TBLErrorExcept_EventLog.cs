/*
 * Stores one event-log exclusion condition using the same eight search settings as the event-log
 * error condition. These round-trip through the ErrorExceptValue string held by the TBLErrorExcept
 * base. Each constructor lets the base load that string, then SetErrorExceptValue decodes it into
 * the fields or applies defaults. GetErrorExceptValue is registered with the base as a callback
 * and packs the fields back into the same eight slot positions.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 除外検出条件 - イベントログ - エラー条件除外テーブル - (SQL Server専用)
    /// </summary>
    public class TBLErrorExcept_EventLog : TBLErrorExcept
    {
        /// <summary>
        /// ログ名 (検索文字列)
        /// </summary>
        private string m_LogNamePattern;

        /// <summary>
        /// ログ名 (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        private bool m_LogNameIgnoreCase;

        /// <summary>
        /// 分類 (完全一致検索)
        /// </summary>
        private EventLogTypeCode m_EntryType;

        /// <summary>
        /// ソース (検索文字列)
        /// </summary>
        private string m_SourcePattern;

        /// <summary>
        /// ソース (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        private bool m_SourceIgnoreCase;

        /// <summary>
        /// イベントID (完全一致検索 / 無効な値: -1)
        /// </summary>
        private long m_MessageID;

        /// <summary>
        /// メッセージ (検索文字列)
        /// </summary>
        private string m_MessagePattern;

        /// <summary>
        /// メッセージ (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        private bool m_MessageIgnoreCase;

        /// <summary>
        /// ログ名 (検索文字列)
        /// </summary>
        public string LogNamePattern { get { return m_LogNamePattern; } set { m_LogNamePattern = value; } }

        /// <summary>
        /// ログ名 (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        public bool LogNameIgnoreCase { get { return m_LogNameIgnoreCase; } set { m_LogNameIgnoreCase = value; } }

        /// <summary>
        /// 分類 (完全一致検索)
        /// </summary>
        public EventLogTypeCode EntryType { get { return m_EntryType; } set { m_EntryType = value; } }

        /// <summary>
        /// ソース (検索文字列)
        /// </summary>
        public string SourcePattern { get { return m_SourcePattern; } set { m_SourcePattern = value; } }

        /// <summary>
        /// ソース (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        public bool SourceIgnoreCase { get { return m_SourceIgnoreCase; } set { m_SourceIgnoreCase = value; } }

        /// <summary>
        /// イベントID (完全一致検索 / 無効な値: -1)
        /// </summary>
        public long MessageID { get { return m_MessageID; } set { m_MessageID = value; } }

        /// <summary>
        /// メッセージ (検索文字列)
        /// </summary>
        public string MessagePattern { get { return m_MessagePattern; } set { m_MessagePattern = value; } }

        /// <summary>
        /// メッセージ (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        public bool MessageIgnoreCase { get { return m_MessageIgnoreCase; } set { m_MessageIgnoreCase = value; } }

        /// <summary>
        /// フィールドを初期化する
        /// </summary>
        public TBLErrorExcept_EventLog()
            : base(ErrorExceptTypeCode.EventLog)
        {
            // Decoding must follow base construction because it reads ErrorExceptValue. After
            // that, the encoder callback is handed to the base.
            SetErrorExceptValue();
            SetCallBack(GetErrorExceptValue);
        }

        /// <summary>
        /// 指定したリーダーを利用してフィールドを初期化する
        /// </summary>
        public TBLErrorExcept_EventLog(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorExceptValue();
            SetCallBack(GetErrorExceptValue);
        }

        /// <summary>
        /// 指定した符号化文字列を利用してフィールドを初期化する
        /// </summary>
        public TBLErrorExcept_EventLog(string inEncodeString)
            : base(inEncodeString)
        {
            SetErrorExceptValue();
            SetCallBack(GetErrorExceptValue);
        }

        /// <summary>
        /// 除外検出条件値からフィールドを設定する
        /// </summary>
        private void SetErrorExceptValue()
        {
            // An empty exclusion value gives empty log name, source and message patterns, all
            // ignore-case flags true, the Error entry type and event ID -1.
            if (ErrorExceptValue.Length == 0)
            {
                m_LogNamePattern = string.Empty;
                m_LogNameIgnoreCase = true;
                m_EntryType = EventLogTypeCode.Error;
                m_SourcePattern = string.Empty;
                m_SourceIgnoreCase = true;
                m_MessageID = -1;
                m_MessagePattern = string.Empty;
                m_MessageIgnoreCase = true;
                return;
            }

            // The slot order is fixed: 0 log name, 1 flag, 2 type, 3 source, 4 flag, 5 ID, 6
            // message, 7 flag. Any parse failure throws and stops construction.
            BSTRX bstr = new BSTRX(ErrorExceptValue, BSTRX.StringStyle.Base64Extension);
            m_LogNamePattern = bstr[0];
            m_LogNameIgnoreCase = bool.Parse(bstr[1]);
            // The entry type comes back from its integer form, and the cast does not check that
            // the number is a defined EventLogTypeCode member.
            m_EntryType = (EventLogTypeCode)int.Parse(bstr[2]);
            m_SourcePattern = bstr[3];
            m_SourceIgnoreCase = bool.Parse(bstr[4]);
            // long.Parse allows the -1 default and IDs wider than int to round-trip.
            m_MessageID = long.Parse(bstr[5]);
            m_MessagePattern = bstr[6];
            m_MessageIgnoreCase = bool.Parse(bstr[7]);
        }

        /// <summary>
        /// 自身のフィールドから除外検出条件値を取得する
        /// </summary>
        private void GetErrorExceptValue()
        {
            // Flags are written by bool.ToString as "True" or "False", and the enum as its integer
            // string. These are the forms the decoder's bool.Parse and int.Parse expect.
            BSTRX bstr = new BSTRX(8);
            bstr[0] = m_LogNamePattern;
            bstr[1] = m_LogNameIgnoreCase.ToString();
            bstr[2] = ((int)m_EntryType).ToString();
            bstr[3] = m_SourcePattern;
            bstr[4] = m_SourceIgnoreCase.ToString();
            bstr[5] = m_MessageID.ToString();
            bstr[6] = m_MessagePattern;
            bstr[7] = m_MessageIgnoreCase.ToString();
            // Writing back into ErrorExceptValue replaces the whole encoded value, so every one of
            // the eight fields is re-encoded each time the callback runs.
            ErrorExceptValue = bstr.Base64Extension;
        }
    }
}
