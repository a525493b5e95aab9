/*
 * Stores one text-log error condition as four search patterns (folder path, file name, description
 * and text), each paired with an ignore-case flag. The settings round-trip through the base
 * class's encoded ErrorConditionValue string. Each constructor lets the base load that string,
 * then SetErrorConditionValue fills the eight fields from it or applies defaults.
 * GetErrorConditionValue is registered with the base as a callback and writes the fields back as
 * pattern/flag pairs in the same order.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 障害検出条件 - テキストログ - エラー条件管理テーブル - (SQL Server専用)
    /// </summary>
    public class TBLErrorCondition_TextLog : TBLErrorCondition
    {
        /// <summary>
        /// フォルダパス (検索文字列)
        /// </summary>
        private string m_FolderPathPattern;

        /// <summary>
        /// フォルダパス (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        private bool m_FolderPathIgnoreCase;

        /// <summary>
        /// ファイル名 (検索文字列)
        /// </summary>
        private string m_FileNamePattern;

        /// <summary>
        /// ファイル名 (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        private bool m_FileNameIgnoreCase;

        /// <summary>
        /// 説明 (検索文字列)
        /// </summary>
        private string m_FileDescriptionPattern;

        /// <summary>
        /// 説明 (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        private bool m_FileDescriptionIgnoreCase;

        /// <summary>
        /// テキスト (検索文字列)
        /// </summary>
        private string m_TextPattern;

        /// <summary>
        /// テキスト (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        private bool m_TextIgnoreCase;

        /// <summary>
        /// フォルダパス (検索文字列)
        /// </summary>
        public string FolderPathPattern { get { return m_FolderPathPattern; } set { m_FolderPathPattern = value; } }

        /// <summary>
        /// フォルダパス (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        public bool FolderPathIgnoreCase { get { return m_FolderPathIgnoreCase; } set { m_FolderPathIgnoreCase = value; } }

        /// <summary>
        /// ファイル名 (検索文字列)
        /// </summary>
        public string FileNamePattern { get { return m_FileNamePattern; } set { m_FileNamePattern = value; } }

        /// <summary>
        /// ファイル名 (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        public bool FileNameIgnoreCase { get { return m_FileNameIgnoreCase; } set { m_FileNameIgnoreCase = value; } }

        /// <summary>
        /// 説明 (検索文字列)
        /// </summary>
        public string FileDescriptionPattern { get { return m_FileDescriptionPattern; } set { m_FileDescriptionPattern = value; } }

        /// <summary>
        /// 説明 (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        public bool FileDescriptionIgnoreCase { get { return m_FileDescriptionIgnoreCase; } set { m_FileDescriptionIgnoreCase = value; } }

        /// <summary>
        /// テキスト (検索文字列)
        /// </summary>
        public string TextPattern { get { return m_TextPattern; } set { m_TextPattern = value; } }

        /// <summary>
        /// テキスト (大文字小文字を区別せずに検索を行うか否か)
        /// </summary>
        public bool TextIgnoreCase { get { return m_TextIgnoreCase; } set { m_TextIgnoreCase = value; } }

        /// <summary>
        /// フィールドを初期化する
        /// </summary>
        public TBLErrorCondition_TextLog()
            : base(ErrorConditionTypeCode.TextLog)
        {
            // Decoding runs after the base has set ErrorConditionValue, and before the callback
            // that re-encodes the fields is registered.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定したリーダーを利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_TextLog(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定した符号化文字列を利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_TextLog(string inEncodeString)
            : base(inEncodeString)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 障害検出条件値からフィールドを設定する
        /// </summary>
        private void SetErrorConditionValue()
        {
            // All patterns start empty and every flag starts true. The exception is the text
            // pattern, which defaults to "ERROR", so a fresh condition carries a non-empty text
            // pattern.
            if (ErrorConditionValue.Length == 0)
            {
                m_FolderPathPattern = string.Empty;
                m_FolderPathIgnoreCase = true;
                m_FileNamePattern = string.Empty;
                m_FileNameIgnoreCase = true;
                m_FileDescriptionPattern = string.Empty;
                m_FileDescriptionIgnoreCase = true;
                m_TextPattern = "ERROR";
                m_TextIgnoreCase = true;
                return;
            }

            // Even slots hold patterns and odd slots hold their flags: 0/1 folder, 2/3 file name,
            // 4/5 description, 6/7 text. The encoder must use the same pairing.
            BSTRX bstr = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
            m_FolderPathPattern = bstr[0];
            // Each flag goes through bool.Parse, which accepts only "True" or "False" in any
            // letter case and throws otherwise.
            m_FolderPathIgnoreCase = bool.Parse(bstr[1]);
            m_FileNamePattern = bstr[2];
            m_FileNameIgnoreCase = bool.Parse(bstr[3]);
            m_FileDescriptionPattern = bstr[4];
            m_FileDescriptionIgnoreCase = bool.Parse(bstr[5]);
            m_TextPattern = bstr[6];
            m_TextIgnoreCase = bool.Parse(bstr[7]);
        }

        /// <summary>
        /// 自身のフィールドから障害検出条件値を取得する
        /// </summary>
        private void GetErrorConditionValue()
        {
            // Eight slots are written in pattern/flag pairs. With the defaults, slot 6 holds
            // "ERROR" and each odd slot holds "True", as produced by bool.ToString.
            BSTRX bstr = new BSTRX(8);
            bstr[0] = m_FolderPathPattern;
            bstr[1] = m_FolderPathIgnoreCase.ToString();
            bstr[2] = m_FileNamePattern;
            bstr[3] = m_FileNameIgnoreCase.ToString();
            bstr[4] = m_FileDescriptionPattern;
            bstr[5] = m_FileDescriptionIgnoreCase.ToString();
            bstr[6] = m_TextPattern;
            bstr[7] = m_TextIgnoreCase.ToString();
            // Storing the packed string back into ErrorConditionValue is the only way these field
            // values reach the base class's encoded value.
            ErrorConditionValue = bstr.Base64Extension;
        }
    }
}
