/*
 * Validates a required web user code. It is trimmed and lower-cased, must be at most 256 by
 * AllowedStringLength, and must match a pattern of a lowercase letter followed by 1 to 255 digits,
 * letters, hyphens, underscores or at signs.
 */
using System;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// Webユーザコードのコードドメイン
	/// </summary>
	public class Code_WebUserCD {
		// Webユーザコードのドメイン
		private const string c_Pattern_WebUserCD = "^[a-z]([0-9]|[a-z]|-|_|@){1,255}$";

		/// <summary>
		/// Webユーザコードのチェック
		/// </summary>
		public static CheckResultCode Check(string inWebUserCD, out string outWebUserCD) {
			// 無指定のチェック
			if (inWebUserCD == null) {
				outWebUserCD = string.Empty;
				return CheckResultCode.Empty;
			} else {
				// Lower-casing comes before the pattern, so "User_1" is checked as "user_1". A
				// one-character code such as "a" passes the length check but fails the pattern,
				// which needs at least two characters.
				outWebUserCD = inWebUserCD.Trim().ToLower();
				if (outWebUserCD.Length == 0) return CheckResultCode.Empty;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outWebUserCD) > 256) return CheckResultCode.Overflow;
			// 形式(入力文字種、違反文字、制御文字)のチェック
			if (!CheckMethod.RegularExpression(outWebUserCD, c_Pattern_WebUserCD, true)) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// Webユーザコードのドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_WebUserCD");
			}
		}

		/// <summary>
		/// Webユーザコードドメインのチェック結果
		/// </summary>
		public enum CheckResultCode {
			/// <summary>チェックOK</summary>
			OK,
			/// <summary>無指定</summary>
			Empty = 100,
			/// <summary>過長</summary>
			Overflow = 200,
			/// <summary>書式エラー</summary>
			FormatError = 300,
		}
	}
}
