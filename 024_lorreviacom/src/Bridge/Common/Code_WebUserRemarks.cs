/*
 * Validates optional remarks: null is accepted as an empty string. Other input is trimmed and must
 * be at most 300 by AllowedStringLength and pass the allowed-string and control-character checks.
 */
using System;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// Webユーザ備考のコードドメイン
	/// </summary>
	public class Code_WebUserRemarks {
		/// <summary>
		/// Webユーザ備考のチェック
		/// </summary>
		public static CheckResultCode Check(string inWebUserRemarks, out string outWebUserRemarks) {
			// 無指定のチェック
			if (inWebUserRemarks == null) {
				outWebUserRemarks = string.Empty;
				return CheckResultCode.OK;
			} else {
				// Blank text is not rejected here. After trimming it goes through the same checks
				// as any other value, and the result enum has no Empty code.
				outWebUserRemarks = inWebUserRemarks.Trim();
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outWebUserRemarks) > 300) return CheckResultCode.Overflow;
			// 文字入力制限文字チェック
			if (!CheckMethod.IsAllowedString(outWebUserRemarks)) return CheckResultCode.FormatError;
			// 制御文字チェック
			if (CheckMethod.Include_ControlChar(outWebUserRemarks)) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// Webユーザ備考のドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_WebUserRemarks");
			}
		}

		/// <summary>
		/// Webユーザ備考ドメインのチェック結果
		/// </summary>
		public enum CheckResultCode {
			/// <summary>チェックOK</summary>
			OK,
			/// <summary>過長</summary>
			Overflow = 200,
			/// <summary>書式エラー</summary>
			FormatError = 300,
		}
	}
}
