/*
 * Validates a phone notification code by trimming and uppercasing it, then checking emptiness, a
 * 50-unit limit and the character pattern. It returns the first failure and the normalized text.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 電話通知コードの妥当性チェック
    /// </summary>
    public class Code_PhoneNotificationCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// One to 50 digits, uppercase letters or underscores. "call_01" becomes "CALL_01" and
        /// passes, while "call 01" fails because of the inner space.
        /// </summary>
        private const string c_Pattern_PhoneNotificationCD = @"^([0-9]|[A-Z]|_){1,50}$";

        public static CheckResultCode Check(string inPhoneNotificationCD, out string outPhoneNotificationCD)
        {
            // Null reports Empty with an empty output.
            if (inPhoneNotificationCD == null) { outPhoneNotificationCD = string.Empty; return CheckResultCode.Empty; }
            outPhoneNotificationCD = inPhoneNotificationCD.Trim().ToUpper();
            if (outPhoneNotificationCD.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outPhoneNotificationCD) > 50)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outPhoneNotificationCD, c_Pattern_PhoneNotificationCD, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_PhoneNotificationCD"); } }
    }
}
