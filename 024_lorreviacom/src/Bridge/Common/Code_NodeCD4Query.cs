/*
 * Node code check for queries. A missing or blank value is accepted as OK with an empty output, so
 * the enum has no Empty code; otherwise the same trim, uppercase, length and pattern steps apply.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// （クエリ用）ノードコードの妥当性チェック
    /// </summary>
    public class Code_NodeCD4Query
    {
        public enum CheckResultCode
        {
            OK = 0,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// Allows 1 to 32 characters, so a single letter such as "A" passes here even though the
        /// non-query node code check rejects it.
        /// </summary>
        private const string c_Pattern_NodeCD = @"^[A-Z]([-_0-9A-Z]){0,31}$";

        public static CheckResultCode Check(string inNodeCD, out string outNodeCD)
        {
            if (inNodeCD == null) { outNodeCD = string.Empty; return CheckResultCode.OK; }
            outNodeCD = inNodeCD.Trim().ToUpper();
            if (outNodeCD.Length == 0) { return CheckResultCode.OK; }
            if ((CheckMethod.AllowedStringLength(outNodeCD) > 32)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outNodeCD, c_Pattern_NodeCD, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_NodeCD4Query"); } }
    }
}
