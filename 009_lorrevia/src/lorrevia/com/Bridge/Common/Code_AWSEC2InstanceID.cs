/*
 * Validates an EC2 instance ID after trimming and lower-casing it. The normalized value goes out
 * through the out parameter on every path, or an empty string for null. IDs with either 8 or 17
 * hex digits after "i-" are accepted.
 */
using System.Web;
using System;

namespace lorrevia.com.Bridge.Common 
{
    public class Code_AWSEC2InstanceID
    {
        public enum CheckResultCode // エラーコードボックスに格納する値
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        //例: i-afe485f6
        private const string c_Pattern_EC2InstanceID_Old = @"^i-[0-9a-f]{8,8}$";

        //例: i-115904e899fc34ce3
        private const string c_Pattern_EC2InstanceID = @"^i-[0-9a-f]{17,17}$";

        public static CheckResultCode Check(string inAWSEC2InstanceID, out string outAWSEC2InstanceID)
        {
            #region 未入力チェック
            if (inAWSEC2InstanceID == null)
            {
                outAWSEC2InstanceID = string.Empty;
                return CheckResultCode.Empty;
            }

            outAWSEC2InstanceID = inAWSEC2InstanceID.Trim().ToLower();
            if (outAWSEC2InstanceID.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // 19 is the length of the longer form, "i-" plus 17 hex digits, so anything longer can
            // never match and is reported as Overflow before the pattern test.
            if (outAWSEC2InstanceID.Length > 19)
            {
                return CheckResultCode.Overflow;
            }
            #endregion

            #region Format Check
            // The input was lower-cased above, so " I-AFE485F6 " becomes "i-afe485f6" and passes
            // the 8-digit pattern; lengths of 11 to 18 fail both patterns.
            if (!(CheckMethod.RegularExpression(outAWSEC2InstanceID, Code_AWSEC2InstanceID.c_Pattern_EC2InstanceID, false) || CheckMethod.RegularExpression(outAWSEC2InstanceID, Code_AWSEC2InstanceID.c_Pattern_EC2InstanceID_Old, false)))
            {
                return CheckResultCode.FormatError;
            }
            #endregion

            return Code_AWSEC2InstanceID.CheckResultCode.OK;
        }

        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AWSEC2InstanceID");
            }
        }
    }
}
