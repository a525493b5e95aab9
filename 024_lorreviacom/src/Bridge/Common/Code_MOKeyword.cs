/*
 * Validates an MO keyword. The input is trimmed and uppercased, then tested in order for
 * emptiness, a 200-unit length limit and the allowed character set, and the first failing code is
 * returned.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_MOKeyword
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// One to 200 uppercase letters, digits or underscores. "ab_1" becomes "AB_1" and passes,
        /// while "a-b" fails.
        /// </summary>
        private const string c_Pattern_MOKeyword = @"^([_0-9A-Z]){1,200}$";

        public static CheckResultCode Check(string inMOKeyword, out string outMOKeyword)
        {
            // Null yields Empty with an empty output.
            if (inMOKeyword == null) { outMOKeyword = string.Empty; return CheckResultCode.Empty; }
            outMOKeyword = inMOKeyword.Trim().ToUpper();
            if (outMOKeyword.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outMOKeyword) > 200)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outMOKeyword, c_Pattern_MOKeyword, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_MOKeyword"); } }
    }
}
