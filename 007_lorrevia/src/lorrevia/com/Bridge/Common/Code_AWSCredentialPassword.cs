/*
 * Checks a credential password after trimming it. Null or blank gives Empty, a measured length
 * over 50 gives Overflow, and a failed pattern match gives FormatError.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSCredentialPassword
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（半角ローマ小文字、半角記号以外）
		}

		// 半角ローマ小文字、半角記号
		private const string c_Pattern_AWSCredentialPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

		public static CheckResultCode Check(string inAWSCredentialPassword, out string outAWSCredentialPassword)
		{
			if (inAWSCredentialPassword == null) {
				outAWSCredentialPassword = string.Empty;
				return CheckResultCode.Empty;
			}

			outAWSCredentialPassword = inAWSCredentialPassword.Trim();
			if (outAWSCredentialPassword.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (CheckMethod.AllowedStringLength(outAWSCredentialPassword) > 50) {
				return CheckResultCode.Overflow;
			}

			//
			// Check the format.
			//
			if (!CheckMethod.RegularExpression(outAWSCredentialPassword, c_Pattern_AWSCredentialPassword, true)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			// The accepted symbol list is passed as an extra message argument.
			get { return ResourceDescription.GetMessage("Description_AWSCredentialPassword", "-+_*=@[]^{}()$!%&#<>?:;/|."); }
		}
	}
}
