/*
 * Validates a notification-except code by trimming and uppercasing it, then testing emptiness, a
 * 50-unit limit and the character pattern in that order. The first failure decides the result.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// NotificationExceptコードの妥当性チェック
    /// </summary>
    public class Code_NotificationExceptCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// One to 50 digits, uppercase letters or underscores, with no rule on the first character.
        /// "except_1" is uppercased to "EXCEPT_1" before matching and passes.
        /// </summary>
        private const string c_Pattern_NotificationExceptCD = @"^([0-9]|[A-Z]|_){1,50}$";

        public static CheckResultCode Check(string inNotificationExceptCD, out string outNotificationExceptCD)
        {
            // Null reports Empty and still assigns the output as an empty string.
            if (inNotificationExceptCD == null) { outNotificationExceptCD = string.Empty; return CheckResultCode.Empty; }
            outNotificationExceptCD = inNotificationExceptCD.Trim().ToUpper();
            if (outNotificationExceptCD.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outNotificationExceptCD) > 50)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outNotificationExceptCD, c_Pattern_NotificationExceptCD, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_NotificationExceptCD"); } }
    }
}
