/*
 * Validates an application code after trimming and upper-casing it, so "my_app1" is checked as
 * "MY_APP1". Length is tested before format, so long input that is also malformed reports
 * Overflow.
 */
using System.Web;
using System;

namespace lorrevia.com.Bridge.Common 
{
    public class Code_ApplicationCD
    {
        public enum CheckResultCode // エラーコードボックスに格納する値
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// One letter, then up to 31 letters, digits or underscores, for at most 32 characters:
        /// "A_1" passes, while "1A" and "A-B" fail.
        /// </summary>
        private const string c_Pattern_ApplicationCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

        public static CheckResultCode Check(string inApplicationCD, out string outApplicationCD)
        {
            #region 未入力チェック
            if (inApplicationCD == null)
            {
                outApplicationCD = string.Empty;
                return CheckResultCode.Empty;
            }

            outApplicationCD = inApplicationCD.Trim().ToUpper();
            if (outApplicationCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            #endregion

            #region オーバーフローチェック
            // Uses CheckMethod.AllowedStringLength rather than Length; the counting rule is the
            // one defined there.
            if (CheckMethod.AllowedStringLength(outApplicationCD) > 32)
            {
                return CheckResultCode.Overflow;
            }
            #endregion

            #region 書式チェック
            if (!CheckMethod.RegularExpression(outApplicationCD, Code_ApplicationCD.c_Pattern_ApplicationCD, true))
            {
                return Code_ApplicationCD.CheckResultCode.FormatError;
            }
            #endregion

            return CheckResultCode.OK;
        }

        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_ApplicationCD");
            }
        }
    }
}
