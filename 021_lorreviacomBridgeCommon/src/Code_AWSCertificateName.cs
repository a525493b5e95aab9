/*
 * Checks an AWS certificate name. Check trims the input into the out parameter and stops at the
 * first failure, in this order: empty text, an AllowedStringLength above 50, a rejection by
 * IsAllowedString, and control characters. No case conversion is done.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// AWS証明書名を制御する。
	/// </summary>
	public class Code_AWSCertificateName {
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
		/// AWS証明書をチェックする。
		/// </summary>
		/// <param name="inAWSCertificateName">AWS証明書</param>
		/// <param name="outAWSCertificateName">AWS証明書(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inAWSCertificateName, out String outAWSCertificateName) {
			// Null gives Empty with an empty out string. Every later path leaves the trimmed text
			// in the out parameter, including the error returns.
			if (inAWSCertificateName == null) {
				outAWSCertificateName = String.Empty;
				return CheckResultCode.Empty;
			}

			outAWSCertificateName = inAWSCertificateName.Trim();
			if (outAWSCertificateName.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (CheckMethod.AllowedStringLength(outAWSCertificateName) > 50) {
				return CheckResultCode.Overflow;
			}

			if (!CheckMethod.IsAllowedString(outAWSCertificateName)) {
				return CheckResultCode.FormatError;
			}

			if (CheckMethod.Include_ControlChar(outAWSCertificateName)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AWSCertificateName");
			}
		}

	}
}
