/*
 * Validates a notification-route name. It is trimmed with case preserved, then checked for
 * emptiness, a 50-unit limit, allowed characters and control characters in that order.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// NotificationRoute名の妥当性チェック
    /// </summary>
    public class Code_NotificationRouteName
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        public static CheckResultCode Check(string inNotificationRouteName, out string outNotificationRouteName)
        {
            // Null input reports Empty and assigns an empty output.
            if (inNotificationRouteName == null) { outNotificationRouteName = string.Empty; return CheckResultCode.Empty; }
            outNotificationRouteName = inNotificationRouteName.Trim();
            if (outNotificationRouteName.Length == 0) { return CheckResultCode.Empty; }
            // The limit is checked before the character tests, so an over-long name with bad
            // characters reports Overflow, not FormatError.
            if ((CheckMethod.AllowedStringLength(outNotificationRouteName) > 50)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.IsAllowedString(outNotificationRouteName)) { return CheckResultCode.FormatError; }
            if (CheckMethod.Include_ControlChar(outNotificationRouteName)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_NotificationRouteName"); } }
    }
}
