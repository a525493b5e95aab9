/*
 * Validates a required web user name: null or blank gives Empty. Otherwise the trimmed text must
 * be at most 50 by AllowedStringLength and pass the allowed-string and control-character checks.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// Webユーザ名のコードドメイン
	/// </summary>
	public class Code_WebUserName {
		/// <summary>
		/// Webユーザ名のチェック
		/// </summary>
		public static CheckResultCode Check(string inWebUserName, out string outWebUserName) {
			// 無指定のチェック
			if (inWebUserName == null) {
				outWebUserName = string.Empty;
				return CheckResultCode.Empty;
			} else {
				// Case is kept and only surrounding whitespace is removed; the trimmed value is
				// returned in outWebUserName whatever the result.
				outWebUserName = inWebUserName.Trim();
				if (outWebUserName.Length == 0) return CheckResultCode.Empty;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outWebUserName) > 50) return CheckResultCode.Overflow;
			// 文字入力制限文字チェック
			if (!CheckMethod.IsAllowedString(outWebUserName)) return CheckResultCode.FormatError;
			// 制御文字チェック
			if (CheckMethod.Include_ControlChar(outWebUserName)) return CheckResultCode.FormatError;

			// Each rejection returns at once, so only the first failing rule is reported.
			return CheckResultCode.OK;
		}

		/// <summary>
		/// Webユーザ名のドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_WebUserName");
			}
		}

		/// <summary>
		/// Webユーザ名ドメインのチェック結果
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
