/*
 * Validates a phone notification name. It is trimmed with case kept, then checked for emptiness, a
 * 50-unit limit, allowed characters and control characters, stopping at the first failure.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 電話通知名の妥当性チェック
    /// </summary>
    public class Code_PhoneNotificationName
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        public static CheckResultCode Check(string inPhoneNotificationName, out string outPhoneNotificationName)
        {
            if (inPhoneNotificationName == null) { outPhoneNotificationName = string.Empty; return CheckResultCode.Empty; }
            outPhoneNotificationName = inPhoneNotificationName.Trim();
            if (outPhoneNotificationName.Length == 0) { return CheckResultCode.Empty; }
            // Measured after trimming, so leading or trailing spaces never push a name over the
            // limit.
            if ((CheckMethod.AllowedStringLength(outPhoneNotificationName) > 50)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.IsAllowedString(outPhoneNotificationName)) { return CheckResultCode.FormatError; }
            // Control characters give the same FormatError as disallowed characters.
            if (CheckMethod.Include_ControlChar(outPhoneNotificationName)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_PhoneNotificationName"); } }
    }
}
