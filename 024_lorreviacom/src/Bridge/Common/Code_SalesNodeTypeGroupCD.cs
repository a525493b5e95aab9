/*
 * Validates sales node type group codes after trimming and uppercasing them, and exposes a fixed
 * default code that passes the same check.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 営業ノードグループタイプコードの妥当性チェック
    /// </summary>
    public class Code_SalesNodeTypeGroupCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// One to 30 underscores, uppercase letters or digits, with no rule on the first character,
        /// so "_1" and "9A" both pass.
        /// </summary>
        private const string c_Pattern_SalesNodeTypeGroupCD = @"^[_A-Z0-9]{1,30}$";

        public static string Default_SalesNodeTypeGroupCD { get { return "DEFAULT"; } }

        public static CheckResultCode Check(string inSalesNodeTypeGroupCD, out string outSalesNodeTypeGroupCD)
        {
            // Null reports Empty and assigns an empty output.
            if (inSalesNodeTypeGroupCD == null) { outSalesNodeTypeGroupCD = string.Empty; return CheckResultCode.Empty; }
            outSalesNodeTypeGroupCD = inSalesNodeTypeGroupCD.Trim().ToUpper();
            if (outSalesNodeTypeGroupCD.Length == 0) { return CheckResultCode.Empty; }
            // Thirty equals the pattern's maximum, so input longer than that by
            // AllowedStringLength reports Overflow before the pattern is tried.
            if ((CheckMethod.AllowedStringLength(outSalesNodeTypeGroupCD) > 30)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outSalesNodeTypeGroupCD, c_Pattern_SalesNodeTypeGroupCD, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_SalesNodeTypeGroupCD"); } }

    }
}
