/*
 * Validates a required task name in the same steps as Code_LB4TaskName, but with a limit of 30 by
 * AllowedStringLength instead of 40. Null or blank input gives Empty.
 */
using System;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// タスク名のコードドメイン
	/// </summary>
	public class Code_TaskName {
		/// <summary>
		/// タスク名のチェック
		/// </summary>
		public static CheckResultCode Check(string inTaskName, out string outTaskName) {
			// 無指定のチェック
			if (inTaskName == null) {
				outTaskName = string.Empty;
				return CheckResultCode.Empty;
			} else {
				// Only leading and trailing whitespace is removed; case is kept, unlike the code
				// checks that upper-case.
				outTaskName = inTaskName.Trim();
				if (outTaskName.Length == 0) return CheckResultCode.Empty;
			}
			// 名称の長さチェック
			if (CheckMethod.AllowedStringLength(outTaskName) > 30) return CheckResultCode.Overflow;
			// 文字入力制限文字チェック
			if (!CheckMethod.IsAllowedString(outTaskName)) return CheckResultCode.FormatError;
			// 制御文字チェック
			if (CheckMethod.Include_ControlChar(outTaskName)) return CheckResultCode.FormatError;

			// Order matters for the result: an over-long name with bad characters reports
			// Overflow, not FormatError.
			return CheckResultCode.OK;
		}

		/// <summary>
		/// タスク名のドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_TaskName");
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
