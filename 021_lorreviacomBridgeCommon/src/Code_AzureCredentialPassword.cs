/*
 * Checks an Azure credential password. Check trims the input, returns Empty for null or blank text
 * and Overflow when AllowedStringLength exceeds 50. It returns FormatError unless the trimmed text
 * matches c_Pattern_AzureCredentialPassword. Description passes the same symbol list the pattern
 * permits into the resource message.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// Azureパスワードを制御する。
	/// </summary>
	public class Code_AzureCredentialPassword {
		/// <summary>
		/// One to fifty characters from lowercase letters, digits and the listed symbols. The set
		/// has no space, so "pass word" fails while "pass_word1" passes.
		/// </summary>
		private const String c_Pattern_AzureCredentialPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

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
		/// Azureパスワードをチェックする。
		/// </summary>
		/// <param name="inAzureCredentialPassword">Azureパスワード</param>
		/// <param name="outAzureCredentialPassword">Azureパスワード(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inAzureCredentialPassword, out String outAzureCredentialPassword) {
			if (inAzureCredentialPassword == null) {
				outAzureCredentialPassword = String.Empty;
				return CheckResultCode.Empty;
			}

			// Only outer blanks are removed, so a password entered with leading spaces comes back
			// without them.
			outAzureCredentialPassword = inAzureCredentialPassword.Trim();
			if (outAzureCredentialPassword.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (CheckMethod.AllowedStringLength(outAzureCredentialPassword) > 50) {
				return CheckResultCode.Overflow;
			}

			if (!CheckMethod.RegularExpression(outAzureCredentialPassword, c_Pattern_AzureCredentialPassword, true)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AzureCredentialPassword", "-+_*=@[]^{}()$!%&#<>?:;/|.");
			}
		}

	}
}
