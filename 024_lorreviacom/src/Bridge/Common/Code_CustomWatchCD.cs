/*
 * Validates a custom watch code. Check trims the input, converts it to upper case and returns that
 * through the out parameter. It stops at the first failure: null or empty, more than 32 characters
 * by AllowedStringLength, then the pattern. The pattern allows 1 to 32 digits, lowercase letters
 * or underscores and is passed to CheckMethod.RegularExpression with its flag set to true. The out
 * value is already converted, so callers get the upper-case form even when the result is a
 * failure. Description reads the help text from resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // カスタム監視コードチェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_CustomWatchCD
    {
        //-----------------------------------------------------------------
        // パターンの定義
        //-----------------------------------------------------------------
        private const string c_Pattern_CustomWatchCD = "^([0-9]|[a-z]|_){1,32}$";				// カスタム監視コード

        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// The codes follow the order of the tests in Check.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inCustomWatchCD     ：カスタム監視コード
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inCustomWatchCD, out string outCustomWatchCD)
        {

            // 絶対値セット
            //----------
            if (inCustomWatchCD == null)
            {
                outCustomWatchCD = string.Empty;
                // For a null input the out value is empty, not null.
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            // 前後の空白を除去し、さらに大文字に変換する
            //----------
            outCustomWatchCD = inCustomWatchCD.Trim().ToUpper();

            // 空文字入力チェック
            //----------
            if (outCustomWatchCD.Length == 0)
            {
                // Whitespace-only input also ends here, because of the earlier trim.
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (CheckMethod.AllowedStringLength(outCustomWatchCD) > 32)
            {
                // The 32 bound equals the pattern's repeat limit, so a 33-character code is
                // reported as Overflow instead of FormatError.
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            //----------
            if (!CheckMethod.RegularExpression(outCustomWatchCD, c_Pattern_CustomWatchCD, true))
            {
                // A hyphen or a space inside the code is outside the pattern and ends here.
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
        public static string Description => ResourceDescription.GetMessage("Description_CustomWatchCD");
    }
}
