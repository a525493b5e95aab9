/*
 * Validates a required web user password. It is trimmed, at most 50 by AllowedStringLength, and
 * made only of characters the pattern allows: the a-z and 0-9 ranges and a fixed set of symbols.
 * Description embeds the same symbol list in its message.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// WebユーザPasswordのコードドメイン
	/// </summary>
	public class Code_WebUserPassword {
		// WebユーザPasswordのドメイン
		private const string c_Pattern_WebUserPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

		/// <summary>
		/// WebユーザPasswordのチェック
		/// </summary>
		public static CheckResultCode Check(string inWebUserPassword, out string outWebUserPassword) {
			// 無指定のチェック
			if (inWebUserPassword == null) {
				outWebUserPassword = string.Empty;
				return CheckResultCode.Empty;
			} else {
				// Trimming means leading or trailing spaces are silently dropped rather than
				// rejected, and a password of only spaces returns Empty.
				outWebUserPassword = inWebUserPassword.Trim();
				if (outWebUserPassword.Length == 0) return CheckResultCode.Empty;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outWebUserPassword) > 50) return CheckResultCode.Overflow;
			// 形式(入力文字種、違反文字、制御文字)のチェック
			if (!CheckMethod.RegularExpression(outWebUserPassword, c_Pattern_WebUserPassword, true)) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// WebユーザPasswordのドメイン記述(許容記号文字リストを埋め込む)
		/// </summary>
		public static string Description {
			get {
				// This symbol list is shown to users and must be changed together with the
				// character class in c_Pattern_WebUserPassword.
				return ResourceDescription.GetMessage("Description_WebUserPassword", "-+_*=@[]^{}()$!%&#<>?:;/|.");
			}
		}

		/// <summary>
		/// WebユーザPasswordドメインのチェック結果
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
