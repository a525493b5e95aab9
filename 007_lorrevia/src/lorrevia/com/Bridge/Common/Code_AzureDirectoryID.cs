/*
 * Checks a directory ID after trimming it. Null or blank gives Empty, and a measured length over
 * 128 gives Overflow. A character count that differs from the converted byte count, or any control
 * character, gives FormatError.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Azureディレクトリ IDチェック
	/// </summary>
	public class Code_AzureDirectoryID
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（制御コード）
		}

		public static CheckResultCode Check(string inAzureDirectoryID, out string outAzureDirectoryID)
		{
			if (inAzureDirectoryID == null) {
				outAzureDirectoryID = string.Empty;
				return CheckResultCode.Empty;
			}

			outAzureDirectoryID = inAzureDirectoryID.Trim();
			if (outAzureDirectoryID.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (CheckMethod.AllowedStringLength(outAzureDirectoryID) > 128) {
				return CheckResultCode.Overflow;
			}

			// The untrimmed input is measured; for "abc" both counts are 3, and one multi-byte
			// character makes the byte count larger.
			byte[] tb = ConvertMethod.String2UTF8Byte(inAzureDirectoryID);
			if (inAzureDirectoryID.Length != tb.Length) {
				// 全角文字判定
				return CheckResultCode.FormatError;
			}

			//
			// Check the format.
			//
			if (CheckMethod.Include_ControlChar(outAzureDirectoryID)) {
				// 制御コードあり判定
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AzureDirectoryID"); }
		}
	}
}
