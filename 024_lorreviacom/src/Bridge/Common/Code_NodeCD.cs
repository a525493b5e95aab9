/*
 * Validates node codes after trimming and uppercasing them. It also exposes the per-character
 * pattern and the length limit so other code can apply the same rules.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ノードコードの妥当性チェック
    /// </summary>
    public class Code_NodeCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// A letter followed by 1 to 31 hyphens, underscores, digits or uppercase letters, so 2 to
        /// 32 characters. A lone "A" is not empty but fails as FormatError.
        /// </summary>
        private const string c_Pattern_NodeCD = @"^[A-Z]([-_0-9A-Z]){1,31}$";
        /// <summary>
        /// Matches exactly one permitted character, for checking characters one at a time.
        /// </summary>
        private const string c_Pattern_NodeCD_Char = @"^[-_0-9A-Z]$";

        /// <summary>
        /// Shared by MaxCharCount and the Overflow test in Check, which keeps the published limit
        /// and the enforced one equal.
        /// </summary>
        private const int c_MaxCharCount = 32;

        /// <summary>
        /// バリデーション用文字セット
        /// </summary>
        public static string Pattern_NodeCD_Char { get { return c_Pattern_NodeCD_Char; } }

        public static int MaxCharCount { get { return c_MaxCharCount; } }

        public static CheckResultCode Check(string inNodeCD, out string outNodeCD)
        {
            if (inNodeCD == null) { outNodeCD = string.Empty; return CheckResultCode.Empty; }
            // "node-01" becomes "NODE-01", which passes.
            outNodeCD = inNodeCD.Trim().ToUpper();
            if (outNodeCD.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outNodeCD) > c_MaxCharCount)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outNodeCD, c_Pattern_NodeCD, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_NodeCD"); } }
    }
}
