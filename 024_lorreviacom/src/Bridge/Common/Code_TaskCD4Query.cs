/*
 * Task code check for queries. Null or blank input is accepted as OK with an empty output, so the
 * enum has no Empty value; otherwise the trimmed, uppercased text is tested against a 20-unit
 * limit and the pattern.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// タスクコードの妥当性チェック
    /// </summary>
    public class Code_TaskCD4Query
    {
        public enum CheckResultCode
        {
            OK = 0,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// One to 20 digits, lowercase letters or underscores.
        /// </summary>
        private const string c_Pattern_TaskCD = @"^([0-9]|[a-z]|_){1,20}$";

        public static CheckResultCode Check(string inTaskCD, out string outTaskCD)
        {
            // Null returns OK with an empty output, not an error.
            if (inTaskCD == null) { outTaskCD = string.Empty; return CheckResultCode.OK; }
            outTaskCD = inTaskCD.Trim().ToUpper();
            if (outTaskCD.Length == 0) { return CheckResultCode.OK; }
            if ((CheckMethod.AllowedStringLength(outTaskCD) > 20)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outTaskCD, c_Pattern_TaskCD, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_TaskCD4Query"); } }
    }
}
