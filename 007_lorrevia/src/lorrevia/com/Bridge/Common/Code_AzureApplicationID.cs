/*
 * Checks an application ID after trimming it. Null or blank gives Empty, and a measured length
 * over 128 gives Overflow. A character count that differs from the converted byte count, or any
 * control character, gives FormatError.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// AzureアプリケーションIDチェック
	/// </summary>
	public class Code_AzureApplicationID
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（制御コード）
		}

		public static CheckResultCode Check(string inAzureApplicationID, out string outAzureApplicationID)
		{
			if (inAzureApplicationID == null) {
				outAzureApplicationID = string.Empty;
				return CheckResultCode.Empty;
			}

			outAzureApplicationID = inAzureApplicationID.Trim();
			if (outAzureApplicationID.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (CheckMethod.AllowedStringLength(outAzureApplicationID) > 128) {
				return CheckResultCode.Overflow;
			}

			// The untrimmed input is measured; an ID of ASCII letters, digits and hyphens has
			// equal counts, while one multi-byte character makes them differ.
			byte[] tb = ConvertMethod.String2UTF8Byte(inAzureApplicationID);
			if (inAzureApplicationID.Length != tb.Length) {
				// 全角文字判定
				return CheckResultCode.FormatError;
			}

			//
			// Check the format.
			//
			if (CheckMethod.Include_ControlChar(outAzureApplicationID)) {
				// 制御コードあり判定
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AzureApplicationID"); }
		}
	}
}
