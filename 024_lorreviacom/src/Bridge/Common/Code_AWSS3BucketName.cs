/*
 * Trims and lowercases an S3 bucket name, then classifies it as empty, too long, malformed or
 * valid. The normalized text is returned through the out parameter whatever the result.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// AWS S3バケット名の妥当性チェック
    /// </summary>
    public class Code_AWSS3BucketName
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }
        /// <summary>
        /// Three to 63 characters of lowercase letters, digits, hyphens and dots, starting and
        /// ending with a letter or digit. "ab" passes the length test but fails here.
        /// </summary>
        private const string c_Pattern_S3BucketName = @"^[0-9a-z][-.0-9a-z]{1,61}[0-9a-z]$";

        public static CheckResultCode Check(string inAWSS3BucketName, out string outAWSS3BucketName)
        {
            if (inAWSS3BucketName == null) { outAWSS3BucketName = string.Empty; return CheckResultCode.Empty; }
            outAWSS3BucketName = inAWSS3BucketName.Trim().ToLower();
            if (outAWSS3BucketName.Length == 0) { return CheckResultCode.Empty; }
            // Uses the plain character count, unlike the sibling checks, which use
            // AllowedStringLength.
            if ((outAWSS3BucketName.Length > 63)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outAWSS3BucketName, c_Pattern_S3BucketName, false)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_AWSS3BucketName"); } }
    }
}
