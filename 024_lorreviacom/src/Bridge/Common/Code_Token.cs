/*
 * Validates an application token by trimming and lowercasing it, then requiring exactly 32
 * lowercase letters or digits.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// アプリケーショントークンの妥当性チェック
    /// </summary>
    public class Code_Token
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }
        /// <summary>
        /// The length is fixed at 32, so a 31-character token reports FormatError while a
        /// 33-character one reports Overflow.
        /// </summary>
        private const string c_Pattern_ApplicationCD = @"^([0-9]|[a-z]){32,32}$";

        public static CheckResultCode Check(string inToken, out string outToken)
        {
            if (inToken == null) { outToken = string.Empty; return CheckResultCode.Empty; }
            // Lowercasing first lets uppercase letters in the input pass the lowercase-only
            // pattern.
            outToken = inToken.Trim().ToLower();
            if (outToken.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outToken) > 32)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outToken, c_Pattern_ApplicationCD, false)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_Token"); } }
    }
}
