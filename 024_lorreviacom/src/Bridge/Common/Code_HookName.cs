/*
 * Validates a hook name and returns it trimmed through the out parameter. Check returns at the
 * first failure among: null or empty, more than 50 characters by AllowedStringLength, disallowed
 * characters, and control characters. It returns OK only when all of these pass. Description reads
 * the help text from resources by key.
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
    // フック名チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_HookName
    {
        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// Success is 0; 100, 200 and 300 mark empty, too long and bad characters.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inHookName          ：フック名
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inHookName, out string outHookName)
        {

            // 絶対値セット
            //----------
            if (inHookName == null)
            {
                outHookName = string.Empty;
                // The out parameter is set to empty before returning, so it is never null.
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            outHookName = inHookName.Trim();

            // 空文字入力チェック
            //----------
            if ((outHookName.Length == 0))
            {
                // Whitespace-only names end here after the trim.
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (CheckMethod.AllowedStringLength(outHookName) > 50)
            {
                // A name longer than 50 is refused before its characters are examined.
                return CheckResultCode.Overflow;
            }

            // 文字列の可否チェック
            //----------
            if (!CheckMethod.IsAllowedString(outHookName))
            {
                // Refused characters, as decided by CheckMethod.IsAllowedString.
                return CheckResultCode.FormatError;
            }

            // 制御文字の含有チェック
            //----------
            if (CheckMethod.Include_ControlChar(outHookName))
            {
                // Control characters are reported with the same FormatError code.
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
        public static string Description => ResourceDescription.GetMessage("Description_HookName");
    }
}
