/*
 * Validates a required owner name: null or blank gives Empty. Otherwise the trimmed text must not
 * exceed 40 by AllowedStringLength and must pass the allowed-string and control-character checks.
 */
using System;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// オーナ名称のドメイン
	/// </summary>
	public class Code_OwnerName {
		/// <summary>
		/// オーナ名称のチェック
		/// </summary>
		public static CheckResultCode Check(string inOwnerName, out string outOwnerName) {
			// 無指定のチェック
			if (inOwnerName == null) {
				outOwnerName = string.Empty;
				return CheckResultCode.Empty;
			} else {
				// The name is trimmed before every check and stays trimmed in the output; inner
				// spaces are left as they are.
				outOwnerName = inOwnerName.Trim();
				if (outOwnerName.Length == 0) return CheckResultCode.Empty;
			}
			// 名称の長さチェック
			if (CheckMethod.AllowedStringLength(outOwnerName) > 40) return CheckResultCode.Overflow;
			// 文字入力制限文字チェック
			if (!CheckMethod.IsAllowedString(outOwnerName)) return CheckResultCode.FormatError;
			// 制御文字チェック
			if (CheckMethod.Include_ControlChar(outOwnerName)) return CheckResultCode.FormatError;

			// Reached only when every check passed. The first failing check decides the returned
			// code, and length is tested before the character rules.
			return CheckResultCode.OK;
		}

		/// <summary>
		/// オーナ名称のドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_OwnerName");
			}
		}

		/// <summary>
		/// オーナ名称ドメインのチェック結果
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
