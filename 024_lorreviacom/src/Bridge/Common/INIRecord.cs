/*
 * Holds one INI line: a keyword, a list of parameters and a list of comments. The typed getters
 * read SingleValue, the first parameter; they return the caller's default or null when it is empty
 * and throw UserException naming INIDataName and the keyword when parsing fails. The setters
 * replace the whole parameter list with one formatted string. Overloads that take a password pass
 * values through a CryptoP2 cached for that password, encoding on set and decoding on get.
 * ParamString and CommentString convert to and from BSTRX plain text, while SaveStrings and
 * EmptyConvert map empty entries to and from the "<empty>" marker.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// INIファイルの１行情報(キーワードと値(パラメータ群+コメント群))
    /// 空行は「キーワード=<empty>」とする。(keywordとして許されない文字だから）
    /// 値"<empty>"は比較時は""に変換する。
    /// </summary>
    public class INIRecord {
        /// <summary>
        /// In this class it is used only to put INIDataName into conversion error messages.
        /// </summary>
        private INIBase m_INIBase;
        private string m_Keyword;
        /// <summary>
        /// A lower-cased copy of m_Keyword, kept in step by the Keyword setter for case-insensitive
        /// lookup.
        /// </summary>
        private string m_SearchKeyword;
        private List<string> m_ParamList;
        private List<string> m_CommentList;
        /// <summary>
        /// SaveStrings writes this for empty parameter entries, and EmptyConvert turns it back into
        /// an empty string in any letter case.
        /// </summary>
        private const string c_Empty = "<empty>";
        /// <summary>
        /// Cached by GetCryptoP2 together with m_CryptoPassword, the password that built it.
        /// </summary>
        private CryptoP2 m_CryptoP2;
        private string m_CryptoPassword = string.Empty;
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ハッシュキー（大文字小文字区別なし）
        /// </summary>
        public string Keyword {
            get {
                return m_Keyword;
            }
            set {
                //キーワード先頭・終端の半角スペースは除去
                m_Keyword = value.Trim();
                m_SearchKeyword = m_Keyword.ToLower();
            }
        }
        //------------------------------------------------------------------------------------
        /// <summary> 
        /// ハッシュキー(小文字化された物)の取得
        /// </summary>
        public string SearchKeyword {
            get {
                return m_SearchKeyword;
            }
        }
        /// <summary>
        /// パラメータリスト
        /// </summary>
        public List<string> ParamList {
            get {
                return m_ParamList;
            }
            set {
                // Stores the caller's list itself, so later changes to that list show up in this
                // record; the getter likewise hands out the live list.
                m_ParamList = value;
            }
        }

        /// <summary>
        /// パラメータ配列
        /// </summary>
        public string[] Params {
            get {
                // Returns a copy, so writing to the array does not change the record; the setter
                // copies as well.
                return m_ParamList.ToArray();
            }
            set {
                m_ParamList = new List<string>(value);
            }
        }
        /// <summary>
        /// パラメータ単一値
        /// </summary>
        public string SingleValue {
            get {
                // Only the first entry counts, and an empty list reads as an empty string.
                if (m_ParamList.Count == 0) { return string.Empty; }
                return m_ParamList[0];
            }
            set {
                // Setting replaces the whole list: ["a","b"] set to "c" gives ["c"], so extra
                // parameters are lost. Every typed and encrypted single-value setter goes through
                // here.
                m_ParamList = new List<string>();
                m_ParamList.Add(value);
            }
        }
        /// <summary>
        /// パラメータ列[index]の値
        /// </summary>
        public string this[int inIndex] {
            // The index must fall inside ParamList; out of range, List throws
            // ArgumentOutOfRangeException.
            get { return this.ParamList[inIndex]; }
            set { this.ParamList[inIndex] = value; }
        }
        public List<string> CommentList {
            get {
                return m_CommentList;
            }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ParamListの値を複数行文字列として取得
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public string GetStringMultiLineValue(string inDefaultValue) {
            // Every entry gets a trailing Environment.NewLine, the last one included, so ["a","b"]
            // gives a, newline, b, newline. Passing that back to SetStringMultiLineValue yields
            // ["a","b",""].
            if (m_ParamList.Count == 0) {
                return inDefaultValue;
            }
            StringBuilder l_Builder = new StringBuilder();
            foreach (string l_String in m_ParamList) {
                l_Builder.Append(l_String + Environment.NewLine);
            }
            return l_Builder.ToString();
        }
        /// <summary>
        /// ためしにString型で値を取得(数値型の場合でなければ...)
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public string GetStringSingleValue(string inDefaultValue) {
            // An empty first parameter returns the default even when later parameters hold text.
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            return this.SingleValue;
        }
        /// <summary>
        /// ためしにString[]型で値を取得
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public string[] GetStrings(string[] inDefaultValue) {
            if (m_ParamList.Count == 0) {
                return inDefaultValue;
            }
            return this.ParamList.ToArray();
        }
        /// <summary>
        /// ためしにBoolean型で値を取得
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public bool GetBoolSingleValue(bool inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            bool l_RetBool;
            // bool.TryParse accepts True or False in any letter case and with surrounding
            // whitespace; text such as "1" or "yes" throws UserException.
            if (!bool.TryParse(this.SingleValue, out l_RetBool)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_RetBool;
        }
        /// <summary>
        /// ためしにNullable(Boolean)型で値を取得
        /// </summary>
        public bool? GetBoolSingleValue_Nullable() {
            // The nullable variants return null where the plain ones return the default. They pair
            // with the Set..._Nullable methods, which store an empty string for null.
            if (this.SingleValue.Length == 0) {
                return null;
            }
            bool l_RetBool;
            if (!bool.TryParse(this.SingleValue, out l_RetBool)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_RetBool;
        }
        /// <summary>
        /// ためしにInt型で値を取得
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public int GetIntSingleValue(int inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            int l_RetInt;
            // int.TryParse uses the current culture and integer styles, so text such as "1,000" or
            // hex digits throws UserException instead of parsing.
            if (!int.TryParse(this.SingleValue, out l_RetInt)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_RetInt;
        }
        /// <summary>
        /// ためしにNullable(Int)型で値を取得
        /// </summary>
        public int? GetIntSingleValue_Nullable() {
            if (this.SingleValue.Length == 0) {
                return null;
            }
            int l_RetInt;
            if (!int.TryParse(this.SingleValue, out l_RetInt)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_RetInt;
        }

        /// <summary>
        /// ためしにllong型で値を取得
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public long GetLongSingleValue(long inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            long l_RetLong;
            if (!long.TryParse(this.SingleValue, out l_RetLong)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_RetLong;
        }
        /// <summary>
        /// ためしにNullable(Long)型で値を取得
        /// </summary>
        public long? GetLongSingleValue_Nullable() {
            if (this.SingleValue.Length == 0) {
                return null;
            }
            long l_RetLong;
            if (!long.TryParse(this.SingleValue, out l_RetLong)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_RetLong;
        }
        /// <summary>
        /// ためしにFloat型で値を取得
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public float GetFloatSingleValue(float inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            float l_Ret;
            // float.TryParse uses the current culture's decimal separator, and SetFloatSingleValue
            // writes with ToString in the current culture, so text written under one culture may
            // fail to parse under another.
            if (!float.TryParse(this.SingleValue, out l_Ret)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_Ret;
        }
        /// <summary>
        /// ためしにNullable(Float)型で値を取得
        /// </summary>
        public float? GetFloatSingleValue_Nullable() {
            if (this.SingleValue.Length == 0) {
                return null;
            }
            float l_Ret;
            if (!float.TryParse(this.SingleValue, out l_Ret)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_Ret;
        }
        /// <summary>
        /// ためしにDouble型で値を取得
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public double GetDoubleSingleValue(double inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            double l_Ret;
            if (!double.TryParse(this.SingleValue, out l_Ret)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_Ret;
        }
        /// <summary>
        /// ためしにNullable(Double)型で値を取得
        /// </summary>
        public double? GetDoubleSingleValue_Nullable() {
            if (this.SingleValue.Length == 0) {
                return null;
            }
            double l_Ret;
            if (!double.TryParse(this.SingleValue, out l_Ret)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_Ret;
        }
        /// <summary>
        /// ためしにlocalTime(DateTime)型をUTC(DateTime型)として取得
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public UTCDateTime GetUTCDateTimeSingleValue(UTCDateTime inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            UTCDateTime l_Ret;
            // Parsing is left to UTCDateTime.TryParse; the matching setter writes
            // SaveDateTimeWithMillisec, the form read back here.
            if (!UTCDateTime.TryParse(this.SingleValue, out l_Ret)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_Ret;
        }
        /// <summary>
        /// ParamListの値を複数行文字列として設定
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetStringMultiLineValue(string inValue) {
            // Splits on Environment.NewLine only and keeps empty pieces: a, newline, newline, b
            // gives ["a","","b"]. A newline character that does not match Environment.NewLine
            // stays inside its piece.
            string[] l_StringArray = inValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            m_ParamList = new List<string>(l_StringArray);
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// SingleValueをString型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetStringSingleValue(string inValue) {
            this.SingleValue = inValue;
        }
        /// <summary>
        /// ParamListをString[]型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetStrings(string[] inValue) {
            // Copies the array into a new list, so the caller's array stays separate from the
            // record.
            m_ParamList = new List<string>(inValue);
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// SingleValueをBoolean型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetBoolSingleValue(bool inValue) {
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをNullable(Boolean)型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetBoolSingleValue_Nullable(bool? inValue) {
            // Null stores a single empty entry, which the getters read back as null or the default
            // and SaveStrings writes as no parameters at all.
            if (inValue is null) {
                this.SingleValue = string.Empty;
                return;
            }
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをInt型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetIntSingleValue(int inValue) {
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをNullable(Int)型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetIntSingleValue_Nullable(int? inValue) {
            if (inValue is null) {
                this.SingleValue = string.Empty;
                return;
            }
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをlong型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetLongSingleValue(long inValue) {
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをNullable(Long)型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetLongSingleValue_Nullable(long? inValue) {
            if (inValue is null) {
                this.SingleValue = string.Empty;
                return;
            }
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをFloat型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetFloatSingleValue(float inValue) {
            // Written in the current culture's format; see GetFloatSingleValue.
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをNullable(Float)型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetFloatSingleValue_Nullable(float? inValue) {
            if (inValue is null) {
                this.SingleValue = string.Empty;
                return;
            }
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをDouble型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetDoubleSingleValue(double inValue) {
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをNullable(Double)型で上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetDoubleSingleValue_Nullable(double? inValue) {
            if (inValue is null) {
                this.SingleValue = string.Empty;
                return;
            }
            this.SingleValue = inValue.ToString();
        }
        /// <summary>
        /// SingleValueをlocalTime(DateTime)型をUTC(DateTime型)として上書き
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetUTCDateTimeSingleValue(UTCDateTime inValue) {
            // Stored as SaveDateTimeWithMillisec text, the form GetUTCDateTimeSingleValue parses
            // back.
            this.SingleValue = inValue.SaveDateTimeWithMillisec;
        }
        //------------------------------------------------------------------------------------
        private CryptoP2 GetCryptoP2(string inCryptoPassword) {
            // The instance is reused while the password stays the same; a different password
            // builds a new CryptoP2 and replaces the cached one. The first call always builds one,
            // because m_CryptoP2 starts out null.
            if ((m_CryptoP2 != null) && (m_CryptoPassword == inCryptoPassword)) {
                return m_CryptoP2;
            }
            m_CryptoPassword = inCryptoPassword;
            m_CryptoP2 = new CryptoP2(m_CryptoPassword);
            return m_CryptoP2;
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ParamListの値を複数行文字列として取得。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        public string GetStringMultiLineValue(string inCryptoPassword, string inDefaultValue) {
            if (m_ParamList.Count == 0) {
                return inDefaultValue;
            }
            StringBuilder l_Builder = new StringBuilder();
            foreach (string l_String in m_ParamList) {
                // Each parameter is decoded on its own and followed by a newline, matching the
                // per-line encoding in SetStringMultiLineValue.
                l_Builder.Append(this.GetCryptoP2(inCryptoPassword).Decode(l_String) + Environment.NewLine);
            }
            return l_Builder.ToString();
        }
        /// <summary>
        /// ためしにString型で値を取得(数値型の場合でなければ...)。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public string GetStringSingleValue(string inCryptoPassword, string inDefaultValue) {
            // The empty test runs on the stored, encoded text, so the default comes back without
            // any decoding.
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            return this.GetCryptoP2(inCryptoPassword).Decode(this.SingleValue);
        }
        /// <summary>
        /// ためしにBoolean型で値を取得。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public bool GetBoolSingleValue(string inCryptoPassword, bool inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            bool l_RetBool;
            // The value is decoded first and then parsed with the same rules as the plain
            // overload.
            if (!bool.TryParse(this.GetCryptoP2(inCryptoPassword).Decode(this.SingleValue), out l_RetBool)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_RetBool;
        }
        /// <summary>
        /// ためしにInt型で値を取得。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        public int GetIntSingleValue(string inCryptoPassword, int inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            int l_RetInt;
            if (!int.TryParse(this.GetCryptoP2(inCryptoPassword).Decode(this.SingleValue), out l_RetInt)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_RetInt;
        }
        /// <summary>
        /// ためしにlong型で値を取得。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public long GetLongSingleValue(string inCryptoPassword, long inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            long l_RetLong;
            if (!long.TryParse(this.GetCryptoP2(inCryptoPassword).Decode(this.SingleValue), out l_RetLong)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_RetLong;
        }
        /// <summary>
        /// ためしにlocalTime(DateTime)型をUTC(DateTime型)として取得。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        /// <param name="inDefaultValue">INIレコードのParamが空のときに返す値</param>
        public UTCDateTime GetUTCDateTimeSingleValue(string inCryptoPassword, UTCDateTime inDefaultValue) {
            if (this.SingleValue.Length == 0) {
                return inDefaultValue;
            }
            UTCDateTime l_Ret;
            if (!UTCDateTime.TryParse(this.GetCryptoP2(inCryptoPassword).Decode(this.SingleValue), out l_Ret)) {
                throw new UserException(string.Format("INIData Convert Error:{0}/{1}", m_INIBase.INIDataName, m_Keyword));
            }
            return l_Ret;
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ParamListの値を複数行文字列として設定。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        public void SetStringMultiLineValue(string inCryptoPassword, string inValue) {
            string[] l_StringArray = inValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            for (int l_SEQ = 0; l_SEQ < l_StringArray.Length; l_SEQ++) {
                // Each line is encoded separately, so GetStringMultiLineValue can decode the
                // entries one by one.
                l_StringArray[l_SEQ] = this.GetCryptoP2(inCryptoPassword).Encode(l_StringArray[l_SEQ]);
            }
            m_ParamList = new List<string>(l_StringArray);
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// SingleValueをString型で上書き。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetStringSingleValue(string inCryptoPassword, string inValue) {
            // Replaces all parameters with the one encoded value, as SingleValue always does.
            this.SingleValue = this.GetCryptoP2(inCryptoPassword).Encode(inValue);
        }
        /// <summary>
        /// SingleValueをBoolean型で上書き。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetBoolSingleValue(string inCryptoPassword, bool inValue) {
            this.SingleValue = this.GetCryptoP2(inCryptoPassword).Encode(inValue.ToString());
        }
        /// <summary>
        /// SingleValueをInt型で上書き。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetIntSingleValue(string inCryptoPassword, int inValue) {
            this.SingleValue = this.GetCryptoP2(inCryptoPassword).Encode(inValue.ToString());
        }
        /// <summary>
        /// SingleValueをlong型で上書き。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetLongSingleValue(string inCryptoPassword, long inValue) {
            this.SingleValue = this.GetCryptoP2(inCryptoPassword).Encode(inValue.ToString());
        }
        /// <summary>
        /// SingleValueをlocalTime(DateTime)型をUTC(DateTime型)として上書き。暗号化情報はinCryptoPasswordを使用。
        /// </summary>
        /// <param name="inValue">値</param>
        public void SetUTCDateTimeSingleValue(string inCryptoPassword, UTCDateTime inValue) {
            this.SingleValue = this.GetCryptoP2(inCryptoPassword).Encode(inValue.SaveDateTimeWithMillisec);
        }
        //------------------------------------------------------------------------------------
        //出力用文字列作成
        internal string[] SaveStrings {
            get {
                List<string> l_Records = new List<string>();
                foreach (string l_Line in m_ParamList) {
                    // TrimEnd removes all trailing whitespace, so an entry made only of spaces
                    // becomes empty and is then handled as an empty line.
                    l_Records.Add(l_Line.TrimEnd());//末尾の半角スペースは省略
                }
                int l_SEQ = l_Records.Count;
                // This backward scan only decides whether every entry is empty. If so, the record
                // has no parameters to write and an empty array comes back; for example, [""," "]
                // gives nothing.
                while (true) {
                    if (l_SEQ == 0) { return new string[0]; }//空配列
                    l_SEQ--;
                    if (l_Records[l_SEQ].Length == 0) {
                        continue;
                    }
                    break;
                }
                List<string> l_InibangoRecordsl = new List<string>();
                // Runs over every entry, so ["x",""," "] becomes ["x","<empty>","<empty>"], and
                // non-empty entries pass through EncodeData.
                for (int l_SEQ2 = 0; l_SEQ2 < l_Records.Count; l_SEQ2++) {
                    if (l_Records[l_SEQ2].Length == 0) {
                        l_InibangoRecordsl.Add(c_Empty);//空行
                        continue;
                    }
                    l_InibangoRecordsl.Add(this.EncodeData(l_Records[l_SEQ2]));
                }
                return l_InibangoRecordsl.ToArray();
            }
        }
        private string EncodeData(string inData) {
            // Only values of two or more characters that start with "[" and end with "]" change.
            // They are wrapped in double quotes with inner quotes doubled, so [a"b] becomes
            // "[a""b]"; everything else comes back unchanged.
            if (inData.Length < 2) {
                return inData;
            }
            if (inData.StartsWith("[") && inData.EndsWith("]")) {
                return "\"" + inData.Replace("\"", "\"\"") + "\"";
            }
            return inData;
        }
        //値"<empty>"Empty変換
        internal void EmptyConvert() {
            for (int l_SEQ = 0; l_SEQ < m_ParamList.Count; l_SEQ++) {
                // The match ignores case, so "<EMPTY>" also becomes an empty string.
                if (m_ParamList[l_SEQ].ToLower() == c_Empty) {
                    m_ParamList[l_SEQ] = string.Empty;
                }
            }
        }
        //------------------------------------------------------------------------------------
        public INIRecord(INIBase inINIBase, string inKeyword) {
            // The public constructor starts with empty parameter and comment lists.
            m_INIBase = inINIBase;
            this.Keyword = inKeyword;
            m_ParamList = new List<string>();
            m_CommentList = new List<string>();
        }
        internal INIRecord(INIBase inINIBase, string inKeyword, string inParamString, string inCommentString) {
            m_INIBase = inINIBase;
            this.Keyword = inKeyword;
            // Both lists are built by splitting the given strings with BSTRX in Plain style, which
            // replaces any earlier contents.
            this.ParamString = inParamString;
            this.CommentString = inCommentString;
        }
        /// <summary>
        /// パラメータ群を取得します
        /// </summary>
        internal string ParamString {
            get {
                // Joins the current parameters back into BSTRX plain text, the reverse of the
                // setter.
                return new BSTRX(m_ParamList).Plain;
            }
            private set {
                BSTRX l_BSTRX = new BSTRX(value, BSTRX.StringStyle.Plain);
                m_ParamList = new List<string>();
                foreach (string l_Data in l_BSTRX.Items) {
                    m_ParamList.Add(l_Data);
                }
            }
        }
        /// <summary>
        /// コメント群を取得します
        /// </summary>
        internal string CommentString {
            get {
                return new BSTRX(m_CommentList).Plain;
            }
            private set {
                // The comments are split the same way as ParamString splits the parameters.
                BSTRX l_BSTRX = new BSTRX(value, BSTRX.StringStyle.Plain);
                m_CommentList = new List<string>();
                foreach (string l_Comment in l_BSTRX.Items) {
                    m_CommentList.Add(l_Comment);
                }
            }
        }
    }
}
