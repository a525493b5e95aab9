/*
 * Checks an Azure client secret. Check trims the input into the out parameter and returns Empty
 * for null or blank text, and Overflow when AllowedStringLength exceeds 128. It returns
 * FormatError when the untrimmed input's character count differs from its String2UTF8Byte array
 * length, or when control characters are present; otherwise it returns OK.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// Azureクライアントシークレットを制御する。
	/// </summary>
	public class Code_AzureClientSecret {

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
		/// Azureクライアントシークレットをチェックする。
		/// </summary>
		/// <param name="inAzureClientSecret">Azureクライアントシークレット</param>
		/// <param name="outAzureClientSecret">Azureクライアントシークレット(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inAzureClientSecret, out String outAzureClientSecret) {
			// Null gives Empty together with an empty out string, so the out parameter is never
			// null.
			if (inAzureClientSecret == null) {
				outAzureClientSecret = String.Empty;
				return CheckResultCode.Empty;
			}

			outAzureClientSecret = inAzureClientSecret.Trim();
			if (outAzureClientSecret.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (CheckMethod.AllowedStringLength(outAzureClientSecret) > 128) {
				return CheckResultCode.Overflow;
			}

			// The 128 limit above is measured on trimmed text, but this check works on the raw
			// input. The two can therefore see different lengths when blanks surround the value.
			Byte[] cmpClientSecret = ConvertMethod.String2UTF8Byte(inAzureClientSecret);
			if (inAzureClientSecret.Length != cmpClientSecret.Length) {
				return CheckResultCode.FormatError;
			}

			if (CheckMethod.Include_ControlChar(outAzureClientSecret)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AzureClientSecret");
			}
		}
	
	}
}
