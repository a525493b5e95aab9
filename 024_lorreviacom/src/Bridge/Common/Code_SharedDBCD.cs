/*
 * Validates shared database codes by trimming and uppercasing them, then checking emptiness, a
 * 30-unit limit and the character pattern.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 共有データベースコードの妥当性チェック
    /// </summary>
    public class Code_SharedDBCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// One to 30 underscores, square brackets, uppercase letters or digits. Brackets may appear
        /// anywhere, so "[main]" becomes "[MAIN]" and passes.
        /// </summary>
        private const string c_Pattern_SharedDBCD = @"^[_\[\]A-Z0-9]{1,30}$";

        public static CheckResultCode Check(string inSharedDBCD, out string outSharedDBCD)
        {
            // Null reports Empty with an empty output.
            if (inSharedDBCD == null) { outSharedDBCD = string.Empty; return CheckResultCode.Empty; }
            outSharedDBCD = inSharedDBCD.Trim().ToUpper();
            if (outSharedDBCD.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outSharedDBCD) > 30)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outSharedDBCD, c_Pattern_SharedDBCD, true)) { return CheckResultCode.FormatError; }

            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_SharedDBCD"); } }
    }
}
