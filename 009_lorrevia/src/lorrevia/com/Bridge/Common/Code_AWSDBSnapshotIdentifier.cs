/*
 * Validates an AWS DB snapshot identifier with the same rules and order as the instance identifier
 * check, differing only in the 255-character limit. The trimmed input is returned through the out
 * parameter on every path, or an empty string for null.
 */
using System.Web;
using System;

namespace lorrevia.com.Bridge.Common 
{
    public class Code_AWSDBSnapshotIdentifier
    {
        public enum CheckResultCode // エラーコードボックスに格納する値
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// The first failing rule decides the code: Empty for null or blank input, FormatError for
        /// a bad pattern, a trailing hyphen or a double hyphen, and Overflow last.
        /// </summary>
        public static CheckResultCode Check(string inAWSDBSnapshotIdentifier, out string outAWSDBSnapshotIdentifier)
        {
            #region 未入力チェック
            if (inAWSDBSnapshotIdentifier == null)
            {
                outAWSDBSnapshotIdentifier = string.Empty;
                return CheckResultCode.Empty;
            }

            outAWSDBSnapshotIdentifier = inAWSDBSnapshotIdentifier.Trim();
            if (outAWSDBSnapshotIdentifier.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            #endregion

            #region Format Check
            // A letter must come first, followed by letters, digits or hyphens; "snap-2024a"
            // passes, while "2snap" and "snap_a" fail.
            if (!CheckMethod.RegularExpression(outAWSDBSnapshotIdentifier, @"^[a-z][0-9a-z-]*$", true))
            {
                return Code_AWSDBSnapshotIdentifier.CheckResultCode.FormatError;
            }

            if (outAWSDBSnapshotIdentifier.EndsWith("-"))
            {
                return Code_AWSDBSnapshotIdentifier.CheckResultCode.FormatError;
            }

            if (outAWSDBSnapshotIdentifier.IndexOf("--") >= 0)
            {
                return Code_AWSDBSnapshotIdentifier.CheckResultCode.FormatError;
            }
            #endregion

            #region オーバーフローチェック
            // Because this check runs after the format checks, a 300-character name containing
            // "--" reports FormatError; 255 characters is the longest accepted.
            if (outAWSDBSnapshotIdentifier.Length > 255)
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
                return ResourceDescription.GetMessage("Description_AWSDBSnapshotIdentifier");
            }
        }
    }
}
