/*
 * Validates a required task code. It is trimmed and upper-cased, then must be at most 20 long by
 * AllowedStringLength and match c_Pattern_TaskCD, checked with the third argument set to true.
 */
using System;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// タスクコードのコードドメイン
	/// </summary>
	public class Code_TaskCD {
		// タスクコードのドメイン
		private const string c_Pattern_TaskCD = "^([0-9]|[a-z]|_){1,20}$";

		/// <summary>
		/// タスクコードのチェック
		/// </summary>
		public static CheckResultCode Check(string inTaskCD, out string outTaskCD) {
			// 無指定のチェック
			if (inTaskCD == null) {
				outTaskCD = string.Empty;
				return CheckResultCode.Empty;
			} else {
				// The normalized value is returned even on failure, so " job_1 " comes back as
				// "JOB_1" whatever the result; blank input returns Empty.
				outTaskCD = inTaskCD.Trim().ToUpper();
				if (outTaskCD.Length == 0) return CheckResultCode.Empty;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outTaskCD) > 20) return CheckResultCode.Overflow;
			// 形式(入力文字種、違反文字、制御文字)のチェック
			if (!CheckMethod.RegularExpression(outTaskCD, c_Pattern_TaskCD, true)) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// タスクコードのドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_TaskCD");
			}
		}

		/// <summary>
		/// タスクコードドメインのチェック結果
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
