/*
 * Validates a required route code and supplies a default code. The input is trimmed and
 * upper-cased, limited to 10 by AllowedStringLength, and matched against c_Pattern_WebGateRouteCD
 * with the third argument true.
 */
namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// 経路名のコードドメイン
	/// </summary>
	public class Code_WebGateRouteCD {
		// 経路名コードのドメイン
		private const string c_Pattern_WebGateRouteCD = "^([0-9]|[a-z]|_){1,10}$";

		/// <summary>
		/// 経路名コードのデフォルト値
		/// </summary>
		public static string Default_WebGateRouteCD {
			get {
				// The default is 8 characters, within the 10-character limit that Check enforces.
				return "INTERNET";
			}
		}

		/// <summary>
		/// 経路名コードのチェック
		/// </summary>
		public static CheckResultCode Check(string inWebGateRouteCD, out string outWebGateRouteCD) {
			// 無指定のチェック
			if (inWebGateRouteCD == null) {
				outWebGateRouteCD = string.Empty;
				return CheckResultCode.Empty;
			} else {
				// Upper-casing happens before the checks, so "internet" is normalized to
				// "INTERNET", the same text as the default.
				outWebGateRouteCD = inWebGateRouteCD.Trim().ToUpper();
				if (outWebGateRouteCD.Length == 0) return CheckResultCode.Empty;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outWebGateRouteCD) > 10) return CheckResultCode.Overflow;
			// 形式(入力文字種、違反文字、制御文字)のチェック
			if (!CheckMethod.RegularExpression(outWebGateRouteCD, c_Pattern_WebGateRouteCD, true)) return CheckResultCode.FormatError;

			// Empty comes only from null or blank input, Overflow from the length check, and
			// FormatError from the pattern.
			return CheckResultCode.OK;
		}

		/// <summary>
		/// 経路名コードのドメイン記述
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_WebGateRouteCD");
			}
		}

		/// <summary>
		/// 経路名コードドメインのチェック結果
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
