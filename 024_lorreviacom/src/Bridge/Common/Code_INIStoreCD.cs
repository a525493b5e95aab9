/*
 * Validates an INI store code. Check trims and upper-cases the input and returns it through the
 * out parameter. It returns at the first failure: null or empty, more than 40 characters by
 * AllowedStringLength, then the pattern. The pattern allows 1 to 40 digits, upper-case letters,
 * underscores, hyphens or colons. Code_INIStoreCD4Query uses the same pattern and limit but
 * accepts blank input. Description reads the help text from resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // INIストアコードチェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_INIStoreCD
    {
        //-----------------------------------------------------------------
        // パターンの定義
        //-----------------------------------------------------------------
        private const string c_Pattern_INIStoreCD = "^([0-9]|[A-Z]|_|-|:){1,40}$";				// INIストアコード

        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// The codes follow the order of the tests; Code_INIStoreCD4Query reuses 0, 200 and
            /// 300.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }
        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inINIStoreCD        ：INIストアコード
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inINIStoreCD, out string outINIStoreCD)
        {

            // 絶対値セット
            //----------
            if (inINIStoreCD == null)
            {
                outINIStoreCD = string.Empty;
                // Null returns Empty with an empty out string.
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            // 前後の空白を除去し、さらに大文字に変換する
            //----------
            outINIStoreCD = inINIStoreCD.Trim().ToUpper();

            // 空文字入力チェック
            //----------
            if (outINIStoreCD.Length == 0)
            {
                // Whitespace-only input is empty once trimmed.
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (CheckMethod.AllowedStringLength(outINIStoreCD) > 40)
            {
                // The limit of 40 equals the pattern's repeat count, so long codes report Overflow
                // instead of FormatError.
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            //----------
            if (!CheckMethod.RegularExpression(outINIStoreCD, c_Pattern_INIStoreCD, true))
            {
                // "app:main" becomes "APP:MAIN" before this test; a period or a space inside the
                // code ends here.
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
        public static string Description => ResourceDescription.GetMessage("Description_INIStoreCD");
    }
}
