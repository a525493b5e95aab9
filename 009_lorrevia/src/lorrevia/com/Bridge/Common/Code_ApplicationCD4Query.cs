/*
 * Validates an application code used in queries, with the same trimming, upper-casing, length and
 * pattern rules as Code_ApplicationCD, except that blank input is allowed. Null or blank input
 * returns OK with an empty out value, which is why this enum has no Empty member.
 */
using System.Web;
using System;

namespace lorrevia.com.Bridge.Common 
{
    public class Code_ApplicationCD4Query
    {
        public enum CheckResultCode // エラーコードボックスに格納する値
        {
            OK = 0,
            Overflow = 200,
            FormatError = 300
        }

        private const string c_Pattern_ApplicationCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

        public static CheckResultCode Check(string inApplicationCD, out string outApplicationCD)
        {
            #region 未入力チェック
            // Callers must test the out value for emptiness to tell blank input apart from a valid
            // code, since both return OK.
            if (inApplicationCD == null)
            {
                outApplicationCD = string.Empty;
                return CheckResultCode.OK;
            }

            outApplicationCD = inApplicationCD.Trim().ToUpper();
            if (outApplicationCD.Length == 0)
            {
                return CheckResultCode.OK;
            }
            #endregion

            #region オーバーフローチェック
            // Checked before the pattern, so a 40-character value reports Overflow even if it also
            // contains disallowed characters.
            if (CheckMethod.AllowedStringLength(outApplicationCD) > 32)
            {
                return CheckResultCode.Overflow;
            }
            #endregion

            #region 書式チェック
            // "APP_01" passes, while "9APP" fails because the first character must be a letter.
            if (!CheckMethod.RegularExpression(outApplicationCD, Code_ApplicationCD4Query.c_Pattern_ApplicationCD, true))
            {
                return Code_ApplicationCD4Query.CheckResultCode.FormatError;
            }
            #endregion

            return CheckResultCode.OK;
        }

        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_ApplicationCD4Query");
            }
        }
    }
}
