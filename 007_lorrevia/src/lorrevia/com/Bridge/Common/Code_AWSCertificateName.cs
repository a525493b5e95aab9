/*
 * Checks a certificate name after trimming it, with no case change. Null or blank gives Empty, and
 * a measured length over 50 gives Overflow. Rejection by IsAllowedString, or any control
 * character, gives FormatError. The checks run in that order, the first failure decides, and the
 * trimmed text is returned through the out parameter.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSCertificateName
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（許可文字以外）
		}

		public static CheckResultCode Check(string inAWSCertificateName, out string outAWSCertificateName)
		{
			if (inAWSCertificateName == null) {
				outAWSCertificateName = string.Empty;
				return CheckResultCode.Empty;
			}

			outAWSCertificateName = inAWSCertificateName.Trim();
			if (outAWSCertificateName.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (CheckMethod.AllowedStringLength(outAWSCertificateName) > 50) {
				return CheckResultCode.Overflow;
			}

			//
			// Check the format.
			//
			if (!CheckMethod.IsAllowedString(outAWSCertificateName)) {
				return CheckResultCode.FormatError;
			}

			if (CheckMethod.Include_ControlChar(outAWSCertificateName)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AWSCertificateName"); }
		}
	}
}
