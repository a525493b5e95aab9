/*
 * Validates a custom key string with the same rules as the custom key itself. Check trims the
 * input and returns it through the out parameter. It returns at the first failure: null or empty,
 * over 128 characters by AllowedStringLength, disallowed characters, control characters, then the
 * reserved "#R_" prefix. The prefix test calls Code_CustomKey.CheckReserveWord. The Description
 * property uses the full getter form, but it only reads the help text from resources by key.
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
    // カスタムキー文字列チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_CustomKeyString
    {
        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// The codes have the same values as in Code_CustomKey, but the two enums are separate
            /// types, so comparing them needs a conversion.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inCustomKeyString   ：カスタムキー文字列
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inCustomKeyString, out string outCustomKeyString)
        {

            // 絶対値セット
            //----------
            if (inCustomKeyString == null)
            {
                // Null is treated as empty and still yields an empty out string.
                outCustomKeyString = string.Empty;
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            outCustomKeyString = inCustomKeyString.Trim();

            // 空文字入力チェック
            //----------
            if ((outCustomKeyString.Length == 0))
            {
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (CheckMethod.AllowedStringLength(outCustomKeyString) > 128)
            {
                // A 129-character value stops here, even if it also starts with the reserved
                // prefix.
                return CheckResultCode.Overflow;
            }

            // 文字列の可否チェック
            //----------
            if (!CheckMethod.IsAllowedString(outCustomKeyString))
            {
                return CheckResultCode.FormatError;
            }

            // 制御文字の含有チェック
            //----------
            if (CheckMethod.Include_ControlChar(outCustomKeyString))
            {
                return CheckResultCode.FormatError;
            }

            // 予約語のチェック
            //----------
            if (!Code_CustomKey.CheckReserveWord(outCustomKeyString)) {
                // Calling Code_CustomKey keeps the reserved-prefix rule in one place, so a change
                // there changes this check too.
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
        public static string Description
        {
            get
            {
                // This key is passed to ResourceDescription.GetMessage; the text itself lives in
                // resources.
                return ResourceDescription.GetMessage("Description_CustomKeyString");
            }
        }
    }
}
