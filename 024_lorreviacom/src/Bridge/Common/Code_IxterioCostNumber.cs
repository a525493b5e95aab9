/*
 * Validates a cost number. Check trims and upper-cases the input and returns it through the out
 * parameter. It returns at the first failure: null or empty, more than 10 characters by
 * AllowedStringLength, then a pattern of 5 to 10 digits or upper-case letters. The length test
 * catches only the upper bound, so a value that is too short is reported as FormatError by the
 * pattern. Description reads the help text from resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // 工番チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_IxterioCostNumber
    {
        //-----------------------------------------------------------------
        // パターンの定義
        //-----------------------------------------------------------------
        private const string c_Pattern_IxterioCostNumber = "^([0-9]|[A-Z]){5,10}$";				// 工番

        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// Success is 0; 200 covers only values that are too long.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inIxterioCostNumber   ：工番
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inIxterioCostNumber, out string outIxterioCostNumber)
        {
            
            // 絶対値セット
            //----------
            if (inIxterioCostNumber == null)
            {
                outIxterioCostNumber = string.Empty;
                // Null returns Empty with an empty out string.
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            // 前後の空白を除去し、さらに大文字に変換する
            //----------
            outIxterioCostNumber = inIxterioCostNumber.Trim().ToUpper();

            // 空文字入力チェック
            //----------
            if ((outIxterioCostNumber.Length == 0))
            {
                // Whitespace-only input ends here.
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (CheckMethod.AllowedStringLength(outIxterioCostNumber) > 10)
            {
                // An 11-character value ends here as Overflow.
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            //----------
            if (!CheckMethod.RegularExpression(outIxterioCostNumber, c_Pattern_IxterioCostNumber, true))
            {
                // "ab12" becomes "AB12", which has four characters and ends here even though it is
                // not too long. "ab123" becomes "AB123", which meets the five-character minimum. A
                // hyphen anywhere also ends here.
                return CheckResultCode.FormatError;
            }

            //正常
            return CheckResultCode.OK;

        }

        //-----------------------------------------------------------------
        //名 称　：説明文取得
        //機 能　：項目の説明文を返す
        //引 数　：なし
        //戻 り 値：説明文
        //-----------------------------------------------------------------
        public static string Description => ResourceDescription.GetMessage("Description_IxterioCostNumber");
    }
}
