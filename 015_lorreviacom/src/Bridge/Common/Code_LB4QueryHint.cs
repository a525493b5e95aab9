/*
 * Validates an optional hint string. Null, empty or whitespace-only input is accepted and
 * normalized to an empty string; otherwise the trimmed text is checked first against a 64 length
 * limit and then against an allowed-character pattern, and the first failing check decides the
 * result code. Description supplies the matching help text from resources.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 着点回答ヒントのチェックを行うクラスです。
    /// </summary>
    public class Code_LB4QueryHint
    {
        /// <summary>
        /// This is the result of Check, and any value other than OK means the hint was rejected.
        /// Overflow is reported ahead of FormatError when both apply, since length is checked
        /// first.
        /// </summary>
        public enum CheckResultCode : int
        {
            OK = 0,
            Overflow = 200,
            FormatError = 300
        }

		/// <summary>
		/// Allows up to 64 characters drawn from digits, capital letters, underscore, hyphen, @,
		/// colon, whitespace and dot.
		/// </summary>
		private const string c_Pattern_LB4QueryHint = @"^([0-9]|[A-Z]|_|-|@|:|\s|\.){0,64}$";

        /// <summary>
        /// 着点回答ヒントのチェックを行います。
        /// </summary>
        /// <param name="inLB4QueryHint">チェック対象の文字列</param>
        /// <param name="outLB4QueryHint">チェック後の文字列(文字列の前後空白削除済)</param>
        /// <returns>変換結果</returns>
        public static Code_LB4QueryHint.CheckResultCode Check(string inLB4QueryHint, out string outLB4QueryHint)
        {
            // 引数判定
            if (String.IsNullOrEmpty(inLB4QueryHint))
            {
                // null または空文字を指定されたとき
                outLB4QueryHint = string.Empty;
                // The out value is set on every path, here to an empty string, so callers can use
                // it without a null check.
                return CheckResultCode.OK;
            }

            // 文字列の前後空白削除
            outLB4QueryHint = inLB4QueryHint.Trim();

            // This is reached when the input held only whitespace; for example, "   " trims to ""
            // and is accepted as OK.
            if (outLB4QueryHint.Length == 0)
            {
                // 空文字であった場合
                return CheckResultCode.OK;
            }

            // 長さチェック
            if (CheckMethod.AllowedStringLength(outLB4QueryHint) > 64)
            {
                // 64 桁を超える値のとき
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            if (!CheckMethod.RegularExpression(outLB4QueryHint, c_Pattern_LB4QueryHint, true))
            {
                // 規則外の文字を含むとき
                return CheckResultCode.FormatError;
            }

            // 正常
            return CheckResultCode.OK;
        }

        /// <summary>
        /// 着点回答ヒントの説明文を取得するプロパティです。
        /// </summary>
        public static string Description
        {
            get
            {
                // The text is looked up under the key Description_LB4QueryHint on every read.
                return ResourceDescription.GetMessage("Description_LB4QueryHint");
            }
        }
    }
}
