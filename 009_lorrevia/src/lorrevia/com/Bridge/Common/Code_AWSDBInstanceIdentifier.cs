/*
 * Validates an AWS DB instance identifier and returns the trimmed value through the out parameter
 * on every path, or an empty string for null. The checks run in a fixed order (empty, then format,
 * then length), and the first rule that fails decides the code.
 */
using System.Web;
using System;

namespace lorrevia.com.Bridge.Common 
{
    public class Code_AWSDBInstanceIdentifier
    {
        public enum CheckResultCode // エラーコードボックスに格納する値
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// Null and whitespace-only input both return Empty, but only null produces an empty out
        /// value without trimming.
        /// </summary>
        public static CheckResultCode Check(string inAWSDBInstanceIdentifier, out string outAWSDBInstanceIdentifier)
        {
            #region 未入力チェック
            if (inAWSDBInstanceIdentifier == null)
            {
                outAWSDBInstanceIdentifier = string.Empty;
                return CheckResultCode.Empty;
            }

            outAWSDBInstanceIdentifier = inAWSDBInstanceIdentifier.Trim();
            if (outAWSDBInstanceIdentifier.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            #endregion

            #region Format Check
            // The pattern requires a letter first, then letters, digits or hyphens. Together with
            // the two checks below, "my-db1" passes while "1db", "db-" and "my--db" fail.
            if (!CheckMethod.RegularExpression(outAWSDBInstanceIdentifier, @"^[a-z][0-9a-z-]*$", true))
            {
                return Code_AWSDBInstanceIdentifier.CheckResultCode.FormatError;
            }

            if (outAWSDBInstanceIdentifier.EndsWith("-"))
            {
                return Code_AWSDBInstanceIdentifier.CheckResultCode.FormatError;
            }

            if (outAWSDBInstanceIdentifier.IndexOf("--") >= 0)
            {
                return Code_AWSDBInstanceIdentifier.CheckResultCode.FormatError;
            }
            #endregion

            #region オーバーフローチェック
            // Length is checked only after format, so a 70-character name with a bad character
            // reports FormatError rather than Overflow; 63 characters is the longest accepted.
            if (outAWSDBInstanceIdentifier.Length > 63)
            {
                return CheckResultCode.Overflow;
            }
            #endregion

            return CheckResultCode.OK;
        }

        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AWSDBInstanceIdentifier");
            }
        }
    }
}
