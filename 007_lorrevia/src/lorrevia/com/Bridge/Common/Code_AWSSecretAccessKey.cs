/*
 * Checks a secret access key after trimming it, with no case change. Null or blank gives Empty,
 * and a measured length over 40 gives Overflow. A character count that differs from the converted
 * byte count, or any control character, gives FormatError.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSSecretAccessKey
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（制御コード）
		}

		public static CheckResultCode Check(string inAWSSecretAccessKey, out string outAWSSecretAccessKey)
		{
			if (inAWSSecretAccessKey == null) {
				outAWSSecretAccessKey = string.Empty;
				return CheckResultCode.Empty;
			}

			outAWSSecretAccessKey = inAWSSecretAccessKey.Trim();
			if (outAWSSecretAccessKey.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (CheckMethod.AllowedStringLength(outAWSSecretAccessKey) > 40) {
				return CheckResultCode.Overflow;
			}

			// The raw input is measured here; "abc" gives 3 characters and 3 bytes, while any
			// multi-byte character adds bytes.
			byte[] tb = ConvertMethod.String2UTF8Byte(inAWSSecretAccessKey);
			if (inAWSSecretAccessKey.Length != tb.Length) {
				// 全角文字判定
				return CheckResultCode.FormatError;
			}

			//
			// Check the format.
			//
			if (CheckMethod.Include_ControlChar(outAWSSecretAccessKey)) {
				// 制御コードあり判定
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AWSSecretAccessKey"); }
		}
	}
}
