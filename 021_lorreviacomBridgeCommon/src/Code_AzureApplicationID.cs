/*
 * Checks an Azure application ID. Check trims the input and returns Empty for null or blank text,
 * and Overflow when AllowedStringLength exceeds 128. It returns FormatError when the untrimmed
 * input's character count differs from its String2UTF8Byte array length, or when the trimmed text
 * has control characters.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// AzureアプリケーションIDを制御する。
	/// </summary>
	public class Code_AzureApplicationID {

		/// <summary>
		/// チェック結果
		/// </summary>
		public enum CheckResultCode : int {
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>必須入力エラー</summary>
			Empty = 100,
			/// <summary>桁数エラー</summary>
			Overflow = 200,
			/// <summary>形式エラー</summary>
			FormatError = 300,
		}

		/// <summary>
		/// AzureアプリケーションIDをチェックする。
		/// </summary>
		/// <param name="inAzureApplicationID">AzureアプリケーションID</param>
		/// <param name="outAzureApplicationID">AzureアプリケーションID(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inAzureApplicationID, out String outAzureApplicationID) {
			if (inAzureApplicationID == null) {
				outAzureApplicationID = String.Empty;
				return CheckResultCode.Empty;
			}

			// The out value is the trimmed input with casing unchanged, and it is returned even
			// when a later test fails.
			outAzureApplicationID = inAzureApplicationID.Trim();
			if (outAzureApplicationID.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (CheckMethod.AllowedStringLength(outAzureApplicationID) > 128) {
				return CheckResultCode.Overflow;
			}

			// Both sides of this comparison use the untrimmed input, so blanks removed from the
			// out value still count here.
			Byte[] cmpClientSecret = ConvertMethod.String2UTF8Byte(inAzureApplicationID);
			if (inAzureApplicationID.Length != cmpClientSecret.Length) {
				return CheckResultCode.FormatError;
			}

			if (CheckMethod.Include_ControlChar(outAzureApplicationID)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AzureApplicationID");
			}
		}
	
	}
}
