/*
 * Validates the name of saved INI store data and returns it trimmed through the out parameter.
 * Check returns at the first failure: null or empty, more than 50 characters by
 * AllowedStringLength, characters refused by CheckMethod.IsAllowedString, then control characters.
 * No case conversion or pattern is applied. Description reads the field's help text from resources
 * by key.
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
    // INI参照保存データ名チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_INIStoreName
    {
        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// The values follow the order of the tests in Check.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inINIStoreName      ：INI参照保存データ名
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inINIStoreName, out string outINIStoreName)
        {

            // 絶対値セット
            //----------
            if (inINIStoreName == null)
            {
                outINIStoreName = string.Empty;
                // Null yields Empty, with the out value set to an empty string.
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            outINIStoreName = inINIStoreName.Trim();

            // 空文字入力チェック
            //----------
            if ((outINIStoreName.Length == 0))
            {
                // Whitespace-only names end here after trimming.
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (CheckMethod.AllowedStringLength(outINIStoreName) > 50)
            {
                // A name over 50 characters is refused before its characters are examined.
                return CheckResultCode.Overflow;
            }

            // 文字列の可否チェック
            //----------
            if (!CheckMethod.IsAllowedString(outINIStoreName))
            {
                // Disallowed characters give FormatError.
                return CheckResultCode.FormatError;
            }

            // 制御文字の含有チェック
            //----------
            if (CheckMethod.Include_ControlChar(outINIStoreName))
            {
                // Control characters give the same FormatError, so the two cases are not told
                // apart.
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
        public static string Description => ResourceDescription.GetMessage("Description_INIStoreName");
    }
}
