/*
 * Validates a required ZIP password: it must be trimmed, non-blank, at most 50 by
 * AllowedStringLength, and accepted by IsSingleByteString_UTF8. That single-byte test is the only
 * character rule here.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// ZIP圧縮解凍時に使用するパスワード(圧縮解凍処理が登録されている場合は必須となる)のドメイン
	/// </summary>
	public class Code_ZIPPassword {
		/// <summary>
		/// ZIPのパスワードのチェック
		/// </summary>
		public static CheckResultCode Check(string inZIPPassword, out string outZIPPassword) {
			// 無指定のチェック
			if (inZIPPassword == null) {
				outZIPPassword = string.Empty;
				return CheckResultCode.Empty;
			} else {
				// Surrounding spaces are removed before checking, so " pw " is validated and
				// returned as "pw".
				outZIPPassword = inZIPPassword.Trim();
				if (outZIPPassword.Length == 0) return CheckResultCode.Empty;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outZIPPassword) > 50) return CheckResultCode.Overflow;
			// 文字入力制限文字チェック
			if (!CheckMethod.IsSingleByteString_UTF8(outZIPPassword)) return CheckResultCode.FormatError;

			// FormatError means the single-byte check failed. Overflow is tested first, so a long
			// multi-byte value reports Overflow.
			return CheckResultCode.OK;
		}

		/// <summary>
		/// ドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_ZIPPassword");
			}
		}

		/// <summary>
		/// ドメインのチェック結果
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
