/*
 * Validates a message subject. It is trimmed only, with case kept, then checked for emptiness, a
 * 200-unit limit, allowed characters and finally the absence of control characters.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_Message_Subject
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        public static CheckResultCode Check(string inMessage_Subject, out string outMessage_Subject)
        {
            // Null input reports Empty and sets the output to an empty string, so the out
            // parameter is always assigned.
            if (inMessage_Subject == null) { outMessage_Subject = string.Empty; return CheckResultCode.Empty; }
            outMessage_Subject = inMessage_Subject.Trim();
            if (outMessage_Subject.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outMessage_Subject) > 200)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.IsAllowedString(outMessage_Subject)) { return CheckResultCode.FormatError; }
            // Both character tests map to FormatError, so callers cannot tell them apart from the
            // result code.
            if (CheckMethod.Include_ControlChar(outMessage_Subject)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_Message_Subject"); } }
    }
}
