/*
 * Checks a client secret after trimming it. Null or blank gives Empty, and a measured length over
 * 128 gives Overflow. A byte count that differs from the character count, or any control
 * character, gives FormatError. The first failing check decides.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Azureシークレット値チェック
	/// </summary>
	public class Code_AzureClientSecret
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（制御コード）
		}

		public static CheckResultCode Check(string inAzureClientSecret, out string outAzureClientSecret)
		{
			if (inAzureClientSecret == null) {
				outAzureClientSecret = string.Empty;
				return CheckResultCode.Empty;
			}

			outAzureClientSecret = inAzureClientSecret.Trim();
			if (outAzureClientSecret.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (CheckMethod.AllowedStringLength(outAzureClientSecret) > 128) {
				return CheckResultCode.Overflow;
			}

			// For "abc" both counts are 3; any character that converts to more than one byte makes
			// them differ.
			byte[] tb = ConvertMethod.String2UTF8Byte(inAzureClientSecret);
			if (inAzureClientSecret.Length != tb.Length) {
				// 全角文字判定
				return CheckResultCode.FormatError;
			}

			//
			// Check the format.
			//
			if (CheckMethod.Include_ControlChar(outAzureClientSecret)) {
				// 制御コードあり判定
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AzureClientSecret"); }
		}
	}
}
