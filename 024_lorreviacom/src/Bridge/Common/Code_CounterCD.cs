/*
 * Validates a counter code and returns it trimmed through the out parameter. Check stops at the
 * first failing test, in this order: null or empty, more than 32 characters, then the pattern. The
 * pattern allows 1 to 32 digits, uppercase letters, underscores, hyphens, round, square and curly
 * brackets, and periods. No case conversion is done, so the value is returned as entered apart
 * from trimming. Description reads the help text for this field from resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // カウンタコードチェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_CounterCD
    {
        //-----------------------------------------------------------------
        // パターンの定義
        //-----------------------------------------------------------------
        private const string c_Pattern_CounterCD = "^([0-9]|[A-Z]|_|-|\\(|\\)|\\[|\\]|{|}|\\.){1,32}$";				// カウンタコード

        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// Success is 0, and each failure kind has its own code; Check tests them in ascending
            /// order.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inCounterCD         ：カウンタコード
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inCounterCD, out string outCounterCD)
        {

            // 絶対値セット
            //----------
            if (inCounterCD == null)
            {
                outCounterCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            // 前後の空白を除去する
            outCounterCD = inCounterCD.Trim();

            // 空文字入力チェック
            //----------
            if ((outCounterCD.Length == 0))
            {
                // An empty or whitespace-only input ends here, since the trim happens first.
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (outCounterCD.Length > 32)
            {
                // The bound uses the plain character count of the trimmed text, which matches the
                // 32 in the pattern. A 33-character code stops here before the pattern is tried.
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            //----------
            if (!CheckMethod.RegularExpression(outCounterCD, c_Pattern_CounterCD, true))
            {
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
        public static string Description => ResourceDescription.GetMessage("Description_CounterCD");
    }
}
