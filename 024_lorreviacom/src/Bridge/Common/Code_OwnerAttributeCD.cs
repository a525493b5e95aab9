/*
 * Validates owner attribute codes after trimming and uppercasing them, and supplies a fixed
 * default code.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ユーザー属性コードの妥当性チェック
    /// </summary>
    public class Code_OwnerAttributeCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// A letter followed by up to 19 underscores, uppercase letters or digits, so 1 to 20
        /// characters, matching the Overflow limit of 20.
        /// </summary>
        private const string c_Pattern_OwnerAttributeCD = @"^[A-Z][_A-Z0-9]{0,19}$";

        /// <summary>
        /// "DEFAULT" satisfies the pattern itself: it starts with a letter and has seven
        /// characters.
        /// </summary>
        public static string Default_OwnerAttributeCD { get { return "DEFAULT"; } }
        
        public static CheckResultCode Check(string inOwnerAttributeCD, out string outOwnerAttributeCD)
        {
            if (inOwnerAttributeCD == null) { outOwnerAttributeCD = string.Empty; return CheckResultCode.Empty; }
            outOwnerAttributeCD = inOwnerAttributeCD.Trim().ToUpper();
            if (outOwnerAttributeCD.Length == 0) { return CheckResultCode.Empty; }
            // "attr_1" becomes "ATTR_1" and passes. A code starting with a digit or underscore
            // fails the pattern.
            if ((CheckMethod.AllowedStringLength(outOwnerAttributeCD) > 20)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outOwnerAttributeCD, c_Pattern_OwnerAttributeCD, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_OwnerAttributeCD"); } }
    }
}
