/*
 * Validates a required task name: null or blank gives Empty. Otherwise the trimmed text must be at
 * most 40 by AllowedStringLength and pass the allowed-character and control-character checks,
 * tested in that order.
 */
using System;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// タスク名のコードドメイン
	/// </summary>
	public class Code_LB4TaskName {
		/// <summary>
		/// タスク名のチェック
		/// </summary>
		public static CheckResultCode Check(string inLB4TaskName, out string outLB4TaskName) {
			// 無指定のチェック
			if (inLB4TaskName == null) {
				outLB4TaskName = string.Empty;
				return CheckResultCode.Empty;
			} else {
				// outLB4TaskName keeps the trimmed value even when a later check fails, and a name
				// of only spaces trims to nothing and returns Empty.
				outLB4TaskName = inLB4TaskName.Trim();
				if (outLB4TaskName.Length == 0) return CheckResultCode.Empty;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outLB4TaskName) > 40) return CheckResultCode.Overflow;
			// 文字入力制限文字チェック
			if (!CheckMethod.IsAllowedString(outLB4TaskName)) return CheckResultCode.FormatError;
			// 制御文字チェック
			if (CheckMethod.Include_ControlChar(outLB4TaskName)) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// タスク名のドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4TaskName");
			}
		}

		/// <summary>
		/// タスク名ドメインのチェック結果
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
