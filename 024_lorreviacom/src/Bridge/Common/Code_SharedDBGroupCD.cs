/*
 * Validates shared database group codes after trimming and uppercasing them, and offers a fixed
 * default code that satisfies the check.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 共有データベースグループコードの妥当性チェック
    /// </summary>
    public class Code_SharedDBGroupCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// One to 30 underscores, uppercase letters or digits. Unlike the shared database code
        /// pattern, square brackets are rejected.
        /// </summary>
        private const string c_Pattern_SharedDBGroupCD = @"^[_A-Z0-9]{1,30}$";

        /// <summary>
        /// "DEFAULT" has seven uppercase letters and so passes Check.
        /// </summary>
        public static string Default_SharedDBGroupCD { get { return "DEFAULT"; } }

        public static CheckResultCode Check(string inSharedDBGroupCD, out string outSharedDBGroupCD)
        {
            if (inSharedDBGroupCD == null) { outSharedDBGroupCD = string.Empty; return CheckResultCode.Empty; }
            outSharedDBGroupCD = inSharedDBGroupCD.Trim().ToUpper();
            if (outSharedDBGroupCD.Length == 0) { return CheckResultCode.Empty; }
            // The length test comes before the pattern, so a 31-character code reports Overflow
            // even if its characters are valid.
            if ((CheckMethod.AllowedStringLength(outSharedDBGroupCD) > 30)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outSharedDBGroupCD, c_Pattern_SharedDBGroupCD, true)) { return CheckResultCode.FormatError; }

            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_SharedDBGroupCD"); } }

    }
}
