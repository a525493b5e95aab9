/*
 * Validates a process name. It is trimmed with case kept, then checked for emptiness, a 256-unit
 * limit, permitted characters and control characters, and the first failure is returned.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// プロセス名の妥当性チェック
    /// </summary>
    public class Code_ProcessName
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        public static CheckResultCode Check(string inProcessName, out string outProcessName)
        {
            // Null reports Empty and assigns an empty output.
            if (inProcessName == null) { outProcessName = string.Empty; return CheckResultCode.Empty; }
            outProcessName = inProcessName.Trim();
            if (outProcessName.Length == 0) { return CheckResultCode.Empty; }
            // Measured by AllowedStringLength on the trimmed text rather than by raw Length.
            if ((CheckMethod.AllowedStringLength(outProcessName) > 256)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.IsAllowedString(outProcessName)) { return CheckResultCode.FormatError; }
            if (CheckMethod.Include_ControlChar(outProcessName)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_ProcessName"); } }
    }
}
