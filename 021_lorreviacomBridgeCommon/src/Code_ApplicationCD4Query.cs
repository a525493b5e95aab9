/*
 * Checks an optional application code. Null or blank input returns OK with an empty out string.
 * Other input is trimmed, upper-cased, tested for an AllowedStringLength above 32, then matched
 * against the letter-first pattern of up to 32 characters.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// アプリケーションコードを制御する。
	/// </summary>
	public class Code_ApplicationCD4Query {
		private const String c_Pattern_ApplicationCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

		/// <summary>
		/// チェック結果
		/// </summary>
		public enum CheckResultCode : int {
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>桁数エラー</summary>
			Overflow = 200,
			/// <summary>形式エラー</summary>
			FormatError = 300,
		}

		/// <summary>
		/// アプリケーションコードをチェックする。
		/// </summary>
		/// <param name="inApplicationCD">アプリケーションコード</param>
		/// <param name="outApplicationCD">アプリケーションコード(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inApplicationCD, out String outApplicationCD) {
			// The enum has no Empty member, so a missing value is reported as OK. Callers that
			// must tell it apart from a given code have to test the out string for emptiness.
			if (inApplicationCD == null) {
				outApplicationCD = String.Empty;
				return CheckResultCode.OK;
			}

			outApplicationCD = inApplicationCD.Trim().ToUpper();
			if (outApplicationCD.Length == 0) {
				return CheckResultCode.OK;
			}

			if (CheckMethod.AllowedStringLength(outApplicationCD) > 32) {
				return CheckResultCode.Overflow;
			}

			if (!CheckMethod.RegularExpression(outApplicationCD, c_Pattern_ApplicationCD, true)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_ApplicationCD4Query");
			}
		}

	}
}
