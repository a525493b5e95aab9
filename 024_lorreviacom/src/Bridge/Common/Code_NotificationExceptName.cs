/*
 * Validates a notification-except name. The text is trimmed but its case is kept, then it is
 * checked for emptiness, a 50-unit limit, permitted characters and control characters.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// NotificationExcept名の妥当性チェック
    /// </summary>
    public class Code_NotificationExceptName
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        public static CheckResultCode Check(string inNotificationExceptName, out string outNotificationExceptName)
        {
            if (inNotificationExceptName == null) { outNotificationExceptName = string.Empty; return CheckResultCode.Empty; }
            // Unlike the matching code check there is no case change, so the name is returned as
            // typed apart from the trimmed ends.
            outNotificationExceptName = inNotificationExceptName.Trim();
            if (outNotificationExceptName.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outNotificationExceptName) > 50)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.IsAllowedString(outNotificationExceptName)) { return CheckResultCode.FormatError; }
            // Runs after IsAllowedString, and either failure yields FormatError.
            if (CheckMethod.Include_ControlChar(outNotificationExceptName)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_NotificationExceptName"); } }
    }
}
