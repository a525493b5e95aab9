/*
 * Validates a custom key and provides the reserved-prefix test that other custom field checks
 * reuse. Check trims the input and returns it through the out parameter. It stops at the first
 * failure among: null or empty, more than 128 characters by AllowedStringLength, disallowed
 * characters, control characters, and a leading "#R_". CheckReserveWord is public and static, and
 * Code_CustomKeyString and Code_CustomOrderName call it to apply the same prefix rule. Description
 * reads the help text from resources.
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
    // カスタムキーチェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_CustomKey
    {
        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// Three failure kinds share the one FormatError value: disallowed characters, control
            /// characters and the reserved prefix.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }


        //-----------------------------------------------------------------
        //名 称　：チェック（予約語）
        //機 能　：文字列の可否チェックを行う
        //引 数　：inString            ：カスタムキー
        //戻 り 値：true正常
        //　　　　：false予約語チェックエラー
        //-----------------------------------------------------------------
        public static bool CheckReserveWord(string inString)
        {

            // 先頭の文字をチェック
            //----------
            if (inString.StartsWith("#R_"))
            {
                // inString must not be null; Check calls this only after null and empty input have
                // already returned. The test is case-sensitive, so "#R_TOTAL" is refused and
                // "#r_total" is not.
                return false;
            }
            else
            {
                // Any other start, including an empty string, counts as allowed.
                return true;
            }
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inCustomKey         ：カスタムキー
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inCustomKey, out string outCustomKey)
        {

            // 絶対値セット
            //----------
            if (inCustomKey == null)
            {
                outCustomKey = string.Empty;
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            outCustomKey = inCustomKey.Trim();

            // 空文字入力チェック
            //----------
            if ((outCustomKey.Length == 0))
            {
                // Whitespace-only keys end here, because trimming runs first and leading spaces
                // cannot hide the prefix later.
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (CheckMethod.AllowedStringLength(outCustomKey) > 128)
            {
                return CheckResultCode.Overflow;
            }

            // 文字列の可否チェック
            //----------
            if (!CheckMethod.IsAllowedString(outCustomKey))
            {
                return CheckResultCode.FormatError;
            }

            // 制御文字の含有チェック
            //----------
            if (CheckMethod.Include_ControlChar(outCustomKey))
            {
                return CheckResultCode.FormatError;
            }

            // 予約語のチェック
            //----------
            if (! CheckReserveWord(outCustomKey)) {
                // The reserved-prefix test runs last, so a key that also has control characters is
                // reported by the earlier test, with the same FormatError code.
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
        public static string Description => ResourceDescription.GetMessage("Description_CustomKey");
    }
}
