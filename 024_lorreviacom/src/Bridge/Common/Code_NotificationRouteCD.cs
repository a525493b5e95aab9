/*
 * Validates a notification-route code after trimming and uppercasing it, checking emptiness, a
 * 50-unit limit and the character pattern. It returns the first failing result, with the
 * normalized text in the out parameter.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// NotificationRouteコードの妥当性チェック
    /// </summary>
    public class Code_NotificationRouteCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// One to 50 digits, uppercase letters or underscores in any order. "_route9" becomes
        /// "_ROUTE9" and passes, while "route-9" fails.
        /// </summary>
        private const string c_Pattern_NotificationRouteCD = @"^([0-9]|[A-Z]|_){1,50}$";

        public static CheckResultCode Check(string inNotificationRouteCD, out string outNotificationRouteCD)
        {
            if (inNotificationRouteCD == null) { outNotificationRouteCD = string.Empty; return CheckResultCode.Empty; }
            outNotificationRouteCD = inNotificationRouteCD.Trim().ToUpper();
            // Whitespace-only input trims to nothing and is reported as Empty.
            if (outNotificationRouteCD.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outNotificationRouteCD) > 50)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outNotificationRouteCD, c_Pattern_NotificationRouteCD, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_NotificationRouteCD"); } }
    }
}
