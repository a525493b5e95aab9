/*
 * Decides whether a bridge log record passes a user filter, and stores the filter as a seven-item
 * CSV string. The CSV constructor runs the private CSVString setter. That setter first resets
 * every criterion through doClear, then fills the fields in item order, so a short string leaves
 * the later criteria at their defaults. CheckFilter tests the criteria in turn. An empty string or
 * -1 means any value, except that an empty module name rejects every record.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ブリッジログフィルタ
    /// </summary>
    public class BRGLogFilter
    {
        #region == クラス内変数 ==

        private string m_ModuleName;

        private string m_SubModule;

        private string m_OwnerCD;

        /// <summary>
        /// -1 means no condition on the record type; otherwise CheckFilter compares this value with
        /// the record's LogRecType cast to int.
        /// </summary>
        private int m_LogRecTypeInt;

        /// <summary>
        /// -1 means no condition on the message code; the CSV getter writes this -1 as an empty
        /// item.
        /// </summary>
        private int m_MessageCD;

        private string m_WriteMessage;

        /// <summary>
        /// Passed to every pattern match in CheckFilter. doClear sets it true, so matching ignores
        /// case unless the CSV has a seventh item that parses to false.
        /// </summary>
        private bool m_IgnoreCase;

        #endregion

        #region == プロパティ ==

        /// <summary>
        /// モジュール名
        /// 正規表現パターンで＊で前方一致、後方一致。正規表現パターン「*」だけはブリッジログのモジュール名Emptyも含む
        /// </summary>
        public string ModuleName { get { return m_ModuleName; } }
        /// <summary>
        /// ブリッジログのサブモジュール
        /// </summary>
        public string SubModule { get { return m_SubModule; } }
        /// <summary>
        /// ブリッジログのオーナーCD
        /// </summary>
        public string OwnerCD { get { return m_OwnerCD; } }
        /// <summary>
        /// ブリッジログの記録タイプ
        /// </summary>
        public int LogRecTypeInt { get { return m_LogRecTypeInt; } }
        /// <summary>
        /// ブリッジログのメッセージCD
        /// </summary>
        public int MessageCD { get { return m_MessageCD; } }
        /// <summary>
        /// ブリッジログのメッセージ
        /// </summary>
        public string WriteMessage { get { return m_WriteMessage; } }
        /// <summary>
        /// モジュール名、ブリッジログのサブモジュール、ブリッジログのオーナーCD、ブリッジログのメッセージの大文字小文字を区別しないか
        /// </summary>
        public bool IgnoreCase { get { return m_IgnoreCase; } }

        #endregion

        #region == コンストラクタ ==

        /// <summary>
        /// 標準のコンストラクター
        /// </summary>
        public BRGLogFilter () { doClear (); }
        /// <summary>
        /// Puts back the values that mean no condition. The CSV setter calls this first, so any
        /// field the string does not reach keeps these defaults.
        /// </summary>
        private void doClear ()
        {
            m_ModuleName = string.Empty;
            m_SubModule = string.Empty;
            m_OwnerCD = string.Empty;
            m_LogRecTypeInt = -1;
            m_MessageCD = -1;
            m_WriteMessage = string.Empty;
            m_IgnoreCase = true;
        }
        /// <summary>
        /// CSV文字列からBRGLogFilterを生成
        /// </summary>
        public BRGLogFilter ( string inCSVString ) { CSVString = inCSVString; }

        /// <summary>
        /// CSV文字列の取得
        /// </summary>
        public string CSVString
        {
            get
            {
                CSV wCSV = new CSV ( 7 );
                wCSV[0] = m_ModuleName;
                wCSV[1] = m_SubModule;
                wCSV[2] = m_OwnerCD;
                // -1 is written as an empty item, so reading the string back through the setter
                // leaves the field at -1 again; any other number is written in decimal.
                if ( m_LogRecTypeInt == -1 ) wCSV[3] = string.Empty;
                else wCSV[3] = m_LogRecTypeInt.ToString ();
                if ( m_MessageCD == -1 ) wCSV[4] = string.Empty;
                else wCSV[4] = m_MessageCD.ToString ();
                wCSV[5] = m_WriteMessage;
                // bool.ToString gives True or False, which bool.Parse in the setter reads back.
                wCSV[6] = m_IgnoreCase.ToString ();

                return wCSV.Plain;
            }
            private set
            {
                doClear ();

                CSV wCSV = new CSV ( value, CSV.StringStyle.Plain );
                // Each stage returns as soon as the CSV runs out of items. For example, five items
                // "App*", "", "", "", "5" set ModuleName to App* and MessageCD to 5, while
                // LogRecTypeInt stays -1, WriteMessage stays empty and IgnoreCase stays true.
                if ( wCSV.Items.Length < 1 ) return;

                m_ModuleName = wCSV[0];

                if ( wCSV.Items.Length < 2 ) return;
                m_SubModule = wCSV[1];

                if ( wCSV.Items.Length < 3 ) return;
                m_OwnerCD = wCSV[2];

                if ( wCSV.Items.Length < 4 ) return;
                // An empty item keeps -1. A non-empty item that is not an integer makes int.Parse
                // throw, so construction fails.
                if ( wCSV[3].Length != 0 ) m_LogRecTypeInt = int.Parse ( wCSV[3] );

                if ( wCSV.Items.Length < 5 ) return;
                if ( wCSV[4].Length != 0 ) m_MessageCD = int.Parse ( wCSV[4] );

                if ( wCSV.Items.Length < 6 ) return;
                m_WriteMessage = wCSV[5];

                if ( wCSV.Items.Length < 7 ) return;
                if ( wCSV[6].Length != 0 ) m_IgnoreCase = bool.Parse ( wCSV[6] );
            }
        }
        #endregion

        #region == プログラム ==

        /// <summary>
        /// フィルタのチェック
        /// </summary>
        public bool CheckFilter ( string inModuleName, BRGLogRecord inBRGLogRecord )
        {
            // Without a module pattern this filter matches nothing, unlike the other criteria,
            // where empty means any value.
            if ( m_ModuleName.Length == 0 ) return false;
            // The module pattern is matched against the module name passed in by the caller, not
            // against a field of the record.
            if ( !CheckMethod.RegularExpression ( inModuleName, m_ModuleName, m_IgnoreCase ) ) return false;
            // The remaining checks run only for criteria that are set, and the first mismatch
            // returns false.
            if ( m_SubModule.Length != 0 )
            {
                if ( !CheckMethod.RegularExpression ( inBRGLogRecord.SubModule, m_SubModule, m_IgnoreCase ) ) return false;
            }
            if ( m_OwnerCD.Length != 0 )
            {
                if ( !CheckMethod.RegularExpression ( inBRGLogRecord.OwnerCD, m_OwnerCD, m_IgnoreCase ) ) return false;
            }
            if ( m_LogRecTypeInt != -1 )
            {
                if ( m_LogRecTypeInt != ( int ) inBRGLogRecord.LogRecType ) return false;
            }
            if ( m_MessageCD != -1 )
            {
                if ( m_MessageCD != inBRGLogRecord.MessageCD ) return false;
            }
            if ( m_WriteMessage.Length != 0 )
            {
                if ( !CheckMethod.RegularExpression ( inBRGLogRecord.Message, m_WriteMessage, m_IgnoreCase ) ) return false;
            }
            return true;
        }
        #endregion

    }
}
