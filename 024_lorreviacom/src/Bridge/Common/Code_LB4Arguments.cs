/*
 * Validates an optional argument string: empty is accepted, otherwise it passes a length cap and
 * two character checks, and the first failure is returned as a result code.
 */
namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 引数のコードドメイン
	/// </summary>
	public class Code_LB4Arguments {
		public const int c_MaxLength = 1024;

		/// <summary>
		/// 引数のチェック
		/// </summary>
		public static CheckResultCode Check(string inLB4Arguments, out string outLB4Arguments) {
			// 無指定のチェック
			if (string.IsNullOrEmpty(inLB4Arguments)) {
				// Null or empty is valid and normalized to an empty string. The value is not
				// trimmed, so surrounding spaces count toward the length and character checks.
				outLB4Arguments = string.Empty;
				return CheckResultCode.OK;
			} else {
				outLB4Arguments = inLB4Arguments;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outLB4Arguments) > c_MaxLength) return CheckResultCode.Overflow;
			// 文字入力制限文字チェック
			if (!CheckMethod.IsAllowedString(outLB4Arguments)) return CheckResultCode.FormatError;
			// 制御文字チェック
			if (CheckMethod.Include_ControlChar(outLB4Arguments)) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 引数のドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4Arguments");
			}
		}

		/// <summary>
		/// 引数ドメインのチェック結果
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
