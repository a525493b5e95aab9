/*
 * Normalizes an access key by trimming and uppercasing it, then checks it in order: null or blank
 * gives Empty, and a measured length over 20 gives Overflow. A mismatch between character count
 * and converted byte count, or any control character, gives FormatError. The first failing check
 * wins, and the out value is empty only for null.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSAccessKey
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（制御コード）
		}

		public static CheckResultCode Check(string inAWSAccessKey, out string outAWSAccessKey)
		{
			if (inAWSAccessKey == null) {
				outAWSAccessKey = string.Empty;
				return CheckResultCode.Empty;
			}

			outAWSAccessKey = inAWSAccessKey.Trim().ToUpper();
			if (outAWSAccessKey.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (CheckMethod.AllowedStringLength(outAWSAccessKey) > 20) {
				return CheckResultCode.Overflow;
			}

			// This compares the raw input's character count with its byte count. For "abc" both
			// are 3, while any multi-byte character makes the byte count larger.
			byte[] tb = ConvertMethod.String2UTF8Byte(inAWSAccessKey);
			if (inAWSAccessKey.Length != tb.Length) {
				// 全角文字判定
				return CheckResultCode.FormatError;
			}

			//
			// Check the format.
			//
			if (CheckMethod.Include_ControlChar(outAWSAccessKey)) {
				// 制御コードあり判定
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AWSAccessKey"); }
		}
	}
}
