/*
 * Turns the StringTable's list of strings into one length-prefixed text and back, optionally
 * wrapped in the Base64Extension or HexString encodings from ConvertMethod. The text is a
 * two-digit field width, then a ten-digit item count, then for each item its length padded to that
 * width followed by the item itself. ExportString builds the text and doImportString validates and
 * splits it. The Plain, Base64Extension and HexString properties, the string constructor, Parse
 * and TryParse all go through these two methods.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// BSTRX 互換クラス
    /// </summary>
    public class BSTRX : StringTable
    {
        /// <summary>
        /// データ長を格納する文字列の長さを指定するプロパティ
        /// </summary>
        private int m_DataLengthSize = 0;

        #region コンストラクタ
        /// <summary>
        /// BSTRX互換クラスを初期化する
        /// </summary>
        public BSTRX() : base()
        {
        }

        /// <summary>
        /// BSTRX互換クラスを指定したエントリ数で初期化する
        /// </summary>
        /// <param name="inEntry">エントリ数</param>
        public BSTRX(int inEntry) : base(inEntry)
        {
        }

        /// <summary>
        /// BSTRX互換クラスを指定したエントリ数で初期化し、初期値を指定する
        /// </summary>
        /// <param name="inEntry">エントリ数</param>
        /// <param name="inInitialize">初期値</param>
        public BSTRX(int inEntry, string inInitialize) : base(inEntry, inInitialize)
        {
        }

        /// <summary>
        /// BSTRX互換クラスを指定した文字列で初期化する
        /// </summary>
        /// <param name="inItems">文字列</param>
        public BSTRX(string[] inItems) : base(inItems)
        {
        }

        /// <summary>
        /// BSTRX互換クラスを指定した文字列で初期化する
        /// </summary>
        /// <param name="inList">文字列</param>
        public BSTRX(List<string> inList) : base(inList)
        {
        }

        /// <summary>
        /// BSTRX互換クラスを指定した文字列で初期化する
        /// </summary>
        /// <param name="inString">文字列</param>
        /// <param name="inStyle">文字のエンコードスタイル</param>
        public BSTRX(string inString, StringStyle inStyle)
        {
            // Any style other than Plain or Base64Extension is decoded as HexString. A text that
            // does not parse throws a UserException from the Plain setter.
            if (inStyle == StringStyle.Plain)
            {
                Plain = inString;
            }
            else if (inStyle == StringStyle.Base64Extension)
            {
                Base64Extension = inString;
            }
            else
            {
                HexString = inString;
            }
        }

        /// <summary>
        /// 文字列のエンコードスタイルを表すデータ型
        /// </summary>
        public enum StringStyle
        {
            /// <summary>
            /// Base64Extendedメソッドにて暗号化されている文字列
            /// </summary>
            Base64Extension = 1,
            /// <summary>
            /// HexStringメソッドにて暗号化されている文字列
            /// </summary>
            HexString = 2,
            /// <summary>
            /// 暗号化されていない文字列
            /// </summary>
            Plain = 9
        }

        #endregion

        #region データ長を格納する文字列の長さを返す
        /// <summary>
        /// データ長を格納する文字列の長さを返す
        /// </summary>
        public int DataLengthSize
        {
            get { return m_DataLengthSize; }
            set
            {
                // Zero, the initial value, means the width is computed from the longest item. A
                // value from 1 to 10 fixes the width, and anything outside 0 to 10 throws.
                if (value > 10) throw new UserException("Data size is too large.");
                if (value < 0) throw new UserException("Data size is too small.");
                m_DataLengthSize = value;
            }
        }
        #endregion

        #region Plain(暗号化されていない文字列)
        /// <summary>
        /// Plain(暗号化されていない文字列)
        /// </summary>
        public string Plain
        {
            get
            {
                return (ExportString());
            }
            set
            {
                // All items are replaced at once. A malformed text throws before Items is
                // assigned, so the current items stay unchanged.
                string[] wkString = doImportString(value);
                if (wkString == null) throw new UserException("Invalid Format as BSTRX.");
                Items = wkString;
            }
        }
        #endregion

        #region 文字列をBase64Extension形式に変換して返す
        /// <summary>
        /// 文字列をBase64Extension形式に変換して返す
        /// </summary>
        public string Base64Extension
        {
            // The getter wraps the plain form in the encoding; the setter decodes first and then
            // parses through Plain.
            get { return (ConvertMethod.String2Base64Extension(ExportString())); }
            set { Plain = ConvertMethod.Base64Extension2String(value); }
        }
        #endregion

        #region 文字列をHex形式に変換して返す
        /// <summary>
        /// 文字列をHex形式に変換して返す
        /// </summary>
        public string HexString
        {
            get { return (ConvertMethod.String2HexString(ExportString())); }
            set { Plain = ConvertMethod.HexString2String(value); }
        }

        #endregion

        #region 文字列化に共通したDim制御のLogic
        /// <summary>
        /// 文字列化に共通したDim制御のLogic
        /// </summary>
        /// <returns>文字列を返す</returns>
        private string ExportString()
        {
            //格納された各文字列のサイズの合計に必要なDim分の長さの算出する
            int wkDataSize = 0;
            // The width is the digit count of the longest item's length. For items 'ab' and
            // 'hello', the longest is 5, which is one digit, so the text is 01 0000000002 2ab
            // 5hello run together: 0100000000022ab5hello. An empty table gives width 1 and count
            // 0.
            foreach (string WkItemString in ItemList) if (wkDataSize < WkItemString.Length) wkDataSize = WkItemString.Length;
            int wkDataLengthSize = wkDataSize.ToString().Length;
            if (m_DataLengthSize != 0)
            {
                // A fixed width that cannot hold the longest length throws; for example, width 1
                // with a 12-character item fails. A wider fixed width pads the length fields:
                // width 3 gives 002ab005hello for the items above.
                if (wkDataLengthSize > m_DataLengthSize) throw new UserException("Data size is too small."); //Dim不足
                wkDataLengthSize = m_DataLengthSize;
            }
            string wkDataDimF = "D" + wkDataLengthSize.ToString();
            //文字列に追加する
            StringBuilder WkStringBuilder = new StringBuilder(1024);
            // The header is the width as two digits and the count as ten digits, which are the
            // twelve characters doImportString reads before the first item.
            WkStringBuilder.Append(wkDataLengthSize.ToString("D2") + ItemList.Count.ToString("D10"));
            foreach (string WkItemString in ItemList) WkStringBuilder.Append(WkItemString.Length.ToString(wkDataDimF) + WkItemString);
            return WkStringBuilder.ToString();
        }
        #endregion

        #region 文字列化に共通したParseのLogic
        /// <summary>
        /// BSTRXに変換する
        /// </summary>
        /// <param name="inEncodeString">変換する文字列</param>
        /// <param name="inStringStyle">文字列のエンコードスタイル</param>
        /// <returns>変換されたBSTRX</returns>
        public static BSTRX Parse(string inEncodeString, StringStyle inStringStyle)
        {
            string wkDecodeString;
            // Decoding errors from ConvertMethod propagate unchanged. A text that decodes but does
            // not parse throws a UserException.
            if (inStringStyle == StringStyle.Base64Extension) wkDecodeString = ConvertMethod.Base64Extension2String(inEncodeString);
            else if (inStringStyle == StringStyle.HexString) wkDecodeString = ConvertMethod.HexString2String(inEncodeString);
            else wkDecodeString = inEncodeString;
            string[] wkString = doImportString(wkDecodeString);
            if (wkString == null) throw new UserException("Invalid Format as BSTRX.");
            return new BSTRX(wkString);
        }

        /// <summary>
        /// 文字列から文字列配列を取得し返す
        /// </summary>
        /// <param name="inString">変換する文字列</param>
        /// <returns>成功した場合に変換された文字列配列を返す 省略時の文字列長の取得失敗時などはnullを返す</returns>
        private static string[] doImportString(string inString)
        {
            //空文字列の場合
            if (inString.Length == 0) return (new string[] { });
            //文字列長の省略を確認 正規関数にてチェックを行う
            if (!CheckMethod.RegularExpression(inString, @"^[01][0-9][0-9]{10}")) return null;

            //文字列からDimサイズの取り分け
            int wkDataDimSIze = int.Parse(inString.Substring(0, 2));
            // An empty text has already returned an empty array. The width comes from the first
            // two characters, and a width of 0 is rejected because every length field needs at
            // least one digit.
            if (wkDataDimSIze == 0) return null;
            //文字列から要素数の取り分け
            int wkDataDimCount;
            // The count field can exceed the int range ('9999999999'), and TryParse then returns
            // null. Next, the text must hold at least width characters per item: '0100000000052ab'
            // leaves 3 characters for 5 items, so it returns null before the array is allocated.
            if (!int.TryParse(inString.Substring(2, 10), out wkDataDimCount)) return null;
            //処理開始位置のポインタを作って
            int wkPointer = 12;
            //各要素は最低でもDimサイズ分の文字を持つ
            if ((inString.Length - wkPointer) / wkDataDimSIze < wkDataDimCount) return null;
            //要素数を作成する
            string[] wkString = new string[wkDataDimCount];
            //処理ループ
            for (int wkLoopCount = 0; wkLoopCount < wkDataDimCount; wkLoopCount++)
            {
                //Dimサイズを合わせる
                int WkNextPointer = wkPointer + wkDataDimSIze;
                // Each item needs its width-sized length field and then that many characters;
                // running past the end at either step returns null. Any text after the last item
                // is ignored.
                if (inString.Length < WkNextPointer) return null;
                //文字列長Dim変数へ格納
                int wkTmpLengthDim;
                if (!int.TryParse(inString.Substring(wkPointer, wkDataDimSIze), out wkTmpLengthDim)) return null;
                //文字列に格納する
                wkPointer = WkNextPointer;
                WkNextPointer = wkPointer + wkTmpLengthDim;
                if (inString.Length < WkNextPointer) return null;
                wkString[wkLoopCount] = inString.Substring(wkPointer, wkTmpLengthDim);
                wkPointer = WkNextPointer;
            }
            return wkString;
        }
        #endregion

        #region 文字列化に共通したTryParseのLogic
        /// <summary>
        /// 文字列から変換する BSTRX を取得を試みる変換に成功した場合はT、失敗した場合はF
        /// </summary>
        /// <param name="inEncodeString">変換する文字列</param>
        /// <param name="inStringStyle">文字列のエンコードスタイル</param>
        /// <param name="outBSTRX">変換したBSTRXを返す</param>
        /// <returns>変換に成功した場合はT、失敗した場合はF</returns>
        public static bool TryParse(string inEncodeString, StringStyle inStringStyle, out BSTRX outBSTRX)
        {
            // outBSTRX is null whenever false is returned.
            outBSTRX = null;
            string wkDecodeString;
            if (inStringStyle == StringStyle.Base64Extension)
            {
                // A FormatException, ArgumentException or OverflowException from decoding means
                // false; any other exception is rethrown to the caller.
                try
                {
                    wkDecodeString = ConvertMethod.Base64Extension2String(inEncodeString);
                }
                catch (FormatException)
                {
                    return false;
                }
                catch (ArgumentException)
                {
                    return false;
                }
                catch (OverflowException)
                {
                    return false;
                }
                catch
                {
                    throw;
                }
            }
            else if (inStringStyle == StringStyle.HexString)
            {
                // The hex decoding uses the same three exception types as the Base64Extension
                // branch to report false.
                try
                {
                    wkDecodeString = ConvertMethod.HexString2String(inEncodeString);
                }
                catch (FormatException)
                {
                    return false;
                }
                catch (ArgumentException)
                {
                    return false;
                }
                catch (OverflowException)
                {
                    return false;
                }
                catch
                {
                    throw;
                }
            }
            else wkDecodeString = inEncodeString;
            // A decoded text that fails doImportString also returns false. Unlike Parse, a bad
            // format does not throw a UserException here.
            string[] wkString = doImportString(wkDecodeString);
            if (wkString == null) return false;
            outBSTRX = new BSTRX(wkString);
            return true;
        }
        #endregion
    }
}
