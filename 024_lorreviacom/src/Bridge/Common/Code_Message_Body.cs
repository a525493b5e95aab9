/*
 * Validates a message body, which may span lines. The trimmed text is cleaned by the multi-line
 * helper, then checked for emptiness, a 4000-unit limit and allowed characters.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_Message_Body
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        public static CheckResultCode Check(string inMessage_Body, out string outMessage_Body)
        {
            if (inMessage_Body == null) { outMessage_Body = string.Empty; return CheckResultCode.Empty; }
            // Emptiness and length are judged on the cleaned text, so input that cleans down to
            // nothing counts as Empty.
            outMessage_Body = ConvertMethod.CleanupString_MultiLine(inMessage_Body.Trim());
            if (outMessage_Body.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outMessage_Body) > 4000)) { return CheckResultCode.Overflow; }
            // There is no control-character test here, unlike the single-line subject check.
            if (!CheckMethod.IsAllowedString(outMessage_Body)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_Message_Body"); } }
    }
}
