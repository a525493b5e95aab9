/*
 * Validates a hint string and hands back a normalized copy through an out parameter. Null, empty
 * or blank input counts as valid and yields an empty string. Any other input is trimmed, then
 * checked first for length (over 64 gives Overflow) and then against the pattern (a mismatch gives
 * FormatError). The out value is the trimmed text on every path, even when the result is not OK.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4クエリ補足バインド変数クラス
    /// </summary>
    public class Code_LB4QueryHint
    {
        #region 定数定義

        /// <summary>
        /// LB4クエリ補足バインド変数用の正規表現。
        /// </summary>
        /// <remarks>
        /// 英字大文字・数字・'_' ・’－’・’@’・':'・.'・半角スペースから、０～６４文字。
        /// </remarks>
        private const string c_Pattern_LB4QueryHint = @"^([0-9]|[A-Z]|_|-|@|:|\s|\.){0,64}$";

        #endregion

        #region メソッド

        /// <summary>
        /// LB4クエリ補足バインド変数のチェック結果を返します。
        /// </summary>
        /// <param name="inLB4QueryHint">チェックする値</param>
        /// <param name="outLB4QueryHint">成型済みLB4クエリ補足バインド変数</param>
        /// <returns>LB4クエリ補足バインド変数のチェック結果値</returns>
        public static CheckResultCode Check(string inLB4QueryHint, out string outLB4QueryHint)
        {
            // ---成型
            // Nullまたは空なら空文字列
            if (string.IsNullOrEmpty(inLB4QueryHint))
            {
                // Null and empty inputs are accepted here, so the out parameter is never left
                // null.
                outLB4QueryHint = string.Empty;
                return CheckResultCode.OK;
            }

            // 前後の不要な空白文字を除去
            outLB4QueryHint = inLB4QueryHint.Trim();

            // Trim().Length=0（除去後にStringEmpty）なら、Trim()された文字列(StringEmpty)を返す。0=空
            if (outLB4QueryHint.Length == 0)
            {
                // Whitespace-only input such as "   " trims to "" and is accepted, with the out
                // value already set to "".
                return CheckResultCode.OK;
            }

            // ---属性エラー
            // 最大桁数を超えるか
            if (CheckMethod.AllowedStringLength(outLB4QueryHint) > 64)
            {
                // Length is measured by CheckMethod.AllowedStringLength rather than String.Length.
                return CheckResultCode.Overflow;
            }

            // ---形式エラー
            // 形式不正（正規表現）
            if (CheckMethod.RegularExpression(outLB4QueryHint, Code_LB4QueryHint.c_Pattern_LB4QueryHint, true) == false)
            {
                // Format is tested only after the length passes, so a 70-character value that also
                // has bad characters reports Overflow, not FormatError.
                return CheckResultCode.FormatError;
            }

            // ---正常
            return CheckResultCode.OK;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// LB4クエリ補足バインド変数の説明
        /// </summary>
        public static string Description
        {
            get
            {
                // The text is looked up by resource key each time the property is read.
                return ResourceDescription.GetMessage("Description_LB4QueryHint");
            }
        }
        
        #endregion

        #region 列挙子

        /// <summary>
        /// LB4クエリ補足バインド変数のチェック結果。
        /// </summary>
        public enum CheckResultCode
        {
            OK = 0,
            Overflow = 200,
            FormatError = 300
        }

        #endregion
    }
}
