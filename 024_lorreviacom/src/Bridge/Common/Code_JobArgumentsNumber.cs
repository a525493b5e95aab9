/*
 * Parses and validates a job argument index given as text. Check trims the input, parses it as an
 * int, and returns the number through the out parameter. Null or blank input gives Empty with -1.
 * Unparsable text gives FormatError. A number outside 0 to 128 gives RangeError, while the parsed
 * value is still handed back. Description reads the help text from resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using lorrevia.com.Bridge.Common;

// ReSharper disable once CheckNamespace
namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // 引数配列番号チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_JobArgumentsNumber
    {
        //-----------------------------------------------------------------
        // パターンの定義
        //-----------------------------------------------------------------
        private const string c_Pattern_CloudCD = "^[a-z]([0-9]|[a-z]|_){1,15}$";			// クラウドコード

        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// RangeError reuses the value that other classes give Overflow.
            /// </summary>
            OK = 0,
            Empty = 100,
            RangeError = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inJobArgumentsNumber：配列番号
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        
        public static CheckResultCode Check(string inJobArgumentsNumber, out int outJobArgumentsNumber)
        {
            // 絶対値セット
            //----------
            // 空文字入力チェック
            //----------
            if (inJobArgumentsNumber == null)
            {
                // -1 marks that no number was read.
                outJobArgumentsNumber = -1;
                return CheckResultCode.Empty;
            }

            // Lower-casing does not change digits or signs; the trim lets " 12 " parse as 12.
            var temp = inJobArgumentsNumber.Trim().ToLower();
            if (temp.Length == 0)
            {
                // Whitespace-only input is treated like null.
                outJobArgumentsNumber = -1;
                return CheckResultCode.Empty;
            }

            // 整数チェック
            //----------
            int value;
            // int.TryParse also accepts a leading sign, so "+5" and "-3" parse and go on to the
            // range tests.
            if (!int.TryParse(temp, out value))
            {
                // A failed parse leaves value at 0, so the out number here is 0, not -1; for
                // example "abc" or "1.5" ends with 0.
                outJobArgumentsNumber = value;
                return CheckResultCode.FormatError;
            }

            // 絶対値セット
            //----------
            outJobArgumentsNumber = value;

            // 下限チェック
            //----------
            if (value < 0)
            {
                // "-3" parses and ends here, with -3 in the out value.
                return CheckResultCode.RangeError;
            }

            // 上限チェック
            //----------
            if (value > 128)
            {
                // 128 itself is accepted; "129" ends here, with 129 in the out value.
                return CheckResultCode.RangeError;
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
        public static string Description => ResourceDescription.GetMessage("Description_JobArgumentsNumber");
    }
}
