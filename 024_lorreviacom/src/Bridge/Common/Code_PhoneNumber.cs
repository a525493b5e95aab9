/*
 * Validates a phone number and converts it to E.164 form. A domestic Japanese number gets the
 * country prefix in place of its leading zero, an E.164 number is kept as is, and anything else
 * fails. CountryIsJapan then tests the converted form.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 電話番号の妥当性チェック
    /// </summary>
    public class Code_PhoneNumber
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }
        /// <summary>
        /// A plus sign then 8 to 15 digits, 9 to 16 characters in all, which fits within the
        /// 16-unit limit.
        /// </summary>
        private const string c_Pattern_PhoneNumber_E164 = @"^\+([0-9]){8,15}$";
        private const string c_Pattern_PhoneNumber_JP = @"^0([0-9]){9,10}$";
        private const string c_CountrySign_Japan = "+81";

        public static CheckResultCode Check(string inPhoneNumber, out string outPhoneNumber)
        {
            if (inPhoneNumber == null) { outPhoneNumber = string.Empty; return CheckResultCode.Empty; }
            // The input is not trimmed, so surrounding spaces fail the patterns.
            if (inPhoneNumber.Length==0) { outPhoneNumber = string.Empty; return CheckResultCode.Empty; }
            // Every failure sets the output to an empty string rather than returning the input.
            if ((CheckMethod.AllowedStringLength(inPhoneNumber) > 16)) { outPhoneNumber = string.Empty; return CheckResultCode.Overflow; }
            // The Japanese form is tried first: "0312345678" becomes "+81312345678".
            if (CheckMethod.RegularExpression(inPhoneNumber, c_Pattern_PhoneNumber_JP, false)) { outPhoneNumber = c_CountrySign_Japan + inPhoneNumber.Substring(1); }
            else if (CheckMethod.RegularExpression(inPhoneNumber, c_Pattern_PhoneNumber_E164, false)) { outPhoneNumber = inPhoneNumber; }
            else { outPhoneNumber = string.Empty; return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_PhoneNumber"); } }

        public static bool CountryIsJapan(string inPhoneNumber)
        {
            // Expects a number already converted by Check. A null argument throws.
            if (inPhoneNumber.StartsWith(c_CountrySign_Japan)) { return true; } 
            return false;
        }
    }
}
