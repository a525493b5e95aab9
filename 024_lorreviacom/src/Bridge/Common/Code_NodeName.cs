/*
 * Validates a node name. It is trimmed with case kept, then checked for emptiness, a 50-unit
 * limit, allowed characters and control characters, and the first failure is returned.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ノード名の妥当性チェック
    /// </summary>
    public class Code_NodeName
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        public static CheckResultCode Check(string inNodeName, out string outNodeName)
        {
            if (inNodeName == null) { outNodeName = string.Empty; return CheckResultCode.Empty; }
            outNodeName = inNodeName.Trim();
            if (outNodeName.Length == 0) { return CheckResultCode.Empty; }
            // The limit is measured by AllowedStringLength on the trimmed text, so surrounding
            // spaces never count toward it.
            if ((CheckMethod.AllowedStringLength(outNodeName) > 50)) { return CheckResultCode.Overflow; }
            // IsAllowedString and Include_ControlChar both map to FormatError.
            if (!CheckMethod.IsAllowedString(outNodeName)) { return CheckResultCode.FormatError; }
            if (CheckMethod.Include_ControlChar(outNodeName)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_NodeName"); } }
    }
}
