/*
 * Normalizes and validates an optional module category. Input is trimmed and upper-cased, then
 * checked for length and against a pattern of up to 32 digits, capital letters and underscores.
 */
using System;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// ロードバランサ仮想マシンモジュール名分類のドメイン
	/// </summary>
	public class Code_LB4ModuleCategory {
		// ロードバランサ仮想マシンモジュール名分類のドメイン
		private const string c_Pattern_LB4ModuleCategory = "^([0-9]|[A-Z]|_){0,32}$";

		/// <summary>
		/// ロードバランサ仮想マシンモジュール名分類のチェック
		/// </summary>
		public static CheckResultCode Check(string inLB4ModuleCategory, out string outLB4ModuleCategory) {
			// 無指定のチェック
			if (string.IsNullOrEmpty(inLB4ModuleCategory)) {
				// Null or empty input returns OK with a null output, while input of only spaces
				// returns OK with an empty string, so callers can see either value.
				outLB4ModuleCategory = null;
				return CheckResultCode.OK;
			} else {
				outLB4ModuleCategory = inLB4ModuleCategory.Trim().ToUpper();
				// Trimming and ToUpper happen before the checks, so " ab_1 " is tested as "AB_1".
				if (outLB4ModuleCategory.Length == 0) return CheckResultCode.OK;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outLB4ModuleCategory) > 32) return CheckResultCode.Overflow;
			// 形式(入力文字種、違反文字、制御文字)のチェック
			if (!CheckMethod.RegularExpression(outLB4ModuleCategory, c_Pattern_LB4ModuleCategory, true)) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// ロードバランサ仮想マシンモジュール名分類のドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4ModuleCategory");
			}
		}

		/// <summary>
		/// ロードバランサ仮想マシンモジュール名分類のチェック結果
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
