/*
 * Checks an AWS credential password. Check trims the input, rejects blank text and rejects an
 * AllowedStringLength above 50. It then requires the whole trimmed text to match
 * c_Pattern_AWSCredentialPassword. Description passes the allowed symbol list into the resource
 * message, so the text shown to users lists the same symbols the pattern permits.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// AWSパスワードを制御する。
	/// </summary>
	public class Code_AWSCredentialPassword {
		/// <summary>
		/// One to fifty characters from lowercase letters, digits and the listed symbols. The set
		/// holds no space, so "ab cd" gives FormatError while "ab+cd1" passes.
		/// </summary>
		private const String c_Pattern_AWSCredentialPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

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
		/// AWSパスワードをチェックする。
		/// </summary>
		/// <param name="inAWSCredentialPassword">AWSパスワード</param>
		/// <param name="outAWSCredentialPassword">AWSパスワード(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inAWSCredentialPassword, out String outAWSCredentialPassword) {
			if (inAWSCredentialPassword == null) {
				outAWSCredentialPassword = String.Empty;
				return CheckResultCode.Empty;
			}

			outAWSCredentialPassword = inAWSCredentialPassword.Trim();
			if (outAWSCredentialPassword.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (CheckMethod.AllowedStringLength(outAWSCredentialPassword) > 50) {
				return CheckResultCode.Overflow;
			}

			if (!CheckMethod.RegularExpression(outAWSCredentialPassword, c_Pattern_AWSCredentialPassword, true)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AWSCredentialPassword", "-+_*=@[]^{}()$!%&#<>?:;/|.");
			}
		}

	}
}
